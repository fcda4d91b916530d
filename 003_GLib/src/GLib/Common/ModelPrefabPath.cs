/*
 * Keeps one scene-wide component that turns an Inspector-edited list of model names and resource
 * references into a dictionary during Awake, then answers path lookups by model name. A failed
 * lookup logs an error and returns an empty string rather than throwing.
 */
using System.Collections.Generic;
using UnityEngine;
using SG;

namespace GLib.Common
{
    public class ModelPrefabPath : MonoBehaviour
    {
        [System.Serializable]
        public struct MOdelPrefabList
        {
            public string modelName;
            public ResourceRef prefabPath;
        }
        [SerializeField]
        List<MOdelPrefabList> m_paths;
        Dictionary<string, ResourceRef> m_dirs;
        public static ModelPrefabPath Instance;
        private void Awake()
        {
            // Instance is overwritten by whichever copy of this component wakes last.
            Instance = this;
            m_dirs = new Dictionary<string, ResourceRef>();
            //加入对应模型Name和路劲
            foreach (var m_path in m_paths)
            {
                // Dictionary.Add throws on a repeated key, so every modelName in the list must be
                // unique.
                m_dirs.Add(m_path.modelName, m_path.prefabPath);
            }
        }
        public string GetPath(string modelName)
        {
            ResourceRef filePath = null;
            if (!m_dirs.TryGetValue(modelName, out filePath))
            {
                TRACE.ErrorLn("未能找到相对应的Model信息!!!");
                return "";
            }
            return filePath.path;
        }

        private void OnDesroy()
        {

        }
    }
}
