/*
 * Builds the protobuf file descriptor for the scene messages once and exposes it so that each
 * message class can find its own descriptor by index. The static constructor first turns a base64
 * text into bytes. `FileDescriptor.FromGeneratedCode` then parses those bytes, links them to the
 * common messages' descriptor they depend on, and binds each message and enum to its CLR type and
 * parser. Message classes read `Descriptor.MessageTypes[i]`. The order of the
 * `GeneratedClrTypeInfo` entries must therefore follow the order of the messages inside the
 * descriptor bytes, or a class would get another message's descriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.scene {

  /// <summary>Holder for reflection information generated from SceneMessage.proto</summary>
  public static class SceneMessageReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only inside the static constructor. Any outside read goes through a static member,
    /// and that first runs the constructor, so callers never see it unset.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Read by every message class here, such as `Scene_CreateScene_CS.Descriptor` through
    /// `MessageTypes[0]`. A first read of this property makes the runtime run the static
    /// constructor before the getter returns.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// The runtime runs this constructor at most once, before the first static access. If it
    /// throws, for example on malformed descriptor bytes, every later access to this class throws
    /// `TypeInitializationException`, and so does every scene message's `Descriptor` property.
    /// </summary>
    static SceneMessageReflection() {
      // `string.Concat` joins the pieces in the order given and `FromBase64String` decodes the
      // result. A changed, dropped or reordered piece alters the descriptor bytes, and a text that
      // is not valid base64 throws `FormatException` here.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChJTY2VuZU1lc3NhZ2UucHJvdG8aE0NvbW1vbk1lc3NhZ2UucHJvdG8iYAoU",
            "U2NlbmVfQ3JlYXRlU2NlbmVfQ1MSEwoLcGFuZ3VGb2xkZXIYASABKAkSEAoI",
            "dGFyZ2V0aWQYAiABKAkSDgoGaGVyb2lkGAMgASgJEhEKCXNjZW5lVHlwZRgE",
            "IAEoBSJ6ChpTY2VuZV9DcmVhdGVTY2VuZV9DU19SZXBseRIOCgZyZXN1bHQY",
            "ASABKAUSEQoJU2NlbmVHVUlEGAIgASgJEhcKD1NjcmF0Y2hMYXlvdXRJZBgD",
            "IAEoCRIPCgdTY2VuZUlEGAQgASgFEg8KB1Bhbkd1SUQYBSABKAkimgEKE1Nj",
            "ZW5lX0VudGVyU2NlbmVfQ1MSDwoHc2NlbmVJZBgBIAEoCRIQCgh0YXJnZXRp",
            "ZBgCIAEoCRIOCgZoZXJvaWQYAyABKAkSKAoFaXRlbXMYBCADKAsyGS5TY2Vu",
            "ZV9FbnRlclNjZW5lX0NTLkl0ZW0aJgoESXRlbRIMCgRndWlkGAEgASgJEhAK",
            "CGNvbmZpZ0lkGAIgASgFIigKElNjZW5lX0dldFNjZW5lc19DUxISCgpQbGF5",
            "ZXJHdWlkGAEgASgJImwKElNjZW5lX0dldFNjZW5lc19TQxInCgVpdGVtcxgB",
            "IAMoCzIYLlNjZW5lX0dldFNjZW5lc19TQy5JdGVtGi0KBEl0ZW0SEgoKTWFz",
            "dGVyTmFtZRgBIAEoCRIRCglTY2VuZUd1aWQYAiABKAki/QEKHVNjZW5lX1Vw",
            "ZGF0ZVBsYXllck5pY2tOYW1lX1NDEjIKBWl0ZW1zGAEgAygLMiMuU2NlbmVf",
            "VXBkYXRlUGxheWVyTmlja05hbWVfU0MuSXRlbRpnCgRJdGVtEhAKCE5pY2tO",
            "YW1lGAEgASgJEk0KElBsYXllck9wZXJhdGVTdGF0ZRgCIAEoDjIxLlNjZW5l",
            "X1VwZGF0ZVBsYXllck5pY2tOYW1lX1NDLlBsYXllck9wZXJhdGVTdGF0ZSI/",
            "ChJQbGF5ZXJPcGVyYXRlU3RhdGUSCwoHU3VjY2VzcxAAEhEKDUR1cGxpY2F0",
            "ZU5hbWUQARIJCgVFcnJvchACIjsKDlBsYXllclJlYWR5X0NTEhIKCkNsaWVu",
            "dFRpbWUYASABKAMSFQoNQ2xpZW50VmVyc2lvbhgCIAEoCSJgCg1QbGF5ZXJJ",
            "bmZvX0NTEhAKCE5pY2tOYW1lGAEgASgJEg4KBkF2YXRhchgCIAEoCRIbCgZH",
            "ZW5kZXIYAyABKA4yCy5HZW5kZXJUeXBlEhAKCEJpcnRoZGF5GAQgASgDIoQB",
            "Cg1QbGF5ZXJJbmZvX1NDEhAKCE5pY2tOYW1lGAEgASgJEg4KBkF2YXRhchgC",
            "IAEoCRIbCgZHZW5kZXIYAyABKA4yCy5HZW5kZXJUeXBlEhAKCEJpcnRoZGF5",
            "GAQgASgDEhEKCVNhdmVTdGF0ZRgFIAEoCRIPCgdNZXNzYWdlGAYgASgJIiYK",
            "E1NjZW5lX1Jlc2V0U2NlbmVfQ1MSDwoHc2NlbmVJZBgBIAEoCSImChNTY2Vu",
            "ZV9SZXNldFNjZW5lX1NDEg8KB3NjZW5lSWQYASABKAkiYQoRU2NlbmVfRmlu",
            "ZFBhdGhfU0MSHgoNc3RhcnRQb3NpdGlvbhgBIAEoCzIHLlBCVmVjMxIdCgxk",
            "ZXN0UG9zaXRpb24YAiABKAsyBy5QQlZlYzMSDQoFdG9rZW4YAyABKAkiOgoR",
            "U2NlbmVfRmluZFBhdGhfQ1MSFgoFcGF0aHMYASADKAsyBy5QQlZlYzMSDQoF",
            "dG9rZW4YAiABKAkiJwoUU2NlbmVMb2FkRmluaXNoZWRfQ1MSDwoHU2NlbmVJ",
            "ZBgBIAEoCSItChVQbGF5ZXJDdXJFdmVudFR5cGVfQ1MSFAoMQ3VyRXZlbnRU",
            "eXBlGAEgASgJIk0KE1NjZW5lUmVjb25uZWN0ZWRfQ1MSEwoLY29ubmVjdEtp",
            "bmQYASABKAUSEQoJc2NlbmVHVUlEGAIgASgJEg4KBnRhc2tJRBgDIAEoBSIw",
            "ChpTY2VuZVJlY29ubmVjdGVkX1Jlc3VsdF9DUxISCgpSZXN1bHRDb2RlGAEg",
            "ASgFIhUKE1NjZW5lU2VydmVyUmVhZHlfQ1MqywQKEVNjZW5lTWVzc2FnZUNv",
            "ZGVzEg0KCUNvZGVfTm9uZRAAEh4KGUNvZGVfTWluU2NlbmVNZXNzYWdlQ29k",
            "ZXMQuBcSHgoZQ29kZV9NYXhTY2VuZU1lc3NhZ2VDb2RlcxCfHxIUCg9Db2Rl",
            "X0VudGVyU2NlbmUQuRcSFAoPQ29kZV9MZWF2ZVNjZW5lELoXEhUKEENvZGVf",
            "Q3JlYXRlU2NlbmUQuxcSEwoOQ29kZV9HZXRTY2VuZXMQvBcSGAoTQ29kZV9Q",
            "bGF5ZXJSZWFkeV9DUxC9FxIdChhDb2RlX1VwZGF0ZVBsYXllckluZm9fQ1MQ",
            "vhcSHgoZQ29kZV9TY2VuZUxvYWRGaW5pc2hlZF9DUxC/FxIUCg9Db2RlX1Jl",
            "c2V0U2NlbmUQwBcSHwoaQ29kZV9QbGF5ZXJDdXJFdmVudFR5cGVfQ1MQwRcS",
            "HQoYQ29kZV9TY2VuZVNlcnZlclJlYWR5X0NTEMIXEh0KGENvZGVfU2NlbmVT",
            "ZXJ2ZXJSZWFkeV9TQxCxGxIdChhDb2RlX1VwZGF0ZVBsYXllckluZm9fU0MQ",
            "shsSFwoSQ29kZV9SZXNldFNjZW5lX1NDELQbEiEKHENvZGVfRmluZFBhdGhC",
            "eU5hdmlnYXRpb25fU0MQvB4SIQocQ29kZV9GaW5kUGF0aEJ5TmF2aWdhdGlv",
            "bl9DUxC9HhIdChhDb2RlX1NjZW5lUmVjb25uZWN0ZWRfQ1MQvh4SJAofQ29k",
            "ZV9TY2VuZVJlY29ubmVjdGVkX1Jlc3VsdF9TQxC/HioiCgpHZW5kZXJUeXBl",
            "EgoKBkZlbWFsZRAAEggKBE1hbGUQAUINqgIKZ2FtZS5zY2VuZWIGcHJvdG8z"));
      // The dependency array reads `CommonMessageReflection.Descriptor`, which builds that
      // descriptor before this one is linked. The first type array names the two top-level enums.
      // Each message entry gives its CLR type, its parser and the CLR property names of its fields
      // in field order; the reflection accessors find the properties by these names. Nested enums
      // and nested `Item` types go in the last two slots. `SceneServerReady_CS` passes null for
      // its names, so it is bound with no field accessors.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { game.common.CommonMessageReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::game.scene.SceneMessageCodes), typeof(global::game.scene.GenderType), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_CreateScene_CS), global::game.scene.Scene_CreateScene_CS.Parser, new[]{ "PanguFolder", "Targetid", "Heroid", "SceneType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_CreateScene_CS_Reply), global::game.scene.Scene_CreateScene_CS_Reply.Parser, new[]{ "Result", "SceneGUID", "ScratchLayoutId", "SceneID", "PanGuID" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_EnterScene_CS), global::game.scene.Scene_EnterScene_CS.Parser, new[]{ "SceneId", "Targetid", "Heroid", "Items" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_EnterScene_CS.Types.Item), global::game.scene.Scene_EnterScene_CS.Types.Item.Parser, new[]{ "Guid", "ConfigId" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_GetScenes_CS), global::game.scene.Scene_GetScenes_CS.Parser, new[]{ "PlayerGuid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_GetScenes_SC), global::game.scene.Scene_GetScenes_SC.Parser, new[]{ "Items" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_GetScenes_SC.Types.Item), global::game.scene.Scene_GetScenes_SC.Types.Item.Parser, new[]{ "MasterName", "SceneGuid" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_UpdatePlayerNickName_SC), global::game.scene.Scene_UpdatePlayerNickName_SC.Parser, new[]{ "Items" }, null, new[]{ typeof(global::game.scene.Scene_UpdatePlayerNickName_SC.Types.PlayerOperateState) }, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_UpdatePlayerNickName_SC.Types.Item), global::game.scene.Scene_UpdatePlayerNickName_SC.Types.Item.Parser, new[]{ "NickName", "PlayerOperateState" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.PlayerReady_CS), global::game.scene.PlayerReady_CS.Parser, new[]{ "ClientTime", "ClientVersion" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.PlayerInfo_CS), global::game.scene.PlayerInfo_CS.Parser, new[]{ "NickName", "Avatar", "Gender", "Birthday" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.PlayerInfo_SC), global::game.scene.PlayerInfo_SC.Parser, new[]{ "NickName", "Avatar", "Gender", "Birthday", "SaveState", "Message" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_ResetScene_CS), global::game.scene.Scene_ResetScene_CS.Parser, new[]{ "SceneId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_ResetScene_SC), global::game.scene.Scene_ResetScene_SC.Parser, new[]{ "SceneId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_FindPath_SC), global::game.scene.Scene_FindPath_SC.Parser, new[]{ "StartPosition", "DestPosition", "Token" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Scene_FindPath_CS), global::game.scene.Scene_FindPath_CS.Parser, new[]{ "Paths", "Token" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.SceneLoadFinished_CS), global::game.scene.SceneLoadFinished_CS.Parser, new[]{ "SceneId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.PlayerCurEventType_CS), global::game.scene.PlayerCurEventType_CS.Parser, new[]{ "CurEventType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.SceneReconnected_CS), global::game.scene.SceneReconnected_CS.Parser, new[]{ "ConnectKind", "SceneGUID", "TaskID" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.SceneReconnected_Result_CS), global::game.scene.SceneReconnected_Result_CS.Parser, new[]{ "ResultCode" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.SceneServerReady_CS), global::game.scene.SceneServerReady_CS.Parser, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
