/*
 * Defines four proto3 messages and one enum, plus the reflection holder whose static constructor
 * builds their shared file descriptor from embedded base64 text. SExecuteAction_Move_SC is the
 * outer message. It holds an optional SCommonAction, made of string fields plus a repeated
 * ActionParameter list, and an optional SCommonAction_Move, made of two ints and a target string.
 * Each class writes with WriteTo, sizes with CalculateSize and reads with
 * MergeFrom(CodedInputStream), and all three must use matching tags. Default scalar fields are
 * neither written nor copied by the object merge, while the two sub-messages keep has-flags, so a
 * present but empty sub-message is still written.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from ExecuteMessage.proto</summary>
public static class ExecuteMessageReflection {

  #region Descriptor
  /// <summary>File descriptor for ExecuteMessage.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once, on first access to Descriptor, and must succeed before any message here can report
  /// its descriptor.
  /// </summary>
  static ExecuteMessageReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChRFeGVjdXRlTWVzc2FnZS5wcm90byKTAQoNU0NvbW1vbkFjdGlvbhINCgVI",
          "YXRJZBgBIAEoCRIOCgZvcENvZGUYAiABKAkSEgoKQWN0aW9uTmFtZRgDIAEo",
          "CRIWCg5BY3Rpb25EZXNjcmliZRgEIAEoCRIMCgRHdWlkGAUgASgJEikKD2Fj",
          "dGlvblBhcmFtZXRlchgGIAMoCzIQLkFjdGlvblBhcmFtZXRlciIkCg9BY3Rp",
          "b25QYXJhbWV0ZXISEQoJcGFyYW1ldGVyGAEgASgJIm4KFlNFeGVjdXRlQWN0",
          "aW9uX01vdmVfU0MSJAoMY29tbW9uQWN0aW9uGAEgASgLMg4uU0NvbW1vbkFj",
          "dGlvbhIuChFjb21tb25BY3Rpb25fTW92ZRgCIAEoCzITLlNDb21tb25BY3Rp",
          "b25fTW92ZSJLChJTQ29tbW9uQWN0aW9uX01vdmUSEAoIbW92ZVR5cGUYASAB",
          "KAUSDwoHbW92ZURpchgCIAEoBRISCgpUYXJnZXRHdWlkGAMgASgJKkAKDUV4",
          "ZWN1dGVBY3Rpb24SFgoSRXhlY3V0ZUFjdGlvbl9Ob25lEAASFwoTRXhlY3V0",
          "ZUFjdGlvbl9TdGFydBABYgZwcm90bzM="));
    // Registers ExecuteAction as the file's enum and the four message classes in schema order,
    // matching the MessageTypes indexes 0 to 3 that each class uses; each name array lists that
    // message's properties in field order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::ExecuteAction), }, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::SCommonAction), global::SCommonAction.Parser, new[]{ "HatId", "OpCode", "ActionName", "ActionDescribe", "Guid", "ActionParameter" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ActionParameter), global::ActionParameter.Parser, new[]{ "Parameter" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SExecuteAction_Move_SC), global::SExecuteAction_Move_SC.Parser, new[]{ "CommonAction", "CommonActionMove" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SCommonAction_Move), global::SCommonAction_Move.Parser, new[]{ "MoveType", "MoveDir", "TargetGuid" }, null, null, null)
        }));
  }
  #endregion

}
#region Messages
/// <summary>
/// Message of five string fields (fields 1 to 5) and a repeated ActionParameter list (field 6).
/// </summary>
public sealed class SCommonAction : pb::IMessage<SCommonAction> {
  /// <summary>
  /// Shared parser whose factory supplies the empty instance that parsed input is merged into.
  /// </summary>
  private static readonly pb::MessageParser<SCommonAction> _parser = new pb::MessageParser<SCommonAction>(() => new SCommonAction());
  public static pb::MessageParser<SCommonAction> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 0: SCommonAction is the first message in the file.
    get { return global::ExecuteMessageReflection.Descriptor.MessageTypes[0]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public SCommonAction() {
  }

  /// <summary>
  /// Strings are immutable, so their references are copied directly; only the parameter list is
  /// cloned, so the copy's list can change independently.
  /// </summary>
  public SCommonAction(SCommonAction other) : this() {
    hatId_ = other.hatId_;
    opCode_ = other.opCode_;
    actionName_ = other.actionName_;
    actionDescribe_ = other.actionDescribe_;
    guid_ = other.guid_;
    actionParameter_ = other.actionParameter_.Clone();
  }

  public SCommonAction Clone() {
    return new SCommonAction(this);
  }

  public const int HatIdFieldNumber = 1;
  /// <summary>
  /// Every string field here starts as "" rather than null, and the Length checks in WriteTo,
  /// CalculateSize and MergeFrom rely on that.
  /// </summary>
  private string hatId_ = "";
  public string HatId {
    get { return hatId_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, which keeps every string setter in this
      // class non-null.
      hatId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int OpCodeFieldNumber = 2;
  private string opCode_ = "";
  public string OpCode {
    get { return opCode_; }
    set {
      opCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int ActionNameFieldNumber = 3;
  private string actionName_ = "";
  public string ActionName {
    get { return actionName_; }
    set {
      actionName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int ActionDescribeFieldNumber = 4;
  private string actionDescribe_ = "";
  public string ActionDescribe {
    get { return actionDescribe_; }
    set {
      actionDescribe_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int GuidFieldNumber = 5;
  private string guid_ = "";
  public string Guid {
    get { return guid_; }
    set {
      guid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public const int ActionParameterFieldNumber = 6;
  /// <summary>
  /// Tag 50 is field 6, length-delimited (6 &lt;&lt; 3 | 2), the form in which each ActionParameter
  /// element is written.
  /// </summary>
  private static readonly pb::FieldCodec<global::ActionParameter> _repeated_actionParameter_codec
      = pb::FieldCodec.ForMessage(50, global::ActionParameter.Parser);
  /// <summary>
  /// Readonly and non-null from construction; callers edit the list in place.
  /// </summary>
  private readonly pbc::RepeatedField<global::ActionParameter> actionParameter_ = new pbc::RepeatedField<global::ActionParameter>();
  public pbc::RepeatedField<global::ActionParameter> ActionParameter {
    get { return actionParameter_; }
  }

  public override bool Equals(object other) {
    return Equals(other as SCommonAction);
  }

  public bool Equals(SCommonAction other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (HatId != other.HatId) return false;
    if (OpCode != other.OpCode) return false;
    if (ActionName != other.ActionName) return false;
    if (ActionDescribe != other.ActionDescribe) return false;
    if (Guid != other.Guid) return false;
    // The parameter lists must hold equal elements in the same order.
    if(!actionParameter_.Equals(other.actionParameter_)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    // Fields left at "" add nothing; every other field's hash is XOR-ed into a seed of 1.
    if (HatId.Length != 0) hash ^= HatId.GetHashCode();
    if (OpCode.Length != 0) hash ^= OpCode.GetHashCode();
    if (ActionName.Length != 0) hash ^= ActionName.GetHashCode();
    if (ActionDescribe.Length != 0) hash ^= ActionDescribe.GetHashCode();
    if (Guid.Length != 0) hash ^= Guid.GetHashCode();
    hash ^= actionParameter_.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    // Each field is written only when non-empty; tags 10, 18, 26, 34 and 42 are fields 1 to 5
    // shifted left by 3, with wire type 2.
    if (HatId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(HatId);
    }
    if (OpCode.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(OpCode);
    }
    if (ActionName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(ActionName);
    }
    if (ActionDescribe.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(ActionDescribe);
    }
    if (Guid.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(Guid);
    }
    // The parameters follow the scalar fields, each written as tag 50, then a length, then the
    // element bytes.
    actionParameter_.WriteTo(output, _repeated_actionParameter_codec);
  }

  public int CalculateSize() {
    int size = 0;
    if (HatId.Length != 0) {
      // Each string costs one tag byte plus its length-prefixed UTF-8 bytes; for example, HatId
      // "ab" adds 1 + 1 + 2 = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(HatId);
    }
    if (OpCode.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(OpCode);
    }
    if (ActionName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ActionName);
    }
    if (ActionDescribe.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ActionDescribe);
    }
    if (Guid.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Guid);
    }
    size += actionParameter_.CalculateSize(_repeated_actionParameter_codec);
    return size;
  }

  public void MergeFrom(SCommonAction other) {
    if (other == null) {
      return;
    }
    // Only non-empty source values overwrite, so this merge can never clear a field of this
    // message.
    if (other.HatId.Length != 0) {
      HatId = other.HatId;
    }
    if (other.OpCode.Length != 0) {
      OpCode = other.OpCode;
    }
    if (other.ActionName.Length != 0) {
      ActionName = other.ActionName;
    }
    if (other.ActionDescribe.Length != 0) {
      ActionDescribe = other.ActionDescribe;
    }
    if (other.Guid.Length != 0) {
      Guid = other.Guid;
    }
    // The other message's parameters are appended after this one's, never replacing them.
    actionParameter_.Add(other.actionParameter_);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognized tags are skipped and not kept, so writing the message out again drops
          // them.
          input.SkipLastField();
          break;
        case 10: {
          // A repeated tag overwrites the earlier value, so the last occurrence wins.
          HatId = input.ReadString();
          break;
        }
        case 18: {
          OpCode = input.ReadString();
          break;
        }
        case 26: {
          ActionName = input.ReadString();
          break;
        }
        case 34: {
          ActionDescribe = input.ReadString();
          break;
        }
        case 42: {
          Guid = input.ReadString();
          break;
        }
        case 50: {
          // Each tag-50 occurrence adds one ActionParameter to the list.
          actionParameter_.AddEntriesFrom(input, _repeated_actionParameter_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message holding a single string Parameter (field 1), used as the element type of
/// SCommonAction.ActionParameter.
/// </summary>
public sealed class ActionParameter : pb::IMessage<ActionParameter> {
  private static readonly pb::MessageParser<ActionParameter> _parser = new pb::MessageParser<ActionParameter>(() => new ActionParameter());
  public static pb::MessageParser<ActionParameter> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 1: the second message in the file.
    get { return global::ExecuteMessageReflection.Descriptor.MessageTypes[1]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public ActionParameter() {
  }

  public ActionParameter(ActionParameter other) : this() {
    parameter_ = other.parameter_;
  }

  public ActionParameter Clone() {
    return new ActionParameter(this);
  }

  public const int ParameterFieldNumber = 1;
  private string parameter_ = "";
  public string Parameter {
    get { return parameter_; }
    set {
      parameter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public override bool Equals(object other) {
    return Equals(other as ActionParameter);
  }

  public bool Equals(ActionParameter other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Ordinal string comparison; an unset field is "", so it equals an explicit "".
    if (Parameter != other.Parameter) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (Parameter.Length != 0) hash ^= Parameter.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (Parameter.Length != 0) {
      // Tag 10 is field 1 with wire type 2. An empty Parameter writes nothing, so that element
      // still appears in its parent's list as tag 50 with length 0.
      output.WriteRawTag(10);
      output.WriteString(Parameter);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (Parameter.Length != 0) {
      // For example, Parameter "xyz" gives 1 + 1 + 3 = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Parameter);
    }
    return size;
  }

  public void MergeFrom(ActionParameter other) {
    if (other == null) {
      return;
    }
    // An empty source Parameter leaves this one unchanged.
    if (other.Parameter.Length != 0) {
      Parameter = other.Parameter;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          Parameter = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Outer message with two optional sub-messages, CommonAction (field 1) and CommonActionMove (field
/// 2); a has-flag tracks whether each is present.
/// </summary>
public sealed class SExecuteAction_Move_SC : pb::IMessage<SExecuteAction_Move_SC> {
  private static readonly pb::MessageParser<SExecuteAction_Move_SC> _parser = new pb::MessageParser<SExecuteAction_Move_SC>(() => new SExecuteAction_Move_SC());
  public static pb::MessageParser<SExecuteAction_Move_SC> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 2: the third message in the file.
    get { return global::ExecuteMessageReflection.Descriptor.MessageTypes[2]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public SExecuteAction_Move_SC() {
  }

  public SExecuteAction_Move_SC(SExecuteAction_Move_SC other) : this() {
    // Present sub-messages are cloned, so the copy owns its own instances; absent ones stay null,
    // and the setters leave their flags false.
    CommonAction = other.hasCommonAction_ ? other.CommonAction.Clone() : null;
    CommonActionMove = other.hasCommonActionMove_ ? other.CommonActionMove.Clone() : null;
  }

  public SExecuteAction_Move_SC Clone() {
    return new SExecuteAction_Move_SC(this);
  }

  public const int CommonActionFieldNumber = 1;
  /// <summary>
  /// Set by the CommonAction setter from whether the value is non-null; WriteTo, CalculateSize,
  /// GetHashCode and both merges check it.
  /// </summary>
  private bool hasCommonAction_;
  private global::SCommonAction commonAction_;
  public global::SCommonAction CommonAction {
    get { return commonAction_; }
    set {
      commonAction_ = value;
      // Assigning null clears presence, so the field is no longer written.
      hasCommonAction_ = value != null;
    }
  }

  public const int CommonActionMoveFieldNumber = 2;
  private bool hasCommonActionMove_;
  private global::SCommonAction_Move commonActionMove_;
  public global::SCommonAction_Move CommonActionMove {
    get { return commonActionMove_; }
    set {
      commonActionMove_ = value;
      hasCommonActionMove_ = value != null;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as SExecuteAction_Move_SC);
  }

  public bool Equals(SExecuteAction_Move_SC other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two nulls as equal and a null against a set value as unequal; otherwise
    // it calls SCommonAction.Equals.
    if (!object.Equals(CommonAction, other.CommonAction)) return false;
    if (!object.Equals(CommonActionMove, other.CommonActionMove)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    // Only present sub-messages feed the hash, so GetHashCode never touches a null reference.
    if (hasCommonAction_) hash ^= CommonAction.GetHashCode();
    if (hasCommonActionMove_) hash ^= CommonActionMove.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (hasCommonAction_) {
      output.WriteRawTag(10);
      // WriteMessage writes a length prefix and then the nested bytes, so a present but empty
      // CommonAction still costs two bytes: tag 10 and length 0.
      output.WriteMessage(CommonAction);
    }
    if (hasCommonActionMove_) {
      output.WriteRawTag(18);
      output.WriteMessage(CommonActionMove);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (hasCommonAction_) {
      // ComputeMessageSize includes the nested length prefix; an empty CommonAction adds 1 + 1 =
      // 2.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CommonAction);
    }
    if (hasCommonActionMove_) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(CommonActionMove);
    }
    return size;
  }

  public void MergeFrom(SExecuteAction_Move_SC other) {
    if (other == null) {
      return;
    }
    if (other.hasCommonAction_) {
      // A fresh target is created only when this side has none, and the source is then merged into
      // it field by field. Existing values survive unless the source holds non-default ones, and
      // the source's object is never shared.
      if (!hasCommonAction_ || CommonAction == null) {
        CommonAction = new global::SCommonAction();
      }
      CommonAction.MergeFrom(other.CommonAction);
    }
    if (other.hasCommonActionMove_) {
      if (!hasCommonActionMove_ || CommonActionMove == null) {
        CommonActionMove = new global::SCommonAction_Move();
      }
      CommonActionMove.MergeFrom(other.CommonActionMove);
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          // The first occurrence creates the sub-message; a later occurrence of tag 10 merges into
          // the existing one instead of replacing it.
          if (!hasCommonAction_) {
            CommonAction = new global::SCommonAction();
          }
          // ReadMessage reads the length prefix and parses only that many bytes into CommonAction.
          input.ReadMessage(CommonAction);
          break;
        }
        case 18: {
          if (!hasCommonActionMove_) {
            CommonActionMove = new global::SCommonAction_Move();
          }
          input.ReadMessage(CommonActionMove);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Message with two int fields, MoveType (field 1) and MoveDir (field 2), and a string TargetGuid
/// (field 3).
/// </summary>
public sealed class SCommonAction_Move : pb::IMessage<SCommonAction_Move> {
  private static readonly pb::MessageParser<SCommonAction_Move> _parser = new pb::MessageParser<SCommonAction_Move>(() => new SCommonAction_Move());
  public static pb::MessageParser<SCommonAction_Move> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // Index 3: the fourth message in the file.
    get { return global::ExecuteMessageReflection.Descriptor.MessageTypes[3]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public SCommonAction_Move() {
  }

  public SCommonAction_Move(SCommonAction_Move other) : this() {
    moveType_ = other.moveType_;
    moveDir_ = other.moveDir_;
    targetGuid_ = other.targetGuid_;
  }

  public SCommonAction_Move Clone() {
    return new SCommonAction_Move(this);
  }

  public const int MoveTypeFieldNumber = 1;
  /// <summary>
  /// Plain int with no range check; any value, including a negative one, is accepted.
  /// </summary>
  private int moveType_;
  public int MoveType {
    get { return moveType_; }
    set {
      moveType_ = value;
    }
  }

  public const int MoveDirFieldNumber = 2;
  private int moveDir_;
  public int MoveDir {
    get { return moveDir_; }
    set {
      moveDir_ = value;
    }
  }

  public const int TargetGuidFieldNumber = 3;
  private string targetGuid_ = "";
  public string TargetGuid {
    get { return targetGuid_; }
    set {
      targetGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  public override bool Equals(object other) {
    return Equals(other as SCommonAction_Move);
  }

  public bool Equals(SCommonAction_Move other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (MoveType != other.MoveType) return false;
    if (MoveDir != other.MoveDir) return false;
    if (TargetGuid != other.TargetGuid) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (MoveType != 0) hash ^= MoveType.GetHashCode();
    // Zero values are left out of the hash, just as they are left off the wire.
    if (MoveDir != 0) hash ^= MoveDir.GetHashCode();
    if (TargetGuid.Length != 0) hash ^= TargetGuid.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (MoveType != 0) {
      // Tag 8 is field 1 as a varint (1 << 3 | 0); tag 16 is field 2 as a varint, and tag 26 is
      // field 3, length-delimited.
      output.WriteRawTag(8);
      output.WriteInt32(MoveType);
    }
    if (MoveDir != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(MoveDir);
    }
    if (TargetGuid.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(TargetGuid);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (MoveType != 0) {
      // For example, MoveType 300 is a two-byte varint and adds 1 + 2 = 3; a negative value is
      // sign-extended and adds 1 + 10 = 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoveType);
    }
    if (MoveDir != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MoveDir);
    }
    if (TargetGuid.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TargetGuid);
    }
    return size;
  }

  public void MergeFrom(SCommonAction_Move other) {
    if (other == null) {
      return;
    }
    // Under proto3 a zero in the source means unset, so it never overwrites a nonzero value here.
    if (other.MoveType != 0) {
      MoveType = other.MoveType;
    }
    if (other.MoveDir != 0) {
      MoveDir = other.MoveDir;
    }
    if (other.TargetGuid.Length != 0) {
      TargetGuid = other.TargetGuid;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          // A 0 read from the wire is stored, even though WriteTo would never emit it.
          MoveType = input.ReadInt32();
          break;
        }
        case 16: {
          MoveDir = input.ReadInt32();
          break;
        }
        case 26: {
          TargetGuid = input.ReadString();
          break;
        }
      }
    }
  }

}

#endregion

#region Enums
/// <summary>
/// The reflection holder registers this enum with the file descriptor. Each OriginalName attribute
/// records the schema name of its value, which the library uses when it formats or parses the enum
/// by name.
/// </summary>
public enum ExecuteAction {
  /// <summary>
  /// Zero is the proto3 default, so an unset field of this enum type reads as None.
  /// </summary>
  [pbr::OriginalName("ExecuteAction_None")] None = 0,
  [pbr::OriginalName("ExecuteAction_Start")] ExecuteAction_Start = 1,
}

#endregion

#endregion Designer generated code
