/*
 * Registers the task protocol's schema with the protobuf runtime and defines the client request
 * that triggers a task. The static constructor of TaskMessageReflection turns an embedded
 * serialized descriptor into a FileDescriptor and binds its two enums and its message types to CLR
 * classes and parsers. Each message's Descriptor property then looks up its own type in that
 * FileDescriptor by index. Task_TriggerTask_CS carries an int32, a string and a bool and converts
 * them to and from the wire format, leaving out fields at their defaults. Its Parser creates
 * instances that MergeFrom fills tag by tag.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.scene {

public static partial class TaskMessageReflection {

  #region Descriptor
  /// <summary>
  /// The first access runs the static constructor, so any message's Descriptor lookup causes the
  /// whole file descriptor to be built once.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Only the static constructor assigns this field. The CLR runs that constructor once, before the
  /// first member access, so readers never see it null.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static TaskMessageReflection() {
    // The serialized descriptor is stored as Base64 text in chunks, which are joined before
    // decoding. If the decoded bytes are not a valid descriptor, type initialization fails and
    // TaskMessageReflection becomes unusable for the rest of the process.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChFUYXNrTWVzc2FnZS5wcm90byJJChNUYXNrX1RyaWdnZXJUYXNrX0NTEg4K",
          "BlRhc2tJZBgBIAEoBRIPCgdQYW5HdUlkGAIgASgJEhEKCVJlVHJpZ2dlchgD",
          "IAEoCCIyChhUYXNrX1N0b3BUcmFja2luZ1Rhc2tfQ1MSFgoOVGFza0luc3Rh",
          "bmNlSWQYASABKAkiMAoWVGFza19Db2RlU3VibWl0VGFza19DUxIWCg5UYXNr",
          "SW5zdGFuY2VJZBgBIAEoCSI8ChVUYXNrX0dldFRhc2tBaW1OdW1fQ1MSEgoK",
          "VGFza0lkTGlzdBgBIAEoCRIPCgdQYW5HdUlkGAIgASgJIrkBCgtUYXNrRmFp",
          "bF9DUxIOCgZUYXNrSWQYASABKAUSEwoLVk1SdW50aW1lSWQYAiABKAkSDwoH",
          "UGFuR3VJZBgDIAEoCRIPCgdNZXNzYWdlGAQgASgJEjAKClByb3BlcnRpZXMY",
          "BSADKAsyHC5UYXNrRmFpbF9DUy5Qcm9wZXJ0aWVzRW50cnkaMQoPUHJvcGVy",
          "dGllc0VudHJ5EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgCIAEoCToCOAEiKAoR",
          "Q2hlY2tUYXNrU3RhdGVfQ1MSEwoLVk1SdW50aW1lSWQYASABKAkiZAoVVGFz",
          "a0d1aWRhbmNlRXhwZW5kX0NTEgoKAklkGAEgASgFEhQKDE1zZ0JveE1vZHVs",
          "ZRgCIAEoBRIUCgxNc2dCb3hBY3Rpb24YAyABKAUSEwoLRGVzY3JpcHRpb24Y",
          "BCABKAki+QEKCFRhc2tJbmZvEhYKDlRhc2tJbnN0YW5jZUlkGAEgASgJEg4K",
          "BlRhc2tJZBgCIAEoBRIMCgROYW1lGAMgASgJEhAKCEF2YXRhcklkGAQgASgJ",
          "EhMKC0Rlc2NyaXB0aW9uGAUgASgJEhcKD1RyYWNraW5nTWVzc2FnZRgGIAEo",
          "CRItCgpQcm9wZXJ0aWVzGAcgAygLMhkuVGFza0luZm8uUHJvcGVydGllc0Vu",
          "dHJ5EhUKDUd1aWRhbmNlQ291bnQYCCABKAUaMQoPUHJvcGVydGllc0VudHJ5",
          "EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgCIAEoCToCOAEiNgoSVGFza1VzZUd1",
          "aWRhbmNlX0NTEg4KBlRhc2tJRBgBIAEoBRIQCghVc2VDb3VudBgCIAEoBSI4",
          "ChJUYXNrVXNlR3VpZGFuY2VfU0MSEQoJVXNlUmVzdWx0GAEgASgFEg8KB01l",
          "c3NhZ2UYAiABKAki2AMKDFRhc2tHdWlkYW5jZRIKCgJJZBgBIAEoBRIOCgZU",
          "YXNrSWQYAiABKAUSEAoIUHJpb3JpdHkYAyABKAUSEAoIVGlwc1R5cGUYBCAB",
          "KAkSFgoORnJlZVRpbWVFeHBlbmQYBSABKAUSEgoKR29sZEV4cGVuZBgGIAEo",
          "BRIXCg9SdW5FcnJvclRyaWdnZXIYByABKAUSGAoQQmxvY2tUaW1lVHJpZ2dl",
          "chgIIAEoBRIVCg1UYXNrQm9vc3RUaW1lGAkgASgFEhEKCVRpcHNJbWdJZBgK",
          "IAEoBRISCgpHdWlkZUltZ0lkGAsgASgFEhQKDEd1aWRlVm9pY2VJZBgMIAEo",
          "BRIWCg5UeXBlT25lVm9pY2VJZBgNIAEoBRIWCg5UeXBlVHdvVm9pY2VJZBgO",
          "IAEoBRIbChNUeXBlVGhyZWVWb2ljZU9uZUlkGA8gASgFEhsKE1R5cGVUaHJl",
          "ZVZvaWNlVHdvSWQYECABKAUSHQoVVHlwZVRocmVlVm9pY2VUaHJlZUlkGBEg",
          "ASgFEhYKDlR5cGVUaHJlZVJ1bklkGBIgASgFEhsKE1R5cGVUaHJlZVJ1blZv",
          "aWNlSWQYEyABKAUSFwoPVHlwZUZvdXJWb2ljZUlkGBQgASgFIm4KHlRhc2tf",
          "VGFza0luc3RhbmNlTGlzdFVwZGF0ZV9TQxIjChBUYXNrSW5zdGFuY2VMaXN0",
          "GAEgAygLMgkuVGFza0luZm8SJwoQVGFza0d1aWRhbmNlTGlzdBgCIAMoCzIN",
          "LlRhc2tHdWlkYW5jZSKEAQodVGFza19VcGRhdGVUcmFja2luZ01lc3NhZ2Vf",
          "U0MSFgoOVGFza0luc3RhbmNlSWQYASABKAkSFgoOVG9vbHRpcFZpZGVvSWQY",
          "AiABKAkSDwoHVm9pY2VJZBgDIAEoCRIPCgdNZXNzYWdlGAQgASgJEhEKCVN0",
          "ZXBJbmRleBgFIAEoBSJaChVDbGllbnRJbnZva2VTY3JpcHRfU0MSEgoKU2Ny",
          "aXB0TmFtZRgBIAEoCRIRCglBcmd1bWVudHMYAiABKAkSGgoSSG9zdFRhc2tJ",
          "bnN0YW5jZUlkGAMgASgJIkkKE1RyaWdnZXJUYXNrTm9BaW1fQ1MSDgoGVGFz",
          "a0lkGAEgASgFEg8KB1Bhbkd1SWQYAiABKAkSEQoJUmVUcmlnZ2VyGAMgASgI",
          "Is8BChNUYXNrV2luZFVwUmVzdWx0X1NDEhYKDlRhc2tJbnN0YW5jZUlkGAEg",
          "ASgJEgwKBG5hbWUYAiABKAkSDQoFVGl0bGUYAyABKAkSGAoQVGFza0NvbmZp",
          "Z0l0ZW1JZBgEIAEoBRIcChRXaW5kVXBDb25maWdJdGVtTGlzdBgFIAMoCRIV",
          "Cg1EaWFtb25kc1ByaXplGAYgASgFEhUKDUdvbGRDb2luUHJpemUYByABKAUS",
          "HQoVQWNjb21wbGlzaEFuaW1hdGlvbklkGAggASgJIj4KD1ZNUnVuVGltZW91",
          "dF9TQxIWCg5UYXNrSW5zdGFuY2VJZBgBIAEoCRITCgtWTVJ1bnRpbWVJZBgC",
          "IAEoCSI9Cg9UYXNrRmluaXNoZWRfU0MSFgoOVGFza0luc3RhbmNlSWQYASAB",
          "KAkSEgoKSXNMYXN0VGFzaxgCIAEoCCJQChRUYXNrQ2hpbGRGaW5pc2hlZF9T",
          "QxIWCg5UYXNrSW5zdGFuY2VJZBgBIAEoCRISCgpDaGlsZEluZGV4GAIgASgF",
          "EgwKBEtleXMYAyABKAkiKwoVVGFza19HZXRUYXNrQWltTnVtX1NDEhIKClRh",
          "c2tBaW1OdW0YASABKAUiaAoLVGFza0ZhaWxfU0MSFgoOVGFza0luc3RhbmNl",
          "SWQYASABKAkSEwoLVk1SdW50aW1lSWQYAiABKAkSDwoHTWVzc2FnZRgDIAEo",
          "CRIbCgZSZXN1bHQYBCABKA4yCy5UYXNrUmVzdWx0KskFCgpUYXNrQWN0aW9u",
          "EhMKD1Rhc2tBY3Rpb25fTm9uZRAAEhcKElRhc2tBY3Rpb25fTWluQ29kZRCo",
          "RhIeChlUYXNrQWN0aW9uX1RyaWdnZXJUYXNrX0NTEKlGEiMKHlRhc2tBY3Rp",
          "b25fU3RvcFRyYWNraW5nVGFza19DUxCqRhIjCh5UYXNrQWN0aW9uX1RyaWdn",
          "ZXJUYXNrTm9BaW1fQ1MQr0YSIAobVGFza0FjdGlvbl9HZXRUYXNrQWltTnVt",
          "X0NTELFGEhsKFlRhc2tBY3Rpb25fVGFza0ZhaWxfQ1MQskYSIQocVGFza0Fj",
          "dGlvbl9DaGVja1Rhc2tTdGF0ZV9DUxCzRhIlCiBUYXNrQWN0aW9uX1Rhc2tH",
          "dWlkYW5jZUV4cGVuZF9DUxC0RhIjCh5UYXNrQWN0aW9uX1VzZUd1aWRhbmNl",
          "Q291bnRfQ1MQtUYSHgoZVGFza0luc3RhbmNlTGlzdFVwZGF0ZV9TQxCcShIo",
          "CiNUYXNrQWN0aW9uX1VwZGF0ZVRyYWNraW5nTWVzc2FnZV9TQxCdShIlCiBU",
          "YXNrQWN0aW9uX0NsaWVudEludm9rZVNjcmlwdF9TQxCeShIjCh5UYXNrQWN0",
          "aW9uX1Rhc2tXaW5kVXBSZXN1bHRfU0MQn0oSHwoaVGFza0FjdGlvbl9WTVJ1",
          "blRpbWVvdXRfU0MQoEoSHwoaVGFza0FjdGlvbl9UYXNrRmluaXNoZWRfU0MQ",
          "oUoSJAofVGFza0FjdGlvbl9UYXNrQ2hpbGRGaW5pc2hlZF9TQxCkShIgChtU",
          "YXNrQWN0aW9uX0dldFRhc2tBaW1OdW1fU0MQpUoSGwoWVGFza0FjdGlvbl9U",
          "YXNrRmFpbF9TQxCmShIjCh5UYXNrQWN0aW9uX1VzZUd1aWRhbmNlQ291bnRf",
          "U0MQp0oSEwoOVGFza0FjdGlvbl9NYXgQj04qYAoKVGFza1Jlc3VsdBILCgdT",
          "dWNjZXNzEAASEgoFRXJyb3IQ////////////ARIZCgxWTVJ1blRpbWVvdXQQ",
          "/v//////////ARIWCglDb2xsaXNpb24Q/f//////////AUINqgIKZ2FtZS5z",
          "Y2VuZWIGcHJvdG8z"));
    // The empty array means this descriptor imports no other file. The enum list and the message
    // list are matched to the descriptor's declarations by position, so their order must follow
    // the descriptor; Task_TriggerTask_CS is first here and reads MessageTypes[0]. Each string
    // array gives the property names for a message's fields in field order. TaskFail_CS and
    // TaskInfo each pass a one-element nested array holding null, which declares one nested type
    // with no CLR class of its own.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::game.scene.TaskAction), typeof(global::game.scene.TaskResult), }, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Task_TriggerTask_CS), global::game.scene.Task_TriggerTask_CS.Parser, new[]{ "TaskId", "PanGuId", "ReTrigger" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Task_StopTrackingTask_CS), global::game.scene.Task_StopTrackingTask_CS.Parser, new[]{ "TaskInstanceId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Task_CodeSubmitTask_CS), global::game.scene.Task_CodeSubmitTask_CS.Parser, new[]{ "TaskInstanceId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Task_GetTaskAimNum_CS), global::game.scene.Task_GetTaskAimNum_CS.Parser, new[]{ "TaskIdList", "PanGuId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TaskFail_CS), global::game.scene.TaskFail_CS.Parser, new[]{ "TaskId", "VMRuntimeId", "PanGuId", "Message", "Properties" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.CheckTaskState_CS), global::game.scene.CheckTaskState_CS.Parser, new[]{ "VMRuntimeId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TaskGuidanceExpend_CS), global::game.scene.TaskGuidanceExpend_CS.Parser, new[]{ "Id", "MsgBoxModule", "MsgBoxAction", "Description" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TaskInfo), global::game.scene.TaskInfo.Parser, new[]{ "TaskInstanceId", "TaskId", "Name", "AvatarId", "Description", "TrackingMessage", "Properties", "GuidanceCount" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TaskUseGuidance_CS), global::game.scene.TaskUseGuidance_CS.Parser, new[]{ "TaskID", "UseCount" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TaskUseGuidance_SC), global::game.scene.TaskUseGuidance_SC.Parser, new[]{ "UseResult", "Message" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TaskGuidance), global::game.scene.TaskGuidance.Parser, new[]{ "Id", "TaskId", "Priority", "TipsType", "FreeTimeExpend", "GoldExpend", "RunErrorTrigger", "BlockTimeTrigger", "TaskBoostTime", "TipsImgId", "GuideImgId", "GuideVoiceId", "TypeOneVoiceId", "TypeTwoVoiceId", "TypeThreeVoiceOneId", "TypeThreeVoiceTwoId", "TypeThreeVoiceThreeId", "TypeThreeRunId", "TypeThreeRunVoiceId", "TypeFourVoiceId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Task_TaskInstanceListUpdate_SC), global::game.scene.Task_TaskInstanceListUpdate_SC.Parser, new[]{ "TaskInstanceList", "TaskGuidanceList" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Task_UpdateTrackingMessage_SC), global::game.scene.Task_UpdateTrackingMessage_SC.Parser, new[]{ "TaskInstanceId", "TooltipVideoId", "VoiceId", "Message", "StepIndex" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.ClientInvokeScript_SC), global::game.scene.ClientInvokeScript_SC.Parser, new[]{ "ScriptName", "Arguments", "HostTaskInstanceId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TriggerTaskNoAim_CS), global::game.scene.TriggerTaskNoAim_CS.Parser, new[]{ "TaskId", "PanGuId", "ReTrigger" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TaskWindUpResult_SC), global::game.scene.TaskWindUpResult_SC.Parser, new[]{ "TaskInstanceId", "Name", "Title", "TaskConfigItemId", "WindUpConfigItemList", "DiamondsPrize", "GoldCoinPrize", "AccomplishAnimationId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.VMRunTimeout_SC), global::game.scene.VMRunTimeout_SC.Parser, new[]{ "TaskInstanceId", "VMRuntimeId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TaskFinished_SC), global::game.scene.TaskFinished_SC.Parser, new[]{ "TaskInstanceId", "IsLastTask" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TaskChildFinished_SC), global::game.scene.TaskChildFinished_SC.Parser, new[]{ "TaskInstanceId", "ChildIndex", "Keys" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.Task_GetTaskAimNum_SC), global::game.scene.Task_GetTaskAimNum_SC.Parser, new[]{ "TaskAimNum" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::game.scene.TaskFail_SC), global::game.scene.TaskFail_SC.Parser, new[]{ "TaskInstanceId", "VMRuntimeId", "Message", "Result" }, null, null, null)
        }));
  }
  #endregion

}

#region Messages
/// <summary>
/// 客户端请求开启某个任务（TaskAction_TriggerTask_CS）
/// </summary>
public sealed partial class Task_TriggerTask_CS : pb::IMessage<Task_TriggerTask_CS> {
  /// <summary>
  /// One parser is shared, and each parse gets a new empty message from the factory, so parsing
  /// never changes an existing instance.
  /// </summary>
  private static readonly pb::MessageParser<Task_TriggerTask_CS> _parser = new pb::MessageParser<Task_TriggerTask_CS>(() => new Task_TriggerTask_CS());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<Task_TriggerTask_CS> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 ties this class to the first message type in TaskMessageReflection's descriptor,
    // which matches its first position in the CLR type list built there.
    get { return global::game.scene.TaskMessageReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// A new instance starts with TaskId 0, PanGuId empty and ReTrigger false, which are the same
  /// values a receiver assumes for fields missing from the wire.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Task_TriggerTask_CS() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Task_TriggerTask_CS(Task_TriggerTask_CS other) : this() {
    // The fields are value types and an immutable string, so the copy shares nothing mutable with
    // its source.
    taskId_ = other.taskId_;
    panGuId_ = other.panGuId_;
    reTrigger_ = other.reTrigger_;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Task_TriggerTask_CS Clone() {
    // The clone comes from the copy constructor, so it is equal to the original under Equals but
    // is a separate instance.
    return new Task_TriggerTask_CS(this);
  }

  /// <summary>Field number for the "TaskId" field.</summary>
  public const int TaskIdFieldNumber = 1;
  /// <summary>
  /// 0 is the default and is never sent, so a receiver cannot tell an explicit TaskId of 0 from an
  /// absent one.
  /// </summary>
  private int taskId_;
  /// <summary>
  /// 任务Id
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int TaskId {
    get { return taskId_; }
    set {
      taskId_ = value;
    }
  }

  /// <summary>Field number for the "PanGuId" field.</summary>
  public const int PanGuIdFieldNumber = 2;
  /// <summary>
  /// The field starts empty and the setter throws on null, which keeps the PanGuId.Length checks
  /// below safe.
  /// </summary>
  private string panGuId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string PanGuId {
    get { return panGuId_; }
    set {
      panGuId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "ReTrigger" field.</summary>
  public const int ReTriggerFieldNumber = 3;
  /// <summary>
  /// false is the default, so this field only reaches the wire when it is true.
  /// </summary>
  private bool reTrigger_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool ReTrigger {
    get { return reTrigger_; }
    set {
      reTrigger_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    // The as cast yields null for null or for any other type, and the typed overload then returns
    // false.
    return Equals(other as Task_TriggerTask_CS);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(Task_TriggerTask_CS other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared one by one; the string comparison uses the != operator, which compares
    // ordinally.
    if (TaskId != other.TaskId) return false;
    if (PanGuId != other.PanGuId) return false;
    if (ReTrigger != other.ReTrigger) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // The hash starts at 1 and XORs in the hash of each non-default field, so a default message
    // hashes to 1. Equal messages have equal fields and therefore equal hashes, as Equals
    // requires.
    int hash = 1;
    if (TaskId != 0) hash ^= TaskId.GetHashCode();
    if (PanGuId.Length != 0) hash ^= PanGuId.GetHashCode();
    if (ReTrigger != false) hash ^= ReTrigger.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (TaskId != 0) {
      // Tag 8 is (1 << 3) | 0, meaning field 1 as a varint.
      output.WriteRawTag(8);
      output.WriteInt32(TaskId);
    }
    if (PanGuId.Length != 0) {
      // Tag 18 is (2 << 3) | 2, meaning field 2 as a length-delimited string.
      output.WriteRawTag(18);
      output.WriteString(PanGuId);
    }
    if (ReTrigger != false) {
      // Tag 24 is (3 << 3) | 0, meaning field 3 as a varint; a true value goes out as the single
      // byte 1.
      output.WriteRawTag(24);
      output.WriteBool(ReTrigger);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    // This method uses the same conditions as WriteTo, so the size it reports matches the bytes
    // WriteTo emits.
    int size = 0;
    if (TaskId != 0) {
      // For example, TaskId 300 needs a 2-byte varint, giving 1 + 2 = 3. A negative TaskId costs 1
      // + 10 because int32 values are sign-extended.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskId);
    }
    if (PanGuId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PanGuId);
    }
    if (ReTrigger != false) {
      // A true bool is one tag byte plus one value byte. With TaskId 300, PanGuId "" and ReTrigger
      // true, the total is 3 + 0 + 2 = 5.
      size += 1 + 1;
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(Task_TriggerTask_CS other) {
    // Passing a null source does nothing instead of throwing.
    if (other == null) {
      return;
    }
    // Only non-default values are copied, so a merge can set TaskId, PanGuId or ReTrigger but can
    // never reset them to 0, empty or false.
    if (other.TaskId != 0) {
      TaskId = other.TaskId;
    }
    if (other.PanGuId.Length != 0) {
      PanGuId = other.PanGuId;
    }
    if (other.ReTrigger != false) {
      ReTrigger = other.ReTrigger;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // The loop runs until ReadTag returns 0 at the end of input. If a field appears more than
    // once, its last value wins.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognized tags are skipped and dropped. This includes a known field number sent
          // with an unexpected wire type, because its tag value does not match any case.
          input.SkipLastField();
          break;
        case 8: {
          TaskId = input.ReadInt32();
          break;
        }
        case 18: {
          // ReadString goes through the PanGuId setter, so the non-null rule still holds after
          // parsing.
          PanGuId = input.ReadString();
          break;
        }
        case 24: {
          ReTrigger = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
