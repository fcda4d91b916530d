/*
 * Defines four protobuf messages in the Game.Entity namespace: two that carry a pair of guid
 * strings (Entity_PickUp_CS and Entity_StartTreasureBox_SC), one that adds an int result and a
 * string of parameters (Entity_PickUp_SC), and one that adds a repeated list of nested EntityInfo
 * records (Entity_EndTreasureBox_SC). Every message works the same way: WriteTo emits only
 * non-default fields in field-number order, and CalculateSize applies the same checks to predict
 * the byte count. MergeFrom(CodedInputStream) reads tags until it gets 0, matches on the raw tag
 * value and skips unknown tags. MergeFrom(other) overlays only non-default values, and the copy
 * constructors back Clone. Descriptors are fetched by index from EntityMessageReflection, so those
 * indices must track the schema's declaration order.
 */
#pragma warning disable 1591, 0612, 3021, 168
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Game.Entity {

  /// <summary>
  ///拉取玩家身上道具
  /// </summary>
  public sealed class Entity_PickUp_CS : pb::IMessage<Entity_PickUp_CS> {
    /// <summary>
    /// The factory lambda gives the parser a fresh empty instance for each parse; this one static
    /// parser is shared by every caller of Parser.
    /// </summary>
    private static readonly pb::MessageParser<Entity_PickUp_CS> _parser = new pb::MessageParser<Entity_PickUp_CS>(() => new Entity_PickUp_CS());
    public static pb::MessageParser<Entity_PickUp_CS> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 14 picks this message out of the file descriptor's top-level message types, which
      // follow declaration order in the schema; reordering messages there shifts which descriptor
      // this returns.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[14]; }
    }

    /// <summary>
    /// Explicit interface implementation, so code holding an IMessage and code using the static
    /// Descriptor see the same descriptor object.
    /// </summary>
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    public Entity_PickUp_CS() {
    }

    /// <summary>
    /// Both fields are immutable strings, so assigning the references is enough to make the copy
    /// independent; Clone depends on this constructor.
    /// </summary>
    public Entity_PickUp_CS(Entity_PickUp_CS other) : this() {
      playerguid_ = other.playerguid_;
      targetguid_ = other.targetguid_;
    }

    public Entity_PickUp_CS Clone() {
      return new Entity_PickUp_CS(this);
    }

    public const int PlayerguidFieldNumber = 1;
    /// <summary>
    /// Defaults to "" rather than null, and the setter's CheckNotNull throws on null, so every
    /// Length check below can assume a non-null string.
    /// </summary>
    private string playerguid_ = "";
    public string Playerguid {
      get { return playerguid_; }
      set {
        playerguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int TargetguidFieldNumber = 2;
    private string targetguid_ = "";
    public string Targetguid {
      get { return targetguid_; }
      set {
        targetguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      // The as cast turns a null or a different type into null, which the typed overload then
      // rejects with false.
      return Equals(other as Entity_PickUp_CS);
    }

    public bool Equals(Entity_PickUp_CS other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares by value with ordinal equality, so two separately parsed messages with
      // the same text are equal.
      if (Playerguid != other.Playerguid) return false;
      if (Targetguid != other.Targetguid) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-empty fields, so a message with every field empty hashes
      // to 1; this agrees with Equals because empty fields also compare equal.
      int hash = 1;
      if (Playerguid.Length != 0) hash ^= Playerguid.GetHashCode();
      if (Targetguid.Length != 0) hash ^= Targetguid.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Empty strings are treated as absent and not written; a reader then keeps its default "",
      // so the round trip still yields an equal message.
      if (Playerguid.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2, meaning length-delimited; the 18 below is field
        // 2 with the same wire type.
        output.WriteRawTag(10);
        output.WriteString(Playerguid);
      }
      if (Targetguid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Targetguid);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Playerguid.Length != 0) {
        // One byte for the tag (field numbers below 16 fit in one varint byte) plus the length
        // prefix and UTF-8 bytes; for "abc" that is 1 + 1 + 3 = 5. Any change to WriteTo must be
        // matched here.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Playerguid);
      }
      if (Targetguid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Targetguid);
      }
      return size;
    }

    public void MergeFrom(Entity_PickUp_CS other) {
      // A null source is a no-op. Only non-empty values overwrite, so merging can never clear a
      // field that is already set here.
      if (other == null) {
        return;
      }
      if (other.Playerguid.Length != 0) {
        Playerguid = other.Playerguid;
      }
      if (other.Targetguid.Length != 0) {
        Targetguid = other.Targetguid;
      }
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears twice
      // is simply overwritten, so the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped, so input carrying extra fields still parses. Their data is
            // dropped and not kept for re-serialising.
            input.SkipLastField();
            break;
          case 10: {
            Playerguid = input.ReadString();
            break;
          }
          case 18: {
            Targetguid = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  ///拉取玩家身上道具
  /// </summary>
  public sealed class Entity_PickUp_SC : pb::IMessage<Entity_PickUp_SC> {
    private static readonly pb::MessageParser<Entity_PickUp_SC> _parser = new pb::MessageParser<Entity_PickUp_SC>(() => new Entity_PickUp_SC());
    public static pb::MessageParser<Entity_PickUp_SC> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 15 in the same top-level list; it must stay one past the request message above as
      // long as the schema keeps that order.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[15]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    public Entity_PickUp_SC() {
    }

    public Entity_PickUp_SC(Entity_PickUp_SC other) : this() {
      playerguid_ = other.playerguid_;
      targetguid_ = other.targetguid_;
      // All four fields are strings or an int, so field-by-field assignment yields an independent
      // copy.
      result_ = other.result_;
      paras_ = other.paras_;
    }

    public Entity_PickUp_SC Clone() {
      return new Entity_PickUp_SC(this);
    }

    public const int PlayerguidFieldNumber = 1;
    private string playerguid_ = "";
    public string Playerguid {
      get { return playerguid_; }
      set {
        playerguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int TargetguidFieldNumber = 2;
    private string targetguid_ = "";
    public string Targetguid {
      get { return targetguid_; }
      set {
        targetguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ResultFieldNumber = 3;
    /// <summary>
    /// An int defaulting to 0, and 0 is treated as absent everywhere: it is not written, not hashed
    /// and not merged.
    /// </summary>
    private int result_;
    public int Result {
      get { return result_; }
      set {
        result_ = value;
      }
    }

    public const int ParasFieldNumber = 4;
    private string paras_ = "";
    public string Paras {
      get { return paras_; }
      set {
        paras_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Entity_PickUp_SC);
    }

    public bool Equals(Entity_PickUp_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Playerguid != other.Playerguid) return false;
      if (Targetguid != other.Targetguid) return false;
      if (Result != other.Result) return false;
      if (Paras != other.Paras) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Playerguid.Length != 0) hash ^= Playerguid.GetHashCode();
      if (Targetguid.Length != 0) hash ^= Targetguid.GetHashCode();
      // Int32.GetHashCode returns the value itself, so Result = 7 XORs 7 into the hash.
      if (Result != 0) hash ^= Result.GetHashCode();
      if (Paras.Length != 0) hash ^= Paras.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Playerguid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Playerguid);
      }
      if (Targetguid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Targetguid);
      }
      if (Result != 0) {
        // Tag 24 is field 3 with wire type 0 (varint).
        output.WriteRawTag(24);
        // Negative values are sign-extended to a 10-byte varint. Result = 5 costs 1 + 1 = 2 bytes,
        // and Result = -1 costs 1 + 10 = 11 bytes, matching ComputeInt32Size in CalculateSize.
        output.WriteInt32(Result);
      }
      if (Paras.Length != 0) {
        // Tag 34 is field 4, length-delimited.
        output.WriteRawTag(34);
        output.WriteString(Paras);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Playerguid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Playerguid);
      }
      if (Targetguid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Targetguid);
      }
      if (Result != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Result);
      }
      if (Paras.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Paras);
      }
      return size;
    }

    public void MergeFrom(Entity_PickUp_SC other) {
      if (other == null) {
        return;
      }
      if (other.Playerguid.Length != 0) {
        Playerguid = other.Playerguid;
      }
      if (other.Targetguid.Length != 0) {
        Targetguid = other.Targetguid;
      }
      // A 0 result in the source leaves the current result untouched, so a merge cannot reset a
      // non-zero result back to 0.
      if (other.Result != 0) {
        Result = other.Result;
      }
      if (other.Paras.Length != 0) {
        Paras = other.Paras;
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
            Playerguid = input.ReadString();
            break;
          }
          case 18: {
            Targetguid = input.ReadString();
            break;
          }
          case 24: {
            // Reads the varint back into a 32-bit int, so the 10-byte negative form restores the
            // original negative value.
            Result = input.ReadInt32();
            break;
          }
          case 34: {
            Paras = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  ///开始功能分割
  /// 开始打开“龙穴宝箱”
  /// </summary>
  public sealed class Entity_StartTreasureBox_SC : pb::IMessage<Entity_StartTreasureBox_SC> {
    private static readonly pb::MessageParser<Entity_StartTreasureBox_SC> _parser = new pb::MessageParser<Entity_StartTreasureBox_SC>(() => new Entity_StartTreasureBox_SC());
    public static pb::MessageParser<Entity_StartTreasureBox_SC> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 16 among the file's top-level message types.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[16]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    public Entity_StartTreasureBox_SC() {
    }

    public Entity_StartTreasureBox_SC(Entity_StartTreasureBox_SC other) : this() {
      playerguid_ = other.playerguid_;
      targetGuid_ = other.targetGuid_;
    }

    public Entity_StartTreasureBox_SC Clone() {
      return new Entity_StartTreasureBox_SC(this);
    }

    public const int PlayerguidFieldNumber = 1;
    private string playerguid_ = "";
    public string Playerguid {
      get { return playerguid_; }
      set {
        playerguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Spelled TargetGuid here, unlike Targetguid in the pickup messages; the field number and wire
    /// tag are the same.
    /// </summary>
    public const int TargetGuidFieldNumber = 2;
    private string targetGuid_ = "";
    public string TargetGuid {
      get { return targetGuid_; }
      set {
        targetGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public override bool Equals(object other) {
      return Equals(other as Entity_StartTreasureBox_SC);
    }

    public bool Equals(Entity_StartTreasureBox_SC other) {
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

    public override int GetHashCode() {
      int hash = 1;
      if (Playerguid.Length != 0) hash ^= Playerguid.GetHashCode();
      if (TargetGuid.Length != 0) hash ^= TargetGuid.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Encodes exactly like Entity_PickUp_CS: the same tags and the same string fields. Equal
    /// values give identical bytes, so the bytes alone do not tell which of the two types was sent.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (Playerguid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Playerguid);
      }
      if (TargetGuid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TargetGuid);
      }
    }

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

    public void MergeFrom(Entity_StartTreasureBox_SC other) {
      if (other == null) {
        return;
      }
      if (other.Playerguid.Length != 0) {
        Playerguid = other.Playerguid;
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
  ///结束打开“龙穴宝箱”
  /// </summary>
  public sealed class Entity_EndTreasureBox_SC : pb::IMessage<Entity_EndTreasureBox_SC> {
    private static readonly pb::MessageParser<Entity_EndTreasureBox_SC> _parser = new pb::MessageParser<Entity_EndTreasureBox_SC>(() => new Entity_EndTreasureBox_SC());
    public static pb::MessageParser<Entity_EndTreasureBox_SC> Parser { get { return _parser; } }

    public static pbr::MessageDescriptor Descriptor {
      // Index 17 among the file's top-level message types.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[17]; }
    }

    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    public Entity_EndTreasureBox_SC() {
    }

    public Entity_EndTreasureBox_SC(Entity_EndTreasureBox_SC other) : this() {
      playerguid_ = other.playerguid_;
      targetGuid_ = other.targetGuid_;
      // RepeatedField.Clone builds a new list and deep-clones each message element, so editing the
      // clone's items leaves this message's list unchanged.
      items_ = other.items_.Clone();
    }

    public Entity_EndTreasureBox_SC Clone() {
      return new Entity_EndTreasureBox_SC(this);
    }

    public const int PlayerguidFieldNumber = 1;
    private string playerguid_ = "";
    public string Playerguid {
      get { return playerguid_; }
      set {
        playerguid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int TargetGuidFieldNumber = 2;
    private string targetGuid_ = "";
    public string TargetGuid {
      get { return targetGuid_; }
      set {
        targetGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public const int ItemsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3, length-delimited. Each EntityInfo is written as its own tag + length +
    /// body record rather than packed into one block.
    /// </summary>
    private static readonly pb::FieldCodec<global::Game.Entity.Entity_EndTreasureBox_SC.Types.EntityInfo> _repeated_items_codec
        = pb::FieldCodec.ForMessage(26, global::Game.Entity.Entity_EndTreasureBox_SC.Types.EntityInfo.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter, so the list is never null and is never replaced.
    /// Callers change it in place with Add, Remove or Clear.
    /// </summary>
    private readonly pbc::RepeatedField<global::Game.Entity.Entity_EndTreasureBox_SC.Types.EntityInfo> items_ = new pbc::RepeatedField<global::Game.Entity.Entity_EndTreasureBox_SC.Types.EntityInfo>();
    public pbc::RepeatedField<global::Game.Entity.Entity_EndTreasureBox_SC.Types.EntityInfo> Items {
      get { return items_; }
    }

    public override bool Equals(object other) {
      return Equals(other as Entity_EndTreasureBox_SC);
    }

    public bool Equals(Entity_EndTreasureBox_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Playerguid != other.Playerguid) return false;
      if (TargetGuid != other.TargetGuid) return false;
      // RepeatedField equality compares count and then each element in order with
      // EntityInfo.Equals, so the same items in a different order are not equal.
      if (!items_.Equals(other.items_)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (Playerguid.Length != 0) hash ^= Playerguid.GetHashCode();
      if (TargetGuid.Length != 0) hash ^= TargetGuid.GetHashCode();
      // The list hash is always XORed in, even when the list is empty, unlike the scalar fields,
      // which are skipped when they hold the default.
      hash ^= items_.GetHashCode();
      return hash;
    }

    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Playerguid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Playerguid);
      }
      if (TargetGuid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TargetGuid);
      }
      // Writes one tag-26 record per element in list order; an empty list writes nothing.
      items_.WriteTo(output, _repeated_items_codec);
    }

    public int CalculateSize() {
      int size = 0;
      if (Playerguid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Playerguid);
      }
      if (TargetGuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TargetGuid);
      }
      // Adds, for each element, one tag byte plus its length prefix plus that element's
      // CalculateSize, mirroring the WriteTo call above.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    public void MergeFrom(Entity_EndTreasureBox_SC other) {
      if (other == null) {
        return;
      }
      if (other.Playerguid.Length != 0) {
        Playerguid = other.Playerguid;
      }
      if (other.TargetGuid.Length != 0) {
        TargetGuid = other.TargetGuid;
      }
      // Repeated fields are appended, not replaced: merging a source holding two items into one
      // already holding three leaves five, and merging the same source twice duplicates them.
      items_.Add(other.items_);
    }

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
            TargetGuid = input.ReadString();
            break;
          }
          case 26: {
            // Each occurrence of tag 26 appends one parsed EntityInfo, so items keep their wire
            // order and build up across the whole input.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    /// <summary>Nested types declared in this message.</summary>
    public static class Types {
      /// <summary>
      ///获得的道具
      /// </summary>
      public sealed class EntityInfo : pb::IMessage<EntityInfo> {
        private static readonly pb::MessageParser<EntityInfo> _parser = new pb::MessageParser<EntityInfo>(() => new EntityInfo());
        public static pb::MessageParser<EntityInfo> Parser { get { return _parser; } }

        public static pbr::MessageDescriptor Descriptor {
          // Taken as NestedTypes[0] of the parent's descriptor, so this relies on EntityInfo being
          // the first nested type declared inside that message.
          get { return global::Game.Entity.Entity_EndTreasureBox_SC.Descriptor.NestedTypes[0]; }
        }

        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }
        public EntityInfo() {
        }

        /// <summary>
        /// All five fields are strings, ints or an enum, so plain assignment copies them
        /// completely.
        /// </summary>
        public EntityInfo(EntityInfo other) : this() {
          guid_ = other.guid_;
          name_ = other.name_;
          configId_ = other.configId_;
          entityType_ = other.entityType_;
          count_ = other.count_;
        }

        public EntityInfo Clone() {
          return new EntityInfo(this);
        }

        public const int GuidFieldNumber = 1;
        private string guid_ = "";
        public string Guid {
          get { return guid_; }
          set {
            guid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>
        /// Field number 2 is not used in this message. Name is field 3, so its tag is 26, and a
        /// field 2 arriving on the wire falls through to SkipLastField.
        /// </summary>
        public const int NameFieldNumber = 3;
        private string name_ = "";
        public string Name {
          get { return name_; }
          set {
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int ConfigIdFieldNumber = 4;
        private int configId_;
        public int ConfigId {
          get { return configId_; }
          set {
            configId_ = value;
          }
        }

        public const int EntityTypeFieldNumber = 5;
        /// <summary>
        /// Defaults to eEntityType.None, and every presence check below compares against None
        /// rather than against a literal 0.
        /// </summary>
        private global::game.common.eEntityType entityType_ = global::game.common.eEntityType.None;
        public global::game.common.eEntityType EntityType {
          get { return entityType_; }
          set {
            entityType_ = value;
          }
        }

        public const int CountFieldNumber = 6;
        private int count_;
        public int Count {
          get { return count_; }
          set {
            count_ = value;
          }
        }

        public override bool Equals(object other) {
          return Equals(other as EntityInfo);
        }

        public bool Equals(EntityInfo other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Guid != other.Guid) return false;
          if (Name != other.Name) return false;
          if (ConfigId != other.ConfigId) return false;
          if (EntityType != other.EntityType) return false;
          if (Count != other.Count) return false;
          return true;
        }

        public override int GetHashCode() {
          int hash = 1;
          if (Guid.Length != 0) hash ^= Guid.GetHashCode();
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (ConfigId != 0) hash ^= ConfigId.GetHashCode();
          if (EntityType != global::game.common.eEntityType.None) hash ^= EntityType.GetHashCode();
          if (Count != 0) hash ^= Count.GetHashCode();
          return hash;
        }

        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        public void WriteTo(pb::CodedOutputStream output) {
          if (Guid.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Guid);
          }
          if (Name.Length != 0) {
            // Name uses tag 26 (field 3, length-delimited). The tags that follow are 32, 40 and
            // 48: fields 4, 5 and 6, all varints.
            output.WriteRawTag(26);
            output.WriteString(Name);
          }
          if (ConfigId != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(ConfigId);
          }
          if (EntityType != global::game.common.eEntityType.None) {
            output.WriteRawTag(40);
            // The enum is cast to int and written as a varint, so any value, named or not, is
            // encoded.
            output.WriteEnum((int) EntityType);
          }
          if (Count != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(Count);
          }
        }

        public int CalculateSize() {
          int size = 0;
          if (Guid.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Guid);
          }
          if (Name.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (ConfigId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConfigId);
          }
          if (EntityType != global::game.common.eEntityType.None) {
            // ComputeEnumSize sizes the int the same way as an int32 varint, which keeps this in
            // step with WriteEnum above.
            size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) EntityType);
          }
          if (Count != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
          }
          return size;
        }

        public void MergeFrom(EntityInfo other) {
          if (other == null) {
            return;
          }
          if (other.Guid.Length != 0) {
            Guid = other.Guid;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.ConfigId != 0) {
            ConfigId = other.ConfigId;
          }
          if (other.EntityType != global::game.common.eEntityType.None) {
            // Only a non-None type replaces the current one, so merging a source whose EntityType
            // is None keeps the existing type.
            EntityType = other.EntityType;
          }
          if (other.Count != 0) {
            Count = other.Count;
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
                Guid = input.ReadString();
                break;
              }
              case 26: {
                Name = input.ReadString();
                break;
              }
              case 32: {
                ConfigId = input.ReadInt32();
                break;
              }
              case 40: {
                // Assigns the backing field directly after an int-to-enum cast. C# does not check
                // the cast, so a number with no named eEntityType member is kept as a raw value
                // and written back out unchanged.
                entityType_ = (global::game.common.eEntityType) input.ReadEnum();
                break;
              }
              case 48: {
                // Count follows the same 0-means-absent rule as ConfigId: a 0 is never written, so
                // a reader sees 0 whether it was sent or not.
                Count = input.ReadInt32();
                break;
              }
            }
          }
        }

      }

    }

  }

}

#endregion Designer generated code
