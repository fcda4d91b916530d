using System.Collections.Generic;
using GLib.Common;
using UnityEngine;

namespace GLib
{
	/// <summary>
	/// The input a platform rig hands to AreaHelp.Init next to the combination manager.
	/// </summary>
	public interface IG_Input
	{
	}

	/// <summary>
	/// Base of the platform inputs (PC_Input, G_H_Input). It keeps the object the ray hits now and
	/// the one it hit before, with their sinks and hit points, and hands key and ray events to the
	/// combination manager set in GHelp.
	/// </summary>
	public abstract class G_Input : MonoBehaviour, IG_Input
	{
		protected ICombinactionExecuteSink[] _currentLICombinactionExecuteSink;
		protected ICombinactionExecuteSink[] _lastLICombinactionExecuteSink;
		protected GameObject _currentLHitObject;
		protected GameObject _lastLHitObject;
		protected Vector3? _currentLHitPoint;
		protected Vector3? _lastLHitPoint;

		/// <summary>
		/// Keys held down now, in the order they were pressed.
		/// </summary>
		private List<EventType> m_PressKeys = new List<EventType>();

		public virtual void Update()
		{
		}

		/// <summary>
		/// A press joins the held keys and fires the combinations they make; a release leaves them,
		/// lets the combinations holding that key fire again, and fires the release of that one key.
		/// </summary>
		protected void SendPressEvent(EventType eventType, KeyState keyState)
		{
			IG_CombinactionManager manager = GHelp.GetCombinactionManager();
			if (keyState == KeyState.PressDown)
			{
				if (!m_PressKeys.Contains(eventType))
				{
					m_PressKeys.Add(eventType);
				}
				manager.SetEventTypeKeys(m_PressKeys);
				manager.FirePressDownConbinationKey();
			}
			else if (keyState == KeyState.PressUp)
			{
				m_PressKeys.Remove(eventType);
				manager.m_FireConbinationKeys.RemoveAll(keys => keys.Contains(eventType));
				manager.SetEventTypeKeys(m_PressKeys);
				manager.FirePressUpConbinationKey(eventType, null);
			}
		}

		/// <summary>
		/// Sends the ray event to the sinks of the object hit now, or of the one hit before when the
		/// ray has left it. A sink's ray slots, which the combination manager fills, are made on its
		/// first ray.
		/// </summary>
		protected void SendRayEvent(EventType eventType, EventCallBackParameter param)
		{
			ICombinactionExecuteSink[] sinks = _currentLICombinactionExecuteSink ?? _lastLICombinactionExecuteSink;
			for (int i = 0; i < sinks.Length; i++)
			{
				if (sinks[i].m_eventRayTypes == null)
				{
					sinks[i].m_eventRayTypes = new List<cmd_OneRayChange>();
					sinks[i].m_RayEnterType = new cmd_OneRayChange();
					sinks[i].m_RayGrapType = new cmd_OneRayChange();
					sinks[i].m_RayPressType = new cmd_OneRayChange();
					sinks[i].m_RaySelectType = new cmd_OneRayChange();
				}
				GHelp.GetCombinactionManager().SendRayEvent(sinks[i], eventType, param);
			}
		}

		/// <summary>
		/// The object hit now becomes the one hit before; null means the ray hits nothing.
		/// </summary>
		protected void SetLRayHitObject(GameObject obj)
		{
			_lastLHitObject = _currentLHitObject;
			_lastLICombinactionExecuteSink = _currentLICombinactionExecuteSink;
			_currentLHitObject = obj;
			_currentLICombinactionExecuteSink = obj != null ? obj.GetComponents<ICombinactionExecuteSink>() : null;
		}

		/// <summary>
		/// Keeps the hit point of this ray and of the one before; a ray that hit nothing has none.
		/// </summary>
		protected virtual void PlatformSetRayHitObject(RaycastHit hit)
		{
			_lastLHitPoint = _currentLHitPoint;
			_currentLHitPoint = hit.collider != null ? hit.point : (Vector3?)null;
		}

		/// <summary>
		/// How far the hit point moved since the ray before; zero while either point is missing.
		/// </summary>
		protected Vector3 CalculationDetaly(Vector3? lastPoint, Vector3? currentPoint)
		{
			if (lastPoint == null || currentPoint == null)
			{
				return Vector3.zero;
			}
			return currentPoint.Value - lastPoint.Value;
		}
	}
}
