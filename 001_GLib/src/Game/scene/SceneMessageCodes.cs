/*
 * Numbers the scene message codes inside the 3000 to 3999 block that the Min and Max members mark,
 * each tagged with its schema name. Codes 3001 to 3010 have no suffix or a Cs suffix, Sc replies
 * start at 3505, and a separate run from 3900 holds navigation and reconnect codes.
 */
using pbr = global::Google.Protobuf.Reflection;
namespace game.scene {
  #region Enums
  public enum SceneMessageCodes {
    [pbr::OriginalName("Code_None")] CodeNone = 0,
    [pbr::OriginalName("Code_MinSceneMessageCodes")] CodeMinSceneMessageCodes = 3000,
    [pbr::OriginalName("Code_MaxSceneMessageCodes")] CodeMaxSceneMessageCodes = 3999,
    [pbr::OriginalName("Code_EnterScene")] CodeEnterScene = 3001,
    [pbr::OriginalName("Code_LeaveScene")] CodeLeaveScene = 3002,
    [pbr::OriginalName("Code_CreateScene")] CodeCreateScene = 3003,
    [pbr::OriginalName("Code_GetScenes")] CodeGetScenes = 3004,
    [pbr::OriginalName("Code_PlayerReady_CS")] CodePlayerReadyCs = 3005,
    [pbr::OriginalName("Code_UpdatePlayerInfo_CS")] CodeUpdatePlayerInfoCs = 3006,
    [pbr::OriginalName("Code_SceneLoadFinished_CS")] CodeSceneLoadFinishedCs = 3007,
    [pbr::OriginalName("Code_ResetScene")] CodeResetScene = 3008,
    [pbr::OriginalName("Code_PlayerCurEventType_CS")] CodePlayerCurEventTypeCs = 3009,
    [pbr::OriginalName("Code_SceneServerReady_CS")] CodeSceneServerReadyCs = 3010,
    /// <summary>
    /// Sc values are mostly Cs plus 500 (3006 → 3506, 3008 → 3508), but SceneServerReady goes from
    /// 3010 to 3505.
    /// </summary>
    [pbr::OriginalName("Code_SceneServerReady_SC")] CodeSceneServerReadySc = 3505,
    [pbr::OriginalName("Code_UpdatePlayerInfo_SC")] CodeUpdatePlayerInfoSc = 3506,
    [pbr::OriginalName("Code_ResetScene_SC")] CodeResetSceneSc = 3508,
    /// <summary>
    /// In this run the Sc code comes before the Cs code, 3900 then 3901.
    /// </summary>
    [pbr::OriginalName("Code_FindPathByNavigation_SC")] CodeFindPathByNavigationSc = 3900,
    [pbr::OriginalName("Code_FindPathByNavigation_CS")] CodeFindPathByNavigationCs = 3901,
    [pbr::OriginalName("Code_SceneReconnected_CS")] CodeSceneReconnectedCs = 3902,
    [pbr::OriginalName("Code_SceneReconnected_Result_SC")] CodeSceneReconnectedResultSc = 3903,
  }

  #endregion

}
