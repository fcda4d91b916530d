/*
 * Turns a weapon's rotating parts toward a bullet's target. AimTarget resolves the aim point and
 * sets the state to Aim_Start. Update then turns each part a little each frame and switches to
 * Aim_End once a part is within 0.1 degrees, after which nothing turns until the next AimTarget.
 * GetAimState lets callers read that state.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Render
{
    public class 
        WeaponCtrl : MonoBehaviour
    {
        public GameObject[] m_rotationPart;
        public Animator m_animator;
        public GameObject m_muzzle;
        
        private WeaponAimState m_state = WeaponAimState.WAS_Aim_None;

        private float moveSpeed = 11;
        private Vector3 m_vTargetPos = Vector3.zero;
        public int m_SkillPartID;

        public WeaponAimState GetAimState
        {
            get
            {
                return m_state;
            }
        }
     

        public int GetSkillPartID()
        {
            return m_SkillPartID;
        }
   
        BulletItem m_item;
        public void AimTarget(BulletItem item)
        {
            m_item = item;
            Vector3 targetPos = m_item.vTargetPosition;
            // A nonzero nTargetGuid replaces vTargetPosition with the entity's position. If the
            // entity is not found, the call returns with only m_item updated, and the previous aim
            // is kept.
            if (item.nTargetGuid != 0)
            {
                IEntity entity = GLib.Common.GHelp.GetEntityByUID(item.nTargetGuid);
                if (entity==null)
                {
                    TRACE.ErrorLn("武器未找到目标? attack:" + m_item.nAttackGuid);
                    return;
                }
                Vector3 vTarpos = entity.GetPosition();
                targetPos = vTarpos;
                if (entity.GetEntityType() != EMEntityType.EM_ENTITY_TYPE_POS)
                {
                    EntityView targetView = MonoBehaviourEX<EntityFactory>.Instance.getEntityViewByID(entity.GetEntityViewID());
                    if(targetView!=null&&targetView.creature != null)
                    {
                        // Non-position entities are aimed at half their height: a creature 1.8 m
                        // tall gives a point 0.9 m above its position.
                        targetPos.y += targetView.creature.property.CreatureHeightInMeters / 2;
                    }
                }
            }
            m_vTargetPos = targetPos;
            m_state = WeaponAimState.WAS_Aim_Start;
        }

        public void Update()
        {
            if(m_state== WeaponAimState.WAS_Aim_Start)
            {
                for (int i = 0; i < m_rotationPart.Length; ++i)
                {
                    Vector3 vto = m_vTargetPos - m_rotationPart[i].transform.position;
                    Quaternion direction = Quaternion.LookRotation(vto);
                    // The Slerp step is 11 × smoothDeltaTime, about 0.18 at 60 fps, so each frame
                    // closes roughly a fifth of the remaining angle.
                    m_rotationPart[i].transform.rotation = Quaternion.Slerp(m_rotationPart[i].transform.rotation, direction, moveSpeed * Time.smoothDeltaTime);
                    // Any one part reaching the threshold ends the aiming for all parts.
                    if (Quaternion.Angle(direction, m_rotationPart[i].transform.rotation) < 0.1f)
                    {
                        m_state = WeaponAimState.WAS_Aim_End;
                    }
                }
            }

        }
    }
}
