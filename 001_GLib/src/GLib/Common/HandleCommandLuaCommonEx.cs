/*
 * Command whose behaviour lives in Lua. The constructor, release, run, update and OnPause each
 * call the matching CTo_HandleCommand_Manager function, passing the command data and this object.
 * Lua reports back through SetFinish, which makes the next run return true, and SetEnd, which
 * makes finish return true. It also reads or sets the wait timer through GetOverWaittingTime and
 * SetOverWaittingTime. C# never advances that timer itself, so the 2-second timeout fires only
 * when Lua raises the value.
 */
using UnityEngine;
namespace GLib.Common
{
    public class HandleCommandLuaCommonEx : IHandleCommand
    {
        private SHandleCommand_LuaCommonEx m_data;
        private bool m_isEnd = false;
        private float m_fOverWaittingTime;
        private float m_fOverTime = 2f;
        private bool m_isFinish = false;
        public HandleCommandLuaCommonEx(SHandleCommand_LuaCommonEx data)
        {
            m_data = data;
            // OnInit runs inside the constructor, so Lua already holds a reference to this command
            // before the first run.
            GlobalToLua.Instance.LuaDataByFunction("CTo_HandleCommand_Manager.OnInit",new object[]{m_data,this});
            
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.LuaCommonEx;
        }
        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            m_isEnd = false;
            m_isFinish = false;
            m_fOverWaittingTime = 0;
            // The flags are reset before Lua's OnRelease runs, so Lua sees a command that is
            // neither finished nor ended.
            GlobalToLua.Instance.LuaDataByFunction("CTo_HandleCommand_Manager.OnRelease", new object[] { m_data, this });

        }

        public void SetFinish()
        {
            m_isFinish = true;
        }

        public void SetEnd()
        {
            m_isEnd = true;
        }

        public float GetOverWaittingTime()
        {
            return m_fOverWaittingTime;
        }
        public void SetOverWaittingTime(float t)
        {
            m_fOverWaittingTime = t;
        }

        public bool run()
        {
            // The finished flag is checked before the timeout, so a command Lua has finished
            // succeeds even when the timer is past 2 seconds.
            if (m_isFinish)
            {
                return true;
            }
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }
            // Lua OnRun is called on each poll until Lua calls SetFinish or the timer reaches the
            // limit.
            GlobalToLua.Instance.LuaDataByFunction("CTo_HandleCommand_Manager.OnRun", new object[] { m_data, this });
            return false;
        }

        public void update()
        {
            GlobalToLua.Instance.LuaDataByFunction("CTo_HandleCommand_Manager.OnUpdate", new object[] { m_data, this });
        }
        public bool finish()
        {
            return m_isEnd;
        }
        public void OnPause()
        {
            GlobalToLua.Instance.LuaDataByFunction("CTo_HandleCommand_Manager.OnPause", new object[] { m_data, this });
        }
    }
}
