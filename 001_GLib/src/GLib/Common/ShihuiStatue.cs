/*
 * Two singletons that only store and return current enum states. ShiHuiStatue keeps three
 * independent values, each with its own setter and getter: a tool state, a use state and a camera
 * position state. ToolShowStatues keeps one tool show state. No method validates a value or reacts
 * to a change.
 */
namespace GLib.Common
{
    public class ShiHuiStatue:Singleton<ShiHuiStatue>
    {
        /// <summary>
        /// Neither this field nor m_UseStatue has an initializer, so both read as the enum's zero
        /// value until set.
        /// </summary>
        PowderStateu m_Toolstateu;
        public void SetSTooltatue(PowderStateu fenTong)
        {
            this.m_Toolstateu = fenTong;
        }
        public PowderStateu GetToolStatue()
        {
            return this.m_Toolstateu;
        }

        /// <summary>
        /// 具体知识点的状态
        /// </summary>
        private PowderStateu m_UseStatue;

        public void SetUseStatue(PowderStateu statue)
        {
            this.m_UseStatue = statue;
        }
        public PowderStateu GetUseStatue()
        {
            return this.m_UseStatue;
        }

        /// <summary>
        /// 加载观察点 2019.10.4
        /// </summary>
        private CameraPosStatues cameraStatues = CameraPosStatues.None;//观察点状态
        /// <summary>
        /// The camera state field starts at None, so calling the getter before this setter returns
        /// None.
        /// </summary>
        public void SetCameraStatue(CameraPosStatues camStatues)
        {
            this.cameraStatues = camStatues;
        }
        public CameraPosStatues GetCameraStatue()
        {
            return this.cameraStatues;
        }

    }
    public class ToolShowStatues : Singleton<ToolShowStatues>
    {
        private ToolShowStatue ToolState = ToolShowStatue.None;
        /// <summary>
        /// Overwrites the value without checks; ToolState reads None until the first call.
        /// </summary>
        public void SetToolShowState(ToolShowStatue state)
        {
            this.ToolState = state;
        }
        public ToolShowStatue GetToolShowState()
        {
            return this.ToolState;
        }
    }
} 
