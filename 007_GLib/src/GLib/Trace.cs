/*
 * Central static logging front end. The static methods such as TraceLn and WarningLn filter by the
 * global level, echo to the Unity console on editor and iPhone builds, and queue the message to a
 * worker thread owned by CTraceImp. That thread wakes every 20 ms, takes the batch and hands each
 * message to every registered TraceListener in registration order. Constructing TRACE replaces the
 * static m_cTrace, applies the stop-log setting and, in the Windows editor, hooks Unity's log
 * event so error stack traces are traced too. Create must follow construction to start the thread;
 * Release sets the exit flag, closes every listener and stops the thread.
 */
using System;
using UnityEngine;
using System.IO;
using System.Threading;
using System.Collections.Generic;

namespace GLib
{
    /// <summary>
    ///  trace日志信息结构
    /// </summary>
    public class STraceMsg
    {
        public DateTime m_time;       // 日志时间
        public EMTraceLevel m_level;  // 日志级别
        public string m_string;       // 日志内容
    };

    public class TRACE
    {
        // 每20ms允许处理的日志条数上限
        private const int WARNING_LOG_COUNT_PER_20MS = 150;

        //Trace私有实现类
        public class CTraceImp
        {
            private TraceThread _traceThreadClass = null;
            private System.Threading.Thread _traceThread = null;

            public CTraceImp()
            {
                _traceThreadClass = new TraceThread();
                // The thread is only built here. Create must be called exactly once to start it,
                // since starting a .NET thread twice throws.
                _traceThread = new System.Threading.Thread(_traceThreadClass.run);
            }

            //启动工作线程
            public bool Create()
            {
                _traceThread.Start();
                return true;
            }

            //往工作线程中添加跟踪监听器
            public void AddListener(TraceListener listener)
            {
                if (_traceThreadClass != null)
                {
                    _traceThreadClass.AddListener(listener);
                }

            }

            //从工作线程中移除指定监听器
            public bool RemoveListener(TraceListener listener)
            {
                if (_traceThreadClass != null)
                {
                    return _traceThreadClass.RemoveListener(listener);
                }

                return false;
            }

            //关闭CTrace系统,必须在程序结束前调用
            public void Close()
            {
                if (_traceThreadClass != null)
                {
                    // The exit flag ends run after its current pass, RemoveAllListener closes each
                    // listener, and Abort stops the thread if it is still sleeping or dispatching.
                    _traceThreadClass.m_bThreadExit = true;
                    _traceThreadClass.RemoveAllListener();
                }

                if (_traceThread != null && _traceThread.IsAlive)
                {
                    _traceThread.Abort();
                }
            }

            //输入信息
            public void Input(string szMsg, EMTraceLevel nLevel, DateTime times)
            {
                // Only queues the message; listeners see it on the worker thread after its next 20
                // ms pass.
                _traceThreadClass.AddMsg(szMsg, nLevel, times);
            }
        };

        //线程工作类
        public class TraceThread
        {
            public bool m_bThreadExit = false;                          // 退出线程
            private Queue<STraceMsg> m_msgInList = new Queue<STraceMsg>();     // 消息队列
            private object m_guard;                                     // 线程锁
            private List<TraceListener> m_ListenerList;                      // 消息监听者列表

            // 构造
            public TraceThread()
            {
                m_guard = new object();
                m_ListenerList = new List<TraceListener>();
            }

            //加入一个监听器
            public void AddListener(TraceListener listener)
            {
                if (listener != null)
                {
                    lock (m_guard)
                    {
                        m_ListenerList.Add(listener);
                    }
                }
            }

            //移除一个监听器
            public bool RemoveListener(TraceListener listener)
            {
                if (listener == null)
                {
                    return false;
                }

                lock (m_guard)
                {
                    // Matches by GetID rather than by reference and removes only the last matching
                    // entry, so a listener added twice stays registered once.
                    for (int i = m_ListenerList.Count - 1; i >= 0; i--)
                    {
                        if (m_ListenerList[i].GetID() == listener.GetID())
                        {
                            m_ListenerList.RemoveAt(i);
                            return true;
                        }
                    }
                }
                return false;
            }

            //移除所有监听器
            public void RemoveAllListener()
            {
                lock (m_guard)
                {
                    foreach (TraceListener listener in m_ListenerList)
                    {
                        listener.Close();
                    }

                    m_ListenerList.Clear();
                }
            }
            // 线程处理函数，20ms
            public void run()
            {
                STraceMsg msg = null;
                do
                {
                    Thread.Sleep(20);
                    STraceMsg[] all = null;
                    lock (m_msgInList)  // 保证多线程时m_msgInList参数正确
                    {
                        // When 150 or more messages have piled up, all stays null and the Clear
                        // below discards the whole batch; below that count the batch is copied and
                        // then cleared.
                        if (m_msgInList.Count < WARNING_LOG_COUNT_PER_20MS)
                        {
                            all = m_msgInList.ToArray();
                        }
                        m_msgInList.Clear();
                    }

                    if (all != null)
                    {
                        TraceListener[] listeners;
                        lock (m_guard)
                        {
                            listeners = m_ListenerList.ToArray();
                        }

                        // Dispatch runs on this worker thread, so listener code executes here.
                        // HtmlTraceListener only re-queues to its own thread, while
                        // ConsoleTraceListener calls Unity's logger from here.
                        for (int i = 0; i < all.Length; i++)
                        {
                            msg = all[i];

                            // A copy of m_ListenerList taken under m_guard is read here, while
                            // AddListener and RemoveListener change the list from other threads.
                            for (int j = 0; j < listeners.Length; j++)
                            {
                                listeners[j].onTrace(msg.m_time, msg.m_string, msg.m_level);
                            }
                        }
                    }

                } while (!m_bThreadExit);
            }

            // 添加一条信息
            public void AddMsg(string szMsg, EMTraceLevel nLevel, DateTime time)
            {
                STraceMsg msg = new STraceMsg();
                msg.m_time = time;
                msg.m_level = nLevel;
                msg.m_string = szMsg;

                lock (m_msgInList)
                {
                    m_msgInList.Enqueue(msg);
                }
            }
        };

        public static CTraceImp m_cTrace = null;                // 实现部分
        public static EMTraceLevel m_nTraceLevel = EMTraceLevel.Trace;	// 默认日志输出等级
        static private float m_fLastStatisticsTime;

        public TRACE()
        {
            // Each new TRACE overwrites the static implementation, so static trace calls go to the
            // worker of the most recently constructed instance.
            m_cTrace = new CTraceImp();
            m_fLastStatisticsTime = Time.realtimeSinceStartup;
            // HandleLog is hooked only in the Windows editor and only while logging is not
            // stopped.
            if (Application.platform == RuntimePlatform.WindowsEditor && !IsStop())
            {
                Application.logMessageReceived += HandleLog;
            }

            // -1 is the fallback when the key is absent; IsStop treats only that value, together
            // with the stop flag, as stopped.
            s_StopLogConfig = Singleton<ProductIni>.Instance.GetInt("StopLogConfig", -1);
            if (IsStop())
            {
                // When stopped, Unity's own logger and the trace level are both raised to Error,
                // so lower messages are dropped in both places.
                UnityEngine.Debug.unityLogger.filterLogType = LogType.Error;
                SetTraceLevel(EMTraceLevel.Error);
            }
            else
            {
                UnityEngine.Debug.unityLogger.filterLogType = UnityEngine.LogType.Log;
            }
        }

        private static bool s_StopLog = false;
        private static int s_StopLogConfig = -1;
        public static bool IsStop()
        {
            // Logging counts as stopped only when SetStopLogFlag(true) has been called and
            // StopLogConfig is -1; any other configured value keeps logging on.
            if (s_StopLog)
            {
                if (s_StopLogConfig == -1)
                {
                    return true;
                }

            }

            return false;
        }

        public bool Create()
        {
            if (!m_cTrace.Create())
                return false;

            return true;
        }

        public void Release()
        {
            if (m_cTrace != null)
            {
                m_cTrace.Close();
            }
        }

        public void AddListener(TraceListener listener)
        {
            if (m_cTrace != null)
            {
                m_cTrace.AddListener(listener);
            }
        }

        public bool RemoveListener(TraceListener listener)
        {
            if (m_cTrace != null)
            {
                return m_cTrace.RemoveListener(listener);
            }

            return false;
        }

        public static void SetTraceLevel(EMTraceLevel traceLevel)
        {
            m_nTraceLevel = traceLevel;
        }

        public static void SetStopLogFlag(bool flag)
        {
            s_StopLog = flag;
        }

        public static bool GetStopLogFlag()
        {
            return s_StopLog;
        }
        private enum EMTraceStatus
        {
            Normal,
            Limit
        };

        private static void TraceByLevel(EMTraceLevel nTraceLevel, string szFormat)
        {
            // Messages whose level has a lower enum value than m_nTraceLevel are dropped before
            // they reach either the console or the worker.
            if ((int)nTraceLevel < (int)m_nTraceLevel)
            {
                return;
            }
            // Until a TRACE is constructed, m_cTrace is null and messages are discarded without
            // error.
            if (m_cTrace == null)
            {
                return;
            }

            //表示在运行中 也在Unity中输出

            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // In the Windows editor an Error echoed here also fires HandleLog, so the worker
                // gets both the message and a second Error entry holding its stack trace.
                switch (nTraceLevel)
                {
                    case EMTraceLevel.Info:
                        UnityEngine.Debug.Log(szFormat);
                        break;
                    case EMTraceLevel.Trace:
                        UnityEngine.Debug.Log(szFormat);
                        break;
                    case EMTraceLevel.Warning:
                        UnityEngine.Debug.LogWarning(szFormat);
                        break;
                    case EMTraceLevel.Error:
                        UnityEngine.Debug.LogError(szFormat);
                        break;
                    case EMTraceLevel.Emphasis:
                        UnityEngine.Debug.Log(szFormat);
                        break;

                }



            }
            // DateTime.Now is captured on the calling thread, so listeners print the time of the
            // call, not the time the worker dispatched it.
            m_cTrace.Input(szFormat, nTraceLevel, DateTime.Now); //往工作线程输入信息

        }

        public static void TraceLn(string szFormat, UnityEngine.Object context = null)
        {
            TraceByLevel(EMTraceLevel.Trace, szFormat);

        }

        public static void EmphasisLn(string szFormat, UnityEngine.Object context = null)
        {
            TraceByLevel(EMTraceLevel.Emphasis, szFormat);

        }

        public static void WarningLn(string szFormat, UnityEngine.Object context = null)
        {
            TraceByLevel(EMTraceLevel.Warning, szFormat);

        }

        public static void ErrorLn(string szFormat, UnityEngine.Object context = null)
        {
            TraceByLevel(EMTraceLevel.Error, szFormat);
        }

        public static void DebugLog(string szFormat, UnityEngine.Object context = null)
        {
            TraceByLevel(EMTraceLevel.Info, szFormat);
        }

        private void HandleLog(string logString, string stackTrace, LogType type)
        {
            if (IsStop())
            {
                return;
            }
            if (type == LogType.Error || type == LogType.Exception)
            {
                if (stackTrace != "")
                {
                    // Goes straight to m_cTrace.Input and bypasses the level filter in
                    // TraceByLevel; an empty stack trace is skipped.
                    m_cTrace.Input(string.Format("HandleStack:{0}", stackTrace), EMTraceLevel.Error, DateTime.Now);
                }
            }
        }
    };
}
