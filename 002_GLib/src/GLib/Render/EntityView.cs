/*
 * Keeps one entity's view state (ids, name, type, position, flag words, named properties) and
 * builds its creature GameObject and display info only when asked, replaying commands that arrived
 * too early. Create copies the spawn item and sets defaults. LoadModel and LoadDisplayInfo each
 * call CreateCreature, which returns early once m_gameObject is set, and then drain their own
 * command queue. Update advances the MovePart, copies the creature's position back and pushes flag
 * changes to the creature. Dispose recycles the creature and calls Restore, which drains every
 * queue with execution turned off; after Restore, Create has to run again before a creature can be
 * built.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Effect;
using UnityEngine.Events;

using GLib.Common;

namespace GLib.Render
{
	//-----------------------------------------------
	public class EntityView : IDisposable
	{
        /// <summary>
        /// Holds only the fields Create copies from the spawn item; Restore resets it with ReSet.
        /// </summary>
        public EntityViewItem createinfo = new EntityViewItem();
        /// <summary>
        /// Set back to 0 each time CreateCreature builds a new creature.
        /// </summary>
        public float m_DeadCurTime = 0.0f;

        //可以DisposeDelayCommands_Modle()抛出执行  若当前EntityView.GameObject没有创建完成
        private Queue<EntityViewCommand> commands_modle = null;

        // 可以DisposeDelayCommands_Display()抛出执行 若当前EntityView.显示信息(EntityDisplayInfo.)没有创建完成
        private Queue<EntityViewCommand> commands_display = null;

        // 缓存到对像上的last指令
        private List<EntityViewCommandEx> commands_modelCacheLast = null;
        //-------------------------------------
        protected uint m_id = 0;
        
        public uint ID
        { 
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        protected long m_uid = 0;
        public long UID
        {
            get
            {
                return m_uid;
            }
            set
            {
                m_uid = value;
            }
        }
        //-------------------------------------
        protected GameObject m_gameObject = null;
        /// <summary>
        /// Null until CreateCreature runs, and CreateCreature uses a non-null value to skip
        /// creating a second creature.
        /// </summary>
        public GameObject gameObject
        {
            get
            {
                return m_gameObject;
            }
        }
        public Creature creature;
        protected bool m_bDisplayShow = false;
        /// <summary>
        /// Checked only when the creature has no controller: when true, InitCreature skips the
        /// height lookup and leaves the object at the local position CreateCreature gave it.
        /// </summary>
        public bool bNotGround = false;

        protected string m_strName = "";
        public string EntityName
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        protected bool m_isHero = false;
        public bool IsHero
        {
            get
            {
                return m_isHero;
            }
            set
            {
                m_isHero = value;
            }
        }
        //-------------------------------------
        protected string m_prefabPath;
        protected string m_prefabPrefix;
        protected EMEntityType m_entityType;
        public EMEntityType Type
        {
            get
            {
                return m_entityType;
            }
            set
            {
                m_entityType = value;
            }
        }
        //-------------------------------------
        public Vector3 m_dir = Vector3.zero;
        public float movespeed = 3.0f;
        protected MovePart m_MovePart = null;
        public MovePart movePart
        {
            get
            {
                return m_MovePart;
            }
        }
        //-------------------------------------
        public cmd_creature_rigidbody_sync data = null;// 从服务器收来的数据
        //-------------------------------------

        protected Vector3 m_pos = Vector3.zero;
        /// <summary>
        /// Before a creature exists this is the spawn position; afterwards Update overwrites it
        /// from creature.transform.position, so a value set here lasts only until the next Update.
        /// </summary>
        public Vector3 Position
        {
            get
            {
                return m_pos;
            }
            set
            {
                m_pos = value;
            }
        }
        protected Transform m_parent = null;
        public Transform Parent
        {
            get
            {
                return m_parent;
            }
            set
            {
                m_parent = value;
            }
        }
        //-------------------------------------
        protected uint m_Flags = 0;
        /// <summary>
        /// The flag words last pushed to the creature, compared by UpdateCreatureFlags; Restore
        /// sets this to 0 so a nonzero m_Flags counts as changed for the next creature.
        /// </summary>
        protected uint m_LastFlags = 0;
        public uint Flags
        {
            get
            {
                return m_Flags;
            }
            set
            {
                m_Flags = value;
            }
        }

        protected uint m_FlagsEx = 0;
        public uint FlagsEx
        {
            get
            {
                return m_FlagsEx;
            }
            set
            {
                m_FlagsEx = value;
            }
        }

        protected uint m_LastFlagEx = 0;

        protected bool m_bModleLoad = false;
        public bool IsModleLoad
        {
            get
            {
                return m_bModleLoad;
            }
        }

        protected bool m_bModleShow = false;
        public bool IsModleShow
        {
            get
            {
                return m_bModleShow;
            }
        }

        protected uint m_HPColor = 1;//默认颜色
        public uint HPColor
        {
            get
            {
                return m_HPColor;
            }
            set
            {
                m_HPColor = value;
            }
        }

        protected bool m_bDisplayLoad = false;
        public bool IsDisplayLoad
        {
            get
            {
                return m_bDisplayLoad;
            }
        }
        //-------------------------------------
        public Dictionary<string, object> Properties = null;

		/// <summary>
		/// The queues and the list exist from construction, so commands can be queued before Create
		/// or CreateCreature runs.
		/// </summary>
		public EntityView() 
		{
            commands_modle = new Queue<EntityViewCommand>();
            commands_display = new Queue<EntityViewCommand>();

            commands_modelCacheLast = new List<EntityViewCommandEx>();

            Properties = new Dictionary<string, object>();
		}
		
		~EntityView() { }

        public void SetPosition(float x, float y, float z)
        {
            m_pos.x = x;
            m_pos.y = y;
            m_pos.z = z;
        }

        /// <summary>
        /// Always returns true. FlagsEx is left as it was, while Flags is reset to visible with
        /// shadow.
        /// </summary>
        public bool Create(EntityViewItem item, uint id)
        {
            createinfo.byIsHero = item.byIsHero;
            createinfo.UID = item.UID;
            createinfo.szName = item.szName;
            createinfo.nameColor = item.nameColor;
            createinfo.nSkinID = item.nSkinID;
            createinfo.bForceCreate = item.bForceCreate;
            createinfo.bCreateImmediate = item.bCreateImmediate;
            createinfo.Angle = item.Angle;
            createinfo.strTargetID = item.strTargetID;
            createinfo.nRobotMasterID = item.nRobotMasterID;
            createinfo.ConfigID = item.ConfigID;
            createinfo.EntityType = item.EntityType;
            createinfo.EntityFactoryConifgID = item.EntityFactoryConifgID;

            // A speed of 0.01 or less falls back to 3, for example 0 or 0.005 gives 3 and 0.5
            // stays 0.5.
            if (item.fMoveSpeed <= 0.01f)
            {
                movespeed = 3;
            }
            else
            {
                movespeed = item.fMoveSpeed;
            }

            if (item.bulletItem != null)
            {
                // A new BulletItem is filled with CopyParam, so createinfo never holds the
                // caller's BulletItem reference.
                createinfo.bulletItem = new BulletItem();
                createinfo.bulletItem.CopyParam(item.bulletItem);
            }

            m_strName = item.szName;
            m_prefabPath = item.prefabPath;
            m_prefabPrefix = item.prefabPrefix;

            m_id = id;

            m_bModleLoad = false;
            m_bModleShow = false;

            m_bDisplayLoad = false;
            m_bDisplayShow = false;

            // Only a byIsHero value of exactly 1 marks the hero.
            m_isHero = createinfo.byIsHero == 1;
            m_entityType = (EMEntityType)item.EntityType;

            m_uid = item.UID;

            // A fresh MovePart is made on every Create; InitCreature later hands it to the
            // creature's controller, so Create must come before CreateCreature.
            m_MovePart = new MovePart();
            m_MovePart.entityview = this;
            m_Flags = (uint)(EntityFlags.flagVisible| EntityFlags.HAS_SHADOW);

			return true;
		}

        /// <summary>
        /// Drops references without recycling anything, since Dispose recycles the creature before
        /// calling this. With m_MovePart null, Update stops moving the entity until Create runs
        /// again.
        /// </summary>
        public void Restore()
        {
            m_bModleLoad = false;
            m_bModleShow = false;

            m_bDisplayLoad = false;
            m_bDisplayShow = false;

            // Queued commands go to the handler with needExecute false: display commands first,
            // then the cached-last list, then the model queue.
            DisposeDelayCommands_Display(false);
            DisposeDelayCommands_Modle(false);

            createinfo.ReSet();
            creature = null;
            m_gameObject = null;
            m_parent = null;

            if (movePart != null)
            {
                movePart.ClearPath();
                m_MovePart = null;
            }

            m_LastFlags = 0;
        }


        public void ForceUpdateVisable()
        {
		}

        public bool hasFlag(EntityFlags flag)
        {
            return hasFlag((uint)flag);
        }

        /// <summary>
        /// True only when every bit of the mask is set, so a mask of 0 is always true. With m_Flags
        /// 0b0110, mask 0b0010 gives true and 0b0011 gives false.
        /// </summary>
        public bool hasFlag(uint flags)
        {
            return (m_Flags & flags) == flags;
        }

        public bool hasFlagEx(EntityFlagsEx flag)
        {
            return hasFlagEx((uint)flag);
        }

        public bool hasFlagEx(uint flags)
        {
            return (m_FlagsEx & flags) == flags;
        }
        //-------------------------------------
        /// <summary>
        /// 实际GameObject创建管理
        /// </summary>
        public void LoadModel()
        {
            // Runs its body once per load. If CreateCreature returns false, m_bModleLoad stays
            // false and the next call tries again. If a queued command throws, the error is logged
            // and the load still counts as done, so any commands left in the queue wait until
            // Restore discards them.
            if(!m_bModleLoad)
            {
                if (!CreateCreature())
                    return;

                try
                {
                    DisposeDelayCommands_Modle();
                }
                catch (Exception e)
                {
                    TRACE.ErrorLn("OnCommandsDelay_Display执行错误，严查!!!  " + e.StackTrace);
                }

                m_bModleLoad = true;
            }
        }

        public void ShowModel()
        {
            // The visibility is reached through creature.SetVisable, so without a creature only
            // m_bModleShow changes.
            if(!m_bModleShow)
            {
                m_bModleShow = true;
                if(creature != null)
                {
                    creature.SetVisable(m_bModleShow);
                }
            }
        }

        public void HideModel()
        {
            if (m_bModleShow)
            {
                m_bModleShow = false;
                if (creature != null)
                {
                    creature.SetVisable(m_bModleShow);
                }
            }
        }
		//-------------------------------------
        public bool CreateCreature()
        {
            // Makes the method safe to call from both LoadModel and LoadDisplayInfo in either
            // order.
            if (m_gameObject != null)
                return true;

            m_DeadCurTime = 0;
            // Uses m_prefabPath, m_entityType and the ID set by Create.
            creature = CreatureFactory.Instance.CreateCreature(m_prefabPath, m_entityType, ID);
            m_gameObject = creature.gameObject;

            // Only a null Parent moves the object under the factory's entity group; with a Parent
            // set, this method does not set the parent at all.
            if(m_parent == null)
            {
                m_gameObject.transform.parent = EntityFactory.Instance.m_tEntityGroup;
            }

            // For example, prefix "P" and ID 7 give the name "PE_7".
            m_gameObject.name = string.Format("{0}E_{1}", m_prefabPrefix, ID);
            m_gameObject.transform.localEulerAngles = new Vector3(0.0f, createinfo.Angle, 0.0f);
            m_gameObject.transform.localPosition = m_pos;
            m_gameObject.transform.localScale = Vector3.one;

            //初始化
            InitCreature(Position, Quaternion.Euler(0.0f, createinfo.Angle, 0.0f) * Vector3.forward);

            //显示
            creature.SetActiveByOnly(true);

            //同步行为标志
            UpdateCreatureFlags();

            //创建完成
            CreatureFactory.Instance.OnCreatureInited(creature, ID);

            // Each time a hero's creature is built, it is registered in DataProvider and a
            // player-login event carrying this view's id is broadcast.
            if(m_isHero)
            {
                Singleton<DataProvider>.Instance.HeroGO = m_gameObject;
                Singleton<DataProvider>.Instance.HeroCreature = creature;
                Singleton<DataProvider>.Instance.HeroViewID = ID;

                BroadEventDispatch.Instance.GenerateEvent((uint)BroadEventType.BEVE_PLAYER_LOGIN, new BroadEventArgs((int)m_id, null));
            }

            return true;
        }

        /// <summary>
        /// The state machine gets its entity, id and hero flag before OnInit and then Init. A
        /// creature with a controller gets the MovePart, the start position, the facing and
        /// movespeed. Without a controller, the y value comes from the navigation height when that
        /// height is above -10000. For example, y 5 with height 2.3 becomes 2.3, and with height
        /// -20000 it stays 5.
        /// </summary>
        private void InitCreature(Vector3 originPos, Vector3 originRot)
        {
            creature.Entity = this;
            creature.stateMachine.entityID = m_id;
            creature.stateMachine.Entity = this;
            creature.stateMachine.isHero = IsHero;
            creature.stateMachine.OnInit(this);
            creature.stateMachine.Init();

            // 如果Creature拥有CharacterController组件
            if(creature.controller != null)
            {
                creature.controller.ccMovePart = m_MovePart;
                creature.controller.InitMovePart(originPos, originRot, movespeed, false);
            }
            else
            {
                if (!bNotGround)
                {
                    float y = GlobalGame.Instance.NavigationManager.GetHeight(originPos);
                    if(y > -10000.0f)
                    {
                        originPos.y = y;
                    }
                    creature.transform.SetPosition(originPos);
                }
            }
        }

        /// <summary>
        /// Pushes both flag words only when one of them differs from the last push. With no
        /// creature, nothing is recorded, so the first call after creation still pushes.
        /// </summary>
        private void UpdateCreatureFlags()
        {
            if (creature != null)
            {
                if (m_LastFlags != m_Flags || m_LastFlagEx != m_FlagsEx)
                {
                    m_LastFlags = m_Flags;
                    m_LastFlagEx = m_FlagsEx;
                    creature.UpdateFlag(m_Flags, m_FlagsEx);
                }
            }
        }

        /// <summary>
        /// 实际EntityDisplayInfo.显示信息创建管理用于相关于主角身上的动态信息管理，GameObjece行为
        /// </summary>
        public void LoadDisplayInfo()
        {
            // Builds the creature if needed but does not drain the model queue, so model commands
            // stay queued until LoadModel runs. The display info starts from the current Flags,
            // and queued display commands run after it is set up.
            if(!m_bDisplayLoad)
            {
                if (!CreateCreature())
                    return;

                DisplayInfoManager.Instance.InitDisplayInfo(this, creature.displayInfo);
                creature.displayInfo.SetVisableFlags(Flags);

                try
                {
                    DisposeDelayCommands_Display();
                }
                catch (Exception e)
                {
                    TRACE.ErrorLn("OnCommandsDelay_Display执行错误，严查!!!  " + e.StackTrace);
                }

                m_bDisplayLoad = true;
            }
        }
        public void ShowDisplayInfo()
        {
            if(!m_bDisplayShow)
            {
                m_bDisplayShow = true;
                // The extended bit is pushed at once, while HideDisplayInfo only clears it and
                // leaves the push to the next Update.
                m_FlagsEx |= (uint)EntityFlagsEx.SHOW_DISPLAY_ON_SHOW_ONLY;
                UpdateCreatureFlags();
            }
        }
        public void HideDisplayInfo()
        {
            if (m_bDisplayShow)
            {
                m_bDisplayShow = false;
                m_FlagsEx &= ~((uint)EntityFlagsEx.SHOW_DISPLAY_ON_SHOW_ONLY);
            }
        }
        /// <summary>
        /// Reports false when there is no creature, otherwise the creature's title visibility.
        /// </summary>
        public bool GetDisplayVisable()
        {
            if (creature == null)
                return false;

            return creature.IsTitleVisavle();
        }
        //-------------------------------------
        public void Update()
        {
            // Movement runs first, then the position is read back, so m_pos reflects this frame's
            // movement.
            if(m_MovePart != null)
            {
                m_MovePart.Update();
            }

            if(creature != null)
            {
                m_pos = creature.transform.position;

                UpdateCreatureFlags();
            }
        }
        //-------------------------------------
        /// <summary>
        /// 处理delaycommand列表
        /// </summary>
        /// <returns></returns>
        private bool DisposeDelayCommands_Display(bool needExecute = true)
        {
            // Commands are handled in the order they were queued, and needExecute goes to the
            // handler unchanged. Always returns true.
            while (commands_display.Count > 0)
            {
                EntityViewCommand cmd = commands_display.Dequeue();

                EntityViewCommandHandler.Instance.DisposeDelayCommand(this, cmd, needExecute);
            }

            return true;
        }
        /// <summary>
        /// 处理delaycommand列表
        /// </summary>
        /// <returns></returns>
        private bool DisposeDelayCommands_Modle(bool needExecute = true)
        {
            // Cached-last commands are handled before the ordinary model queue.
            DisposeDelayCommand_CacheLast(needExecute);

            while (commands_modle.Count > 0)
            {
                EntityViewCommand cmd = commands_modle.Dequeue();

                EntityViewCommandHandler.Instance.DisposeDelayCommand(this, cmd, needExecute);
            }

            return true;
        }

        /// <summary>
        /// 处理上次指令
        /// </summary>
        /// <returns></returns>
        private bool DisposeDelayCommand_CacheLast(bool needExecute = true)
        {
            List<EntityViewCommandEx> tmpList = commands_modelCacheLast;
            // Walks from the end and removes each entry before handling it, so entries are handled
            // newest first and the list is empty afterwards.
            for (int i=tmpList.Count-1; i>=0; i--)
            {
                EntityViewCommandEx cmdEx = tmpList[i];
                tmpList.RemoveAt(i);

                EntityViewCommandHandler.Instance.DisposeDelayCommand(this, cmdEx, needExecute);
            }

            return true;
        }

        public void AddModelCMD(EntityViewCommand command)
        {
            if (commands_modle == null)
                return;
            commands_modle.Enqueue(command);
        }

        /// <summary>
        /// Returns the index of the most recently added entry with this hash, or -1. Indices stay
        /// valid only until the list is drained.
        /// </summary>
        public int GetCachedLastCMDIndexbyHashCode(int hash)
        {
            List<EntityViewCommandEx> list = commands_modelCacheLast;
            if(list == null)
            {
                return -1;
            }

            for(int i=list.Count-1; i>=0; i--)
            {
                if(list[i].hashCode == hash)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The index must be in range, for example a non-negative result of
        /// GetCachedLastCMDIndexbyHashCode; otherwise the List indexer throws.
        /// </summary>
        public EntityViewCommandEx GetModelCacheLastCMD(int index)
        {
            if (commands_modelCacheLast == null)
                return null;
            return commands_modelCacheLast[index];
        }

        public void AddModelCacheLastCMD(EntityViewCommandEx commandEx)
        {
            if (commands_modelCacheLast == null)
                return;
            commands_modelCacheLast.Add(commandEx);
        }
        //-------------------------------------
        protected virtual void Dispose(bool disposing)
		{ }
		
		/// <summary>
		/// The order is: destroy the MovePart, recycle the creature, clear the hero references,
		/// remove the display info by ID, then Restore, which discards queued commands without
		/// running them, then the virtual Dispose(true).
		/// </summary>
		public void Dispose()
		{
            if(m_MovePart != null)
            {
                m_MovePart.Destory();
                m_MovePart = null;
            }

            if (creature != null)
            {
                CreatureFactory.Instance.RecycleCreature(creature);
            }
			
			if(m_isHero)
			{
				Singleton<DataProvider>.Instance.HeroGO = null;
				Singleton<DataProvider>.Instance.HeroCreature = null;
			}
			
			DisplayInfoManager.Instance.RemoveDisplayInfo(ID);

            Restore();
            
			Dispose(true);
		}
		
        /// <summary>
        /// 改變角度
        /// </summary>
        /// <param name="angel"></param>
        public void ChangeAngel(Vector3 angel, UnityAction unityAction)
        {
			// Tweens gameObject, so it needs CreateCreature to have run first.
			PropertyTween<Vector3>.TweenTo<TweenRotation>(gameObject, angel, 0.5f, 0.0f, unityAction, Effect.Interpolate.EaseType.Linear);
		}
	}//end class EntityView
}//end namespace GLib.Render
