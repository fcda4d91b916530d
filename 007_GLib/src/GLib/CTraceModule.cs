/*
 * Sets up the shared TRACE pipeline. Create starts the trace worker, makes sure the user directory
 * exists and attaches an HTML file listener at Info level. AddSocketTraceListener attaches a
 * single network listener, and RemoveocketTraceListener detaches and closes it. Every call goes
 * through the TRACE built in the constructor, so Create has to run before any listener receives
 * messages. Release stops the worker and closes every listener still attached.
 */
using System;
using System.IO;

namespace GLib
{
    public class CTraceModule
    {
        private SocketTraceListener m_socketTraceListener = null;
        private TRACE m_trace = null;
        private bool m_bCreate = false;
        public CTraceModule()
        {
            m_trace = new TRACE();
        }

        public bool Create(string filename = null)
        {
            // Only a failure to start the worker aborts setup; the directory and HTML steps below
            // log their errors and still let Create return true.
            if (!m_trace.Create())
            {
                UnityEngine.Debug.LogError("Game::InitTrace m_trace.Create() == false");
                return false;
            }

            string localPath = string.Empty;
            localPath = Api.GetApplicationUserPath();
            try
            {
                if (!Directory.Exists(localPath))
                {
                    Directory.CreateDirectory(localPath);
                }

            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("Game::InitTrace--创建用户根目录失败！ " + e.Message);
            }
            {
                string htmlLog = "";
                string htmlFileOldLog = "";

                // Null or empty selects the default pair; a given name gets an "old" prefix for
                // its rotation file, so "game.html" pairs with "oldgame.html".
                if (filename == null || filename.Length <= 0)
                {
                    htmlLog = "log.html";
                    htmlFileOldLog = "oldlog.html";
                }
                else
                {
                    htmlLog = filename;
                    htmlFileOldLog = $"{"old"}{htmlLog}";
                }
                HtmlTraceListener htmlTraceListener = new HtmlTraceListener();

                // The HTML listener records at Info level and is attached only when its Create
                // reports success.
                if (!htmlTraceListener.Create(htmlLog, htmlFileOldLog, localPath, EMTraceLevel.Info))
                {
                    UnityEngine.Debug.LogError("Game::InitTrace htmlTraceListener.Create() == false");
                }
                else
                {
                    m_trace.AddListener(htmlTraceListener);
                }
            }
            m_bCreate = true;
            return true;
        }

        public void AddSocketTraceListener(string ip, ushort nPort)
        {
            // The earlier socket listener is dropped first so that at most one stays attached, and
            // calling this again with a new address replaces the old connection.
            RemoveocketTraceListener();

            m_socketTraceListener = new SocketTraceListener(ip, nPort); ;
            // The shown create returns true even when connecting fails, so the listener is
            // attached anyway and simply drops messages while its socket is not connected.
            if (!m_socketTraceListener.create(EMTraceLevel.Info))
            {
                UnityEngine.Debug.LogError("Game::InitTrace SocketTraceListener.Create() == false");
            }
            else
            {
                m_trace.AddListener(m_socketTraceListener);
            }
        }

        public void RemoveocketTraceListener()
        {
            if (m_socketTraceListener == null)
                return;
            m_trace.RemoveListener(m_socketTraceListener);

            m_socketTraceListener.Close();
            m_socketTraceListener = null;
        }

        public void Release()
        {
            m_trace.Release();
        }

        private void HandleLog(string logString, string stackTrace, UnityEngine.LogType type)
        {
            if (!m_bCreate)
                return;
            if (type == UnityEngine.LogType.Error || type == UnityEngine.LogType.Exception)
            {
                if (stackTrace != "")
                    TRACE.WarningLn(stackTrace);
            }
        }
    }
}
