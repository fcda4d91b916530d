/*
 * LightingEffect is a serializable ScriptableObject base class for effects. Its virtual lifecycle
 * hooks do nothing by default, or report success, for subclasses to override. Restore clears
 * needClose and reactivates the effect. Runtime state is kept in non-serialized, inspector-hidden
 * fields. The class also gives subclasses protected helpers for bone lookup and uniform scaling.
 */
using UnityEngine;
using System;

namespace UnityEngine
{
    //特效对象
    //使用者：1.Hero 2.Pet 3.Skill 4.攻击链特效 5.buff，怪物
    [Serializable]
    public class LightingEffect : ScriptableObject
    {
        public int getID() { return nID; }
        public string getDesc() { return strDesc; }
        //特效ID
        public int nID = 0;
        //特效描叙
        public string strDesc = "";
        //是否激活
        protected bool m_Actived = true;
        //延迟消失的时间
        public int DelayDestroyTick = 0;
        /// <summary>
        /// These fields are marked NonSerialized, so they are not saved with the asset and start at
        /// their defaults at runtime.
        /// </summary>
        [NonSerialized]
        [HideInInspector]
        public LightEffectParam param;
        [NonSerialized]
        [HideInInspector]
        public bool needClose = false;
        [NonSerialized]
        [HideInInspector]
        public LightingEffectRefType refType = LightingEffectRefType.Unknown;
        [NonSerialized]
        [HideInInspector]
        public bool showLog = false;


        /// <summary>
        /// This field is only stored by SetCustomSrcObject in the base class, and subclasses decide
        /// how it is used.
        /// </summary>
        protected GameObject m_CustomSrcObject;
        
        // 骨骼精确匹配的路径格式
        private const string BonePathFormat = "charactor/{0}";
        
        /// 根骨骼的命名规则
        private const string RootBoneName = "charactor/Bip";

        //基础方法
        //开始
        public virtual bool Begin() { return true; }
        //更新
        public virtual bool Update() { return true; }
        //结束关闭
        public virtual void Close() { }
        //重置
        public virtual void Restore() { needClose = false; m_Actived = true; }
        //设置激活
        public virtual void SetActive(bool value) { m_Actived = value; }
        //预加载
        public virtual void preLoadObj() { }
        //获取预设
        public virtual GameObject GetPrefab() { return null; }
        //设置自定义的挂载对象
        public virtual void SetCustomSrcObject(GameObject srcObject) { m_CustomSrcObject = srcObject; }
        //源对象变化时通知
        public virtual void OnSrcObjectChanged() { }
        //设置成RTTMode时的特殊表现
        public virtual void SetEffectToRTTMode() { }
        //递归查找
        protected Transform FindTransformEx(Transform root, string boneName)
        {
            Transform ret = null;
            // A null root returns null straight away. A null boneName would throw at LastIndexOf.
            if (root != null)
            {
                // Only the last path segment is kept. For example, "a/b/Head" becomes "Head",
                // which is then looked up as "charactor/Head" under root.
                int pos = boneName.LastIndexOf('/');
                if (pos != -1)
                {
                    boneName = boneName.Substring(pos + 1);
                }

                // 使用名称精确匹配
                string effectPath = string.Format(BonePathFormat, boneName);
                ret = root.Find(effectPath);

                // 如果精确匹配找不到，使用匹配查找
                if (ret == null)
                {
                    // If the exact path under "charactor" is missing, the code falls back to
                    // FindRecursive with the bare name.
                    ret = root.FindRecursive(boneName);
                }
            }

            // Null when neither lookup matches.
            return ret;
        }

        // 缩放
        public virtual void ScaleEffectGameObject(float scale) { }

		protected void ScaleGameObject(GameObject mObject, float scale)
        {
            // The existing localScale is replaced, not multiplied, so repeated calls do not
            // compound. ParticleScaler then receives the same factor.
            mObject.transform.localScale = Vector3.one * scale;
            ParticleScaler.SetScaleByTransform(mObject.transform, scale);
        }

        // 缩放特效的发射范围
        public virtual void ScaleEffectParticleEmission(float scale) { }
    }
}
