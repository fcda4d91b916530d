/*
 * Keeps a skin's cast collider state and handles interactions between two creatures according to
 * the target's entity type. CreatureCast records the collider's trigger setting once and restores
 * it whenever the component is disabled. CreatureCastControl.Cast calls the common API with entity
 * GUIDs looked up by UID.
 */
using UnityEngine;
using GLib.Common;
namespace GLib.Render
{
    public class CreatureCast : MonoBehaviour
    {
        public BoxCollider m_boxCollider;
        public bool m_isCastFinishCancelTrigger = false;

        private bool m_isTrigger = false;
        private Creature m_creature;


        /// <summary>
        /// The collider's initial trigger setting is captured once so that OnDisable can restore
        /// it.
        /// </summary>
        private void Awake()
        {
            if (m_boxCollider != null)
            {
                m_isTrigger = m_boxCollider.isTrigger;
            }
        }

        /// <summary>
        /// Re-enables the collider and restores its trigger setting, undoing any change made by
        /// SetCastBoxCollider or CastFinish.
        /// </summary>
        void OnDisable()
        {
            if (m_boxCollider != null)
            {
                m_boxCollider.enabled = true;
                m_boxCollider.isTrigger = m_isTrigger;
            }
        }

        public void SetCreature(Creature __creature)
        {
            m_creature = __creature;
        }

        public Creature GetCreature()
        {
            return m_creature;
        }

        public void SetCastBoxCollider(bool isenable)
        {
            if (m_boxCollider != null)
            {
                m_boxCollider.enabled = isenable;
            }
        }

        /// <summary>
        /// Disables the collider only when m_isCastFinishCancelTrigger is set; otherwise a finished
        /// cast changes nothing.
        /// </summary>
        public void CastFinish()
        {
            if (m_isCastFinishCancelTrigger)
            {
                //取消碰撞体
                if (m_boxCollider != null)
                {
                    m_boxCollider.enabled = false;
                }
            }
        }

        void OnDestroy()
        {
        }
    }

    public class CreatureCastControl
    {
        public CreatureCastControl()
        {
        }
        ~CreatureCastControl()
        {

        }

        public void Init()
        {
        }

        /// <summary>
        /// Portal targets trigger the portal, QuestEntry targets return early, and Raw targets send
        /// a pick-up with both GUIDs. A null target or any other type does nothing.
        /// </summary>
        public void Cast(Creature org, Creature target, GameObject collider, Vector3 colliderPos)
        {
            if (target!=null&&target.creatureType == GLib.Common.EMEntityType.typePortal)
            {
                //传送关口
                GLib.Common.CommonApi.TriggerPortal(GHelp.GetEntityByUID(target.Entity.UID).GetStrGUID());
            }
            else
            {
                if (target != null && target.creatureType == EMEntityType.QuestEntry)
                {
                    return;
                }
                if (target != null && target.creatureType == EMEntityType.Raw)
                {
                    GLib.Common.CommonApi.PickUp_ToService(GHelp.GetEntityByUID(org.Entity.UID).GetStrGUID(), GHelp.GetEntityByUID(target.Entity.UID).GetStrGUID());
                }
            }
        }

        public void CastExit(Creature org, GameObject collider)
        {
        }
    }
}
