/*
 * Holds four protobuf message classes that carry task data in the game.scene namespace: tracking
 * updates with a step index, a request to run a named client script, a task trigger with a
 * re-trigger flag, and a wind-up result listing configuration item ids and diamond and gold
 * prizes. Each class keeps its values in private backing fields behind properties, and string
 * setters reject null. Encoding goes through CalculateSize and WriteTo. Decoding goes through the
 * shared static Parser, which calls MergeFrom(CodedInputStream). The only state shared between
 * instances is each class's static parser and codec, plus the descriptor table held by
 * TaskMessageReflection.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.scene {

  /// <summary>
  ///执行任务点击UI按钮后，
  /// </summary>
  public sealed class Task_UpdateTrackingMessage_SC : pb::IMessage<Task_UpdateTrackingMessage_SC> {
    /// <summary>
    /// One parser is shared by every caller; its factory lambda creates a fresh empty message for
    /// each parse, so parsed results never share state with each other or with the parser.
    /// </summary>
    private static readonly pb::MessageParser<Task_UpdateTrackingMessage_SC> _parser = new pb::MessageParser<Task_UpdateTrackingMessage_SC>(() => new Task_UpdateTrackingMessage_SC());
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<Task_UpdateTrackingMessage_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this type's descriptor by position in TaskMessageReflection's message list; index
      // 12 has to match this message's place among the schema's top-level messages, or reflection
      // and JSON output describe the wrong type.
      get { return global::game.scene.TaskMessageReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public Task_UpdateTrackingMessage_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public Task_UpdateTrackingMessage_SC(Task_UpdateTrackingMessage_SC other) : this() {
      // Copying string references is enough for a full copy because strings are immutable; this
      // class has no list or nested message fields that would need a deep clone.
      taskInstanceId_ = other.taskInstanceId_;
      tooltipVideoId_ = other.tooltipVideoId_;
      voiceId_ = other.voiceId_;
      message_ = other.message_;
      stepIndex_ = other.stepIndex_;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public Task_UpdateTrackingMessage_SC Clone() {
      return new Task_UpdateTrackingMessage_SC(this);
    }

    /// <summary>Field number for the "TaskInstanceId" field.</summary>
    public const int TaskInstanceIdFieldNumber = 1;
    /// <summary>
    /// Strings start as empty rather than null, so every length check in WriteTo, CalculateSize,
    /// GetHashCode and MergeFrom can read .Length without a null test.
    /// </summary>
    private string taskInstanceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string TaskInstanceId {
      get { return taskInstanceId_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, which keeps the non-null rule the
        // other methods depend on; clear a field by assigning "" instead.
        taskInstanceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TooltipVideoId" field.</summary>
    public const int TooltipVideoIdFieldNumber = 2;
    private string tooltipVideoId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string TooltipVideoId {
      get { return tooltipVideoId_; }
      set {
        tooltipVideoId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "VoiceId" field.</summary>
    public const int VoiceIdFieldNumber = 3;
    private string voiceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string VoiceId {
      get { return voiceId_; }
      set {
        voiceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Message" field.</summary>
    public const int MessageFieldNumber = 4;
    private string message_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string Message {
      get { return message_; }
      set {
        message_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "StepIndex" field.</summary>
    public const int StepIndexFieldNumber = 5;
    /// <summary>
    /// Zero is the default for StepIndex, so a step index of 0 is never written to the wire and
    /// cannot be told apart from an unset value after parsing.
    /// </summary>
    private int stepIndex_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int StepIndex {
      get { return stepIndex_; }
      set {
        stepIndex_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as Task_UpdateTrackingMessage_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(Task_UpdateTrackingMessage_SC other) {
      // A null argument or an object of another type (which the overload above turns into null)
      // compares unequal, and the same instance short-circuits to true before any fields are
      // compared.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String fields are compared with ordinal string equality; the fields are checked in
      // declaration order and the method returns at the first difference.
      if (TaskInstanceId != other.TaskInstanceId) return false;
      if (TooltipVideoId != other.TooltipVideoId) return false;
      if (VoiceId != other.VoiceId) return false;
      if (Message != other.Message) return false;
      if (StepIndex != other.StepIndex) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field; skipping defaults keeps the
      // result consistent with Equals, since an unset field and an explicit "" or 0 are equal
      // values.
      int hash = 1;
      if (TaskInstanceId.Length != 0) hash ^= TaskInstanceId.GetHashCode();
      if (TooltipVideoId.Length != 0) hash ^= TooltipVideoId.GetHashCode();
      if (VoiceId.Length != 0) hash ^= VoiceId.GetHashCode();
      if (Message.Length != 0) hash ^= Message.GetHashCode();
      if (StepIndex != 0) hash ^= StepIndex.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      // Produces the JSON diagnostic form through the protobuf JsonFormatter, for logs and
      // debugging, not as a wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields holding their default value are left out entirely; a message with every field empty
      // encodes to zero bytes, and CalculateSize must skip exactly the same fields so the sizes
      // agree.
      if (TaskInstanceId.Length != 0) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10; tags 18, 26
        // and 34 below follow the same rule for fields 2 to 4.
        output.WriteRawTag(10);
        output.WriteString(TaskInstanceId);
      }
      if (TooltipVideoId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TooltipVideoId);
      }
      if (VoiceId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(VoiceId);
      }
      if (Message.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Message);
      }
      if (StepIndex != 0) {
        // Tag 40 is field 5 with wire type 0 (varint): (5 << 3) | 0 = 40.
        output.WriteRawTag(40);
        output.WriteInt32(StepIndex);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      // Each present field adds one tag byte, since field numbers up to 15 fit in a single-byte
      // tag, plus its payload. For example, TaskInstanceId "abc" costs 1 + (1 length byte + 3
      // UTF-8 bytes) = 5 bytes.
      int size = 0;
      if (TaskInstanceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TaskInstanceId);
      }
      if (TooltipVideoId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TooltipVideoId);
      }
      if (VoiceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(VoiceId);
      }
      if (Message.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
      }
      if (StepIndex != 0) {
        // ComputeInt32Size gives the varint length: StepIndex 300 takes 2 bytes, so 3 with the
        // tag, while any negative value is sign-extended and takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(StepIndex);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(Task_UpdateTrackingMessage_SC other) {
      // Merging from null leaves this message untouched instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so merging a message whose field is "" or 0 cannot
      // clear a value already set here.
      if (other.TaskInstanceId.Length != 0) {
        TaskInstanceId = other.TaskInstanceId;
      }
      if (other.TooltipVideoId.Length != 0) {
        TooltipVideoId = other.TooltipVideoId;
      }
      if (other.VoiceId.Length != 0) {
        VoiceId = other.VoiceId;
      }
      if (other.Message.Length != 0) {
        Message = other.Message;
      }
      if (other.StepIndex != 0) {
        StepIndex = other.StepIndex;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0, which marks the end of the input or of the enclosing
      // length-limited section. A field that appears twice ends up with the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unknown field numbers, and known numbers arriving with an unexpected wire type, are
          // skipped and dropped rather than kept, so fields added by a newer sender are lost when
          // this object is re-encoded.
          default:
            input.SkipLastField();
            break;
          // Each case matches the exact tag value that WriteTo emits, so the field number and the
          // wire type must both match for the field to be read.
          case 10: {
            TaskInstanceId = input.ReadString();
            break;
          }
          case 18: {
            TooltipVideoId = input.ReadString();
            break;
          }
          case 26: {
            VoiceId = input.ReadString();
            break;
          }
          case 34: {
            Message = input.ReadString();
            break;
          }
          // ReadInt32 decodes the varint as a signed 32-bit value, so a negative step index
          // written as a 10-byte varint comes back negative.
          case 40: {
            StepIndex = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///客户端被调用脚本
  /// </summary>
  public sealed class ClientInvokeScript_SC : pb::IMessage<ClientInvokeScript_SC> {
    /// <summary>
    /// Same shared parser pattern as above: a new ClientInvokeScript_SC is created for each parse.
    /// </summary>
    private static readonly pb::MessageParser<ClientInvokeScript_SC> _parser = new pb::MessageParser<ClientInvokeScript_SC>(() => new ClientInvokeScript_SC());
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<ClientInvokeScript_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 13 has to stay equal to this message's position in the reflection descriptor's list
      // of top-level messages.
      get { return global::game.scene.TaskMessageReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ClientInvokeScript_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ClientInvokeScript_SC(ClientInvokeScript_SC other) : this() {
      // All three fields are immutable strings, so copying references gives an independent clone.
      scriptName_ = other.scriptName_;
      arguments_ = other.arguments_;
      hostTaskInstanceId_ = other.hostTaskInstanceId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public ClientInvokeScript_SC Clone() {
      return new ClientInvokeScript_SC(this);
    }

    /// <summary>Field number for the "ScriptName" field.</summary>
    public const int ScriptNameFieldNumber = 1;
    private string scriptName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string ScriptName {
      get { return scriptName_; }
      set {
        // Null is rejected here as well; ScriptName, Arguments and HostTaskInstanceId each default
        // to "" and are omitted from the wire while empty.
        scriptName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Arguments" field.</summary>
    public const int ArgumentsFieldNumber = 2;
    private string arguments_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string Arguments {
      get { return arguments_; }
      set {
        arguments_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "HostTaskInstanceId" field.</summary>
    public const int HostTaskInstanceIdFieldNumber = 3;
    private string hostTaskInstanceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string HostTaskInstanceId {
      get { return hostTaskInstanceId_; }
      set {
        hostTaskInstanceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as ClientInvokeScript_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(ClientInvokeScript_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality uses ordinal comparison of all three strings; two messages that differ only in
      // Arguments are unequal.
      if (ScriptName != other.ScriptName) return false;
      if (Arguments != other.Arguments) return false;
      if (HostTaskInstanceId != other.HostTaskInstanceId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings add nothing to the hash, which matches Equals treating an unset field and ""
      // as the same.
      if (ScriptName.Length != 0) hash ^= ScriptName.GetHashCode();
      if (Arguments.Length != 0) hash ^= Arguments.GetHashCode();
      if (HostTaskInstanceId.Length != 0) hash ^= HostTaskInstanceId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in ascending field-number order with tags 10, 18 and 26, each followed
      // by a length prefix and the UTF-8 bytes.
      if (ScriptName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ScriptName);
      }
      if (Arguments.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Arguments);
      }
      if (HostTaskInstanceId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(HostTaskInstanceId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (ScriptName.Length != 0) {
        // For example, ScriptName "run" with the other two fields empty gives 1 + 1 + 3 = 5 bytes
        // in total.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ScriptName);
      }
      if (Arguments.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Arguments);
      }
      if (HostTaskInstanceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(HostTaskInstanceId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(ClientInvokeScript_SC other) {
      if (other == null) {
        return;
      }
      // An empty ScriptName, Arguments or HostTaskInstanceId in the source keeps the current
      // value; only non-empty strings replace it.
      if (other.ScriptName.Length != 0) {
        ScriptName = other.ScriptName;
      }
      if (other.Arguments.Length != 0) {
        Arguments = other.Arguments;
      }
      if (other.HostTaskInstanceId.Length != 0) {
        HostTaskInstanceId = other.HostTaskInstanceId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Same tag loop as the other parsers: it stops at tag 0 and applies each recognised field as
      // it is read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Skipped fields are not stored, so unrecognised data does not survive a parse
            // followed by WriteTo.
            input.SkipLastField();
            break;
          case 10: {
            ScriptName = input.ReadString();
            break;
          }
          case 18: {
            Arguments = input.ReadString();
            break;
          }
          // Tag 26 is field 3, length-delimited, matching the HostTaskInstanceId branch in
          // WriteTo.
          case 26: {
            HostTaskInstanceId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///触发任务
  /// </summary>
  public sealed class TriggerTaskNoAim_CS : pb::IMessage<TriggerTaskNoAim_CS> {
    /// <summary>
    /// Shared parser for TriggerTaskNoAim_CS; its factory creates a new message for each parse.
    /// </summary>
    private static readonly pb::MessageParser<TriggerTaskNoAim_CS> _parser = new pb::MessageParser<TriggerTaskNoAim_CS>(() => new TriggerTaskNoAim_CS());
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<TriggerTaskNoAim_CS> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 14 has to match this message's position in the reflection descriptor list.
      get { return global::game.scene.TaskMessageReflection.Descriptor.MessageTypes[14]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public TriggerTaskNoAim_CS() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public TriggerTaskNoAim_CS(TriggerTaskNoAim_CS other) : this() {
      taskId_ = other.taskId_;
      panGuId_ = other.panGuId_;
      reTrigger_ = other.reTrigger_;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public TriggerTaskNoAim_CS Clone() {
      return new TriggerTaskNoAim_CS(this);
    }

    /// <summary>Field number for the "TaskId" field.</summary>
    public const int TaskIdFieldNumber = 1;
    /// <summary>
    /// TaskId is a plain int with no validation; 0 is its default and is not sent.
    /// </summary>
    private int taskId_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int TaskId {
      get { return taskId_; }
      set {
        taskId_ = value;
      }
    }

    /// <summary>Field number for the "PanGuId" field.</summary>
    public const int PanGuIdFieldNumber = 2;
    private string panGuId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string PanGuId {
      get { return panGuId_; }
      set {
        panGuId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ReTrigger" field.</summary>
    public const int ReTriggerFieldNumber = 3;
    /// <summary>
    /// ReTrigger defaults to false, and only true is written, so a receiver cannot tell an explicit
    /// false from an absent field.
    /// </summary>
    private bool reTrigger_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool ReTrigger {
      get { return reTrigger_; }
      set {
        reTrigger_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as TriggerTaskNoAim_CS);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(TriggerTaskNoAim_CS other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TaskId != other.TaskId) return false;
      if (PanGuId != other.PanGuId) return false;
      if (ReTrigger != other.ReTrigger) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      // The bool's hash is mixed in only when it is true, in line with the default-skipping rule
      // used for the other fields.
      if (TaskId != 0) hash ^= TaskId.GetHashCode();
      if (PanGuId.Length != 0) hash ^= PanGuId.GetHashCode();
      if (ReTrigger != false) hash ^= ReTrigger.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      // Tag 8 is field 1 with wire type 0: (1 << 3) | 0 = 8, and TaskId follows as a varint.
      if (TaskId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(TaskId);
      }
      if (PanGuId.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(PanGuId);
      }
      // Tag 24 is field 3 as a varint; WriteBool then emits a single byte holding 1.
      if (ReTrigger != false) {
        output.WriteRawTag(24);
        output.WriteBool(ReTrigger);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (TaskId != 0) {
        // A negative TaskId such as -1 takes 10 varint bytes plus 1 tag byte, so 11 in total; 5
        // takes 1 + 1 = 2.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskId);
      }
      if (PanGuId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PanGuId);
      }
      if (ReTrigger != false) {
        // A true bool always costs one tag byte plus one value byte.
        size += 1 + 1;
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(TriggerTaskNoAim_CS other) {
      if (other == null) {
        return;
      }
      if (other.TaskId != 0) {
        TaskId = other.TaskId;
      }
      if (other.PanGuId.Length != 0) {
        PanGuId = other.PanGuId;
      }
      // Merging cannot reset ReTrigger to false, because a false value in the source is treated as
      // unset and ignored.
      if (other.ReTrigger != false) {
        ReTrigger = other.ReTrigger;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Case 8 must match the varint tag from WriteTo; a TaskId sent with another wire type
          // falls to the default branch and is skipped.
          case 8: {
            TaskId = input.ReadInt32();
            break;
          }
          case 18: {
            PanGuId = input.ReadString();
            break;
          }
          // ReadBool treats any non-zero varint as true.
          case 24: {
            ReTrigger = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  ///玩家完成活动，接收结果
  /// </summary>
  public sealed class TaskWindUpResult_SC : pb::IMessage<TaskWindUpResult_SC> {
    private static readonly pb::MessageParser<TaskWindUpResult_SC> _parser = new pb::MessageParser<TaskWindUpResult_SC>(() => new TaskWindUpResult_SC());
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<TaskWindUpResult_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor {
      // Index 15 has to match this message's position in the reflection descriptor list.
      get { return global::game.scene.TaskMessageReflection.Descriptor.MessageTypes[15]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public TaskWindUpResult_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public TaskWindUpResult_SC(TaskWindUpResult_SC other) : this() {
      taskInstanceId_ = other.taskInstanceId_;
      name_ = other.name_;
      title_ = other.title_;
      taskConfigItemId_ = other.taskConfigItemId_;
      // The list is cloned rather than shared, so adding to the copy's WindUpConfigItemList does
      // not change the original, while the strings themselves can be shared because they are
      // immutable.
      windUpConfigItemList_ = other.windUpConfigItemList_.Clone();
      diamondsPrize_ = other.diamondsPrize_;
      goldCoinPrize_ = other.goldCoinPrize_;
      accomplishAnimationId_ = other.accomplishAnimationId_;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public TaskWindUpResult_SC Clone() {
      return new TaskWindUpResult_SC(this);
    }

    /// <summary>Field number for the "TaskInstanceId" field.</summary>
    public const int TaskInstanceIdFieldNumber = 1;
    private string taskInstanceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string TaskInstanceId {
      get { return taskInstanceId_; }
      set {
        taskInstanceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 2;
    private string name_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Title" field.</summary>
    public const int TitleFieldNumber = 3;
    private string title_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string Title {
      get { return title_; }
      set {
        title_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "TaskConfigItemId" field.</summary>
    public const int TaskConfigItemIdFieldNumber = 4;
    private int taskConfigItemId_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int TaskConfigItemId {
      get { return taskConfigItemId_; }
      set {
        taskConfigItemId_ = value;
      }
    }

    /// <summary>Field number for the "WindUpConfigItemList" field.</summary>
    public const int WindUpConfigItemListFieldNumber = 5;
    /// <summary>
    /// The codec carries tag 42 (field 5, length-delimited: (5 &lt;&lt; 3) | 2), and the same
    /// instance is used for writing, sizing and reading, so all three agree on one tag per element.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_windUpConfigItemList_codec
        = pb::FieldCodec.ForString(42);
    /// <summary>
    /// The list is readonly and has no setter; callers change its contents in place with Add or
    /// Clear rather than replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<string> windUpConfigItemList_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCode]
    public pbc::RepeatedField<string> WindUpConfigItemList {
      get { return windUpConfigItemList_; }
    }

    /// <summary>Field number for the "DiamondsPrize" field.</summary>
    public const int DiamondsPrizeFieldNumber = 6;
    private int diamondsPrize_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int DiamondsPrize {
      get { return diamondsPrize_; }
      set {
        diamondsPrize_ = value;
      }
    }

    /// <summary>Field number for the "GoldCoinPrize" field.</summary>
    public const int GoldCoinPrizeFieldNumber = 7;
    private int goldCoinPrize_;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int GoldCoinPrize {
      get { return goldCoinPrize_; }
      set {
        goldCoinPrize_ = value;
      }
    }

    /// <summary>Field number for the "AccomplishAnimationId" field.</summary>
    public const int AccomplishAnimationIdFieldNumber = 8;
    private string accomplishAnimationId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string AccomplishAnimationId {
      get { return accomplishAnimationId_; }
      set {
        accomplishAnimationId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other) {
      return Equals(other as TaskWindUpResult_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(TaskWindUpResult_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TaskInstanceId != other.TaskInstanceId) return false;
      if (Name != other.Name) return false;
      if (Title != other.Title) return false;
      if (TaskConfigItemId != other.TaskConfigItemId) return false;
      // RepeatedField equality compares element by element in order, so ["a","b"] and ["b","a"]
      // are unequal.
      if(!windUpConfigItemList_.Equals(other.windUpConfigItemList_)) return false;
      if (DiamondsPrize != other.DiamondsPrize) return false;
      if (GoldCoinPrize != other.GoldCoinPrize) return false;
      if (AccomplishAnimationId != other.AccomplishAnimationId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode() {
      int hash = 1;
      if (TaskInstanceId.Length != 0) hash ^= TaskInstanceId.GetHashCode();
      if (Name.Length != 0) hash ^= Name.GetHashCode();
      if (Title.Length != 0) hash ^= Title.GetHashCode();
      if (TaskConfigItemId != 0) hash ^= TaskConfigItemId.GetHashCode();
      // The list hash is mixed in even when the list is empty, unlike the scalar fields, which are
      // skipped at their defaults.
      hash ^= windUpConfigItemList_.GetHashCode();
      if (DiamondsPrize != 0) hash ^= DiamondsPrize.GetHashCode();
      if (GoldCoinPrize != 0) hash ^= GoldCoinPrize.GetHashCode();
      if (AccomplishAnimationId.Length != 0) hash ^= AccomplishAnimationId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output) {
      if (TaskInstanceId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TaskInstanceId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Title.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Title);
      }
      if (TaskConfigItemId != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(TaskConfigItemId);
      }
      // Writes one tag-42 record per element, in list order; an empty list writes nothing, and
      // empty strings inside the list are still written.
      windUpConfigItemList_.WriteTo(output, _repeated_windUpConfigItemList_codec);
      if (DiamondsPrize != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(DiamondsPrize);
      }
      if (GoldCoinPrize != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(GoldCoinPrize);
      }
      if (AccomplishAnimationId.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(AccomplishAnimationId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize() {
      int size = 0;
      if (TaskInstanceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TaskInstanceId);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Title.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
      }
      if (TaskConfigItemId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskConfigItemId);
      }
      // Adds the tag byte plus the length prefix and UTF-8 bytes for each element. For example,
      // ["x","yz"] gives (1 + 1 + 1) + (1 + 1 + 2) = 7 bytes.
      size += windUpConfigItemList_.CalculateSize(_repeated_windUpConfigItemList_codec);
      if (DiamondsPrize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(DiamondsPrize);
      }
      if (GoldCoinPrize != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoldCoinPrize);
      }
      if (AccomplishAnimationId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AccomplishAnimationId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(TaskWindUpResult_SC other) {
      if (other == null) {
        return;
      }
      if (other.TaskInstanceId.Length != 0) {
        TaskInstanceId = other.TaskInstanceId;
      }
      if (other.Name.Length != 0) {
        Name = other.Name;
      }
      if (other.Title.Length != 0) {
        Title = other.Title;
      }
      if (other.TaskConfigItemId != 0) {
        TaskConfigItemId = other.TaskConfigItemId;
      }
      // The list is appended to rather than replaced: merging ["a"] into a message holding ["b"]
      // leaves ["b","a"].
      windUpConfigItemList_.Add(other.windUpConfigItemList_);
      if (other.DiamondsPrize != 0) {
        DiamondsPrize = other.DiamondsPrize;
      }
      if (other.GoldCoinPrize != 0) {
        GoldCoinPrize = other.GoldCoinPrize;
      }
      if (other.AccomplishAnimationId.Length != 0) {
        AccomplishAnimationId = other.AccomplishAnimationId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            TaskInstanceId = input.ReadString();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            Title = input.ReadString();
            break;
          }
          case 32: {
            TaskConfigItemId = input.ReadInt32();
            break;
          }
          case 42: {
            // Each tag-42 record read appends one element, so repeated records build the list in
            // the order they were received, after any entries already present.
            windUpConfigItemList_.AddEntriesFrom(input, _repeated_windUpConfigItemList_codec);
            break;
          }
          case 48: {
            DiamondsPrize = input.ReadInt32();
            break;
          }
          case 56: {
            GoldCoinPrize = input.ReadInt32();
            break;
          }
          // Tag 66 is field 8, length-delimited: (8 << 3) | 2 = 66.
          case 66: {
            AccomplishAnimationId = input.ReadString();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
