/*
 * Holds one message with a string and an int32 field and converts it to and from the protobuf
 * binary wire format. Values are set through the properties or read through Parser, which creates
 * an empty instance and fills it with MergeFrom(CodedInputStream). WriteTo and CalculateSize
 * produce matching bytes in field-number order and leave out any field still at its default of
 * empty string or zero. Equality, hashing and MergeFrom(other) all treat those defaults as unset.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.scene {

#region Messages
public sealed partial class Skill_SkillFinish_SC : pb::IMessage<Skill_SkillFinish_SC> {
  /// <summary>
  /// One parser is shared by all callers, and its factory gives each parse a fresh empty message
  /// for MergeFrom to fill.
  /// </summary>
  private static readonly pb::MessageParser<Skill_SkillFinish_SC> _parser = new pb::MessageParser<Skill_SkillFinish_SC>(() => new Skill_SkillFinish_SC());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<Skill_SkillFinish_SC> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 3 selects the fourth message type in the skill file descriptor, so this lookup only
    // holds while that descriptor keeps its message order.
    get { return global::game.scene.SkillMessageReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Skill_SkillFinish_SC() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Skill_SkillFinish_SC(Skill_SkillFinish_SC other) : this() {
    // Both fields are an immutable string and an int, so copying them directly gives an
    // independent copy.
    attackGuid_ = other.attackGuid_;
    skillId_ = other.skillId_;
  }
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Skill_SkillFinish_SC Clone() {
    return new Skill_SkillFinish_SC(this);
  }

  /// <summary>Field number for the "AttackGuid" field.</summary>
  public const int AttackGuidFieldNumber = 1;
  /// <summary>
  /// The field starts as an empty string and the setter rejects null, so AttackGuid.Length can be
  /// read everywhere below without a null check.
  /// </summary>
  private string attackGuid_ = "";
  /// <summary>
  /// 攻击的guid
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string AttackGuid {
    get { return attackGuid_; }
    set {
      attackGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "SkillId" field.</summary>
  public const int SkillIdFieldNumber = 2;
  private int skillId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int SkillId {
    get { return skillId_; }
    set {
      skillId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as Skill_SkillFinish_SC);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(Skill_SkillFinish_SC other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared by value, so two separate instances with the same guid and skill id are
    // equal.
    if (AttackGuid != other.AttackGuid) return false;
    if (SkillId != other.SkillId) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Fields at their defaults are skipped, so a message with both fields unset hashes to 1.
    if (AttackGuid.Length != 0) hash ^= AttackGuid.GetHashCode();
    if (SkillId != 0) hash ^= SkillId.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    if (AttackGuid.Length != 0) {
      // Tag 10 is (1 << 3) | 2, meaning field 1 with wire type 2 (length-delimited).
      output.WriteRawTag(10);
      output.WriteString(AttackGuid);
    }
    if (SkillId != 0) {
      // Tag 16 is (2 << 3) | 0, meaning field 2 as a varint. A skill id of 0 is never written, and
      // the receiver reads the missing field back as 0.
      output.WriteRawTag(16);
      output.WriteInt32(SkillId);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (AttackGuid.Length != 0) {
      // The tag takes one byte, hence the 1. For example, AttackGuid "ab" adds 1 + 1 length byte +
      // 2 = 4.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AttackGuid);
    }
    if (SkillId != 0) {
      // SkillId 5 adds 1 + 1 = 2, so together with "ab" the total is 6. A negative SkillId costs 1
      // + 10 bytes because it is sign-extended.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(SkillId);
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(Skill_SkillFinish_SC other) {
    if (other == null) {
      return;
    }
    // Only non-default values are copied, so a merge can never clear a field back to empty or
    // zero.
    if (other.AttackGuid.Length != 0) {
      AttackGuid = other.AttackGuid;
    }
    if (other.SkillId != 0) {
      SkillId = other.SkillId;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop. If a field number appears twice,
    // the later value overwrites the earlier one.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are skipped rather than stored, so fields this class does not define are
          // lost on a round trip.
          input.SkipLastField();
          break;
        case 10: {
          AttackGuid = input.ReadString();
          break;
        }
        case 16: {
          SkillId = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
