/*
 * Tracks the held keys and each sink's ray events, and calls sinks registered for key combinations
 * or for single key releases. Callers set the held keys (SetEventTypeKeys or
 * SetZspaceEventTypeKeys) or report a ray event (SendRayEvent), then fire. FireConbination merges
 * the keys and the stored ray triggers into m_eventTypeList and calls OnPressDownExecute on each
 * live subscriber whose combination is a subset of that list. Unregistering only flags a
 * subscription. Entries are never removed from either dictionary; only Init clears them.
 */
using System.Collections.Generic;
using System.Linq;
using GLib.Common;
using GLib.Render;
using UnityEngine;

namespace GLib
{
	/// <summary>
    /// 按键及其组合按键、生命周期的实现
	/// </summary>
	public class SSubscibeInfo<ICombinactionExecuteSink, GameObject>
	{
		/// <summary>
		/// The type parameters share names with the interface and the Unity type, but they are
		/// plain generic parameters; the manager instantiates them with ICombinactionExecuteSink
		/// and GameObject.
		/// </summary>
		public ICombinactionExecuteSink m_combinactionExecuteSink;
		/// <summary>
		/// Set by UnRegPressDownCombination. A flagged entry is skipped when firing and ignored by
		/// the duplicate check, but it stays in its list.
		/// </summary>
		public bool m_bPressDownRemoveFlag;
		/// <summary>
		/// Same role for press-up registrations, set by UnRegPressUpCombination.
		/// </summary>
		public bool m_bPressUpRemoveFlag;
		/// <summary>
		/// Tested with Unity's bool conversion when firing, so a destroyed object silences its
		/// subscription.
		/// </summary>
		public GameObject m_obj;

		public SSubscibeInfo(ICombinactionExecuteSink combinactionExecuteSink, GameObject obj)
		{
			m_combinactionExecuteSink = combinactionExecuteSink;
			m_bPressDownRemoveFlag = false;
			m_bPressUpRemoveFlag = false;
			m_obj = obj;
		}
	}

	/// <summary>
	/// Routes key and ray input to sinks registered for key combinations. A combination fires once,
	/// then stays in m_FireConbinationKeys until SendRayEvent, or the input's release of one of its
	/// keys, clears it.
	/// </summary>
	public class G_CombinactionManager : IG_CombinactionManager
	{
		/// <summary>
		/// 按下组合键的对象和射线事件 sink表示产生者，射线事件列表表示接收者
		/// </summary>
		Dictionary<ICombinactionExecuteSink, List<cmd_OneRayChange>> m_eventTypeRays;

		/// <summary>
		/// 当前生效的按键集
		/// </summary>
		List<EventType> m_eventTypeKeys;

		/// <summary>
		/// 按下组合键的注册按键集
		/// </summary>
		Dictionary<List<EventType>, List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>>> m_RegPressDownEventTypeDic;

		/// <summary>
		/// 一次性按下组合键的注册按键集合
		/// </summary>
		Dictionary<EventType, List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>>> m_RegPressUpEventTypeDic;

		/// <summary>
		/// Scratch list rebuilt by every FireConbination: the held keys followed by every stored
		/// ray trigger.
		/// </summary>
		public List<EventType> m_eventTypeList { get; set; }

		/// <summary>
		/// Combination lists already fired. Contains compares by reference, so this holds the same
		/// List objects that key m_RegPressDownEventTypeDic.
		/// </summary>
		public List<List<EventType>> m_FireConbinationKeys { get; set; }

		public Vector2 m_RightScrollValue { get; set; }

		public Vector2 m_LeftScrollValue { get; set; }

		public float m_LeftTriggerValue { get; set; }

		public float m_RightTriggerValue { get; set; }

		public float m_LeftGripValue { get; set; }

		public float m_RightGripValue { get; set; }

		public HDeviceData m_LefthDeviceData { get; set; }

		public HDeviceData m_RighthDeviceData { get; set; }

		/// <summary>
		/// The first manager constructed becomes Instance; later ones keep their own state but
		/// cannot be reached through it.
		/// </summary>
		private static G_CombinactionManager _Instance = null;

		public static G_CombinactionManager Instance
		{
			get
			{
				return _Instance;
			}
		}


		public G_CombinactionManager()
		{
			if (_Instance == null)
			{
				_Instance = this;
			}
			Init();
		}

		/// <summary>
		/// Replaces every collection, which drops all registrations, ray entries and fired state.
		/// </summary>
		public void Init()
		{
			m_eventTypeList = new List<EventType>();
			m_eventTypeKeys = new List<EventType>();
			m_eventTypeRays = new Dictionary<ICombinactionExecuteSink, List<cmd_OneRayChange>>();
			m_FireConbinationKeys = new List<List<EventType>>();
			m_RegPressDownEventTypeDic = new Dictionary<List<EventType>, List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>>>();
			m_RegPressUpEventTypeDic = new Dictionary<EventType, List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>>>();
		}

        #region 按下组合
        /// <summary>
        /// Stores sink.m_eventRayTypes as this sink's ray entry, then fires with that list as the
        /// ray filter. Only subscribers whose object matches one of this sink's ray targets can
        /// then fire on the ray path.
        /// </summary>
        public void FireConbinationRay(ICombinactionExecuteSink sink, List<cmd_OneRayChange> cmd_OneRayChanges)
		{
            if (m_eventTypeRays.ContainsKey(sink))
            {
                foreach (var ray in m_eventTypeRays)
                {
                    if (ray.Key == sink)
                    {
                        m_eventTypeRays[ray.Key] = null;

                        m_eventTypeRays[ray.Key] = sink.m_eventRayTypes;

                        FireConbination(ray.Value);

						break;
                    }
                }
            }
            else
            {
                m_eventTypeRays[sink] = sink.m_eventRayTypes;

                FireConbination(sink.m_eventRayTypes);
            }
		}

        /// <summary>
        /// Rebuilds the sink's ray list from its four slots: enter, grab, press and select. The new
        /// event overwrites the slot of its group.
        /// </summary>
        public void SendRayEvent(ICombinactionExecuteSink sink, EventType triggerKeyMapp, EventCallBackParameter param)
		{
			// Cleared and refilled below. Once FireConbinationRay has stored this list,
			// m_eventTypeRays holds the same list object, so the stored entry changes with it.
			sink.m_eventRayTypes.Clear();

			cmd_OneRayChange cmd_OneRayChange = new cmd_OneRayChange();

			cmd_OneRayChange.triggerKey = triggerKeyMapp;

			cmd_OneRayChange.param = param;
			
			switch (triggerKeyMapp)
			{
				case EventType.EventHover:
                case EventType.UI_INPUTFIELD:
                case EventType.UI_ONTOGGLE:
					sink.m_RayEnterType.triggerKey = triggerKeyMapp;
                    
					sink.m_RayEnterType.param = param;

					break;
				case EventType.EventDrag:
                case EventType.EventDragEnd:
					sink.m_RayGrapType.triggerKey = triggerKeyMapp;
                    
					sink.m_RayGrapType.param = param;
					break;
				case EventType.EventPress:
                case EventType.UI_LONGPRESS:
					sink.m_RayPressType.triggerKey = triggerKeyMapp;

					sink.m_RayPressType.param = param;
					break;
				case EventType.EventSelectEnter:
                case EventType.EventExit:
					sink.m_RaySelectType.triggerKey = triggerKeyMapp;

					sink.m_RaySelectType.param = param;
					break;
			}

			// A slot is listed only while its trigger is not None.
			if (sink.m_RayEnterType.triggerKey != EventType.None && !sink.m_eventRayTypes.Contains(sink.m_RayEnterType))
			{
				sink.m_eventRayTypes.Add(sink.m_RayEnterType);
			}
			if (sink.m_RayGrapType.triggerKey != EventType.None && !sink.m_eventRayTypes.Contains(sink.m_RayGrapType))
			{
				sink.m_eventRayTypes.Add(sink.m_RayGrapType);
			}
			if (sink.m_RayPressType.triggerKey != EventType.None && !sink.m_eventRayTypes.Contains(sink.m_RayPressType))
			{
				sink.m_eventRayTypes.Add(sink.m_RayPressType);
			}
			if (sink.m_RaySelectType.triggerKey != EventType.None && !sink.m_eventRayTypes.Contains(sink.m_RaySelectType))
			{
				sink.m_eventRayTypes.Add(sink.m_RaySelectType);
			}

			List<EventType> tempList = new List<EventType>();

			for (int i = 0; i < sink.m_eventRayTypes.Count; i++)
			{
				tempList.Add(sink.m_eventRayTypes[i].triggerKey);
			}
			// Each fired combination made only of keys in this ray list is forgotten, so it can
			// fire again on this event; iterating backwards keeps indexes valid while removing.
			for (int i = m_FireConbinationKeys.Count - 1; i >= 0; i--)
			{
				if (CompareListContains(m_FireConbinationKeys[i], tempList))
				{
					m_FireConbinationKeys.Remove(m_FireConbinationKeys[i]);
				}
			}

			// Fires before the slot reset below, so the combination check still sees this event.
			FireConbinationRay(sink, sink.m_eventRayTypes);
			// After firing, the slot of this event's group goes back to None, so it is not listed
			// by the next SendRayEvent unless the event is sent again.
			if (triggerKeyMapp == EventType.EventHover || triggerKeyMapp == EventType.UI_INPUTFIELD || triggerKeyMapp == EventType.UI_ONTOGGLE)
			{
				sink.m_RayEnterType.triggerKey = EventType.None;
			}
			if (triggerKeyMapp == EventType.EventDrag || triggerKeyMapp == EventType.EventDragEnd)
			{
				sink.m_RayGrapType.triggerKey = EventType.None;
			}
			if (triggerKeyMapp == EventType.EventPress || triggerKeyMapp == EventType.UI_LONGPRESS)
			{
				sink.m_RayPressType.triggerKey = EventType.None;
			}
			if (triggerKeyMapp == EventType.EventSelectEnter || triggerKeyMapp == EventType.EventExit)
			{
				sink.m_RaySelectType.triggerKey = EventType.None;
			}
		}

        /// <summary>
        /// Replaces the held keys; nothing fires until FirePressDownConbinationKey or another Fire
        /// call.
        /// </summary>
        public void SetEventTypeKeys(List<EventType> eventTypes)
		{
			m_eventTypeKeys.Clear();

			m_eventTypeKeys.AddRange(eventTypes);
		}

        public void FirePressDownConbinationKey()
		{
			FireConbination();
		}

        /// <summary>
        /// Same as SetEventTypeKeys, but the keys are taken from change records.
        /// </summary>
        public void SetZspaceEventTypeKeys(List<cmd_OneKeyChange> cmd_OneKeyChanges)
		{
			List<EventType> eventTypes = new List<EventType>();

			for (int i = 0; i < cmd_OneKeyChanges.Count; i++)
			{
				eventTypes.Add(cmd_OneKeyChanges[i].triggerKey);
			}
			m_eventTypeKeys.Clear();

			m_eventTypeKeys.AddRange(eventTypes);
		}

        /// <summary>
        /// Passing key changes makes the key path report the last change's param and stops the ray
        /// path from firing.
        /// </summary>
        public void FireZspacePressDownConbinationKey(List<cmd_OneKeyChange> cmd_OneKeyChanges)
		{
			FireConbination(null, cmd_OneKeyChanges);
		}

        /// <summary>
        /// Both arguments default to null. rayEventList restricts the ray path to targets in that
        /// list; cmd_OneKeyChanges switches to the key-change behaviour.
        /// </summary>
        public void FireConbination(List<cmd_OneRayChange> rayEventList = null, List<cmd_OneKeyChange> cmd_OneKeyChanges = null)
		{
			m_eventTypeList.Clear();

			m_eventTypeList.AddRange(m_eventTypeKeys);

			foreach (var items in m_eventTypeRays)
			{
				for (int i = 0; i < items.Value.Count; i++)
				{
					m_eventTypeList.Add(items.Value[i].triggerKey);
				}
			}

			foreach (var key in m_RegPressDownEventTypeDic)
			{
				// Subset check: a registered [A,B] fires while m_eventTypeList is [B,C,A]; order
				// and extra keys don't matter.
				if (CompareListContains(key.Key, m_eventTypeList))
				{
					List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>> sinkList = key.Value;

					for (int j = 0; j < sinkList.Count; j++)
					{
                        SSubscibeInfo<ICombinactionExecuteSink, GameObject> subscibeInfo = sinkList[j];
                        // Skips unregistered entries and those whose object has been destroyed.
                        if (!subscibeInfo.m_bPressDownRemoveFlag && subscibeInfo.m_obj)
                        {
                            bool hasRayEvent = false;

                            // A combination counts as involving rays if any of its keys has a
                            // numeric value below 100.
                            for (int k = 0; k < key.Key.Count; k++)
                            {
                                if((int)key.Key[k] < 100)
                                {
                                    hasRayEvent = true;
                                    break;
                                }
                            }
                            // Ray path: fires once per combination when a stored ray targets this
                            // subscriber's object. With no stored rays, or with no ray key in the
                            // combination, the key path below runs instead.
                            if (m_eventTypeRays.Count > 0 && hasRayEvent)
                            {
                                foreach (var items in m_eventTypeRays)
                                {
                                    for (int i = 0; i < items.Value.Count; i++)
                                    {
                                        if (items.Value[i].triggerKey != EventType.None )
                                        {
                                            if (rayEventList != null)
                                            {
                                                for (int k = 0; k < rayEventList.Count; k++)
                                                {
                                                    // The stored ray, an entry of rayEventList and the
                                                    // subscriber must all share one object, and the
                                                    // combination must not have fired yet.
                                                    if (items.Value[i].param.obj == rayEventList[k].param.obj && items.Value[i].param.obj == subscibeInfo.m_obj && !m_FireConbinationKeys.Contains(key.Key))
                                                    {
                                                        if (cmd_OneKeyChanges == null)
                                                        {
                                                            subscibeInfo.m_combinactionExecuteSink.OnPressDownExecute(key.Key, items.Value[i].param);
                                                        }
                                                        else
                                                            break;

                                                        if (items.Value[i].param.triggerModule == EventType.UI_INPUTFIELD || items.Value[i].param.triggerModule == EventType.EventHover || items.Value[i].param.triggerModule == EventType.EventDrag || items.Value[i].param.triggerModule == EventType.EventDragEnd || items.Value[i].param.triggerModule == EventType.EventPress || items.Value[i].param.triggerModule == EventType.UI_LONGPRESS || items.Value[i].param.triggerModule == EventType.EventSelectEnter || items.Value[i].param.triggerModule == EventType.EventExit)
                                                        {
                                                            // Removing the ray type from m_eventTypeList affects
                                                            // combinations checked later in this same pass,
                                                            // which no longer see it.
                                                            m_eventTypeList.Remove(items.Value[i].param.triggerModule);
                                                        }
                                                        // Recording the list object blocks re-firing until
                                                        // SendRayEvent clears it. The break leaves only the
                                                        // inner loop; later matches are stopped by the
                                                        // Contains check.
                                                        m_FireConbinationKeys.Add(key.Key);
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (items.Value[i].param.obj == subscibeInfo.m_obj && !m_FireConbinationKeys.Contains(key.Key))
                                                {
                                                    subscibeInfo.m_combinactionExecuteSink.OnPressDownExecute(key.Key, items.Value[i].param);

                                                    if (items.Value[i].param.triggerModule == EventType.UI_INPUTFIELD || items.Value[i].param.triggerModule == EventType.EventHover || items.Value[i].param.triggerModule == EventType.EventDrag || items.Value[i].param.triggerModule == EventType.EventDragEnd || items.Value[i].param.triggerModule == EventType.EventPress || items.Value[i].param.triggerModule == EventType.UI_LONGPRESS || items.Value[i].param.triggerModule == EventType.EventSelectEnter || items.Value[i].param.triggerModule == EventType.EventExit)
                                                    {
                                                        m_eventTypeList.Remove(items.Value[i].param.triggerModule);
                                                    }
                                                    m_FireConbinationKeys.Add(key.Key);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Key path: the first live subscriber fires and records the
                                // combination, so other subscribers in the same entry are skipped
                                // in this pass.
                                if (!m_FireConbinationKeys.Contains(key.Key))
                                {
                                    if (cmd_OneKeyChanges == null)
                                    {
                                        subscibeInfo.m_combinactionExecuteSink.OnPressDownExecute(key.Key, null);

                                        m_FireConbinationKeys.Add(key.Key);
                                    }
                                    else
                                    {
                                        // Passes the last key change's param, so the list must not
                                        // be empty here.
                                        subscibeInfo.m_combinactionExecuteSink.OnPressDownExecute(key.Key, cmd_OneKeyChanges[cmd_OneKeyChanges.Count - 1].param);

                                        m_FireConbinationKeys.Add(key.Key);
                                    }
                                }
                            }
                        }
					}
				}
			}
		}
        #endregion

        #region 按下组合按键生命周期注册和反注册
        /// <summary>
        /// Each new registration adds its own dictionary entry, keyed by a new list, so equal key
        /// sets for different objects sit in separate entries. Lookups therefore scan all entries
        /// with CompareListEquals instead of using the dictionary's reference-based key lookup.
        /// </summary>
        public void RegPressDownCombination(GameObject obj, ICombinactionExecuteSink sink, params EventType[] args)
		{
            SSubscibeInfo<ICombinactionExecuteSink, GameObject> subscibeInfo = new SSubscibeInfo<ICombinactionExecuteSink, GameObject>(sink, obj);

            bool isNewRegistration = true;

            List<EventType> eventTypeList = new List<EventType>();

            for (int i = 0; i < args.Length; i++)
            {
                eventTypeList.Add(args[i]);
            }
            foreach (var key in m_RegPressDownEventTypeDic)
            {
                // A repeat registration is a list with the same keys, in any order, for the same
                // object while it is not unregistered. It is logged and dropped.
                if (CompareListEquals(key.Key, eventTypeList))
                {
                    for (int i = 0; i < key.Value.Count; i++)
                    {
                        if (key.Value[i].m_obj == obj && !key.Value[i].m_bPressDownRemoveFlag)
                        {
                            isNewRegistration = false;

                            string str = string.Format("{0}:重复注册", obj.gameObject.name);

                            for (int j = 0; j < eventTypeList.Count; j++)
                            {
                                str = string.Format("{0},{1}", str, args[j]);
                            }
                            Debug.LogError(str);

                            break;
                        }
                    }
                }
            }
            if (isNewRegistration)
            {
                List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>> _subscibeonfos = new List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>>();

                _subscibeonfos.Add(subscibeInfo);

                m_RegPressDownEventTypeDic.Add(eventTypeList, _subscibeonfos);
            }
		}
		
        /// <summary>
        /// In each entry with an equal key set, flags the last matching sink-and-object pair,
        /// scanning backwards; the entry stays and is ignored from then on.
        /// </summary>
        public void UnRegPressDownCombination(GameObject obj, ICombinactionExecuteSink sink, params EventType[] args)
		{
            List<EventType> eventTypeList = new List<EventType>();

            for (int i = 0; i < args.Length; i++)
            {
                eventTypeList.Add(args[i]);
            }
            List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>> _subscibeonfos = null;

            foreach (var key in m_RegPressDownEventTypeDic)
            {
                if (CompareListEquals(key.Key, eventTypeList))
                {
                    _subscibeonfos = m_RegPressDownEventTypeDic[key.Key];

                    for (int i = _subscibeonfos.Count - 1; i >= 0; i--)
                    {
                        if (_subscibeonfos[i].m_combinactionExecuteSink == sink && obj == _subscibeonfos[i].m_obj)
                        {
                            _subscibeonfos[i].m_bPressDownRemoveFlag = true;
                            break;
                        }
                    }
                }
            }
		}
		#endregion

        #region 按下单击键的生命周期注册和反注册
        /// <summary>
        /// Calls OnPressUpExecute on every live subscriber of exactly this key and passes param as
        /// given, null by default; m_FireConbinationKeys is not touched.
        /// </summary>
        public void FirePressUpConbinationKey(EventType eventType, EventCallBackParameter param = null)
		{
			foreach (var key in m_RegPressUpEventTypeDic)
			{
				if (key.Key == eventType)
				{
					List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>> sinkList = key.Value;

					for (int j = 0; j < sinkList.Count; j++)
					{
                        SSubscibeInfo<ICombinactionExecuteSink, GameObject> subscibeInfo = sinkList[j];
                        if (!subscibeInfo.m_bPressUpRemoveFlag && subscibeInfo.m_obj)
                        {
                            subscibeInfo.m_combinactionExecuteSink.OnPressUpExecute(key.Key, param);
                        }
					}
				}
			}
		}

        /// <summary>
        /// Unlike press-down registrations, press-up subscribers of one key share a single list.
        /// </summary>
        public void RegPressUpCombination(GameObject obj, ICombinactionExecuteSink sink, EventType eventType)
		{
            SSubscibeInfo<ICombinactionExecuteSink, GameObject> subscibeInfo = new SSubscibeInfo<ICombinactionExecuteSink, GameObject>(sink, obj);

            bool isNewRegistration = true;
            foreach (var key in m_RegPressUpEventTypeDic)
            {
                if (key.Key == eventType)
                {
                    for (int i = 0; i < key.Value.Count; i++)
                    {
                        if (key.Value[i].m_obj == obj && !key.Value[i].m_bPressUpRemoveFlag)
                        {
                            isNewRegistration = false;

                            Debug.LogError(string.Format("{0}:重复注册,{1}", obj.gameObject.name, eventType));

                            break;
                        }
                    }
                }
            }
			if (isNewRegistration)
            {
                List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>> _subscibeonfos = new List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>>();
                _subscibeonfos.Add(subscibeInfo);

                if (m_RegPressUpEventTypeDic.ContainsKey(eventType))
                {
                    // The new subscriber goes first and the older ones are appended after it, so
                    // FirePressUpConbinationKey calls the most recent registration first.
                    _subscibeonfos.AddRange(m_RegPressUpEventTypeDic[eventType]);

                    m_RegPressUpEventTypeDic[eventType] = _subscibeonfos;
                }
                else
                {
                    m_RegPressUpEventTypeDic.Add(eventType, _subscibeonfos);
                }
            }
		}
		
        /// <summary>
        /// Flags the last matching sink-and-object pair, scanning backwards; nothing is removed.
        /// </summary>
        public void UnRegPressUpCombination(GameObject obj, ICombinactionExecuteSink sink, EventType eventType)
		{
            List<SSubscibeInfo<ICombinactionExecuteSink, GameObject>> _subscibeonfos = null;

            foreach (var key in m_RegPressUpEventTypeDic)
            {
                if (key.Key == eventType)
                {
                    _subscibeonfos = m_RegPressUpEventTypeDic[key.Key];
                    for (int i = _subscibeonfos.Count - 1; i >= 0; i--)
                    {
                        if ((_subscibeonfos[i].m_combinactionExecuteSink == sink) && (obj == _subscibeonfos[i].m_obj))
                        {
                            _subscibeonfos[i].m_bPressUpRemoveFlag = true;
                            break;
                        }
                    }
                }
            }
		}
		#endregion
		
		/// <summary>
		/// Order does not matter: the lengths must match, and each param must be found in
		/// eventTypes, where found means FirstOrDefault did not return EventType.None.
		/// </summary>
		public bool CompareListEquals(List<EventType> eventTypes, params EventType[] param)
		{
            if (eventTypes.Count != param.Length)
            {
                return false;
            }
            for (int i = 0; i < param.Length; i++)
            {
                EventType eventType = eventTypes.FirstOrDefault(item => item == param[i]);
                if (eventType == EventType.None)
                {
                    return false;
                }
            }
            return true;
		}

		/// <summary>
		/// True when every item of eventTypes1 occurs in eventTypes2: [A,B] in [B,C,A] is true and
		/// [A,D] is false; an empty first list is always contained.
		/// </summary>
		public bool CompareListContains(List<EventType> eventTypes1, List<EventType> eventTypes2)
		{
			if (eventTypes1.Count > eventTypes2.Count)
			{
				return false;
			}
			int count = eventTypes1.Count(t => !eventTypes2.Contains(t));

			return count == 0;
		}

		/// <summary>
		/// Same length and every item of the first list present in the second, so [A,B] equals
		/// [B,A].
		/// </summary>
		public bool CompareListEquals(List<EventType> eventTypes1, List<EventType> eventTypes2)
		{
			if (eventTypes1.Count != eventTypes2.Count)
			{
				return false;
			}
			int count = eventTypes1.Count(t => !eventTypes2.Contains(t));

			return count == 0;
		}
	}
}
