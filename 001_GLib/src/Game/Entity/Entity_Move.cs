/*
 * Holds five protobuf message classes for entity movement: a list of positions for one entity, a
 * move-to message carrying positions and a typed target, a position sync with new and original
 * coordinates, a plain player-to-target pair, and a stop notice with a target type. Each class
 * runs the same cycle. A static parser builds empty instances, and MergeFrom(CodedInputStream)
 * fills them tag by tag. CalculateSize and WriteTo then emit only the fields that differ from
 * their defaults. Their static Descriptor properties all point into one shared reflection
 * descriptor, at consecutive message indexes 9 through 13.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Game.Entity {

  /// <summary>
  /// 左摇杆操作
  /// </summary>
  public sealed class Entity_Move : pb::IMessage<Entity_Move>
  {
    /// <summary>
    /// One shared parser per class. Its factory returns a fresh empty Entity_Move, which the parser
    /// then fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<Entity_Move> _parser = new pb::MessageParser<Entity_Move>(() => new Entity_Move());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Entity_Move> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves this class by its position in the shared file descriptor's message list, so index
      // 9 must match this message's place there. If the messages in that list were reordered, this
      // would bind the wrong schema.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[9]; }
    }

    /// <summary>
    /// Explicit interface implementation, so code that holds only an IMessage still reaches the
    /// same static descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_Move() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_Move(Entity_Move other) : this() {
      // The repeated list is cloned so the copy gets its own list. The string is shared, which is
      // harmless because strings are immutable.
      positions_ = other.positions_.Clone();
      entityGuid_ = other.entityGuid_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_Move Clone() {
      // Clone delegates to the copy constructor, so any field added to the class must also be
      // copied there.
      return new Entity_Move(this);
    }

    /// <summary>Field number for the "positions" field.</summary>
    public const int PositionsFieldNumber = 1;
    /// <summary>
    /// Codec for each element of positions. Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2),
    /// so every PBVec3 is written as its own length-prefixed record and decoded by PBVec3.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.common.PBVec3> _repeated_positions_codec
        = pb::FieldCodec.ForMessage(10, global::game.common.PBVec3.Parser);
    /// <summary>
    /// Readonly and created up front, so Positions is never null. Callers change the contents
    /// through the list and cannot replace the list itself.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.common.PBVec3> positions_ = new pbc::RepeatedField<global::game.common.PBVec3>();
    /// <summary>
    /// 坐标 可以只有一个坐标
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::game.common.PBVec3> Positions {
      get { return positions_; }
    }

    /// <summary>Field number for the "entityGuid" field.</summary>
    public const int EntityGuidFieldNumber = 2;
    private string entityGuid_ = "";
    /// <summary>
    /// 操作实体唯一ID
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string EntityGuid {
      get { return entityGuid_; }
      set {
        // CheckNotNull throws on null, so this field is never null. An empty string is the unset
        // value that hashing, writing, sizing and merging all skip.
        entityGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // Any argument that is not an Entity_Move becomes null through 'as', so the typed Equals
      // returns false for it.
      return Equals(other as Entity_Move);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Entity_Move other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares counts and then elements in order, so the same points in a
      // different order make two messages unequal.
      if(!positions_.Equals(other.positions_)) return false;
      // Guids compare with string ==, which is ordinal and case-sensitive.
      if (EntityGuid != other.EntityGuid) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each field's hash. An empty guid is left out, matching its unset
      // meaning, while the list is always mixed in, even when empty.
      int hash = 1;
      hash ^= positions_.GetHashCode();
      if (EntityGuid.Length != 0) hash ^= EntityGuid.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging; this is not the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes one tag-10 record per element. An empty list writes nothing, so a message with no
      // positions and an empty guid serializes to zero bytes.
      positions_.WriteTo(output, _repeated_positions_codec);
      if (EntityGuid.Length != 0) {
        // 18 is field 2 with wire type 2 (2 << 3 | 2): a length-prefixed UTF-8 string.
        output.WriteRawTag(18);
        output.WriteString(EntityGuid);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      size += positions_.CalculateSize(_repeated_positions_codec);
      if (EntityGuid.Length != 0) {
        // Counts one byte for tag 18, plus the string's length prefix and its UTF-8 bytes. For
        // example, a guid of "abc" adds 1 + (1 + 3) = 5 bytes. This must count exactly the bytes
        // WriteTo emits.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EntityGuid);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Entity_Move other) {
      // A null source is ignored rather than rejected, leaving this message unchanged.
      if (other == null) {
        return;
      }
      // Appends rather than replaces. Merging a message with 3 positions into one with 2 leaves 5,
      // with the existing ones first.
      positions_.Add(other.positions_);
      // An empty guid in the source counts as unset, so merging can never clear a guid back to
      // empty.
      if (other.EntityGuid.Length != 0) {
        EntityGuid = other.EntityGuid;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at end of input, which ends the loop. Fields may arrive in any order,
      // and a later guid overwrites an earlier one.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unknown tags are skipped and not kept, so fields this class does not know are lost
            // if the message is written back out.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 occurrence adds one decoded element, so positions accumulate across the
            // whole stream.
            positions_.AddEntriesFrom(input, _repeated_positions_codec);
            break;
          }
          case 18: {
            EntityGuid = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 实体移动到某个实体对象附近 自动寻路接口
  /// </summary>
  public sealed class Entity_MoveTo_SC : pb::IMessage<Entity_MoveTo_SC>
  {
    private static readonly pb::MessageParser<Entity_MoveTo_SC> _parser = new pb::MessageParser<Entity_MoveTo_SC>(() => new Entity_MoveTo_SC());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Entity_MoveTo_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 10 in the shared descriptor, with the same ordering dependency as the other classes.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_MoveTo_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_MoveTo_SC(Entity_MoveTo_SC other) : this() {
      playerguid_ = other.playerguid_;
      // position_ is a readonly list that is never null, so Clone is called on it without a null
      // check. The enum is copied by value, and the strings are shared immutably.
      position_ = other.position_.Clone();
      targetType_ = other.targetType_;
      targetGuid_ = other.targetGuid_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_MoveTo_SC Clone() {
      return new Entity_MoveTo_SC(this);
    }

    /// <summary>Field number for the "playerguid" field.</summary>
    public const int PlayerguidFieldNumber = 1;
    private string playerguid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Playerguid {
      get { return playerguid_; }
      set {
        playerguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "position" field.</summary>
    public const int PositionFieldNumber = 2;
    /// <summary>
    /// Despite the singular name, this field is a repeated list. Tag 18 is field 2 with wire type
    /// 2, so each PBVec3 element becomes its own length-prefixed record.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.common.PBVec3> _repeated_position_codec
        = pb::FieldCodec.ForMessage(18, global::game.common.PBVec3.Parser);
    private readonly pbc::RepeatedField<global::game.common.PBVec3> position_ = new pbc::RepeatedField<global::game.common.PBVec3>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::game.common.PBVec3> Position {
      get { return position_; }
    }

    /// <summary>Field number for the "targetType" field.</summary>
    public const int TargetTypeFieldNumber = 3;
    /// <summary>
    /// None is the default and means unset, so it is never hashed, written, sized or merged.
    /// </summary>
    private global::game.common.eEntityType targetType_ = global::game.common.eEntityType.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::game.common.eEntityType TargetType {
      get { return targetType_; }
      set {
        targetType_ = value;
      }
    }

    /// <summary>Field number for the "targetGuid" field.</summary>
    public const int TargetGuidFieldNumber = 4;
    private string targetGuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string TargetGuid {
      get { return targetGuid_; }
      set {
        targetGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Entity_MoveTo_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Entity_MoveTo_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Playerguid != other.Playerguid) return false;
      // Order-sensitive list comparison: the same positions in another order make the messages
      // unequal.
      if(!position_.Equals(other.position_)) return false;
      if (TargetType != other.TargetType) return false;
      if (TargetGuid != other.TargetGuid) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (Playerguid.Length != 0) hash ^= Playerguid.GetHashCode();
      hash ^= position_.GetHashCode();
      if (TargetType != global::game.common.eEntityType.None) hash ^= TargetType.GetHashCode();
      if (TargetGuid.Length != 0) hash ^= TargetGuid.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order: player guid (tag 10), positions (18), target
      // type (24), target guid (34). Each scalar is skipped when it holds its default.
      if (Playerguid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Playerguid);
      }
      position_.WriteTo(output, _repeated_position_codec);
      if (TargetType != global::game.common.eEntityType.None) {
        // 24 is field 3 with wire type 0 (3 << 3 | 0), so the enum goes out as a varint of its
        // numeric value.
        output.WriteRawTag(24);
        output.WriteEnum((int) TargetType);
      }
      if (TargetGuid.Length != 0) {
        // 34 is field 4 with wire type 2 (4 << 3 | 2): a length-prefixed string.
        output.WriteRawTag(34);
        output.WriteString(TargetGuid);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Playerguid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Playerguid);
      }
      size += position_.CalculateSize(_repeated_position_codec);
      if (TargetType != global::game.common.eEntityType.None) {
        // Counts the tag byte plus the varint size of the enum number. A value of 1 takes 1 + 1 =
        // 2 bytes, while a negative number takes 1 + 10, since it is sign-extended to 64 bits.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) TargetType);
      }
      if (TargetGuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TargetGuid);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Entity_MoveTo_SC other) {
      if (other == null) {
        return;
      }
      if (other.Playerguid.Length != 0) {
        Playerguid = other.Playerguid;
      }
      // Positions from the source are appended after the existing ones. The scalars overwrite only
      // when the source holds a non-default value.
      position_.Add(other.position_);
      if (other.TargetType != global::game.common.eEntityType.None) {
        TargetType = other.TargetType;
      }
      if (other.TargetGuid.Length != 0) {
        TargetGuid = other.TargetGuid;
      }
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
            Playerguid = input.ReadString();
            break;
          }
          case 18: {
            position_.AddEntriesFrom(input, _repeated_position_codec);
            break;
          }
          case 24: {
            // Stores the raw number cast to the enum directly into the backing field. A number
            // with no named member is therefore kept as is rather than rejected.
            targetType_ = (global::game.common.eEntityType) input.ReadEnum();
            break;
          }
          case 34: {
            TargetGuid = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 寻路成功 同步坐标 
  /// </summary>
  public sealed class Entity_SyncMove : pb::IMessage<Entity_SyncMove>
  {
    private static readonly pb::MessageParser<Entity_SyncMove> _parser = new pb::MessageParser<Entity_SyncMove>(() => new Entity_SyncMove());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Entity_SyncMove> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 11 in the shared descriptor.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[11]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_SyncMove() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_SyncMove(Entity_SyncMove other) : this() {
      guid_ = other.guid_;
      // The two coordinates are single sub-messages that may be null. A null stays null, and a
      // present one is replaced in the copy by the result of its own Clone.
      Position = other.position_ != null ? other.Position.Clone() : null;
      OrPosition = other.orPosition_ != null ? other.OrPosition.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_SyncMove Clone() {
      return new Entity_SyncMove(this);
    }

    /// <summary>Field number for the "guid" field.</summary>
    public const int GuidFieldNumber = 1;
    private string guid_ = "";
    /// <summary>
    /// 哪个实体
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Guid {
      get { return guid_; }
      set {
        guid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "position" field.</summary>
    public const int PositionFieldNumber = 2;
    /// <summary>
    /// Has no initializer, so null means the coordinate is absent, unlike the string field, where
    /// empty means unset.
    /// </summary>
    private global::game.common.PBVec3 position_;
    /// <summary>
    /// 坐标
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::game.common.PBVec3 Position {
      get { return position_; }
      set {
        // Accepts null, which clears the field; unlike the string setters, there is no not-null
        // check.
        position_ = value;
      }
    }

    /// <summary>Field number for the "orPosition" field.</summary>
    public const int OrPositionFieldNumber = 3;
    private global::game.common.PBVec3 orPosition_;
    /// <summary>
    /// 原始坐标
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::game.common.PBVec3 OrPosition {
      get { return orPosition_; }
      set {
        orPosition_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Entity_SyncMove);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Entity_SyncMove other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Guid != other.Guid) return false;
      // object.Equals handles null on either side. Two absent coordinates are equal, one absent
      // and one present are not, and two present ones use PBVec3's own Equals.
      if (!object.Equals(Position, other.Position)) return false;
      if (!object.Equals(OrPosition, other.OrPosition)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (Guid.Length != 0) hash ^= Guid.GetHashCode();
      // Null sub-messages are left out of the hash, matching their absence on the wire.
      if (position_ != null) hash ^= Position.GetHashCode();
      if (orPosition_ != null) hash ^= OrPosition.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Guid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Guid);
      }
      if (position_ != null) {
        // 18 is field 2 with wire type 2, so the sub-message is written with a length prefix.
        // Presence here depends on null, not on content, so a present but default PBVec3 is still
        // written.
        output.WriteRawTag(18);
        output.WriteMessage(Position);
      }
      if (orPosition_ != null) {
        // 26 is field 3 with wire type 2 (3 << 3 | 2): the original coordinate as a
        // length-prefixed sub-message.
        output.WriteRawTag(26);
        output.WriteMessage(OrPosition);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Guid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Guid);
      }
      if (position_ != null) {
        // Counts the tag byte, the length prefix and the sub-message's own size. A sub-message of
        // 15 bytes adds 1 + 1 + 15 = 17.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Position);
      }
      if (orPosition_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OrPosition);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Entity_SyncMove other) {
      if (other == null) {
        return;
      }
      if (other.Guid.Length != 0) {
        Guid = other.Guid;
      }
      // A present source coordinate is merged field by field into this one, creating an empty
      // PBVec3 first if needed; the reference is not replaced. A null source coordinate leaves
      // this one untouched.
      if (other.position_ != null) {
        if (position_ == null) {
          Position = new global::game.common.PBVec3();
        }
        Position.MergeFrom(other.Position);
      }
      if (other.orPosition_ != null) {
        if (orPosition_ == null) {
          OrPosition = new global::game.common.PBVec3();
        }
        OrPosition.MergeFrom(other.OrPosition);
      }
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
            Guid = input.ReadString();
            break;
          }
          case 18: {
            // If this tag appears more than once, each later record merges into the same PBVec3
            // instead of replacing it. This follows protobuf's rule for a singular message field
            // seen several times.
            if (position_ == null) {
              Position = new global::game.common.PBVec3();
            }
            input.ReadMessage(Position);
            break;
          }
          case 26: {
            if (orPosition_ == null) {
              OrPosition = new global::game.common.PBVec3();
            }
            input.ReadMessage(OrPosition);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 右摇杆 进攻移动到某个目标
  /// </summary>
  public sealed class Entity_MoveTo_CS : pb::IMessage<Entity_MoveTo_CS>
  {
    private static readonly pb::MessageParser<Entity_MoveTo_CS> _parser = new pb::MessageParser<Entity_MoveTo_CS>(() => new Entity_MoveTo_CS());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Entity_MoveTo_CS> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 12 in the shared descriptor.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_MoveTo_CS() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_MoveTo_CS(Entity_MoveTo_CS other) : this() {
      // Only two strings are copied; sharing them is enough for an independent copy because
      // strings are immutable.
      playerguid_ = other.playerguid_;
      targetGuid_ = other.targetGuid_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_MoveTo_CS Clone() {
      return new Entity_MoveTo_CS(this);
    }

    /// <summary>Field number for the "playerguid" field.</summary>
    public const int PlayerguidFieldNumber = 1;
    private string playerguid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Playerguid {
      get { return playerguid_; }
      set {
        playerguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "targetGuid" field.</summary>
    public const int TargetGuidFieldNumber = 2;
    private string targetGuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string TargetGuid {
      get { return targetGuid_; }
      set {
        targetGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Entity_MoveTo_CS);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Entity_MoveTo_CS other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Playerguid != other.Playerguid) return false;
      if (TargetGuid != other.TargetGuid) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (Playerguid.Length != 0) hash ^= Playerguid.GetHashCode();
      if (TargetGuid.Length != 0) hash ^= TargetGuid.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each guid is written only when non-empty: tag 10 for field 1 and tag 18 for field 2, both
      // length-prefixed strings.
      if (Playerguid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Playerguid);
      }
      if (TargetGuid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TargetGuid);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (Playerguid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Playerguid);
      }
      if (TargetGuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TargetGuid);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Entity_MoveTo_CS other) {
      if (other == null) {
        return;
      }
      // Empty guids in the source are ignored, so a partial message can update one guid without
      // clearing the other.
      if (other.Playerguid.Length != 0) {
        Playerguid = other.Playerguid;
      }
      if (other.TargetGuid.Length != 0) {
        TargetGuid = other.TargetGuid;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Same loop as the other classes: unknown tags are skipped, and a repeated guid tag
      // overwrites the earlier value.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            Playerguid = input.ReadString();
            break;
          }
          case 18: {
            TargetGuid = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// 停止移动
  /// </summary>
  public sealed class Entity_MoveStop_SC : pb::IMessage<Entity_MoveStop_SC>
  {
    private static readonly pb::MessageParser<Entity_MoveStop_SC> _parser = new pb::MessageParser<Entity_MoveStop_SC>(() => new Entity_MoveStop_SC());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Entity_MoveStop_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 13 in the shared descriptor.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_MoveStop_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_MoveStop_SC(Entity_MoveStop_SC other) : this() {
      gameObjectId_ = other.gameObjectId_;
      targetType_ = other.targetType_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Entity_MoveStop_SC Clone() {
      return new Entity_MoveStop_SC(this);
    }

    /// <summary>Field number for the "gameObjectId" field.</summary>
    public const int GameObjectIdFieldNumber = 1;
    private string gameObjectId_ = "";
    /// <summary>
    /// 玩家id
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string GameObjectId {
      get { return gameObjectId_; }
      set {
        gameObjectId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "targetType" field.</summary>
    public const int TargetTypeFieldNumber = 2;
    /// <summary>
    /// None is the unset value, so it is skipped by hashing, writing, sizing and merging.
    /// </summary>
    private global::game.common.eEntityType targetType_ = global::game.common.eEntityType.None;
    /// <summary>
    /// 目标类型
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public global::game.common.eEntityType TargetType {
      get { return targetType_; }
      set {
        targetType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Entity_MoveStop_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Entity_MoveStop_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (GameObjectId != other.GameObjectId) return false;
      if (TargetType != other.TargetType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (GameObjectId.Length != 0) hash ^= GameObjectId.GetHashCode();
      if (TargetType != global::game.common.eEntityType.None) hash ^= TargetType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (GameObjectId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(GameObjectId);
      }
      if (TargetType != global::game.common.eEntityType.None) {
        // 16 is field 2 with wire type 0 (2 << 3 | 0): the enum number as a varint. It differs
        // from tag 24 in Entity_MoveTo_SC only because the field number differs.
        output.WriteRawTag(16);
        output.WriteEnum((int) TargetType);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (GameObjectId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(GameObjectId);
      }
      if (TargetType != global::game.common.eEntityType.None) {
        // Must match WriteTo, so the enum is counted only when it is not None.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) TargetType);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Entity_MoveStop_SC other) {
      if (other == null) {
        return;
      }
      if (other.GameObjectId.Length != 0) {
        GameObjectId = other.GameObjectId;
      }
      // A None in the source cannot reset a target type that is already set, because None counts
      // as absent.
      if (other.TargetType != global::game.common.eEntityType.None) {
        TargetType = other.TargetType;
      }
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
            GameObjectId = input.ReadString();
            break;
          }
          case 16: {
            // As in Entity_MoveTo_SC, the raw number is cast straight to the enum and stored,
            // keeping values that have no named member.
            targetType_ = (global::game.common.eEntityType) input.ReadEnum();
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
