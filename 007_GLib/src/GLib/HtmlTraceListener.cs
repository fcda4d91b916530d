/*
 * Writes trace messages to an HTML file through its own background thread. onTrace only enqueues
 * under a lock. run wakes every 20 ms, drains the queue and passes each message to PopMsg, which
 * appends a colored line to an in-memory buffer. The buffer reaches the file when more than ten
 * lines pile up, or when over ten seconds have passed since the last write. Once the written size
 * passes the limit, InitLogFile closes the file, rotates it into the backup chain and opens a
 * fresh one. Create must run first, since it builds the colors, opens the file and starts the
 * thread.
 */
using System;
using System.Threading;
using UnityEngine;
using System.Collections.Generic;

namespace GLib
{
    /// <summary>
    /// html日志打印器
    /// </summary>
    public class HtmlTraceListener : TraceListener
    {
        /// <summary>
        /// Compared against m_nLogSize, which counts string characters rather than encoded bytes,
        /// so 10 * 1024 * 1024 = 10485760 characters trigger a rotation.
        /// </summary>
        const ulong MAX_HTML_LOG_FILE_SIZE = 1024 * 1024 * 10;    //HTML文件大小 10M
        /// <summary>
        /// Has two roles: PopMsg writes when the buffered line count exceeds it, and InitLogFile
        /// keeps backup files numbered 1 through this value.
        /// </summary>
        const int MAX_COUNT = 10;           //一次打印数量
        /// <summary>
        /// Milliseconds measured with Environment.TickCount, so a non-empty buffer is written about
        /// every ten seconds while run keeps looping.
        /// </summary>
        const int WAIT_TICK = 10000;        //更新间隔

        // 打印不同等级的日志时的颜色
        private string[] m_color;
        private Thread m_traceThread = null;                                // 工作线程
        public bool m_bThreadExit = false;                                  // 退出线程
        private Queue<STraceMsg> m_msgInList = new Queue<STraceMsg>();      // 日志信息列表
        public object m_guard = null;                                       // 线程锁
        private CFile m_file = null;                                        // 日志文件
        public bool m_bDebugLog = true;                                     // 是否显示debug日志
        private int m_curTickCount = 0;                                     // 当前时间
        private string m_htmlBuff;                                          // 缓存下需要Html的内容
        private int m_logCount = 0;                                         // 打印次数
        private string m_strFilePath;
        private string m_strFileName;
        private string m_strOldFileName;
        private ulong m_nLogSize = 0;                                       // 日志大小

        // 创建
        public bool Create(string filename, string oldfilename, string filePath, EMTraceLevel nLevel)
        {
            m_strOldFileName = oldfilename;
            m_strFilePath = filePath;
            m_strFileName = filename;

            m_nLevel = nLevel;
            // PopMsg indexes this by (int)level, so the order must follow the level values, and
            // any level value past the fifth entry would be out of range.
            m_color = new string[5]
            {
                "<font color=\"#000000\">",         // EMTraceLevel.Info 黑色
				"<font color=\"#0000FF\">",         // EMTraceLevel.Trace 蓝色
				"<font color=\"#FF8000\">",          // EMTraceLevel.Warning 橙色
				"<font color=\"#FF0000\">",          // EMTraceLevel.Error 红色
				"<font color=\"#FF00FF\">"          // EMTraceLevel.Emphasis 紫色
            };

            // 日志处理
            InitLogFile();

            m_curTickCount = Environment.TickCount;
            m_guard = new object();

            // 启动工作线程
            if (m_traceThread == null)
            {
                // The thread is created only when none exists, but Start runs every time, and
                // starting a .NET thread twice throws, so Create is called once per instance.
                m_traceThread = new Thread(run);
            }
            m_traceThread.Start();

            return true;
        }

        private void InitLogFile()
        {
            CloseLogFile();

            try
            {

                // Paths are joined by plain concatenation with no separator added, so
                // m_strFilePath needs its trailing separator for the files to land inside that
                // directory.
                string logFilePath1 = m_strFilePath + m_strFileName;
                string logFilePath2 = m_strFilePath + m_strOldFileName;

                // 把之前的日志备份到备份目录
                if (CFile.Exists(logFilePath2))
                {
                    // 修改了backup的日志记录方式
                    // log_1为之前日志，其余为最新备份的倒数几个日志
                    string backupLogFilePath = m_strFilePath + "backup_log_1.html";

                    // 先删除最早的backup_log
                    for (int index = MAX_COUNT; index > 1; index--)
                    {
                        string logFilePath = m_strFilePath + "backup_log_" + index.ToString() + ".html";
                        string logFilePathNext = m_strFilePath + "backup_log_" + (index - 1).ToString() + ".html";

                        if (CFile.Exists(logFilePath))
                        {
                            CFile.Delete(logFilePath);
                        }

                        if (CFile.Exists(logFilePathNext))
                        {
                            CFile.Move(logFilePathNext, logFilePath);
                        }
                    }

                    CFile.Move(logFilePath2, backupLogFilePath);
                    CFile.Delete(logFilePath2);

                }
                // The current file moves into the old name only after the old one has been shifted
                // away, so that the new file starts empty.
                if (CFile.Exists(logFilePath1))
                {
                    CFile.Move(logFilePath1, logFilePath2);
                }

                // 打开日志文件
                m_file = new CFile();
                m_file.Start(m_strFileName, m_strFilePath);
                // The header opens a font tag that CloseLogFile closes, so a file only gets its
                // closing tags when it is shut through CloseLogFile.
                m_file.WriteFile("<html>\n<head>\n<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">\n<title>Html Output</title>\n</head>\n<body>\n<font face=\"Fixedsys\" size=\"2\" color=\"#0000FF\">\n");
                m_file.WriteFile("日志写入开始时间:" + DateTime.Now.ToString() + "  version:" + ProductConfig.Version + "\n");
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError("HtmlTraceListener::Create--处理日志文件失败!!! error = " + (e == null ? null : e.ToString()));
            }

        }

        /// <summary>
        /// Any exception is swallowed, so closing a file that failed to open or to write never
        /// throws to the caller.
        /// </summary>
        private void CloseLogFile()
        {
            try
            {
                if (m_file != null)
                {
                    m_file.WriteFile(m_htmlBuff); ;
                    m_file.WriteFile("</font>\n</body>\n</html>");
                    m_file.Destroy();
                    m_file = null;
                }
            }
            catch { }
        }


        public void OnDestroy()
        {
            Close();
        }

        /// <summary>
        /// The exit flag alone would let run finish its current 20 ms pass. The thread is then
        /// aborted if it is still alive, and the file is closed from the calling thread.
        /// </summary>
        public override void Close()
        {
            if (m_traceThread != null)
            {
                m_bThreadExit = true;
            }

            if (m_traceThread != null && m_traceThread.IsAlive)
            {
                m_traceThread.Abort();
            }

            CloseLogFile();
        }

        public void run()
        {

            STraceMsg msg = null;

            do
            {
                // The sleep batches messages: everything queued during the pause is taken in one
                // copy-and-clear under the queue lock, so PushMsg callers wait only for that short
                // swap.
                Thread.Sleep(20);

                STraceMsg[] all = null;
                lock (m_msgInList)
                {
                    all = m_msgInList.ToArray();
                    m_msgInList.Clear();
                }

                if (all != null)
                {
                    for (int i = 0; i < all.Length; i++)
                    {
                        msg = all[i];
                        PopMsg(msg.m_time, msg.m_string, msg.m_level);
                    }
                }

                // 间隔10秒，将缓存数据输出到文件
                if ((Environment.TickCount - m_curTickCount) > WAIT_TICK && !String.IsNullOrEmpty(m_htmlBuff))
                {
                    m_file.WriteFile(m_htmlBuff);
                    m_nLogSize += (ulong)m_htmlBuff.Length;
                    CheckFileFull();
                    m_htmlBuff = "";
                    m_logCount = 0;
                    m_curTickCount = Environment.TickCount;
                }

            } while (!m_bThreadExit);
        }

        /// <summary>
        /// 加到队列中
        /// </summary>
        /// <Param name="szMsg"></Param>
        /// <Param name="nLevel"></Param>
        /// <Param name="time"></Param>
        public void PushMsg(string szMsg, EMTraceLevel nLevel, DateTime time)
        {
            // 加入一条信息

            STraceMsg msg = new STraceMsg();
            msg.m_time = time;
            msg.m_level = nLevel;
            msg.m_string = szMsg;

            lock (m_msgInList)
            {
                m_msgInList.Enqueue(msg);
            }
        }

        /// <summary>
        /// 缓存log信息 超过10条输出
        /// </summary>
        /// <param name="time"></param>
        /// <param name="msg"></param>
        /// <param name="level"></param>
        public void PopMsg(DateTime time, string msg, EMTraceLevel level)
        {
            //	打印到文件上
            m_htmlBuff += m_color[(int)level] + time.ToString("yyyy-MM-dd HH:mm:ss") + " :" + msg + "</font><br>\n";

            // Each line is colored by level and dated to the second. The eleventh buffered line
            // pushes the count above MAX_COUNT, which triggers a write and the size check and
            // resets both the counter and the ten-second timer.
            m_logCount++;
            if (m_logCount > MAX_COUNT)
            {
                m_file.WriteFile(m_htmlBuff);
                m_nLogSize += (ulong)m_htmlBuff.Length;
                CheckFileFull();
                m_htmlBuff = "";
                m_logCount = 0;
                m_curTickCount = Environment.TickCount;
            }


        }

        public override void onTrace(DateTime time, string msg, EMTraceLevel level)
        {
            // Only queues the message, and m_nLevel is not applied here, so this listener records
            // every level TRACE passes to it.
            PushMsg(msg, level, time);
        }

        /// <summary>
        /// 检查日志文件是否过大，重新打开新日志
        /// </summary>
        private void CheckFileFull()
        {
            // The check comes after the write that crossed the limit, so a file can end somewhat
            // above 10485760 characters; the counter restarts from zero for the new file.
            if (m_nLogSize > MAX_HTML_LOG_FILE_SIZE)
            {
                InitLogFile();
                m_nLogSize = 0;
            }
        }
    };
}
