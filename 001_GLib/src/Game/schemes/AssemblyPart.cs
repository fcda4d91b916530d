/*
 * Defines two Google.Protobuf messages. AssemblyPart holds only a repeated list of Item entries,
 * and its nested Item is a flat record of nineteen int32 or string scalars plus one repeated int32
 * list. Data comes in through the static Parser, which builds an empty instance and fills it with
 * MergeFrom(CodedInputStream), or through MergeFrom with another instance, and it goes out through
 * WriteTo, whose byte count CalculateSize predicts. AssemblyPart passes each list element to
 * Item's own parser and writer through a message codec. Zero and the empty string count as unset
 * everywhere: they are not written, hashed or merged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace game.schemes {
  #region Messages
  public sealed class AssemblyPart : pb::IMessage<AssemblyPart>
      , pb::IDeepCloneable<AssemblyPart>
  {
    /// <summary>
    /// One parser instance is shared by every caller. Its factory supplies a fresh empty
    /// AssemblyPart, which the library then fills from the input, so parsing never reuses or
    /// changes an existing object.
    /// </summary>
    private static readonly pb::MessageParser<AssemblyPart> _parser = new pb::MessageParser<AssemblyPart>(() => new AssemblyPart());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AssemblyPart> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is taken by position from the SchemesReflection file descriptor. The index
      // must match where this message sits in that descriptor, or reflection and JSON formatting
      // would describe the wrong type.
      get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[23]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AssemblyPart() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AssemblyPart(AssemblyPart other) : this() {
      // RepeatedField.Clone of a message type also clones each element, so the copy's Item objects
      // can be edited without changing the source list.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AssemblyPart Clone() {
      // Deep copy through the copy constructor, which IDeepCloneable requires. Items are
      // duplicated too, not shared.
      return new AssemblyPart(this);
    }

    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// The 10 is the complete tag for field 1 with wire type 2 (length-delimited): (1 &lt;&lt; 3) |
    /// 2 = 10. It matches the case 10 branch in MergeFrom and frames each Item as its own
    /// length-prefixed record.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.schemes.AssemblyPart.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.schemes.AssemblyPart.Types.Item.Parser);
    /// <summary>
    /// The list is readonly and has no setter. Callers change its contents in place, and the copy,
    /// merge and parse paths all rely on this one instance existing from construction onward.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.schemes.AssemblyPart.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.AssemblyPart.Types.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::game.schemes.AssemblyPart.Types.Item> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast makes any non-AssemblyPart argument null, and the typed overload returns false
      // for null.
      return Equals(other as AssemblyPart);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AssemblyPart other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The shortcut for the same reference avoids walking the whole list when an object is
      // compared with itself.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the lists element by element in order, using Item.Equals.
      // Two parts holding the same items in a different order are not equal.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The seed of 1 is XORed with the list hash. Equal lists give equal hashes, which keeps this
      // consistent with Equals.
      int hash = 1;
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON for logging and debugging. It is not the binary wire form that
      // WriteTo produces.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes each Item as tag 10, then its length, then its bytes. An empty list writes nothing,
      // so an empty AssemblyPart serializes to zero bytes.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Must count exactly what WriteTo emits. For each item that is one tag byte, the varint
      // length, and that item's CalculateSize.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AssemblyPart other) {
      // Merging null is a no-op, not an error.
      if (other == null) {
        return;
      }
      // Merging appends the other message's items after the existing ones. Duplicates are kept,
      // and nothing is replaced or deduplicated.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop. Fields may arrive in any order and may repeat.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are read past and thrown away. This class has no store for unknown
            // fields, so writing it out again drops them.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 record is parsed by Item.Parser and appended, so several records produce
            // several list entries in arrival order.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the AssemblyPart message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// One entry of the AssemblyPart list. It has one repeated int32 field and otherwise only
      /// int32 and string scalars, which are written, hashed and merged only when non-zero or
      /// non-empty.
      /// </summary>
      public sealed class Item : pb::IMessage<Item>
          , pb::IDeepCloneable<Item>
      {
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Item is the first nested type declared in AssemblyPart's descriptor, hence index 0 of
          // NestedTypes.
          get { return global::game.schemes.AssemblyPart.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item(Item other) : this() {
          // Scalars and strings can be assigned directly because ints are values and .NET strings
          // are immutable. Sharing a string reference cannot leak a later change.
          id_ = other.id_;
          name_ = other.name_;
          modelId_ = other.modelId_;
          iconId_ = other.iconId_;
          quality_ = other.quality_;
          bigId_ = other.bigId_;
          smallId_ = other.smallId_;
          driveSeatList_ = other.driveSeatList_;
          maxAllPartNum_ = other.maxAllPartNum_;
          maxPartNum_ = other.maxPartNum_;
          isSharePart_ = other.isSharePart_;
          bigIdShareNum_ = other.bigIdShareNum_;
          smallIdShareNum_ = other.smallIdShareNum_;
          executeId_ = other.executeId_;
          load_ = other.load_;
          // Only the list needs its own copy. Without Clone, adding a skill id to the copy would
          // also add it to the original.
          skillId_ = other.skillId_.Clone();
          hP_ = other.hP_;
          attack_ = other.attack_;
          defense_ = other.defense_;
          viewRange_ = other.viewRange_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item Clone() {
          return new Item(this);
        }

        public const int IdFieldNumber = 1;
        private int id_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Id {
          get { return id_; }
          set {
            id_ = value;
          }
        }

        public const int NameFieldNumber = 2;
        /// <summary>
        /// Strings start as "" rather than null, so Length checks in WriteTo, CalculateSize,
        /// GetHashCode and MergeFrom never meet a null.
        /// </summary>
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Name {
          get { return name_; }
          set {
            // CheckNotNull throws ArgumentNullException for null, which keeps the never-null rule.
            // To clear the field, assign "".
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int ModelIdFieldNumber = 3;
        private int modelId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ModelId {
          get { return modelId_; }
          set {
            modelId_ = value;
          }
        }

        public const int IconIdFieldNumber = 4;
        private int iconId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int IconId {
          get { return iconId_; }
          set {
            iconId_ = value;
          }
        }

        public const int QualityFieldNumber = 5;
        private int quality_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Quality {
          get { return quality_; }
          set {
            quality_ = value;
          }
        }

        public const int BigIdFieldNumber = 6;
        private int bigId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BigId {
          get { return bigId_; }
          set {
            bigId_ = value;
          }
        }

        public const int SmallIdFieldNumber = 7;
        private int smallId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SmallId {
          get { return smallId_; }
          set {
            smallId_ = value;
          }
        }

        public const int DriveSeatListFieldNumber = 8;
        /// <summary>
        /// Kept as one plain string. Nothing here splits or checks its contents, and the same
        /// never-null rule as Name applies.
        /// </summary>
        private string driveSeatList_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DriveSeatList {
          get { return driveSeatList_; }
          set {
            driveSeatList_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int MaxAllPartNumFieldNumber = 9;
        private int maxAllPartNum_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MaxAllPartNum {
          get { return maxAllPartNum_; }
          set {
            maxAllPartNum_ = value;
          }
        }

        public const int MaxPartNumFieldNumber = 10;
        private int maxPartNum_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MaxPartNum {
          get { return maxPartNum_; }
          set {
            maxPartNum_ = value;
          }
        }

        public const int IsSharePartFieldNumber = 11;
        /// <summary>
        /// Stored and sent as int32, so any integer round-trips. Zero is treated as unset like
        /// every other int field.
        /// </summary>
        private int isSharePart_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int IsSharePart {
          get { return isSharePart_; }
          set {
            isSharePart_ = value;
          }
        }

        public const int BigIdShareNumFieldNumber = 12;
        private int bigIdShareNum_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BigIdShareNum {
          get { return bigIdShareNum_; }
          set {
            bigIdShareNum_ = value;
          }
        }

        public const int SmallIdShareNumFieldNumber = 13;
        private int smallIdShareNum_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SmallIdShareNum {
          get { return smallIdShareNum_; }
          set {
            smallIdShareNum_ = value;
          }
        }

        public const int ExecuteIdFieldNumber = 14;
        private int executeId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ExecuteId {
          get { return executeId_; }
          set {
            executeId_ = value;
          }
        }

        public const int LoadFieldNumber = 15;
        private int load_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Load {
          get { return load_; }
          set {
            load_ = value;
          }
        }

        public const int SkillIdFieldNumber = 16;
        /// <summary>
        /// 130 is (16 &lt;&lt; 3) | 2, the length-delimited tag used to write the list packed into
        /// one record. The field number is above 15, so the tag takes two bytes on the wire.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_skillId_codec
            = pb::FieldCodec.ForInt32(130);
        /// <summary>
        /// Readonly and exposed without a setter. Callers add or remove ids in place, and copy and
        /// merge act on this instance.
        /// </summary>
        private readonly pbc::RepeatedField<int> skillId_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> SkillId {
          get { return skillId_; }
        }

        public const int HPFieldNumber = 17;
        private int hP_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int HP {
          get { return hP_; }
          set {
            hP_ = value;
          }
        }

        public const int AttackFieldNumber = 18;
        private int attack_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Attack {
          get { return attack_; }
          set {
            attack_ = value;
          }
        }

        public const int DefenseFieldNumber = 19;
        private int defense_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Defense {
          get { return defense_; }
          set {
            defense_ = value;
          }
        }

        public const int ViewRangeFieldNumber = 20;
        private int viewRange_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ViewRange {
          get { return viewRange_; }
          set {
            viewRange_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          return Equals(other as Item);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Item other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Compares every field in declaration order and returns false at the first mismatch.
          // Every field, including the skill list, has to match.
          if (Id != other.Id) return false;
          // String != in C# is an ordinal value comparison, not a reference comparison, so equal
          // text parsed into separate instances still compares equal.
          if (Name != other.Name) return false;
          if (ModelId != other.ModelId) return false;
          if (IconId != other.IconId) return false;
          if (Quality != other.Quality) return false;
          if (BigId != other.BigId) return false;
          if (SmallId != other.SmallId) return false;
          if (DriveSeatList != other.DriveSeatList) return false;
          if (MaxAllPartNum != other.MaxAllPartNum) return false;
          if (MaxPartNum != other.MaxPartNum) return false;
          if (IsSharePart != other.IsSharePart) return false;
          if (BigIdShareNum != other.BigIdShareNum) return false;
          if (SmallIdShareNum != other.SmallIdShareNum) return false;
          if (ExecuteId != other.ExecuteId) return false;
          if (Load != other.Load) return false;
          // List equality depends on order, so [3, 5] and [5, 3] are different.
          if(!skillId_.Equals(other.skillId_)) return false;
          if (HP != other.HP) return false;
          if (Attack != other.Attack) return false;
          if (Defense != other.Defense) return false;
          if (ViewRange != other.ViewRange) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Each non-zero field is XORed into the hash. Zero fields add nothing, so a default Item
          // hashes to the seed XORed with the empty list's hash.
          if (Id != 0) hash ^= Id.GetHashCode();
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (ModelId != 0) hash ^= ModelId.GetHashCode();
          if (IconId != 0) hash ^= IconId.GetHashCode();
          if (Quality != 0) hash ^= Quality.GetHashCode();
          if (BigId != 0) hash ^= BigId.GetHashCode();
          if (SmallId != 0) hash ^= SmallId.GetHashCode();
          if (DriveSeatList.Length != 0) hash ^= DriveSeatList.GetHashCode();
          if (MaxAllPartNum != 0) hash ^= MaxAllPartNum.GetHashCode();
          if (MaxPartNum != 0) hash ^= MaxPartNum.GetHashCode();
          if (IsSharePart != 0) hash ^= IsSharePart.GetHashCode();
          if (BigIdShareNum != 0) hash ^= BigIdShareNum.GetHashCode();
          if (SmallIdShareNum != 0) hash ^= SmallIdShareNum.GetHashCode();
          if (ExecuteId != 0) hash ^= ExecuteId.GetHashCode();
          if (Load != 0) hash ^= Load.GetHashCode();
          // The list is always mixed in, because RepeatedField supplies a hash even when empty.
          hash ^= skillId_.GetHashCode();
          if (HP != 0) hash ^= HP.GetHashCode();
          if (Attack != 0) hash ^= Attack.GetHashCode();
          if (Defense != 0) hash ^= Defense.GetHashCode();
          if (ViewRange != 0) hash ^= ViewRange.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          if (Id != 0) {
            // Tag 8 is field 1 with wire type 0 (varint): (1 << 3) | 0. Each single-byte tag below
            // follows the same rule. For example, Name is (2 << 3) | 2 = 18.
            output.WriteRawTag(8);
            // A negative int32 is written sign-extended to a 10-byte varint, so negative ids cost
            // far more space than small positive ones.
            output.WriteInt32(Id);
          }
          if (Name.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(Name);
          }
          if (ModelId != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(ModelId);
          }
          if (IconId != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(IconId);
          }
          if (Quality != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(Quality);
          }
          if (BigId != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(BigId);
          }
          if (SmallId != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(SmallId);
          }
          if (DriveSeatList.Length != 0) {
            output.WriteRawTag(66);
            output.WriteString(DriveSeatList);
          }
          if (MaxAllPartNum != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(MaxAllPartNum);
          }
          if (MaxPartNum != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(MaxPartNum);
          }
          if (IsSharePart != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(IsSharePart);
          }
          if (BigIdShareNum != 0) {
            output.WriteRawTag(96);
            output.WriteInt32(BigIdShareNum);
          }
          if (SmallIdShareNum != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(SmallIdShareNum);
          }
          if (ExecuteId != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(ExecuteId);
          }
          if (Load != 0) {
            output.WriteRawTag(120);
            output.WriteInt32(Load);
          }
          // Writes the skill ids through the packed codec: tag 130, the byte length, then each id
          // as a varint. An empty list writes nothing.
          skillId_.WriteTo(output, _repeated_skillId_codec);
          if (HP != 0) {
            // Field 17 gives tag (17 << 3) | 0 = 136, which does not fit in a 7-bit varint byte.
            // It is written as 136 with the continuation bit, 0x88, followed by 136 >> 7 = 1,
            // giving bytes 136, 1. Fields 18 to 20 follow the same pattern.
            output.WriteRawTag(136, 1);
            output.WriteInt32(HP);
          }
          if (Attack != 0) {
            output.WriteRawTag(144, 1);
            output.WriteInt32(Attack);
          }
          if (Defense != 0) {
            output.WriteRawTag(152, 1);
            output.WriteInt32(Defense);
          }
          if (ViewRange != 0) {
            output.WriteRawTag(160, 1);
            output.WriteInt32(ViewRange);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Must agree exactly with WriteTo: the same skip conditions, and per field the tag bytes
          // plus the encoded value size.
          int size = 0;
          if (Id != 0) {
            // One tag byte plus the varint size of the value. For example, Id = 300 needs 2 value
            // bytes, giving 3. A negative value needs 10, giving 11.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
          }
          if (Name.Length != 0) {
            // ComputeStringSize includes the length prefix as well as the UTF-8 bytes, so "abc"
            // costs 1 + 1 + 3 = 5.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (ModelId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ModelId);
          }
          if (IconId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(IconId);
          }
          if (Quality != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Quality);
          }
          if (BigId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(BigId);
          }
          if (SmallId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SmallId);
          }
          if (DriveSeatList.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(DriveSeatList);
          }
          if (MaxAllPartNum != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxAllPartNum);
          }
          if (MaxPartNum != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxPartNum);
          }
          if (IsSharePart != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(IsSharePart);
          }
          if (BigIdShareNum != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(BigIdShareNum);
          }
          if (SmallIdShareNum != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SmallIdShareNum);
          }
          if (ExecuteId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ExecuteId);
          }
          if (Load != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Load);
          }
          // For a packed list this is the tag, the length varint and the summed varint sizes of
          // the ids. It is zero when the list is empty.
          size += skillId_.CalculateSize(_repeated_skillId_codec);
          if (HP != 0) {
            // The leading 2 counts the two-byte tag of fields 17 to 20, matching the
            // WriteRawTag(136, 1) style calls in WriteTo.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(HP);
          }
          if (Attack != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Attack);
          }
          if (Defense != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Defense);
          }
          if (ViewRange != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(ViewRange);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Item other) {
          // A null source leaves this Item unchanged.
          if (other == null) {
            return;
          }
          // Only non-zero or non-empty source values overwrite the current ones. Merging an Item
          // with Id 0 into one with Id 7 keeps 7. Merging Id 9 changes it to 9. A merge can never
          // reset a field to zero or "".
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.ModelId != 0) {
            ModelId = other.ModelId;
          }
          if (other.IconId != 0) {
            IconId = other.IconId;
          }
          if (other.Quality != 0) {
            Quality = other.Quality;
          }
          if (other.BigId != 0) {
            BigId = other.BigId;
          }
          if (other.SmallId != 0) {
            SmallId = other.SmallId;
          }
          if (other.DriveSeatList.Length != 0) {
            DriveSeatList = other.DriveSeatList;
          }
          if (other.MaxAllPartNum != 0) {
            MaxAllPartNum = other.MaxAllPartNum;
          }
          if (other.MaxPartNum != 0) {
            MaxPartNum = other.MaxPartNum;
          }
          if (other.IsSharePart != 0) {
            IsSharePart = other.IsSharePart;
          }
          if (other.BigIdShareNum != 0) {
            BigIdShareNum = other.BigIdShareNum;
          }
          if (other.SmallIdShareNum != 0) {
            SmallIdShareNum = other.SmallIdShareNum;
          }
          if (other.ExecuteId != 0) {
            ExecuteId = other.ExecuteId;
          }
          if (other.Load != 0) {
            Load = other.Load;
          }
          // The source skill ids are appended after the existing ones, so merging [1, 2] into [2]
          // gives [2, 1, 2].
          skillId_.Add(other.skillId_);
          if (other.HP != 0) {
            HP = other.HP;
          }
          if (other.Attack != 0) {
            Attack = other.Attack;
          }
          if (other.Defense != 0) {
            Defense = other.Defense;
          }
          if (other.ViewRange != 0) {
            ViewRange = other.ViewRange;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // The loop ends when ReadTag returns 0. A field seen twice keeps its last value, while
          // list entries accumulate.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 8: {
                // A value too large for int32 is truncated to its low 32 bits by ReadInt32. It is
                // not rejected.
                Id = input.ReadInt32();
                break;
              }
              case 18: {
                Name = input.ReadString();
                break;
              }
              case 24: {
                ModelId = input.ReadInt32();
                break;
              }
              case 32: {
                IconId = input.ReadInt32();
                break;
              }
              case 40: {
                Quality = input.ReadInt32();
                break;
              }
              case 48: {
                BigId = input.ReadInt32();
                break;
              }
              case 56: {
                SmallId = input.ReadInt32();
                break;
              }
              case 66: {
                DriveSeatList = input.ReadString();
                break;
              }
              case 72: {
                MaxAllPartNum = input.ReadInt32();
                break;
              }
              case 80: {
                MaxPartNum = input.ReadInt32();
                break;
              }
              case 88: {
                IsSharePart = input.ReadInt32();
                break;
              }
              case 96: {
                BigIdShareNum = input.ReadInt32();
                break;
              }
              case 104: {
                SmallIdShareNum = input.ReadInt32();
                break;
              }
              case 112: {
                ExecuteId = input.ReadInt32();
                break;
              }
              case 120: {
                Load = input.ReadInt32();
                break;
              }
              // 128 is field 16 with varint wire type, one unpacked id. 130 is the same field
              // length-delimited, a packed run. AddEntriesFrom accepts either form, so both
              // encodings decode to the same list.
              case 128:
              case 130: {
                skillId_.AddEntriesFrom(input, _repeated_skillId_codec);
                break;
              }
              case 136: {
                // ReadTag returns the decoded tag value, so the two bytes 136, 1 written in
                // WriteTo arrive here as 136.
                HP = input.ReadInt32();
                break;
              }
              case 144: {
                Attack = input.ReadInt32();
                break;
              }
              case 152: {
                Defense = input.ReadInt32();
                break;
              }
              case 160: {
                // The tags handled here stop at field 20. Any higher field number reaches the
                // default branch and is skipped.
                ViewRange = input.ReadInt32();
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
