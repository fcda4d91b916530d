/*
 * Holds the coding editor's action codes, plus two small enums for block events and UI buttons,
 * each member tagged with its schema name in OriginalName.
 */
using pbr = global::Google.Protobuf.Reflection;
namespace game.scene {
  #region Enums

  /// <summary>
  /// Endpoint->zone
  /// </summary>
  public enum CodingEditorAction {
    [pbr::OriginalName("CodingEditorAction_None")] None = 0,
    /// <summary>
    /// The Cs codes start at 10001 and the Sc codes at 10500, mirroring the split at about +500
    /// used in the task and entity code blocks.
    /// </summary>
    [pbr::OriginalName("CodingEditorAction_OPCodeUIAction_CS")] OpcodeUiactionCs = 10001,
    [pbr::OriginalName("CodingEditorAction_UIButtonAction_CS")] UibuttonActionCs = 10002,
    [pbr::OriginalName("CodingEditorAction_SubscribeOPCodeUIAction_SC")] SubscribeOpcodeUiactionSc = 10500,
    [pbr::OriginalName("CodingEditorAction_UnsubscribeOPCodeUIAction_SC")] UnsubscribeOpcodeUiactionSc = 10501,
    [pbr::OriginalName("CodingEditorAction_MaxCode")] MaxCode = 10099,
  }

  public enum OPCodeUIAction {
    [pbr::OriginalName("OPCodeUIAction_Added")] Added = 0,
    [pbr::OriginalName("OPCodeUIAction_HasConnection")] HasConnection = 1,
    [pbr::OriginalName("OPCodeUIAction_RunEnd")] RunEnd = 2,
    [pbr::OriginalName("OPCodeUIAction_DeleteBlock")] DeleteBlock = 3,
  }

  public enum UIButtonAction {
    [pbr::OriginalName("UIButtonAction_BlockBack")] BlockBack = 0,
    [pbr::OriginalName("UIButtonAction_TinyMap")] TinyMap = 1,
    [pbr::OriginalName("UIButtonAction_Camera")] Camera = 2,
  }

  #endregion

}
