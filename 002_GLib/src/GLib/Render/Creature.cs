/*
 * Ties a pooled creature's game object to its skin, state machine, controller, title display and
 * effect manager, and keeps their visibility in step. Awake wires up the state machine, the mount
 * control and the skin callbacks. Once the skin controller reports a loaded skin, OnSkinLoaded
 * copies the skin's properties, gives its animator to the state machine, finds the cast layer,
 * refreshes the title and effects, and raises a load-finished event with the entity's ID. Three
 * flags, active, visible and title-visible, drive all display; UpdateFlag derives them from bit
 * flags, SetActive sets one directly, and each refresh method combines them for its own target.
 * OnRecycle resets the flags and hands cleanup to each sub-component.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GLib.Render
{
    public class Creature : MonoBehaviour
    {
        [System.NonSerialized]
        public int creatureID;
        [HideInInspector]
        public string prefabPath;
        [System.NonSerialized]
        public GLib.Common.EMEntityType creatureType;
        //表现和行为接口分离
        public CreatureController controller;
        public CreatureStateMachine stateMachine;
        public LightingEffectManager effectManager;

        public string g_strMoudleName;
        public Animator animCtrl;
        public SkinCtrl skinCtrl;
        public MountCtrl mountCtrl;
        public CreatureProperty property;
        public CreatureDisplayInfo displayInfo;

        /// <summary>
        /// 新增加BipHorse[变身成骑乘的时候父节点切换成此GameObject]
        /// </summary>
        Transform m_BipHorse;
        public Transform BipHorse
        {
            get
            {
                return m_BipHorse;
            }
        }
        /// <summary>
        /// Visibility derived from the bit flags. It starts true, so the first UpdateFlag triggers
        /// skin and effect refreshes only when the flags hide the creature.
        /// </summary>
        bool m_Visable = true;
        [System.NonSerialized]
        public bool isPuppet = false;

        /// <summary>
        /// Combined with m_Visable for skin, effects and title. SetActive changes it and refreshes;
        /// SetActiveByOnly changes it without refreshing.
        /// </summary>
        private bool m_Active = true;
        private bool m_TitleVisable = true;
        public bool IsTank = false;
        /// <summary>
        /// Last scale passed to SetScale. It is reapplied after a skin's properties are copied in
        /// OnSkinLoaded.
        /// </summary>
        private float m_Scale = 1f;
        /// <summary>
        /// Cleared in Awake and set only at the very end of OnSkinLoaded.
        /// </summary>
        private bool m_SkinIsLoadFinish = false;
        public bool SkinIsLoadFinish
        {
            get
            {
                return m_SkinIsLoadFinish;
            }
        }
        protected EntityView entity;
        public EntityView Entity { get { return entity; } set { entity = value; } }

        private CreatureCast m_cast;
        public CreatureCast Cast
        {
            get { return m_cast; }
        }

        /// <summary>
        /// The mount controller is created first because OnSkinLoaded calls into it. stateMachine
        /// is used without a null check, so it must be assigned on the prefab.
        /// </summary>
        void Awake()
        {
            mountCtrl = new MountCtrl(this);

            stateMachine.owner = this;
            stateMachine.Create();

            m_SkinIsLoadFinish = false;

            // Listeners added here are removed in OnDestroy. Without a skin controller no skin
            // callbacks arrive, and UpdateEffectManagerVisable never changes the effects.
            if (skinCtrl != null)
            {
                skinCtrl.onSkinPartChanged.AddListener(OnSkinPartChanged);
                skinCtrl.onSkinLoaded.AddListener(OnSkinLoaded);
                skinCtrl.owner = this;
            }

            if (controller != null)
            {
                // The controller is given the state machine before its Create runs.
                controller.m_pFSM = stateMachine;
                controller.Create(this);
            }
        }

        private void OnEnable()
        {
        }

        void OnDestroy()
        {
            if (skinCtrl != null)
            {
                skinCtrl.onSkinLoaded.RemoveListener(OnSkinLoaded);
                skinCtrl.onSkinPartChanged.RemoveListener(OnSkinPartChanged);
            }
        }

        /// <summary>
        /// Applies a uniform scale: 1.2 makes localScale (1.2, 1.2, 1.2). The value is also passed
        /// to property, and then the title position is recomputed.
        /// </summary>
        public void SetScale(float scale)
        {
            m_Scale = scale;
            transform.localScale = Vector3.one * m_Scale;
            //Property中加载的模型参数也需要进行缩放
            property.SetScale(m_Scale);
            //Title处理
            if (displayInfo != null)
            {
                displayInfo.UpdatePosition();
            }
        }

        /// <summary>
        /// Visibility comes from flags and title visibility from flagsEx. Skin and effects refresh
        /// only when visibility changes, and the title refreshes when either changes. The display
        /// info and the controller receive the raw flags on every call.
        /// </summary>
        public void UpdateFlag(uint flags, uint flagsEx)
        {
            bool effectChanged = false;
            bool titleVisableChanged = false;

            bool visable = CheckCreatureVisable(flags, flagsEx);

            if (m_Visable != visable)
            {
                m_Visable = visable;

                effectChanged = true;
            }

            if (displayInfo != null)
            {
                // Title visibility is tracked only while a display info exists.
                bool shouldVisable = CheckTitleVisable(flags, flagsEx);
                if (m_TitleVisable != shouldVisable)
                {
                    m_TitleVisable = shouldVisable;
                    titleVisableChanged = true;
                }
            }

            //角色显示
            if (effectChanged)
            {
                if (skinCtrl != null)
                    UpdateSkinVisable();
                UpdateEffectManagerVisable();
            }

            //属性显示
            if (effectChanged || titleVisableChanged)
            {
                UpdateTitleVisable();
            }

            //总控
            if (displayInfo != null)
            {
                displayInfo.SetVisableFlags(flags);
            }

            if (controller != null)
            {
                controller.UpdateSelectable(flags);
            }
        }

        /// <summary>
        /// Unlike UpdateFlag, this toggles the whole game object and the title and leaves skin and
        /// effect visibility untouched. The equality check makes repeated calls do nothing.
        /// </summary>
        public void SetVisable(bool visable)
        {
            if (m_Visable != visable)
            {
                m_Visable = visable;
                UpdateTitleVisable();
                gameObject.SetActive(m_Visable);
            }
        }

        /// 角色显示的条件
        private bool CheckCreatureVisable(uint flags, uint flagEx)
        {
            // Visible only when bit 1 is set and bit 256 is clear: flags 1 gives true, 257 gives
            // false and 0 gives false. flagEx is not read.
            if (1u != (flags & 1u))
            {
                return false;
            }

            if (256u == (flags & 256u))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Called by the skin controller once a skin is loaded. entity must already be assigned,
        /// because its ID is read for the event at the end.
        /// </summary>
        private void OnSkinLoaded(GameObject skin)
        {
            //获取皮肤上的SkinData
            Transform skinDataTF = skin.transform.Find("SkinDataObj");
            if (skinDataTF != null)
            {
                var creatureProperty = skinDataTF.GetComponent<CreatureProperty>();
                if (creatureProperty != null)
                {
                    // SetScale pushes the stored m_Scale back into both the transform and property
                    // after the copy.
                    property.Copy(creatureProperty);
                    //属性里面读取出来的数值会覆盖给creature的缩放——这里有个逻辑悖论
                    //这个时候的缩放应为休闲模式或者rtt模式的缩放（休闲为1，rtt根据游戏表现而定）
                    SetScale(m_Scale);
                }
            }

            // Mount bindings are refreshed against the new skin's hierarchy.
            mountCtrl.OnRootTransformChanged();

            var animator = skin.GetComponent<Animator>();
            // The animator may be null. The state machine and animCtrl are updated anyway, so
            // neither keeps the previous skin's animator, but state initialisation runs only when
            // an animator exists.
            stateMachine.m_AnimatorCtrl = animator;
            animCtrl = animator;

            if (animator != null)
                stateMachine.ChangeStateByInitAnimator();

            // The cast component is looked up on a child named ScreenCastLayer. If that child or
            // component is absent, Cast keeps whatever it held before.
            Transform eff = skin.transform.Find("ScreenCastLayer");
            if (eff != null)
            {
                m_cast = eff.GetComponent<CreatureCast>();
                if (m_cast != null)
                {
                    m_cast.SetCreature(this);
                }
            }

            if (displayInfo != null)
            {
                displayInfo.UpdatePosition();
            }

            if (effectManager != null)
            {
                effectManager.OnSrcObjectChanged();
                UpdateEffectManagerVisable();
            }

            // The skin is registered with the entity factory before the finished flag is set and
            // the event fires.
            MonoBehaviourEX<EntityFactory>.Instance.AddLoadModelSkinFinish(this);
            m_SkinIsLoadFinish = true;
            GLib.Common.GHelp.FireExecute((ushort)GLib.Common.ViewLogicDef.EVENT_ENTITY_LOAD_FINISH, (byte)GLib.Common.EMEventSource.EVENTSOURCE_LOGIC, 0u, entity.ID);
        }
        
        private void OnSkinPartChanged(GLib.Common.EntityParts part, GameObject gameObject)
        {
            // Only a BIND part change after the skin has fully loaded rebinds the effects. Changes
            // during the initial load are left to OnSkinLoaded.
            if (skinCtrl.skinLoaded && part == GLib.Common.EntityParts.BIND)
            {
                if (effectManager != null)
                {
                    effectManager.OnSrcObjectChanged();
                    UpdateEffectManagerVisable();
                }
            }
        }

        /// <summary>
        /// Effects show only when the creature is active, visible and its skin is loaded. A
        /// creature that is active and visible but still loading gets false.
        /// </summary>
        void UpdateEffectManagerVisable()
        {
            if (effectManager != null)
            {
                if (skinCtrl != null)//skinCtrl为空时，说明creature还没有完全初始化。特效要等到完全初始化步骤，即OnSkinLoaded中才设置为false
                    effectManager.SetEffectsVisable(m_Active && m_Visable && skinCtrl.skinLoaded);
            }
        }

        /// <summary>
        /// The title shows only when active, visible and title-visible are all true.
        /// </summary>
        private void UpdateTitleVisable()
        {
            if (displayInfo != null)
            {
                displayInfo.SetVisable(m_Active && m_Visable && m_TitleVisable);
            }
        }

        /// <summary>
        /// skinCtrl is dereferenced without a check here, so callers must ensure it is set.
        /// </summary>
        private void UpdateSkinVisable()
        {
            bool visable = m_Active && m_Visable;

            // For weapon entities the order depends on direction. When showing, the skin is made
            // visible before the custom bind node is cleared. When hiding, the creature's own
            // transform becomes the bind node before the skin is hidden.
            if(this.creatureType == GLib.Common.EMEntityType.WeaponEntity)
            {
                //武器显示这里要特殊处理.优先通过是否有骑在坐骑上处理显示逻辑

                if(visable)
                {
                    skinCtrl.SetVisable(visable);
                    mountCtrl.SetCustomBindNode(null);
                }
                else
                {
                    mountCtrl.SetCustomBindNode(transform);
                    skinCtrl.SetVisable(visable);
                }

            }else
            {
                skinCtrl.SetVisable(visable);
            }
           
        }




        /// <summary>
        /// Refreshes title, skin and effects only when the value actually changes.
        /// </summary>
        public void SetActive(bool active)
        {
            if (m_Active != active)
            {
                m_Active = active;
                UpdateTitleVisable();
                UpdateSkinVisable();
                UpdateEffectManagerVisable();
            }
        }
        /// <summary>
        /// Changes the flag without refreshing anything, so the new value takes effect only when a
        /// later refresh runs.
        /// </summary>
        public void SetActiveByOnly(bool active)
        {
            if (m_Active != active)
            {
                m_Active = active;
            }
        }

        public bool IsTitleVisavle()
        {
            return m_Active && m_Visable && m_TitleVisable;
        }

        /// <summary>
        /// Reads only flagEx: bit 16384 must be set and bit 32 clear. So 16384 gives true, 16416
        /// gives false and 0 gives false.
        /// </summary>
        private bool CheckTitleVisable(uint flags, uint flagEx)
        {
            if (16384u != (flagEx & 16384u))
            {
                return false;
            }

            if (32u == (flagEx & 32u))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Leaves the creature hidden and inactive with title visibility reset to true, so after
        /// reuse the next UpdateFlag or SetActive sees a change and refreshes. Transform scale and
        /// rotation return to identity.
        /// </summary>
        public void OnRecycle()
        {
            m_Visable = false;
            m_Active = false;
            m_TitleVisable = true;
            transform.localScale = Vector3.one;
            transform.localRotation = Quaternion.identity;
            mountCtrl.OnRecycle();

            if (effectManager != null)
            {
                effectManager.OnRecycle();
            }

            if (stateMachine != null)
            {
                stateMachine.OnRecycle();
            }

            if (skinCtrl != null)
            {
                skinCtrl.Recycle();
            }

            if (property != null)
            {
                property.Release();
            }
        }
    }
}
