/*
 * Carries two lists in one protobuf message: TaskInfo entries under field 1 and TaskGuidance rows
 * under field 2. Both lists are created once, are held in read-only fields, and are filled in
 * place, either by callers through the getters or by MergeFrom while parsing. Writing, sizing and
 * stream merging hand each list to the library's RepeatedField type with a per-field codec that
 * knows the tag and how to parse one entry.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.scene {

  public sealed partial class Task_TaskInstanceListUpdate_SC : pb::IMessage<Task_TaskInstanceListUpdate_SC> {
    private static readonly pb::MessageParser<Task_TaskInstanceListUpdate_SC> _parser = new pb::MessageParser<Task_TaskInstanceListUpdate_SC>(() => new Task_TaskInstanceListUpdate_SC());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Task_TaskInstanceListUpdate_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Schema lookup at position 11 in the same reflection list; the index must match the order
      // of message types there.
      get { return global::game.scene.TaskMessageReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Task_TaskInstanceListUpdate_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Task_TaskInstanceListUpdate_SC(Task_TaskInstanceListUpdate_SC other) : this() {
      // Clones both lists, so the copy owns separate list instances, and adding or removing
      // entries on one message leaves the other's lists unchanged.
      taskInstanceList_ = other.taskInstanceList_.Clone();
      taskGuidanceList_ = other.taskGuidanceList_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Task_TaskInstanceListUpdate_SC Clone() {
      return new Task_TaskInstanceListUpdate_SC(this);
    }

    /// <summary>Field number for the "TaskInstanceList" field.</summary>
    public const int TaskInstanceListFieldNumber = 1;
    /// <summary>
    /// Codec for field 1. Tag 10 is 1 &lt;&lt; 3 | 2, a length-delimited embedded message, and each
    /// entry is parsed with TaskInfo.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.scene.TaskInfo> _repeated_taskInstanceList_codec
        = pb::FieldCodec.ForMessage(10, global::game.scene.TaskInfo.Parser);
    /// <summary>
    /// The list object is never replaced, so callers change its contents through the getter; an
    /// empty list writes nothing.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.scene.TaskInfo> taskInstanceList_ = new pbc::RepeatedField<global::game.scene.TaskInfo>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::game.scene.TaskInfo> TaskInstanceList {
      get { return taskInstanceList_; }
    }

    /// <summary>Field number for the "TaskGuidanceList" field.</summary>
    public const int TaskGuidanceListFieldNumber = 2;
    /// <summary>
    /// Tag 18 is 2 &lt;&lt; 3 | 2. Each entry is parsed with TaskGuidance.Parser and so arrives as
    /// a new TaskGuidance instance.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.scene.TaskGuidance> _repeated_taskGuidanceList_codec
        = pb::FieldCodec.ForMessage(18, global::game.scene.TaskGuidance.Parser);
    private readonly pbc::RepeatedField<global::game.scene.TaskGuidance> taskGuidanceList_ = new pbc::RepeatedField<global::game.scene.TaskGuidance>();
    /// <summary>
    ///任务引导提示表
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::game.scene.TaskGuidance> TaskGuidanceList {
      get { return taskGuidanceList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Task_TaskInstanceListUpdate_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Task_TaskInstanceListUpdate_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // List equality compares counts and then entries in order using their own Equals, so the
      // same rows in a different order make the messages unequal.
      if(!taskInstanceList_.Equals(other.taskInstanceList_)) return false;
      if(!taskGuidanceList_.Equals(other.taskGuidanceList_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // The list hashes are built from their entries, so this hash changes as entries are added or
      // altered. A message should not be mutated while it is a dictionary key or in a hash set.
      hash ^= taskInstanceList_.GetHashCode();
      hash ^= taskGuidanceList_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes every TaskInfo entry before any TaskGuidance entry, each as its tag, a length and
      // the entry's bytes.
      taskInstanceList_.WriteTo(output, _repeated_taskInstanceList_codec);
      taskGuidanceList_.WriteTo(output, _repeated_taskGuidanceList_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // The total is the sum of both lists' encoded sizes, and it must match what WriteTo emits.
      size += taskInstanceList_.CalculateSize(_repeated_taskInstanceList_codec);
      size += taskGuidanceList_.CalculateSize(_repeated_taskGuidanceList_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Task_TaskInstanceListUpdate_SC other) {
      if (other == null) {
        return;
      }
      // Appends instead of replacing, so merging the same message twice doubles both lists, and
      // duplicates are kept.
      taskInstanceList_.Add(other.taskInstanceList_);
      taskGuidanceList_.Add(other.taskGuidanceList_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Each occurrence of tag 10 adds one entry. Entries of the two lists may be
            // interleaved in the input and still land in their own list in arrival order.
            taskInstanceList_.AddEntriesFrom(input, _repeated_taskInstanceList_codec);
            break;
          }
          case 18: {
            taskGuidanceList_.AddEntriesFrom(input, _repeated_taskGuidanceList_codec);
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
