using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// Kind of IS task; None is 0.
    /// </summary>
    public enum ISTaskType
    {
        /// <summary>
        /// 无IS任务
        /// </summary>
        None = 0,

        /// <summary>
        /// IS任务为答题
        /// </summary>
        Question = 1,

        /// <summary>
        /// IS任务为涂色
        /// </summary>
        Paint = 2,
        NORMAL = 3,
        Exam = 4,
        Running = 5,
    }

    /// <summary>
    /// 场景客户端模块接口
    /// </summary>
    public interface ISceneClient : IModule
    {
        /// <summary>
        /// Scene server readiness flag; Open and Close set the value this returns.
        /// </summary>
        bool GetSceneServerReady();

        void CloseSceneServerReady();

        void OpenSceneServerReady();
    }
}
