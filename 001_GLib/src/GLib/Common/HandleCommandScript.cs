/*
 * Command that triggers a script string through GHelp.HtmlItemClick and waits for a
 * GuideScriptOver event naming that script. The constructor subscribes to the event and release
 * unsubscribes, so release must run for each constructed command. The first run fires the script;
 * later runs return true once OnExecute has set m_scriptEnd. Each waiting run adds frame time, and
 * at 2 seconds, or at once for an empty script value, the command ends: finish returns true and
 * run returns false.
 */
using System;
using UnityEngine;
namespace GLib.Common
{
    public class HandleCommandScript : IHandleCommand, IEventExecuteSink, IEventSink
    {
        private string m_scriptValue;
        private string m_parame;
        private bool m_isEnd = false;
        private float m_fOverWaittingTime;
        private float m_fOverTime = 2f;

        private bool m_scriptStart = false;
        private bool m_scriptEnd = false;
        private string m_scriptName;

        public HandleCommandScript(SHandleCommand_Script data)
        {
            m_scriptValue = data.ScriptValue;
            m_parame = data.Parames;

            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                // The subscription is made only when an event engine is available, so without one
                // the command can only end by timeout.
                eventEngine.Subscibe(this, (ushort)UI_Files.GuideScriptOver, (byte)EventSrcType.S_RESERVED, 0, "loginShow");
            }
        }

        public virtual EHandleCommandType GetTypeEX()
        {
            return EHandleCommandType.Script;
        }
        public virtual CommandsType GetCommandType()
        {
            return CommandsType.Default;
        }

        public void release()
        {
            // Release clears the script value, so a run after release reaches the empty-value
            // check and ends the command.
            m_scriptValue = "";
            m_parame = "";
            m_isEnd = false;
            m_fOverWaittingTime = 0;
            m_scriptStart = false;
            m_scriptEnd = false;
            IEventEngine eventEngine = GHelp.GetEventEngine();
            if (eventEngine != null)
            {
                eventEngine.UnSubscibe(this, (ushort)UI_Files.GuideScriptOver, (byte)EventSrcType.S_RESERVED, 0);
            }
        }

        public bool run()
        {
            // The timeout is tested before the script fires, so the 2-second budget covers the
            // whole wait for the completion event.
            if (m_fOverWaittingTime >= m_fOverTime)
            {
                m_isEnd = true;
                return false;
            }
            if (string.IsNullOrEmpty(m_scriptValue))
            {
                m_isEnd = true;
                return false;
            }

            // The script name is computed and the script is fired only on the first run; later
            // runs only poll for completion.
            if (!m_scriptStart)
            {
                m_scriptStart = true;
                m_scriptName = GetScriptName(m_scriptValue);
                TRACE.TraceLn("===脚本名称：" + m_scriptValue, null);
                GHelp.HtmlItemClick(m_scriptValue);
            }
            // m_scriptEnd is set only by OnExecute, so success depends on the GuideScriptOver
            // event arriving before the timer reaches 2 seconds.
            if (m_scriptEnd)
            {
                return true;
            }
            m_fOverWaittingTime += Time.deltaTime;
            return false;
        }

        public bool finish()
        {
            return m_isEnd;
        }
        
        public void update()
        {
        }

        public void OnPause()
        {
        }

        public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
        {
            switch (wEventID)
            {
                case (ushort)UI_Files.GuideScriptOver:
                    // A null script name, produced when the value has no "(", accepts any
                    // GuideScriptOver event; otherwise the context text must equal the name
                    // exactly.
                    if (m_scriptName == null || pContext.ToString() == m_scriptName)
                    {
                        m_scriptEnd = true;
                    }
                    break;
                default:
                    break;
            }
        }
        public string GetScriptName(string scriptValue)
        {
            if (string.IsNullOrEmpty(scriptValue))
            {
                return null;
            }
            // Example: "ShowGuide(1,2)" yields "ShowGuide", while "ShowGuide" with no parenthesis
            // yields null.
            int index = scriptValue.IndexOf("(");
            if (index > -1)
            {
                return scriptValue.Substring(0, index);
            }
            return null;
            
        }

    }
}
