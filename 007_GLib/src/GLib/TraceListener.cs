/*
 * Base class for trace outputs. TRACE's worker calls onTrace and Close on each instance, and every
 * instance gets a numeric ID that TraceThread.RemoveListener uses to find it. Subclasses keep
 * their own threshold in m_nLevel and decide for themselves whether to apply it.
 */
using System;

///////////////////////////////////////////////////////////////////
//
//	日志输出模块
//
///////////////////////////////////////////////////////////////////
namespace GLib
{

    // 日志监听器基类
    public class TraceListener
    {
        protected static int m_nNo = 0;//每个对象的编号
        protected EMTraceLevel m_nLevel = EMTraceLevel.Trace;
        protected int m_id = 0;//当前对象标识

        public TraceListener()
        {
            // The shared counter increases with each construction, so IDs run 1, 2, 3 in creation
            // order across all subclasses.
            m_nNo++;
            m_id = m_nNo;
        }

        // 设置日志输出等级
        public void setTraceLevel(EMTraceLevel lvl)
        {
            m_nLevel = lvl;
        }

        //读取日志等级
        public EMTraceLevel getTraceLevel()
        {
            return m_nLevel;
        }

        // handler
        public virtual void onTrace(DateTime time, string msg, EMTraceLevel level)
        {
        }

        // 关闭输出
        public virtual void Close()
        {
        }

        public virtual void SetDebugLog(bool isShowDebugLog)
        {

        }

        /// <summary>
        ///ID
        /// </summary>
        public int GetID()
        {
            return m_id;
        }
    };

}
