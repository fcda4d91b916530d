/*
 * Attaches GameObjects (the tools the character carries) under this component's transform and
 * later puts them back where they came from. AddStevedorings saves each target's parent, world
 * position, local rotation and local scale in an AppearanceNode keyed by the target, then moves
 * the target to the origin of this transform. RemoveStevedoringsTarget looks that node up, drops
 * the entry and restores either the saved pose or a pose the caller supplies. Release, also run
 * from OnDestroy, detaches every target still recorded. Whichever of HasBindTarget or
 * AddStevedorings runs first creates the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using GLib.Common;

namespace GLib.Render
{


    public class AppearanceCtrl : MonoBehaviour
    {


        //当前角色装卸的工具物
        private Dictionary<GameObject, AppearanceNode> m_curStevedorings;

        public void Awake()
        {

        }

        //是否加入target
        public bool HasBindTarget(GameObject target)
        {
            // The first query creates the empty map, so it also initialises the component; a new
            // map holds nothing, so the answer is false.
            if (m_curStevedorings == null)
            {
                m_curStevedorings = new Dictionary<GameObject, AppearanceNode>();
                return false;
            }
            else if (m_curStevedorings.ContainsKey(target))
            {
                return true;
            }
            return false;
        }

        //装卸工具到身上
        public void AddStevedorings(GameObject target)
        {
            if (m_curStevedorings == null)
            {
                m_curStevedorings = new Dictionary<GameObject, AppearanceNode>();
            }

            if (target == null)
            {
                // Null and repeated targets are logged and ignored, so each target has one saved
                // pose; Dictionary.Add would throw on a repeated key.
                TRACE.ErrorLn("添加的装卸目标为NULL");
                return;
            }
            else if (m_curStevedorings.ContainsKey(target))
            {
                TRACE.ErrorLn("重复装卸同一目标");
                return;
            }

            AppearanceNode node = new AppearanceNode();
            // The pose is saved before reparenting. orgPos is in world space while rotation and
            // scale are local, which matches how the restore path applies them.
            node.parent = target.transform.parent;
            node.orgPos = target.transform.position;
            node.orgRot = target.transform.localEulerAngles;
            node.orgScale = target.transform.localScale;

            //修改层级父节点到装卸点
            target.transform.SetParent(base.transform);
            // The local assignment is what leaves the target at the origin of this transform.
            // Scale is not changed, so the target keeps its local scale under the new parent.
            target.transform.position = Vector3.zero;
            target.transform.localPosition = Vector3.zero;
            target.transform.localEulerAngles = Vector3.zero;

            m_curStevedorings.Add(target, node);
        }


        //非骑乘状态下脱卸装备一定要记录下位置吧，不然脱卸后位置不确定
        public void RemoveStevedoringsTarget(GameObject target)
        {
            // With no pose supplied, the target goes back to its saved parent, position, rotation
            // and scale.
            RemoveStevedoringsTarget(target, false, Vector3.zero, Vector3.zero, Vector3.zero);
        }

        //在身上，脱卸工具
        public void RemoveStevedoringsTarget(GameObject target, Vector3 pos, Vector3 rot, Vector3 scale)
        {
            // The caller's pose is applied after returning to the original parent: pos is in world
            // space, while rot and scale are local to that parent.
            RemoveStevedoringsTarget(target, true, pos, rot, scale);
        }

        //在身上，脱卸工具
        private void RemoveStevedoringsTarget(GameObject target, bool isRemvoeToTarget, Vector3 pos, Vector3 rot, Vector3 scale)
        {
            // The map is null only if neither HasBindTarget nor AddStevedorings has run on this
            // component.
            if (m_curStevedorings == null)
            {
                TRACE.ErrorLn("移除装卸物失败，未初始化数据!");
                return;
            }

            AppearanceNode node;
            if (m_curStevedorings.TryGetValue(target, out node) == false)
            {
                TRACE.ErrorLn("移除装卸物错误，未找到目标");
                return;
            }

            //移除场景计数
            m_curStevedorings.Remove(target);

            //还原目标的位置状态
            if (isRemvoeToTarget)
            {
                target.transform.SetParent(node.parent);
                target.transform.position = pos;
                target.transform.localEulerAngles = rot;
                target.transform.localScale = scale;
            }
            else
            {
                target.transform.SetParent(node.parent);
                target.transform.position = node.orgPos;
                target.transform.localEulerAngles = node.orgRot;
                target.transform.localScale = node.orgScale;
            }
            
        }

        //移除装卸物
        private void OnDestroy()
        {
            Release();
        }
		public void Release()
		{
			//必须移除
			if (m_curStevedorings != null)
			{
				// The keys are copied to a list because each RemoveStevedoringsTarget call removes
				// from the dictionary, and changing a Dictionary while enumerating it throws
				// InvalidOperationException. Each target goes back to its saved pose.
				foreach (var node in new List<GameObject>(m_curStevedorings.Keys))
				{
					RemoveStevedoringsTarget(node);
				}
			}
		}
    }

    /// <summary>
    /// Saved pose of one attached target: its original parent, world position, local Euler rotation
    /// and local scale.
    /// </summary>
    public class AppearanceNode
    {
        public Transform parent;
        public Vector3 orgPos;
        public Vector3 orgRot;
        public Vector3 orgScale;
    
    }

    /// <summary>
    /// Serializable, so Unity can store this pairing of environment type and controller in
    /// serialized fields.
    /// </summary>
    [System.Serializable]
    public class AppearanceConfig
    {
        public EntityAppearance envType;                            //触发水环境类型
        public AppearanceCtrl appearanceCtrl;
    }
}
