/*
 * Defines three protobuf message classes for entity events: a buff being added, a buff being
 * cancelled, and a death. In each class, WriteTo, CalculateSize and MergeFrom(CodedInputStream)
 * rely on the same wire tags, so a change to a field must be made in all three methods. Parsing
 * goes through the static Parser, which creates an empty instance and fills it through
 * MergeFrom(CodedInputStream). Serializing uses CalculateSize for the length and WriteTo for the
 * bytes. A field at its default (empty string, zero or empty list) is left off the wire, so a
 * receiver cannot tell an unset field from a default one.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Game.Entity {

  #region Messages
  /// <summary>
  /// 身上增加了一个buff
  /// Entity.AddBuff_SC   NET_Cmd.EntityAddBuff
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Entity_AddBuff_SC : pb::IMessage<Entity_AddBuff_SC> {
    /// <summary>
    /// One parser is shared by all callers, and its factory lambda gives a fresh empty
    /// Entity_AddBuff_SC to every parse, which MergeFrom(CodedInputStream) then fills.
    /// </summary>
    private static readonly pb::MessageParser<Entity_AddBuff_SC> _parser = new pb::MessageParser<Entity_AddBuff_SC>(() => new Entity_AddBuff_SC());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Entity_AddBuff_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 27 picks this message out of the message list held by EntityMessageReflection. It
      // must match this message's position there, or reflection and JSON formatting would describe
      // the wrong fields.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[27]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_AddBuff_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_AddBuff_SC(Entity_AddBuff_SC other) : this() {
      // Strings are immutable, so copying the reference is enough. Only the repeated list is
      // cloned, so that the copy and the source never share one mutable list.
      playerguid_ = other.playerguid_;
      buffguid_ = other.buffguid_;
      buffId_ = other.buffId_;
      effectIds_ = other.effectIds_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_AddBuff_SC Clone() {
      return new Entity_AddBuff_SC(this);
    }

    /// <summary>Field number for the "playerguid" field.</summary>
    public const int PlayerguidFieldNumber = 1;
    private string playerguid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Playerguid {
      get { return playerguid_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so the property never holds null and
        // the Length checks elsewhere in the class cannot fail on it; to clear the field, assign
        // "".
        playerguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "buffguid" field.</summary>
    public const int BuffguidFieldNumber = 2;
    private string buffguid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Buffguid {
      get { return buffguid_; }
      set {
        buffguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "BuffId" field.</summary>
    public const int BuffIdFieldNumber = 3;
    private int buffId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int BuffId {
      get { return buffId_; }
      set {
        buffId_ = value;
      }
    }

    /// <summary>Field number for the "EffectIds" field.</summary>
    public const int EffectIdsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2, so WriteTo emits all effect ids as one packed,
    /// length-delimited block rather than one tag per id.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_effectIds_codec
        = pb::FieldCodec.ForInt32(34);
    /// <summary>
    /// The list is readonly and created up front, so EffectIds is never null; callers add to or
    /// clear the returned list instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<int> effectIds_ = new pbc::RepeatedField<int>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<int> EffectIds {
      get { return effectIds_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Entity_AddBuff_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Entity_AddBuff_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Playerguid != other.Playerguid) return false;
      if (Buffguid != other.Buffguid) return false;
      if (BuffId != other.BuffId) return false;
      // RepeatedField equality compares the count and then each element in order, so [1,2] and
      // [2,1] are not equal.
      if (!effectIds_.Equals(other.effectIds_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Fields still at their default are skipped, so they add nothing to the hash; two messages
      // that Equals treats as equal still produce equal hashes.
      int hash = 1;
      if (Playerguid.Length != 0) hash ^= Playerguid.GetHashCode();
      if (Buffguid.Length != 0) hash ^= Buffguid.GetHashCode();
      if (BuffId != 0) hash ^= BuffId.GetHashCode();
      hash ^= effectIds_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each field is written only when it differs from its default, in field-number order. A raw
      // tag is (field number << 3) | wire type: 10 is field 1 length-delimited, and 24 is field 3
      // varint.
      if (Playerguid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Playerguid);
      }
      if (Buffguid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Buffguid);
      }
      if (BuffId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(BuffId);
      }
      effectIds_.WriteTo(output, _repeated_effectIds_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // This must count exactly the bytes WriteTo emits: one tag byte for each present field
      // (field numbers below 16 fit in one byte) plus the value. A Playerguid of "abc" adds 1 tag
      // + 1 length byte + 3 characters = 5 bytes.
      int size = 0;
      if (Playerguid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Playerguid);
      }
      if (Buffguid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Buffguid);
      }
      if (BuffId != 0) {
        // A negative BuffId is encoded as a ten-byte varint, so ComputeInt32Size returns 10 for
        // it.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BuffId);
      }
      size += effectIds_.CalculateSize(_repeated_effectIds_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Entity_AddBuff_SC other) {
      // A null source leaves this message unchanged instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to "" or 0: merging
      // BuffId 0 into BuffId 5 keeps 5.
      if (other.Playerguid.Length != 0) {
        Playerguid = other.Playerguid;
      }
      if (other.Buffguid.Length != 0) {
        Buffguid = other.Buffguid;
      }
      if (other.BuffId != 0) {
        BuffId = other.BuffId;
      }
      // Repeated entries are appended, not replaced: merging [3] into [1,2] gives [1,2,3], and
      // duplicates are kept.
      effectIds_.Add(other.effectIds_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A scalar field that
      // appears twice keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and discarded, so input carrying extra fields still parses,
            // but those fields are lost if the message is written out again.
            input.SkipLastField();
            break;
          case 10: {
            Playerguid = input.ReadString();
            break;
          }
          case 18: {
            Buffguid = input.ReadString();
            break;
          }
          case 24: {
            BuffId = input.ReadInt32();
            break;
          }
          // Both encodings of field 4 are accepted: 34 is a packed block and 32 is a single
          // unpacked varint. AddEntriesFrom appends either kind to the existing list.
          case 34:
          case 32: {
            effectIds_.AddEntriesFrom(input, _repeated_effectIds_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 取消真正生效的buff
  /// Entity.CancelBuff_SC  NET_Cmd.EntityCancelBuff
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Entity_CancelBuff_SC : pb::IMessage<Entity_CancelBuff_SC> {
    /// <summary>
    /// Works the same way as Entity_AddBuff_SC but has only two string fields, so its copy
    /// constructor is a plain field copy with no list to clone.
    /// </summary>
    private static readonly pb::MessageParser<Entity_CancelBuff_SC> _parser = new pb::MessageParser<Entity_CancelBuff_SC>(() => new Entity_CancelBuff_SC());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Entity_CancelBuff_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 28 in the EntityMessageReflection message list; it must stay aligned with this
      // message's position there.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_CancelBuff_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_CancelBuff_SC(Entity_CancelBuff_SC other) : this() {
      playerguid_ = other.playerguid_;
      buffguid_ = other.buffguid_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_CancelBuff_SC Clone() {
      return new Entity_CancelBuff_SC(this);
    }

    /// <summary>Field number for the "playerguid" field.</summary>
    public const int PlayerguidFieldNumber = 1;
    private string playerguid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Playerguid {
      get { return playerguid_; }
      set {
        // Null throws ArgumentNullException. The empty string serves as the unset value, and it is
        // what WriteTo leaves out.
        playerguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "buffguid" field.</summary>
    public const int BuffguidFieldNumber = 2;
    private string buffguid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Buffguid {
      get { return buffguid_; }
      set {
        buffguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Entity_CancelBuff_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Entity_CancelBuff_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Playerguid != other.Playerguid) return false;
      if (Buffguid != other.Buffguid) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // A message with both strings empty hashes to 1, the same value as a freshly constructed
      // instance.
      if (Playerguid.Length != 0) hash ^= Playerguid.GetHashCode();
      if (Buffguid.Length != 0) hash ^= Buffguid.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // When both strings are empty, nothing is written and CalculateSize returns 0.
      if (Playerguid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Playerguid);
      }
      if (Buffguid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Buffguid);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Playerguid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Playerguid);
      }
      if (Buffguid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Buffguid);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Entity_CancelBuff_SC other) {
      if (other == null) {
        return;
      }
      // Only non-empty strings overwrite, so an empty Buffguid in other leaves this message's
      // Buffguid in place.
      if (other.Playerguid.Length != 0) {
        Playerguid = other.Playerguid;
      }
      if (other.Buffguid.Length != 0) {
        Buffguid = other.Buffguid;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped, so only fields 1 and 2 are ever kept from the input.
            input.SkipLastField();
            break;
          case 10: {
            Playerguid = input.ReadString();
            break;
          }
          case 18: {
            Buffguid = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 死亡或被其他玩家杀死
  /// Entity.Die_SC    NET_Cmd.EntityDie
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Entity_Die_SC : pb::IMessage<Entity_Die_SC> {
    /// <summary>
    /// Same parser pattern as the buff messages. This message holds one string and a list of
    /// strings.
    /// </summary>
    private static readonly pb::MessageParser<Entity_Die_SC> _parser = new pb::MessageParser<Entity_Die_SC>(() => new Entity_Die_SC());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Entity_Die_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 29 in the EntityMessageReflection message list; it must match this message's
      // position there.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[29]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_Die_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_Die_SC(Entity_Die_SC other) : this() {
      murdderGuid_ = other.murdderGuid_;
      // The cloned list belongs to the copy alone; its string elements are shared, which is
      // harmless because strings are immutable.
      deathGuids_ = other.deathGuids_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_Die_SC Clone() {
      return new Entity_Die_SC(this);
    }

    /// <summary>Field number for the "MurdderGuid" field.</summary>
    public const int MurdderGuidFieldNumber = 1;
    private string murdderGuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string MurdderGuid {
      get { return murdderGuid_; }
      set {
        murdderGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "DeathGuids" field.</summary>
    public const int DeathGuidsFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2. Strings cannot be packed, so each guid in the list is
    /// written as its own tag-and-string record.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_deathGuids_codec
        = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> deathGuids_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<string> DeathGuids {
      get { return deathGuids_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Entity_Die_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Entity_Die_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (MurdderGuid != other.MurdderGuid) return false;
      // List equality is element by element in order, so the same guids in a different order make
      // the messages unequal.
      if(!deathGuids_.Equals(other.deathGuids_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (MurdderGuid.Length != 0) hash ^= MurdderGuid.GetHashCode();
      hash ^= deathGuids_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (MurdderGuid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(MurdderGuid);
      }
      // An empty DeathGuids list writes nothing, and three guids write three separate records.
      deathGuids_.WriteTo(output, _repeated_deathGuids_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (MurdderGuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MurdderGuid);
      }
      // Guids "a" and "bc" add (1 tag + 1 length + 1) + (1 + 1 + 2) = 7 bytes.
      size += deathGuids_.CalculateSize(_repeated_deathGuids_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Entity_Die_SC other) {
      if (other == null) {
        return;
      }
      if (other.MurdderGuid.Length != 0) {
        MurdderGuid = other.MurdderGuid;
      }
      // The other message's guids are appended after the existing ones, and duplicates are not
      // removed.
      deathGuids_.Add(other.deathGuids_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            MurdderGuid = input.ReadString();
            break;
          }
          case 18: {
            // Each occurrence of tag 18 carries one guid, so AddEntriesFrom appends one element
            // per record, in the order they arrive.
            deathGuids_.AddEntriesFrom(input, _repeated_deathGuids_codec);
            break;
          }
        }
      }
    }
  }
}

#endregion
