/*
 * Scene-level environment component that sets itself as the static Instance on Awake and loads the
 * configured environment on Start. Each load first activates m_mainLight, then passes it with the
 * scene camera to GlobalQualitySetting.ResetEnvironment with post-processing off.
 */
using UnityEngine;

namespace GLib.Render
{
    public class MainEnvironmentManager : EnvironmentBase
    {
        public static MainEnvironmentManager Instance;

        public override void Awake()
        {
            Instance = this;
            base.Awake();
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

        public override void LoadCurrentEnvironment()
        {
            m_mainLight.gameObject.SetActive(true);
            base.LoadCurrentEnvironment();
            GlobalQualitySetting.Instance.ResetEnvironment(m_sceneCamera, m_mainLight, false, "", 1f);
        }
    }
}
