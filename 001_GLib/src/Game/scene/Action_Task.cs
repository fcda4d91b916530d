/*
 * Numbers the task actions within the 9000 to 9999 block marked by MinCode and Max, and the
 * results a task can end with. Actions ending in Cs use 9001 to 9013 and those ending in Sc use
 * 9500 to 9511, all tagged with their schema names.
 */
using pbr = global::Google.Protobuf.Reflection;
namespace game.scene {
  #region Enums
  /// <summary>
  /// 9000 ~ 9999
  /// </summary>
  public enum TaskAction {
    [pbr::OriginalName("TaskAction_None")] None = 0,
    [pbr::OriginalName("TaskAction_MinCode")] MinCode = 9000,
    [pbr::OriginalName("TaskAction_TriggerTask_CS")] TriggerTaskCs = 9001,
    [pbr::OriginalName("TaskAction_StopTrackingTask_CS")] StopTrackingTaskCs = 9002,
    /// <summary>
    /// Numbers 9003 to 9006 and 9008 have no member.
    /// </summary>
    [pbr::OriginalName("TaskAction_TriggerTaskNoAim_CS")] TriggerTaskNoAimCs = 9007,
    [pbr::OriginalName("TaskAction_GetTaskAimNum_CS")] GetTaskAimNumCs = 9009,
    [pbr::OriginalName("TaskAction_TaskFail_CS")] TaskFailCs = 9010,
    [pbr::OriginalName("TaskAction_CheckTaskState_CS")] CheckTaskStateCs = 9011,
    [pbr::OriginalName("TaskAction_TaskGuidanceExpend_CS")] TaskGuidanceExpendCs = 9012,
    [pbr::OriginalName("TaskAction_UseGuidanceCount_CS")] UseGuidanceCountCs = 9013,
    [pbr::OriginalName("TaskInstanceListUpdate_SC")] TaskInstanceListUpdateSc = 9500,
    [pbr::OriginalName("TaskAction_UpdateTrackingMessage_SC")] UpdateTrackingMessageSc = 9501,
    [pbr::OriginalName("TaskAction_ClientInvokeScript_SC")] ClientInvokeScriptSc = 9502,
    [pbr::OriginalName("TaskAction_TaskWindUpResult_SC")] TaskWindUpResultSc = 9503,
    [pbr::OriginalName("TaskAction_VMRunTimeout_SC")] VmrunTimeoutSc = 9504,
    [pbr::OriginalName("TaskAction_TaskFinished_SC")] TaskFinishedSc = 9505,
    [pbr::OriginalName("TaskAction_TaskChildFinished_SC")] TaskChildFinishedSc = 9508,
    [pbr::OriginalName("TaskAction_GetTaskAimNum_SC")] GetTaskAimNumSc = 9509,
    [pbr::OriginalName("TaskAction_TaskFail_SC")] TaskFailSc = 9510,
    /// <summary>
    /// The Sc number isn't always the Cs number plus 500: GetTaskAimNum goes 9009 to 9509 and
    /// TaskFail 9010 to 9510, but UseGuidanceCount goes 9013 to 9511.
    /// </summary>
    [pbr::OriginalName("TaskAction_UseGuidanceCount_SC")] UseGuidanceCountSc = 9511,
    [pbr::OriginalName("TaskAction_Max")] Max = 9999,
  }

  public enum TaskResult {
    /// <summary>
    /// Only Success is non-negative; every failure is below 0, so a sign test separates success
    /// from the named failures.
    /// </summary>
    [pbr::OriginalName("Success")] Success = 0,
    [pbr::OriginalName("Error")] Error = -1,
    [pbr::OriginalName("VMRunTimeout")] VmrunTimeout = -2,
    [pbr::OriginalName("Collision")] Collision = -3,
  }

  #endregion

}
