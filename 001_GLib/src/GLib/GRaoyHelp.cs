using System.Collections.Generic;
using GLib.Common;
using UnityEngine;

namespace GLib
{
    #region 接口
    /// <summary>
    /// CombinactionExecute指令执行器接口
    /// </summary>
    public interface ICombinactionExecuteSink
    {
        List<cmd_OneRayChange> m_eventRayTypes { get; set; }
        cmd_OneRayChange m_RayEnterType { get; set; }

        cmd_OneRayChange m_RayGrapType { get; set; }

        cmd_OneRayChange m_RayPressType { get; set; }

        cmd_OneRayChange m_RaySelectType { get; set; }
        /// <summary>
        /// Receives every key currently pressed down but only a single released key.
        /// </summary>
        void OnPressDownExecute(List<EventType> eventTypes, EventCallBackParameter param);

        void OnPressUpExecute(EventType eventType, EventCallBackParameter param = null);
        
    }
    /// <summary>
    /// 组合键管理器接口
    /// </summary>
    public interface IG_CombinactionManager
    {
        /// <summary>
        /// Each inner list is one registered key combination.
        /// </summary>
        List<List<EventType>> m_FireConbinationKeys { get; set; }
        /// <summary>
        /// 当射线发生的时候的调用方法
        /// </summary>
        /// <param name="sink">执行类</param>
        /// <param name="cmd_OneRayChanges">射线发生的状态</param>
        void FireConbinationRay(ICombinactionExecuteSink sink, List<cmd_OneRayChange> cmd_OneRayChanges);

        /// <summary>
        /// 设置此时按下的按键集合
        /// </summary>
        /// <param name="eventTypes"></param>
        void SetEventTypeKeys(List<EventType> eventTypes);

        /// <summary>
        /// 按下的组合键
        /// </summary>
        void FirePressDownConbinationKey();

        /// <summary>
        /// 添加注册下按下的组合键
        /// </summary>
        /// <param name="obj">挂在的GameObject</param>
        /// <param name="sink">执行类</param>
        /// <param name="args">按键组合击键</param>
        void RegPressDownCombination(GameObject obj, ICombinactionExecuteSink sink, params EventType[] args);

        /// <summary>
        /// 移除注册下按下的组合键
        /// </summary>
        /// <param name="obj">挂在的GameObject</param>
        /// <param name="sink">执行类</param>
        /// <param name="args">按键组合击键</param>
        void UnRegPressDownCombination(GameObject obj, ICombinactionExecuteSink sink, params EventType[] args);

        /// <summary>
        /// 松开的组合键
        /// </summary>
        void FirePressUpConbinationKey(EventType eventType, EventCallBackParameter param = null);

        /// <summary>
        /// 添加注册下松开的组合键
        /// </summary>
        /// <param name="obj">挂在的GameObject</param>
        /// <param name="sink">执行类</param>
        /// <param name="eventType">发送的松开事件</param>
        void RegPressUpCombination(GameObject obj, ICombinactionExecuteSink sink, EventType eventType);

        /// <summary>
        /// 移除注册下松开的组合键
        /// </summary>
        /// <param name="obj">挂在的GameObject</param>
        /// <param name="sink">执行类</param>
        /// <param name="eventType">发送的松开事件</param>
        void UnRegPressUpCombination(GameObject obj, ICombinactionExecuteSink sink, EventType eventType);

        /// <summary>
        /// 比较两个List是否相等
        /// </summary>
        /// <param name="eventTypes">原始集合</param>
        /// <param name="param">比较集合EventType</param>
        /// <returns></returns>
        bool CompareListEquals(List<EventType> eventTypes, params EventType[] param);

        /// <summary>
        /// 判断第一个List是否包含第二个为相同个数相等
        /// </summary>
        /// <param name="eventTypes1"></param>
        /// <param name="eventTypes2"></param>
        /// <returns></returns>
        bool CompareListContains(List<EventType> eventTypes1, List<EventType> eventTypes2);

        /// <summary>
        /// 比较两个List是否相等
        /// </summary>
        /// <param name="eventTypes1"></param>
        /// <param name="eventTypes2"></param>
        /// <returns></returns>
        bool CompareListEquals(List<EventType> eventTypes1, List<EventType> eventTypes2);

        /// <summary>
        /// 发送射线事件
        /// </summary>
        /// <param name="sink"></param>
        /// <param name="triggerKeyMapp"></param>
        /// <param name="param"></param>
        void SendRayEvent(ICombinactionExecuteSink sink, EventType triggerKeyMapp, EventCallBackParameter param);

        #region 手柄赋值
        Vector2 m_RightScrollValue { get; set; }
        Vector2 m_LeftScrollValue { get; set; }

        float m_LeftTriggerValue { get; set; }
        float m_RightTriggerValue { get; set; }
        float m_LeftGripValue { get; set; }
        float m_RightGripValue { get; set; }
        HDeviceData m_LefthDeviceData { get; set; }
        HDeviceData m_RighthDeviceData { get; set; }

        #endregion
    }

    /// <summary>
    /// 玩法步骤接口
    /// </summary>
    public interface IOperateModel: GLib.Common.IModule
    {
        List<GameObject> m_operateModels { get; set; }
        void AddOperateModelBaseList(GameObject operateModel);
        void RemoveOperateModelBaseList(GameObject operateModel);

        /// <summary>
        /// 将所有玩法步骤切换到最终状态
        /// 用于完成流程结束返回时执行
        /// </summary>
        void AllOperateModelMoveEnd();
        /// <summary>
        /// 将所有玩法步骤切换到初始状态;
        /// 用于完成流程检测时保存平板
        /// </summary>
        void AllOperataModelMoveOri();
        int m_curIndex { get; set; }

        /// <summary>
        /// 下一个操作步骤
        /// </summary>
        void NextStep();
     
        bool GetStepFinish();

        /// <summary>
        /// 将所有模型Active显示
        /// </summary>
        void AllOperateModelActive();

        /// <summary>
        /// 清空当前的流程
        /// </summary>
        void ResetPos();
        EMOpState m_opState { get; set; }
        void Init();
        bool IsCurOperateModel(GameObject obj);

        /// <summary>
        /// 清除当前的
        /// </summary>
        void ClearModelBase();

        /// <summary>
        /// 继续现在的
        /// </summary>
        void ResetModelBase();

        /// <summary>
        /// 显示考试评分
        /// </summary>
        /// <returns></returns>
        void ShowExamTips();


        /// <summary>
        /// 当前操作的评分
        /// </summary>
        float m_ExamScore { get; set; }
    }
    #endregion
}
