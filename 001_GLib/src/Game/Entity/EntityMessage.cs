/*
 * Defines the protocol buffer message types for entity traffic and the file descriptor that
 * describes them. A static constructor decodes an embedded base64 descriptor, links it to the
 * imported common-message descriptor, and registers each message class with its parser and
 * property names. Each message's Descriptor property then indexes into that descriptor's message
 * list. MCMoveTo_CS holds a string-to-string map and a target id string. It writes and reads them
 * through Google.Protobuf coded streams, drops unknown fields when parsing, and supports deep
 * copy, merge, equality and hashing over both fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Game.Entity {

  /// <summary>Holder for reflection information generated from EntityMessage.proto</summary>
  public static class EntityMessageReflection {
    #region Descriptor
    /// <summary>File descriptor for EntityMessage.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor has already run by the time this getter executes, so it returns the
      // built descriptor unless that constructor threw.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of Descriptor. Every message type's Descriptor property
    /// reads through here, so a failure here surfaces as a type initialization error on any message
    /// in this namespace.
    /// </summary>
    static EntityMessageReflection() {
      // The serialized descriptor is stored as base64 text and decoded once. The library pairs the
      // message entries in these bytes with the type list below by index. Any change to the
      // message layout must therefore update both together, or reflection will attach the wrong
      // CLR type to a descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNFbnRpdHlNZXNzYWdlLnByb3RvGhNDb21tb25NZXNzYWdlLnByb3RvIoQB",
            "CgtNQ01vdmVUb19DUxIwCgpQcm9wZXJ0aWVzGAEgAygLMhwuTUNNb3ZlVG9f",
            "Q1MuUHJvcGVydGllc0VudHJ5EhAKCFRhcmdldElkGAIgASgJGjEKD1Byb3Bl",
            "cnRpZXNFbnRyeRILCgNrZXkYASABKAkSDQoFdmFsdWUYAiABKAk6AjgBIoQB",
            "CgtNQ01vdmVUb19TQxIwCgpQcm9wZXJ0aWVzGAEgAygLMhwuTUNNb3ZlVG9f",
            "U0MuUHJvcGVydGllc0VudHJ5EhAKCFRhcmdldElkGAIgASgJGjEKD1Byb3Bl",
            "cnRpZXNFbnRyeRILCgNrZXkYASABKAkSDQoFdmFsdWUYAiABKAk6AjgBIoYB",
            "CgxNQ1N5bmNQb3NfQ1MSMQoKUHJvcGVydGllcxgBIAMoCzIdLk1DU3luY1Bv",
            "c19DUy5Qcm9wZXJ0aWVzRW50cnkSEAoIVGFyZ2V0SWQYAiABKAkaMQoPUHJv",
            "cGVydGllc0VudHJ5EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgCIAEoCToCOAEi",
            "iAEKDUp1bXBGaW5pc2hfQ1MSMgoKUHJvcGVydGllcxgBIAMoCzIeLkp1bXBG",
            "aW5pc2hfQ1MuUHJvcGVydGllc0VudHJ5EhAKCFRhcmdldElkGAIgASgJGjEK",
            "D1Byb3BlcnRpZXNFbnRyeRILCgNrZXkYASABKAkSDQoFdmFsdWUYAiABKAk6",
            "AjgBIq4BChFFbnRpdHlfQ3JlYXRlSGVybxIQCgh0YXJnZXRpZBgBIAEoCRIZ",
            "Cghwb3NpdGlvbhgCIAEoCzIHLlBCVmVjMxIOCgZoZXJvaWQYAyABKAkSFwoF",
            "cHJvcHMYBCADKAsyCC5Qcm9JdGVtEg0KBUNvaW5zGAUgASgFEhAKCERpYW1v",
            "bmRzGAYgASgFEhMKC1BsYXllckxldmVsGAcgASgFEg0KBVNjYWxlGAggASgF",
            "Io4CChNFbnRpdHlfQ3JlYXRlRW50aXR5Ei4KBWl0ZW1zGAEgAygLMh8uRW50",
            "aXR5X0NyZWF0ZUVudGl0eS5FbnRpdHlJbmZvGsYBCgpFbnRpdHlJbmZvEgwK",
            "BGd1aWQYASABKAkSGQoIcG9zaXRpb24YAiABKAsyBy5QQlZlYzMSDAoEbmFt",
            "ZRgDIAEoCRIQCghjb25maWdJZBgEIAEoBRIgCgplbnRpdHlUeXBlGAUgASgO",
            "MgwuZUVudGl0eVR5cGUSFQoNcm9ib3RNYXN0ZXJJZBgGIAEoCRIXCgVwcm9w",
            "cxgHIAMoCzIILlByb0l0ZW0SHQoVRW50aXR5RmFjdG9yeUNvbmZpZ0lEGAgg",
            "ASgFIkoKFkVudGl0eV9DcmVhdGVFbnRpdHlfQ1MSEQoJZmFjdG9yeUlkGAEg",
            "ASgJEh0KDGJvcm5Qb3NpdGlvbhgCIAEoCzIHLlBCVmVjMyIlChRFbnRpdHlf",
            "RGVzdHJveUVudGl0eRINCgVpdGVtcxgBIAMoCSJBChdFbnRpdHlfRGVzdHJv",
            "eUVudGl0eV9DUxIRCglGYWN0b3J5SWQYASABKAkSEwoLVk1SdW50aW1lSWQY",
            "AiABKAkiPQoLRW50aXR5X01vdmUSGgoJcG9zaXRpb25zGAEgAygLMgcuUEJW",
            "ZWMzEhIKCmVudGl0eUd1aWQYAiABKAkidwoQRW50aXR5X01vdmVUb19TQxIS",
            "CgpwbGF5ZXJndWlkGAEgASgJEhkKCHBvc2l0aW9uGAIgAygLMgcuUEJWZWMz",
            "EiAKCnRhcmdldFR5cGUYAyABKA4yDC5lRW50aXR5VHlwZRISCgp0YXJnZXRH",
            "dWlkGAQgASgJIlcKD0VudGl0eV9TeW5jTW92ZRIMCgRndWlkGAEgASgJEhkK",
            "CHBvc2l0aW9uGAIgASgLMgcuUEJWZWMzEhsKCm9yUG9zaXRpb24YAyABKAsy",
            "By5QQlZlYzMiOgoQRW50aXR5X01vdmVUb19DUxISCgpwbGF5ZXJndWlkGAEg",
            "ASgJEhIKCnRhcmdldEd1aWQYAiABKAkiTAoSRW50aXR5X01vdmVTdG9wX1ND",
            "EhQKDGdhbWVPYmplY3RJZBgBIAEoCRIgCgp0YXJnZXRUeXBlGAIgASgOMgwu",
            "ZUVudGl0eVR5cGUiOgoQRW50aXR5X1BpY2tVcF9DUxISCgpwbGF5ZXJndWlk",
            "GAEgASgJEhIKCnRhcmdldGd1aWQYAiABKAkiWQoQRW50aXR5X1BpY2tVcF9T",
            "QxISCgpwbGF5ZXJndWlkGAEgASgJEhIKCnRhcmdldGd1aWQYAiABKAkSDgoG",
            "cmVzdWx0GAMgASgFEg0KBXBhcmFzGAQgASgJIkQKGkVudGl0eV9TdGFydFRy",
            "ZWFzdXJlQm94X1NDEhIKCnBsYXllcmd1aWQYASABKAkSEgoKdGFyZ2V0R3Vp",
            "ZBgCIAEoCSLkAQoYRW50aXR5X0VuZFRyZWFzdXJlQm94X1NDEhIKCnBsYXll",
            "cmd1aWQYASABKAkSEgoKdGFyZ2V0R3VpZBgCIAEoCRIzCgVpdGVtcxgDIAMo",
            "CzIkLkVudGl0eV9FbmRUcmVhc3VyZUJveF9TQy5FbnRpdHlJbmZvGmsKCkVu",
            "dGl0eUluZm8SDAoEZ3VpZBgBIAEoCRIMCgRuYW1lGAMgASgJEhAKCGNvbmZp",
            "Z0lkGAQgASgFEiAKCmVudGl0eVR5cGUYBSABKA4yDC5lRW50aXR5VHlwZRIN",
            "CgVjb3VudBgGIAEoBSJDChlFbnRpdHlfT3BlblRyZWFzdXJlQm94X0NTEhIK",
            "CnBsYXllcmd1aWQYASABKAkSEgoKdGFyZ2V0Z3VpZBgCIAEoCSI4Cg5FbnRp",
            "dHlfUmlkZV9DUxISCgpwbGF5ZXJndWlkGAEgASgJEhIKCnRhcmdldGd1aWQY",
            "AiABKAkihgEKFEVudGl0eV9Hb29kc0FwcGx5X0NTEhIKCnBsYXllcmd1aWQY",
            "ASABKAkSLwoFaXRlbXMYAiADKAsyIC5FbnRpdHlfR29vZHNBcHBseV9DUy5F",
            "bnRpdHlJbmZvGikKCkVudGl0eUluZm8SDAoEZ3VpZBgBIAEoCRINCgVjb3Vu",
            "dBgCIAEoBSI9ChNFbnRpdHlfVGVsZXNwb3J0X0NTEhIKCnBsYXllcmd1aWQY",
            "ASABKAkSEgoKcG9ydGFsZ3VpZBgCIAEoCSJEChNFbnRpdHlfVGVsZXNwb3J0",
            "X1NDEhIKCnBsYXllcmd1aWQYASABKAkSGQoIcG9zaXRpb24YAiABKAsyBy5Q",
            "QlZlYzMiPAoHUHJvSXRlbRIeCghwcm9wVHlwZRgBIAEoDjIMLmVFbnRpdHlQ",
            "cm9wEhEKCXByb3BWYWx1ZRgCIAEoCSJBChJFbnRpdHlfU3luY1Byb3BfU0MS",
            "EgoKcGxheWVyZ3VpZBgBIAEoCRIXCgVpdGVtcxgCIAMoCzIILlByb0l0ZW0i",
            "jwEKEEVudGl0eV9EYW1hZ2VfQ1MSEgoKcGxheWVyZ3VpZBgBIAEoCRIrCgVp",
            "dGVtcxgCIAMoCzIcLkVudGl0eV9EYW1hZ2VfQ1MuRW50aXR5SW5mbxIPCgdz",
            "a2lsbElkGAMgASgFEg0KBWNvdW50GAQgASgFGhoKCkVudGl0eUluZm8SDAoE",
            "Z3VpZBgBIAEoCSKbAQoWRW50aXR5X0RhbWFnZVJlc3VsdF9TQxISCgpwbGF5",
            "ZXJndWlkGAEgASgJEjEKBWl0ZW1zGAIgAygLMiIuRW50aXR5X0RhbWFnZVJl",
            "c3VsdF9TQy5FbnRpdHlJbmZvEg8KB3NraWxsSWQYAyABKAUaKQoKRW50aXR5",
            "SW5mbxIMCgRndWlkGAEgASgJEg0KBXZhbHVlGAIgASgFIlwKEUVudGl0eV9B",
            "ZGRCdWZmX1NDEhIKCnBsYXllcmd1aWQYASABKAkSEAoIYnVmZmd1aWQYAiAB",
            "KAkSDgoGYnVmZklkGAMgASgFEhEKCWVmZmVjdElkcxgEIAMoBSI8ChRFbnRp",
            "dHlfQ2FuY2VsQnVmZl9TQxISCgpwbGF5ZXJndWlkGAEgASgJEhAKCGJ1ZmZn",
            "dWlkGAIgASgJIjgKDUVudGl0eV9EaWVfU0MSEwoLbXVyZGRlckd1aWQYASAB",
            "KAkSEgoKZGVhdGhHdWlkcxgCIAMoCSJuCglFeHBlbmRfQ1MSCgoCSWQYASAB",
            "KAUSFAoMQ2hhbmdlU291cmNlGAIgASgJEhQKDE1zZ0JveE1vZHVsZRgDIAEo",
            "BRIUCgxNc2dCb3hBY3Rpb24YBCABKAUSEwoLRGVzY3JpcHRpb24YBSABKAki",
            "SgoJRXhwZW5kX1NDEhEKCUlzU3VjY2VzcxgBIAEoCBIUCgxNc2dCb3hNb2R1",
            "bGUYAiABKAUSFAoMTXNnQm94QWN0aW9uGAMgASgFIkQKC0luY3JlYXNlX0NT",
            "EgoKAklkGAEgASgFEhQKDENoYW5nZVNvdXJjZRgCIAEoCRITCgtEZXNjcmlw",
            "dGlvbhgDIAEoCSIgCgtJbmNyZWFzZV9TQxIRCglJc1N1Y2Nlc3MYASABKAhC",
            "DqoCC0dhbWUuRW50aXR5YgZwcm90bzM="));
      // The dependency array must hold the imported descriptor. Reading
      // CommonMessageReflection.Descriptor here forces that class's static constructor to run
      // first. The null first argument to GeneratedClrTypeInfo means no CLR enum types are
      // registered at this level.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::game.common.CommonMessageReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.MCMoveTo_CS), global::Game.Entity.MCMoveTo_CS.Parser, new[]{ "Properties", "TargetId" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.MCMoveTo_SC), global::Game.Entity.MCMoveTo_SC.Parser, new[]{ "Properties", "TargetId" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.MCSyncPos_CS), global::Game.Entity.MCSyncPos_CS.Parser, new[]{ "Properties", "TargetId" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.JumpFinish_CS), global::Game.Entity.JumpFinish_CS.Parser, new[]{ "Properties", "TargetId" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_CreateHero), global::Game.Entity.Entity_CreateHero.Parser, new[]{ "Targetid", "Position", "Heroid", "Props", "Coins", "Diamonds", "PlayerLevel", "Scale" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_CreateEntity), global::Game.Entity.Entity_CreateEntity.Parser, new[]{ "Items" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_CreateEntity.Types.EntityInfo), global::Game.Entity.Entity_CreateEntity.Types.EntityInfo.Parser, new[]{ "Guid", "Position", "Name", "ConfigId", "EntityType", "RobotMasterId", "Props", "EntityFactoryConfigID" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_CreateEntity_CS), global::Game.Entity.Entity_CreateEntity_CS.Parser, new[]{ "FactoryId", "BornPosition" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_DestroyEntity), global::Game.Entity.Entity_DestroyEntity.Parser, new[]{ "Items" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_DestroyEntity_CS), global::Game.Entity.Entity_DestroyEntity_CS.Parser, new[]{ "FactoryId", "VMRuntimeId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_Move), global::Game.Entity.Entity_Move.Parser, new[]{ "Positions", "EntityGuid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_MoveTo_SC), global::Game.Entity.Entity_MoveTo_SC.Parser, new[]{ "Playerguid", "Position", "TargetType", "TargetGuid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_SyncMove), global::Game.Entity.Entity_SyncMove.Parser, new[]{ "Guid", "Position", "OrPosition" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_MoveTo_CS), global::Game.Entity.Entity_MoveTo_CS.Parser, new[]{ "Playerguid", "TargetGuid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_MoveStop_SC), global::Game.Entity.Entity_MoveStop_SC.Parser, new[]{ "GameObjectId", "TargetType" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_PickUp_CS), global::Game.Entity.Entity_PickUp_CS.Parser, new[]{ "Playerguid", "Targetguid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_PickUp_SC), global::Game.Entity.Entity_PickUp_SC.Parser, new[]{ "Playerguid", "Targetguid", "Result", "Paras" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_StartTreasureBox_SC), global::Game.Entity.Entity_StartTreasureBox_SC.Parser, new[]{ "Playerguid", "TargetGuid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_EndTreasureBox_SC), global::Game.Entity.Entity_EndTreasureBox_SC.Parser, new[]{ "Playerguid", "TargetGuid", "Items" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_EndTreasureBox_SC.Types.EntityInfo), global::Game.Entity.Entity_EndTreasureBox_SC.Types.EntityInfo.Parser, new[]{ "Guid", "Name", "ConfigId", "EntityType", "Count" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_OpenTreasureBox_CS), global::Game.Entity.Entity_OpenTreasureBox_CS.Parser, new[]{ "Playerguid", "Targetguid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_Ride_CS), global::Game.Entity.Entity_Ride_CS.Parser, new[]{ "Playerguid", "Targetguid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_GoodsApply_CS), global::Game.Entity.Entity_GoodsApply_CS.Parser, new[]{ "Playerguid", "Items" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_GoodsApply_CS.Types.EntityInfo), global::Game.Entity.Entity_GoodsApply_CS.Types.EntityInfo.Parser, new[]{ "Guid", "Count" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_Telesport_CS), global::Game.Entity.Entity_Telesport_CS.Parser, new[]{ "Playerguid", "Portalguid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_Telesport_SC), global::Game.Entity.Entity_Telesport_SC.Parser, new[]{ "Playerguid", "Position" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.ProItem), global::Game.Entity.ProItem.Parser, new[]{ "PropType", "PropValue" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_SyncProp_SC), global::Game.Entity.Entity_SyncProp_SC.Parser, new[]{ "Playerguid", "Items" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_Damage_CS), global::Game.Entity.Entity_Damage_CS.Parser, new[]{ "Playerguid", "Items", "SkillId", "Count" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_Damage_CS.Types.EntityInfo), global::Game.Entity.Entity_Damage_CS.Types.EntityInfo.Parser, new[]{ "Guid" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_DamageResult_SC), global::Game.Entity.Entity_DamageResult_SC.Parser, new[]{ "Playerguid", "Items", "SkillId" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_DamageResult_SC.Types.EntityInfo), global::Game.Entity.Entity_DamageResult_SC.Types.EntityInfo.Parser, new[]{ "Guid", "Value" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_AddBuff_SC), global::Game.Entity.Entity_AddBuff_SC.Parser, new[]{ "Playerguid", "Buffguid", "BuffId", "EffectIds" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_CancelBuff_SC), global::Game.Entity.Entity_CancelBuff_SC.Parser, new[]{ "Playerguid", "Buffguid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Entity_Die_SC), global::Game.Entity.Entity_Die_SC.Parser, new[]{ "MurdderGuid", "DeathGuids" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Expend_CS), global::Game.Entity.Expend_CS.Parser, new[]{ "Id", "ChangeSource", "MsgBoxModule", "MsgBoxAction", "Description" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Expend_SC), global::Game.Entity.Expend_SC.Parser, new[]{ "IsSuccess", "MsgBoxModule", "MsgBoxAction" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Increase_CS), global::Game.Entity.Increase_CS.Parser, new[]{ "Id", "ChangeSource", "Description" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Game.Entity.Increase_SC), global::Game.Entity.Increase_SC.Parser, new[]{ "IsSuccess" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  ///移动
  /// </summary>
  public sealed class MCMoveTo_CS : pb::IMessage<MCMoveTo_CS> {
    /// <summary>
    /// The parser's factory creates a fresh empty instance for each parse, and parsing then fills
    /// that instance through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<MCMoveTo_CS> _parser = new pb::MessageParser<MCMoveTo_CS>(() => new MCMoveTo_CS());
    /// <summary>
    /// The map is created eagerly, so Properties is never null and callers add entries to it
    /// directly instead of assigning a new map.
    /// </summary>
    private readonly pbc::MapField<string, string> properties_ = new pbc::MapField<string, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<MCMoveTo_CS> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 works because MCMoveTo_CS is the first message in the descriptor and the first
      // entry in the type list registered in the static constructor.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MCMoveTo_CS() {
    }

    /// <summary>
    /// Deep copy: the map is cloned so edits to the copy don't reach the source. The string can be
    /// shared because strings are immutable. Chaining to this() first creates an empty map, which
    /// is then replaced by the clone.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MCMoveTo_CS(MCMoveTo_CS other) : this() {
      properties_ = other.properties_.Clone();
      targetId_ = other.targetId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MCMoveTo_CS Clone() {
      return new MCMoveTo_CS(this);
    }

    /// <summary>Field number for the "Properties" field.</summary>
    public const int PropertiesFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::MapField<string, string> Properties {
      get { return properties_; }
    }

    /// <summary>Field number for the "TargetId" field.</summary>
    public const int TargetIdFieldNumber = 2;
    /// <summary>
    /// Starts as the empty string, the proto3 default. Together with the null check in the setter,
    /// this keeps targetId_ non-null, so the Length tests below need no null guard.
    /// </summary>
    private string targetId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TargetId {
      get { return targetId_; }
      set {
        // A null assignment throws ArgumentNullException instead of being stored.
        targetId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A null argument or an object of another type becomes null through the as-cast and yields
      // false in the typed overload.
      return Equals(other as MCMoveTo_CS);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MCMoveTo_CS other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same reference is a quick true before the field-by-field comparison.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The map comparison is by entries, not by reference, so two separately built messages with
      // the same key-value pairs compare equal.
      if (!Properties.Equals(other.Properties)) return false;
      if (TargetId != other.TargetId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each field's hash. An empty TargetId is skipped, matching WriteTo,
      // which also omits the default value.
      int hash = 1;
      hash ^= Properties.GetHashCode();
      if (TargetId.Length != 0) hash ^= TargetId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns a JSON rendering of the message for logs and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each map entry is written as its own length-delimited record under field 1, using the
      // codec defined at the bottom of the class.
      properties_.WriteTo(output, _map_properties_codec);
      // Proto3 omits default values, so an empty TargetId writes nothing, and a reader sees it as
      // empty again.
      if (TargetId.Length != 0) {
        // Tag 18 is field 2 with wire type 2 (2 << 3 | 2 = 18), the length-delimited type used for
        // strings.
        output.WriteRawTag(18);
        output.WriteString(TargetId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += properties_.CalculateSize(_map_properties_codec);
      if (TargetId.Length != 0) {
        // Tag 18 fits in a single varint byte, hence the 1. ComputeStringSize adds the length
        // prefix and the UTF-8 bytes. For example, TargetId "abc" costs 1 + (1 + 3) = 5 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TargetId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MCMoveTo_CS other) {
      // Merging from null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Entries from the other map are added into this map. The map itself is not replaced, so
      // keys present only here are kept.
      properties_.Add(other.properties_);
      // An empty TargetId in the other message counts as unset and leaves this one unchanged. Only
      // a non-empty value overwrites it.
      if (other.TargetId.Length != 0) {
        TargetId = other.TargetId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Fields may arrive in any order
      // and may repeat.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Tags this message doesn't know are skipped and discarded, so input with extra fields
          // still parses. Those fields are lost if the message is written back out.
          default:
            input.SkipLastField();
            break;
          // Tag 10 is field 1, length-delimited. Each occurrence carries one map entry, so the map
          // is built up across repeated tags.
          case 10: {
            properties_.AddEntriesFrom(input, _map_properties_codec);
            break;
          }
          // A repeated field 2 simply overwrites the earlier value, so the last occurrence in the
          // stream wins.
          case 18: {
            TargetId = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Each map entry is encoded as a small nested message under outer tag 10, with the key as its
    /// field 1 (tag 10) and the value as its field 2 (tag 18). Both use string codecs.
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_properties_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10), pb::FieldCodec.ForString(18), 10);
  }

  #endregion

}

#endregion Designer generated code
