/*
 * Holds one row of task-guidance tip settings as a protobuf message. The row has a numeric id, the
 * task it belongs to, a priority, a tip-type string, several cost and trigger numbers, and a set
 * of image and voice resource ids. The twenty fields sit behind simple properties. The copy
 * constructor, Equals, GetHashCode, WriteTo, CalculateSize and both MergeFrom overloads each walk
 * the same field list in the same order. Proto3 rules apply throughout: a zero number or an empty
 * string counts as absent, so it is never written, hashed or merged. CalculateSize must agree byte
 * for byte with WriteTo, and MergeFrom(CodedInputStream) must accept every tag WriteTo emits, so a
 * new field has to be added to all of them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.scene {

  /// <summary>任务引导提示表</summary>
  public sealed partial class TaskGuidance : pb::IMessage<TaskGuidance> {
    /// <summary>
    /// Shared parser whose factory gives each parse a fresh instance with default values, which
    /// MergeFrom(CodedInputStream) then fills, so parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<TaskGuidance> _parser = new pb::MessageParser<TaskGuidance>(() => new TaskGuidance());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<TaskGuidance> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's schema at position 10 in the owning reflection class's message
      // list. The index must stay in step with the order of message types there, or reflection and
      // JSON output would describe the wrong type.
      get { return global::game.scene.TaskMessageReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TaskGuidance() {
    }

    /// <summary>
    /// Copies every field by value. The one string field can be shared because .NET strings are
    /// immutable, so the copy and the source never affect each other afterwards.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TaskGuidance(TaskGuidance other) : this() {
      id_ = other.id_;
      taskId_ = other.taskId_;
      priority_ = other.priority_;
      tipsType_ = other.tipsType_;
      freeTimeExpend_ = other.freeTimeExpend_;
      goldExpend_ = other.goldExpend_;
      runErrorTrigger_ = other.runErrorTrigger_;
      blockTimeTrigger_ = other.blockTimeTrigger_;
      taskBoostTime_ = other.taskBoostTime_;
      tipsImgId_ = other.tipsImgId_;
      guideImgId_ = other.guideImgId_;
      guideVoiceId_ = other.guideVoiceId_;
      typeOneVoiceId_ = other.typeOneVoiceId_;
      typeTwoVoiceId_ = other.typeTwoVoiceId_;
      typeThreeVoiceOneId_ = other.typeThreeVoiceOneId_;
      typeThreeVoiceTwoId_ = other.typeThreeVoiceTwoId_;
      typeThreeVoiceThreeId_ = other.typeThreeVoiceThreeId_;
      typeThreeRunId_ = other.typeThreeRunId_;
      typeThreeRunVoiceId_ = other.typeThreeRunVoiceId_;
      typeFourVoiceId_ = other.typeFourVoiceId_;
    }

    /// <summary>
    /// Goes through the copy constructor, so a field added to the class but not to that constructor
    /// would be silently dropped from clones.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public TaskGuidance Clone() {
      return new TaskGuidance(this);
    }

    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Field numbers 1 to 15, as here, get a one-byte tag on the wire, which is why CalculateSize
    /// adds 1 for them and 2 for fields 16 to 20.
    /// </summary>
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "TaskId" field.</summary>
    public const int TaskIdFieldNumber = 2;
    private int taskId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TaskId {
      get { return taskId_; }
      set {
        taskId_ = value;
      }
    }

    /// <summary>Field number for the "Priority" field.</summary>
    public const int PriorityFieldNumber = 3;
    private int priority_;
    /// <summary>
    ///优先级（数字越小优先级越高）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Priority {
      get { return priority_; }
      set {
        priority_ = value;
      }
    }

    /// <summary>Field number for the "TipsType" field.</summary>
    public const int TipsTypeFieldNumber = 4;
    /// <summary>
    /// Starts as an empty string and is never null, so the Length checks elsewhere need no null
    /// test. The setter throws ArgumentNullException on null to keep it that way.
    /// </summary>
    private string tipsType_ = "";
    /// <summary>
    ///引导类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string TipsType {
      get { return tipsType_; }
      set {
        tipsType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "FreeTimeExpend" field.</summary>
    public const int FreeTimeExpendFieldNumber = 5;
    private int freeTimeExpend_;
    /// <summary>
    ///type2所需消耗时长（单位：s）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int FreeTimeExpend {
      get { return freeTimeExpend_; }
      set {
        freeTimeExpend_ = value;
      }
    }

    /// <summary>Field number for the "GoldExpend" field.</summary>
    public const int GoldExpendFieldNumber = 6;
    private int goldExpend_;
    /// <summary>
    ///type2快速完成每降低1%提醒一次时，所需消耗的金币数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GoldExpend {
      get { return goldExpend_; }
      set {
        goldExpend_ = value;
      }
    }

    /// <summary>Field number for the "RunErrorTrigger" field.</summary>
    public const int RunErrorTriggerFieldNumber = 7;
    private int runErrorTrigger_;
    /// <summary>
    ///type3运行时错误所需次数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RunErrorTrigger {
      get { return runErrorTrigger_; }
      set {
        runErrorTrigger_ = value;
      }
    }

    /// <summary>Field number for the "BlockTimeTrigger" field.</summary>
    public const int BlockTimeTriggerFieldNumber = 8;
    private int blockTimeTrigger_;
    /// <summary>
    ///type3任务暂停超过多少分钟触发
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int BlockTimeTrigger {
      get { return blockTimeTrigger_; }
      set {
        blockTimeTrigger_ = value;
      }
    }

    /// <summary>Field number for the "TaskBoostTime" field.</summary>
    public const int TaskBoostTimeFieldNumber = 9;
    private int taskBoostTime_;
    /// <summary>
    ///type3
    ///任务加速时间
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TaskBoostTime {
      get { return taskBoostTime_; }
      set {
        taskBoostTime_ = value;
      }
    }

    /// <summary>Field number for the "TipsImgId" field.</summary>
    public const int TipsImgIdFieldNumber = 10;
    private int tipsImgId_;
    /// <summary>
    ///小图标显示资源ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TipsImgId {
      get { return tipsImgId_; }
      set {
        tipsImgId_ = value;
      }
    }

    /// <summary>Field number for the "GuideImgId" field.</summary>
    public const int GuideImgIdFieldNumber = 11;
    private int guideImgId_;
    /// <summary>
    ///引导图片显示资源ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GuideImgId {
      get { return guideImgId_; }
      set {
        guideImgId_ = value;
      }
    }

    /// <summary>Field number for the "GuideVoiceId" field.</summary>
    public const int GuideVoiceIdFieldNumber = 12;
    private int guideVoiceId_;
    /// <summary>
    ///引导语音包
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GuideVoiceId {
      get { return guideVoiceId_; }
      set {
        guideVoiceId_ = value;
      }
    }

    /// <summary>Field number for the "TypeOneVoiceId" field.</summary>
    public const int TypeOneVoiceIdFieldNumber = 13;
    /// <summary>
    /// Fields 13 through 20 are plain int32 values like the ones above: their setters accept any
    /// value, negatives included, and 0 is the value that means unset on the wire.
    /// </summary>
    private int typeOneVoiceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeOneVoiceId {
      get { return typeOneVoiceId_; }
      set {
        typeOneVoiceId_ = value;
      }
    }

    /// <summary>Field number for the "TypeTwoVoiceId" field.</summary>
    public const int TypeTwoVoiceIdFieldNumber = 14;
    private int typeTwoVoiceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeTwoVoiceId {
      get { return typeTwoVoiceId_; }
      set {
        typeTwoVoiceId_ = value;
      }
    }

    /// <summary>Field number for the "TypeThreeVoiceOneId" field.</summary>
    public const int TypeThreeVoiceOneIdFieldNumber = 15;
    private int typeThreeVoiceOneId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeThreeVoiceOneId {
      get { return typeThreeVoiceOneId_; }
      set {
        typeThreeVoiceOneId_ = value;
      }
    }

    /// <summary>Field number for the "TypeThreeVoiceTwoId" field.</summary>
    public const int TypeThreeVoiceTwoIdFieldNumber = 16;
    private int typeThreeVoiceTwoId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeThreeVoiceTwoId {
      get { return typeThreeVoiceTwoId_; }
      set {
        typeThreeVoiceTwoId_ = value;
      }
    }

    /// <summary>Field number for the "TypeThreeVoiceThreeId" field.</summary>
    public const int TypeThreeVoiceThreeIdFieldNumber = 17;
    private int typeThreeVoiceThreeId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeThreeVoiceThreeId {
      get { return typeThreeVoiceThreeId_; }
      set {
        typeThreeVoiceThreeId_ = value;
      }
    }

    /// <summary>Field number for the "TypeThreeRunId" field.</summary>
    public const int TypeThreeRunIdFieldNumber = 18;
    private int typeThreeRunId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeThreeRunId {
      get { return typeThreeRunId_; }
      set {
        typeThreeRunId_ = value;
      }
    }

    /// <summary>Field number for the "TypeThreeRunVoiceId" field.</summary>
    public const int TypeThreeRunVoiceIdFieldNumber = 19;
    private int typeThreeRunVoiceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeThreeRunVoiceId {
      get { return typeThreeRunVoiceId_; }
      set {
        typeThreeRunVoiceId_ = value;
      }
    }

    /// <summary>Field number for the "TypeFourVoiceId" field.</summary>
    public const int TypeFourVoiceIdFieldNumber = 20;
    private int typeFourVoiceId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int TypeFourVoiceId {
      get { return typeFourVoiceId_; }
      set {
        typeFourVoiceId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns any argument that is not a TaskGuidance into null, which the typed
      // overload answers with false.
      return Equals(other as TaskGuidance);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(TaskGuidance other) {
      // Null is never equal, and the same reference is equal without comparing fields.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares all twenty fields by value and stops at the first difference. TipsType uses
      // string equality, which is ordinal and case-sensitive.
      if (Id != other.Id) return false;
      if (TaskId != other.TaskId) return false;
      if (Priority != other.Priority) return false;
      if (TipsType != other.TipsType) return false;
      if (FreeTimeExpend != other.FreeTimeExpend) return false;
      if (GoldExpend != other.GoldExpend) return false;
      if (RunErrorTrigger != other.RunErrorTrigger) return false;
      if (BlockTimeTrigger != other.BlockTimeTrigger) return false;
      if (TaskBoostTime != other.TaskBoostTime) return false;
      if (TipsImgId != other.TipsImgId) return false;
      if (GuideImgId != other.GuideImgId) return false;
      if (GuideVoiceId != other.GuideVoiceId) return false;
      if (TypeOneVoiceId != other.TypeOneVoiceId) return false;
      if (TypeTwoVoiceId != other.TypeTwoVoiceId) return false;
      if (TypeThreeVoiceOneId != other.TypeThreeVoiceOneId) return false;
      if (TypeThreeVoiceTwoId != other.TypeThreeVoiceTwoId) return false;
      if (TypeThreeVoiceThreeId != other.TypeThreeVoiceThreeId) return false;
      if (TypeThreeRunId != other.TypeThreeRunId) return false;
      if (TypeThreeRunVoiceId != other.TypeThreeRunVoiceId) return false;
      if (TypeFourVoiceId != other.TypeFourVoiceId) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-zero field, skipping defaults so that equal
      // messages hash alike. Int32 hashes to its own value, so a message with Id 5 and TaskId 5
      // gives 1 ^ 5 ^ 5 = 1, the same as an empty message. Such collisions are allowed because
      // Equals makes the final decision.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (TaskId != 0) hash ^= TaskId.GetHashCode();
      if (Priority != 0) hash ^= Priority.GetHashCode();
      // The string counts only when non-empty, matching WriteTo, CalculateSize and MergeFrom,
      // which also treat an empty string as absent.
      if (TipsType.Length != 0) hash ^= TipsType.GetHashCode();
      if (FreeTimeExpend != 0) hash ^= FreeTimeExpend.GetHashCode();
      if (GoldExpend != 0) hash ^= GoldExpend.GetHashCode();
      if (RunErrorTrigger != 0) hash ^= RunErrorTrigger.GetHashCode();
      if (BlockTimeTrigger != 0) hash ^= BlockTimeTrigger.GetHashCode();
      if (TaskBoostTime != 0) hash ^= TaskBoostTime.GetHashCode();
      if (TipsImgId != 0) hash ^= TipsImgId.GetHashCode();
      if (GuideImgId != 0) hash ^= GuideImgId.GetHashCode();
      if (GuideVoiceId != 0) hash ^= GuideVoiceId.GetHashCode();
      if (TypeOneVoiceId != 0) hash ^= TypeOneVoiceId.GetHashCode();
      if (TypeTwoVoiceId != 0) hash ^= TypeTwoVoiceId.GetHashCode();
      if (TypeThreeVoiceOneId != 0) hash ^= TypeThreeVoiceOneId.GetHashCode();
      if (TypeThreeVoiceTwoId != 0) hash ^= TypeThreeVoiceTwoId.GetHashCode();
      if (TypeThreeVoiceThreeId != 0) hash ^= TypeThreeVoiceThreeId.GetHashCode();
      if (TypeThreeRunId != 0) hash ^= TypeThreeRunId.GetHashCode();
      if (TypeThreeRunVoiceId != 0) hash ^= TypeThreeRunVoiceId.GetHashCode();
      if (TypeFourVoiceId != 0) hash ^= TypeFourVoiceId.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Meant for logs and debugging; the text is JSON built by the protobuf library from the
      // message's fields.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written only when non-zero, as a tag followed by a varint value. The tag is
      // the field number shifted left by three bits, with wire type 0 for varints: field 1 gives 1
      // << 3 = 8, and field 3 gives 24.
      if (Id != 0) {
        output.WriteRawTag(8);
        // WriteInt32 encodes a negative value as a ten-byte varint, so negative ids or costs are
        // legal but take far more space than small positive ones.
        output.WriteInt32(Id);
      }
      if (TaskId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(TaskId);
      }
      if (Priority != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Priority);
      }
      if (TipsType.Length != 0) {
        // Wire type 2 marks a length-delimited value: 4 << 3 | 2 = 34, followed by the UTF-8 byte
        // count and then the bytes.
        output.WriteRawTag(34);
        output.WriteString(TipsType);
      }
      if (FreeTimeExpend != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(FreeTimeExpend);
      }
      if (GoldExpend != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(GoldExpend);
      }
      if (RunErrorTrigger != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(RunErrorTrigger);
      }
      if (BlockTimeTrigger != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(BlockTimeTrigger);
      }
      if (TaskBoostTime != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(TaskBoostTime);
      }
      if (TipsImgId != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(TipsImgId);
      }
      if (GuideImgId != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(GuideImgId);
      }
      if (GuideVoiceId != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(GuideVoiceId);
      }
      if (TypeOneVoiceId != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(TypeOneVoiceId);
      }
      if (TypeTwoVoiceId != 0) {
        output.WriteRawTag(112);
        output.WriteInt32(TypeTwoVoiceId);
      }
      if (TypeThreeVoiceOneId != 0) {
        output.WriteRawTag(120);
        output.WriteInt32(TypeThreeVoiceOneId);
      }
      if (TypeThreeVoiceTwoId != 0) {
        // Field 16 makes the tag 16 << 3 = 128, which no longer fits in seven bits, so the varint
        // tag takes two bytes, 128 then 1. Fields 17 to 20 follow the same pattern with 136, 144,
        // 152 and 160, each followed by 1.
        output.WriteRawTag(128, 1);
        output.WriteInt32(TypeThreeVoiceTwoId);
      }
      if (TypeThreeVoiceThreeId != 0) {
        output.WriteRawTag(136, 1);
        output.WriteInt32(TypeThreeVoiceThreeId);
      }
      if (TypeThreeRunId != 0) {
        output.WriteRawTag(144, 1);
        output.WriteInt32(TypeThreeRunId);
      }
      if (TypeThreeRunVoiceId != 0) {
        output.WriteRawTag(152, 1);
        output.WriteInt32(TypeThreeRunVoiceId);
      }
      if (TypeFourVoiceId != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(TypeFourVoiceId);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo field by field to give the exact encoded length in bytes. For example, Id
      // = 300 costs 1 tag byte plus a 2-byte varint, 3 bytes in all. TipsType = "ab" costs 1 tag
      // byte, 1 length byte and 2 data bytes, 4 bytes in all.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (TaskId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskId);
      }
      if (Priority != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Priority);
      }
      if (TipsType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TipsType);
      }
      if (FreeTimeExpend != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FreeTimeExpend);
      }
      if (GoldExpend != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoldExpend);
      }
      if (RunErrorTrigger != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RunErrorTrigger);
      }
      if (BlockTimeTrigger != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BlockTimeTrigger);
      }
      if (TaskBoostTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskBoostTime);
      }
      if (TipsImgId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TipsImgId);
      }
      if (GuideImgId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GuideImgId);
      }
      if (GuideVoiceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GuideVoiceId);
      }
      if (TypeOneVoiceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TypeOneVoiceId);
      }
      if (TypeTwoVoiceId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TypeTwoVoiceId);
      }
      if (TypeThreeVoiceOneId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TypeThreeVoiceOneId);
      }
      if (TypeThreeVoiceTwoId != 0) {
        // From here on each field costs two tag bytes, matching the two-byte tags WriteTo emits
        // for fields 16 to 20.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TypeThreeVoiceTwoId);
      }
      if (TypeThreeVoiceThreeId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TypeThreeVoiceThreeId);
      }
      if (TypeThreeRunId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TypeThreeRunId);
      }
      if (TypeThreeRunVoiceId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TypeThreeRunVoiceId);
      }
      if (TypeFourVoiceId != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(TypeFourVoiceId);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(TaskGuidance other) {
      // Merging null changes nothing.
      if (other == null) {
        return;
      }
      // Only non-zero numbers and non-empty strings overwrite this instance, so a merge can set
      // fields but never reset one to 0 or to an empty string. To clear a field, assign it
      // directly.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.TaskId != 0) {
        TaskId = other.TaskId;
      }
      if (other.Priority != 0) {
        Priority = other.Priority;
      }
      if (other.TipsType.Length != 0) {
        TipsType = other.TipsType;
      }
      if (other.FreeTimeExpend != 0) {
        FreeTimeExpend = other.FreeTimeExpend;
      }
      if (other.GoldExpend != 0) {
        GoldExpend = other.GoldExpend;
      }
      if (other.RunErrorTrigger != 0) {
        RunErrorTrigger = other.RunErrorTrigger;
      }
      if (other.BlockTimeTrigger != 0) {
        BlockTimeTrigger = other.BlockTimeTrigger;
      }
      if (other.TaskBoostTime != 0) {
        TaskBoostTime = other.TaskBoostTime;
      }
      if (other.TipsImgId != 0) {
        TipsImgId = other.TipsImgId;
      }
      if (other.GuideImgId != 0) {
        GuideImgId = other.GuideImgId;
      }
      if (other.GuideVoiceId != 0) {
        GuideVoiceId = other.GuideVoiceId;
      }
      if (other.TypeOneVoiceId != 0) {
        TypeOneVoiceId = other.TypeOneVoiceId;
      }
      if (other.TypeTwoVoiceId != 0) {
        TypeTwoVoiceId = other.TypeTwoVoiceId;
      }
      if (other.TypeThreeVoiceOneId != 0) {
        TypeThreeVoiceOneId = other.TypeThreeVoiceOneId;
      }
      if (other.TypeThreeVoiceTwoId != 0) {
        TypeThreeVoiceTwoId = other.TypeThreeVoiceTwoId;
      }
      if (other.TypeThreeVoiceThreeId != 0) {
        TypeThreeVoiceThreeId = other.TypeThreeVoiceThreeId;
      }
      if (other.TypeThreeRunId != 0) {
        TypeThreeRunId = other.TypeThreeRunId;
      }
      if (other.TypeThreeRunVoiceId != 0) {
        TypeThreeRunVoiceId = other.TypeThreeRunVoiceId;
      }
      if (other.TypeFourVoiceId != 0) {
        TypeFourVoiceId = other.TypeFourVoiceId;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input. Each recognised tag reads its
      // value straight into the property, so a field that appears twice ends with the last value,
      // and fields missing from the input keep what this instance already held.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          // Unknown tags are skipped and discarded, and so are known field numbers sent with
          // another wire type, because none of them is stored for writing back out.
          default:
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            TaskId = input.ReadInt32();
            break;
          }
          case 24: {
            Priority = input.ReadInt32();
            break;
          }
          case 34: {
            // Passes through the property setter, so the same null check as direct assignment
            // applies; a zero-length value yields an empty string.
            TipsType = input.ReadString();
            break;
          }
          case 40: {
            FreeTimeExpend = input.ReadInt32();
            break;
          }
          case 48: {
            GoldExpend = input.ReadInt32();
            break;
          }
          case 56: {
            RunErrorTrigger = input.ReadInt32();
            break;
          }
          case 64: {
            BlockTimeTrigger = input.ReadInt32();
            break;
          }
          case 72: {
            TaskBoostTime = input.ReadInt32();
            break;
          }
          case 80: {
            TipsImgId = input.ReadInt32();
            break;
          }
          case 88: {
            GuideImgId = input.ReadInt32();
            break;
          }
          case 96: {
            GuideVoiceId = input.ReadInt32();
            break;
          }
          case 104: {
            TypeOneVoiceId = input.ReadInt32();
            break;
          }
          case 112: {
            TypeTwoVoiceId = input.ReadInt32();
            break;
          }
          case 120: {
            TypeThreeVoiceOneId = input.ReadInt32();
            break;
          }
          // ReadTag returns the whole decoded varint, so the two bytes 128, 1 written for field 16
          // arrive here as the single value 128.
          case 128: {
            TypeThreeVoiceTwoId = input.ReadInt32();
            break;
          }
          case 136: {
            TypeThreeVoiceThreeId = input.ReadInt32();
            break;
          }
          case 144: {
            TypeThreeRunId = input.ReadInt32();
            break;
          }
          case 152: {
            TypeThreeRunVoiceId = input.ReadInt32();
            break;
          }
          case 160: {
            TypeFourVoiceId = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
