namespace GLib.Common
{
    /// <summary>
    /// Payload when an auxiliary scene starts; SceneType is a string, not an enum.
    /// </summary>
    public struct SEventAidSceneStart
    {
        /// <summary>
        /// 场景名
        /// </summary>
        public string strSceneName;

        /// <summary>
        /// 区分是做模型的还是跳关卡的
        /// </summary>
        public string SceneType;
    }
}
