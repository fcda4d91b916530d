/*
 * Environment component that publishes itself as the static Instance on Awake and on Start loads
 * the current environment, then passes its camera, main light and post-effect settings to
 * GlobalQualitySetting.
 */
using UnityEngine;

namespace GLib.Render
{
    public class EnvironmentManager : EnvironmentBase, IEventExecuteSink
    {
        public static EnvironmentManager Instance;
        public override void Awake()
        {
            base.Awake();
            // The most recently awakened instance wins.
            Instance = this;
        }
        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
        }

        public override void Start()
        {
            base.Start();
            LoadCurrentEnvironment();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// 加载当前正在使用的环境
        /// </summary>
        public override void LoadCurrentEnvironment()
        {
            base.LoadCurrentEnvironment();

            MonoBehaviourEX<GlobalQualitySetting>.Instance.ResetEnvironment(m_sceneCamera, m_mainLight, m_isOpenPost, m_postEffect.path, m_postEffectWeight);
        }
    }
}
