/*
 * Declares the enums for server node roles, authentication results, kick-out reasons and server
 * registration results, with OriginalName attributes carrying each member's schema name for
 * Google.Protobuf's JSON handling.
 */
using global::Google.Protobuf;
using global::Google.Protobuf.Collections;
using global::Google.Protobuf.Reflection;
using pbr = global::Google.Protobuf.Reflection;
namespace Game.Messages {
  #region Enums
  public enum RMServerNodeRole {
    [pbr::OriginalName("ServerNodeRole_DefaultNode")] ServerNodeRoleDefaultNode = 0,
    /// <summary>
    /// The role numbers 6 and 7 are the same numbers that ENDPOINT gives Scene and Vm.
    /// </summary>
    [pbr::OriginalName("ServerNodeRole_SceneServer")] ServerNodeRoleSceneServer = 6,
    [pbr::OriginalName("ServerNodeRole_VMServer")] ServerNodeRoleVmserver = 7,
  }

  /// <summary>
  /// 验证结果
  /// </summary>
  public enum AuthenticateResult {
    /// <summary>
    /// Success is 0, the value a protobuf field of this type reads as when it was never set.
    /// </summary>
    [pbr::OriginalName("Success")] Success = 0,
    [pbr::OriginalName("InvalidAuthenticationCredential")] InvalidAuthenticationCredential = 1,
    [pbr::OriginalName("Error")] Error = 2,
  }

  public enum KickOutType {
    [pbr::OriginalName("Other")] Other = 0,
    [pbr::OriginalName("OtherDeviceLogined")] OtherDeviceLogined = 1,
    [pbr::OriginalName("AdministratorKickout")] AdministratorKickout = 2,
    [pbr::OriginalName("ServerMaintain")] ServerMaintain = 3,
  }

  public enum RegistServerResponseResult {
    [pbr::OriginalName("Regist_Success")] RegistSuccess = 0,
    [pbr::OriginalName("Regist_DuplicatedServerNodeName")] RegistDuplicatedServerNodeName = 1,
    [pbr::OriginalName("Regist_InvalidServerNodeName")] RegistInvalidServerNodeName = 2,
    [pbr::OriginalName("Regist_Other")] RegistOther = 9999,
  }

  #endregion

}
