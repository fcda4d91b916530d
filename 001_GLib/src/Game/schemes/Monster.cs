/*
 * Defines the monster configuration table as a protobuf message. A Monster wraps an ordered list
 * of Item rows, and each Item holds one monster's int, float and string settings plus a repeated
 * int list. Data comes in through Parser or MergeFrom(CodedInputStream), which reads tags until
 * the input ends, routes each known tag to a field and skips the rest. Monster hands each tag-10
 * record to Item's own reader. Output runs the other way: CalculateSize and WriteTo walk the same
 * fields in the same order and leave out zeros, empty strings and empty lists, so the two methods
 * must stay in step.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.schemes {

  #region Messages
  /// <summary>
  ///怪物配置表
  /// </summary>
  public sealed class Monster : pb::IMessage<Monster>
  {
    /// <summary>
    /// Shared by every parse: its factory gives each ParseFrom call a fresh empty Monster, and the
    /// input is then read into it through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<Monster> _parser = new pb::MessageParser<Monster>(() => new Monster());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Monster> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 picks this message from the top-level message types of the schemes file
      // descriptor, so it must match the order in which that schema declares its messages;
      // otherwise reflection and JSON formatting would see another message's fields.
      get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member, so code that only holds an IMessage reaches the same static
      // descriptor.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Monster() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Monster(Monster other) : this() {
      // The item list is cloned rather than shared, so adding rows to or removing rows from the
      // copy's Items leaves this object's list as it was.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Monster Clone() {
      // Goes through the copy constructor, so it copies the list in the same way.
      return new Monster(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (1 &lt;&lt; 3) | 2: field 1 with the length-delimited wire type, which is the form
    /// every embedded Item takes. The same codec serves writing, sizing and reading.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.schemes.Monster.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.schemes.Monster.Types.Item.Parser);
    /// <summary>
    /// Readonly and never null: callers change the contents through Items but can't replace the
    /// list, so Equals, WriteTo and MergeFrom use it directly.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.schemes.Monster.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.Monster.Types.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::game.schemes.Monster.Types.Item> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns any non-Monster, including null, into null, and the typed overload then
      // returns false.
      return Equals(other as Monster);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Monster other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance is equal without comparing the list.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the count and then each element in order, so two tables
      // with the same rows in a different order are unequal.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starting at 1 and XOR-ing in the list hash gives every empty table the same hash, which
      // agrees with Equals treating empty lists as equal.
      int hash = 1;
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and the debugger, not as the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes each Item as tag 10, then its byte length, then its bytes. An empty list writes
      // nothing, so an empty table serializes to zero bytes.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Must equal the number of bytes WriteTo produces, because callers size buffers from it. The
      // codec adds the tag, the length prefix and each Item's own CalculateSize.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Monster other) {
      // A null source is ignored, not thrown on.
      if (other == null) {
        return;
      }
      // Rows are appended and never matched against existing ones, so merging the same table twice
      // puts each of its rows in twice.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Input with no fields
      // leaves the table unchanged.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are read past and dropped: input with extra fields still parses, but
            // those fields are lost if the table is written out again.
            input.SkipLastField();
            break;
          case 10: {
            // Each occurrence of tag 10 carries one length-delimited Item, which is parsed and
            // appended, so rows keep the order they had in the stream.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the Monster message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// One row of the monster table. Every scalar starts at 0, 0F or an empty string, and the
      /// methods below treat those defaults as unset: they are not written, not hashed and not
      /// copied by MergeFrom(Item).
      /// </summary>
      public sealed class Item : pb::IMessage<Item>
      {
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Item is the first type nested inside Monster in the schema, hence NestedTypes[0].
          get { return global::game.schemes.Monster.Descriptor.NestedTypes[0]; }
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
          id_ = other.id_;
          modelId_ = other.modelId_;
          iconId_ = other.iconId_;
          name_ = other.name_;
          hP_ = other.hP_;
          // Only the AI list needs cloning. Every other field is a value type or an immutable
          // string, so plain assignment already keeps the two Items independent.
          aI_ = other.aI_.Clone();
          dieAnimation_ = other.dieAnimation_;
          dieLuaFunction_ = other.dieLuaFunction_;
          prizeId_ = other.prizeId_;
          campId_ = other.campId_;
          showName_ = other.showName_;
          view_ = other.view_;
          maxDistance_ = other.maxDistance_;
          speed_ = other.speed_;
          behitSound_ = other.behitSound_;
          dieSound_ = other.dieSound_;
          behitAnimation_ = other.behitAnimation_;
          monsterType_ = other.monsterType_;
          attack_ = other.attack_;
          defense_ = other.defense_;
          showHP_ = other.showHP_;
          nameColor_ = other.nameColor_;
          radius_ = other.radius_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item Clone() {
          return new Item(this);
        }

        /// <summary>Field number for the "Id" field.</summary>
        public const int IdFieldNumber = 1;
        /// <summary>
        /// Accepts any int32. Zero counts as unset and is never written.
        /// </summary>
        private int id_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Id {
          get { return id_; }
          set {
            id_ = value;
          }
        }

        /// <summary>Field number for the "ModelId" field.</summary>
        public const int ModelIdFieldNumber = 2;
        private int modelId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ModelId {
          get { return modelId_; }
          set {
            modelId_ = value;
          }
        }

        /// <summary>Field number for the "IconId" field.</summary>
        public const int IconIdFieldNumber = 3;
        private int iconId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int IconId {
          get { return iconId_; }
          set {
            iconId_ = value;
          }
        }

        /// <summary>Field number for the "Name" field.</summary>
        public const int NameFieldNumber = 4;
        /// <summary>
        /// Strings start empty, never null, and the setter rejects null with an
        /// ArgumentNullException, so the Length checks elsewhere need no null guard.
        /// </summary>
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Name {
          get { return name_; }
          set {
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "HP" field.</summary>
        public const int HPFieldNumber = 5;
        private int hP_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int HP {
          get { return hP_; }
          set {
            hP_ = value;
          }
        }

        /// <summary>Field number for the "AI" field.</summary>
        public const int AIFieldNumber = 6;
        private static readonly pb::FieldCodec<int> _repeated_aI_codec
            = pb::FieldCodec.ForInt32(50);
        private readonly pbc::RepeatedField<int> aI_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<int> AI {
          get { return aI_; }
        }

        /// <summary>Field number for the "DieAnimation" field.</summary>
        public const int DieAnimationFieldNumber = 8;
        private string dieAnimation_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DieAnimation {
          get { return dieAnimation_; }
          set {
            dieAnimation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "DieLuaFunction" field.</summary>
        public const int DieLuaFunctionFieldNumber = 9;
        private string dieLuaFunction_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DieLuaFunction {
          get { return dieLuaFunction_; }
          set {
            dieLuaFunction_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "PrizeId" field.</summary>
        public const int PrizeIdFieldNumber = 10;
        private int prizeId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int PrizeId {
          get { return prizeId_; }
          set {
            prizeId_ = value;
          }
        }

        /// <summary>Field number for the "CampId" field.</summary>
        public const int CampIdFieldNumber = 11;
        private int campId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CampId {
          get { return campId_; }
          set {
            campId_ = value;
          }
        }

        /// <summary>Field number for the "ShowName" field.</summary>
        public const int ShowNameFieldNumber = 12;
        private int showName_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ShowName {
          get { return showName_; }
          set {
            showName_ = value;
          }
        }

        /// <summary>Field number for the "View" field.</summary>
        public const int ViewFieldNumber = 13;
        /// <summary>
        /// Float fields use wire type 5 (fixed 32-bit), so a set value always takes 4 bytes,
        /// whatever it is.
        /// </summary>
        private float view_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public float View {
          get { return view_; }
          set {
            view_ = value;
          }
        }

        /// <summary>Field number for the "MaxDistance" field.</summary>
        public const int MaxDistanceFieldNumber = 14;
        private float maxDistance_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public float MaxDistance {
          get { return maxDistance_; }
          set {
            maxDistance_ = value;
          }
        }

        /// <summary>Field number for the "Speed" field.</summary>
        public const int SpeedFieldNumber = 15;
        private float speed_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public float Speed {
          get { return speed_; }
          set {
            speed_ = value;
          }
        }

        /// <summary>Field number for the "BehitSound" field.</summary>
        public const int BehitSoundFieldNumber = 16;
        private int behitSound_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BehitSound {
          get { return behitSound_; }
          set {
            behitSound_ = value;
          }
        }

        /// <summary>Field number for the "DieSound" field.</summary>
        public const int DieSoundFieldNumber = 17;
        private int dieSound_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int DieSound {
          get { return dieSound_; }
          set {
            dieSound_ = value;
          }
        }

        /// <summary>Field number for the "BehitAnimation" field.</summary>
        public const int BehitAnimationFieldNumber = 18;
        private string behitAnimation_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string BehitAnimation {
          get { return behitAnimation_; }
          set {
            behitAnimation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "MonsterType" field.</summary>
        public const int MonsterTypeFieldNumber = 19;
        private int monsterType_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int MonsterType {
          get { return monsterType_; }
          set {
            monsterType_ = value;
          }
        }

        /// <summary>Field number for the "Attack" field.</summary>
        public const int AttackFieldNumber = 20;
        private int attack_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Attack {
          get { return attack_; }
          set {
            attack_ = value;
          }
        }

        /// <summary>Field number for the "Defense" field.</summary>
        public const int DefenseFieldNumber = 21;
        private int defense_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Defense {
          get { return defense_; }
          set {
            defense_ = value;
          }
        }

        /// <summary>Field number for the "ShowHP" field.</summary>
        public const int ShowHPFieldNumber = 22;
        private int showHP_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ShowHP {
          get { return showHP_; }
          set {
            showHP_ = value;
          }
        }

        /// <summary>Field number for the "NameColor" field.</summary>
        public const int NameColorFieldNumber = 23;
        private string nameColor_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string NameColor {
          get { return nameColor_; }
          set {
            nameColor_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "Radius" field.</summary>
        public const int RadiusFieldNumber = 24;
        private float radius_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public float Radius {
          get { return radius_; }
          set {
            radius_ = value;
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
          if (Id != other.Id) return false;
          if (ModelId != other.ModelId) return false;
          if (IconId != other.IconId) return false;
          // On strings, != compares the characters ordinally, not the references.
          if (Name != other.Name) return false;
          if (HP != other.HP) return false;
          if(!aI_.Equals(other.aI_)) return false;
          if (DieAnimation != other.DieAnimation) return false;
          if (DieLuaFunction != other.DieLuaFunction) return false;
          if (PrizeId != other.PrizeId) return false;
          if (CampId != other.CampId) return false;
          if (ShowName != other.ShowName) return false;
          // Floats compare exactly, so values that differ only by rounding make two rows unequal.
          if (View != other.View) return false;
          if (MaxDistance != other.MaxDistance) return false;
          if (Speed != other.Speed) return false;
          if (BehitSound != other.BehitSound) return false;
          if (DieSound != other.DieSound) return false;
          if (BehitAnimation != other.BehitAnimation) return false;
          if (MonsterType != other.MonsterType) return false;
          if (Attack != other.Attack) return false;
          if (Defense != other.Defense) return false;
          if (ShowHP != other.ShowHP) return false;
          if (NameColor != other.NameColor) return false;
          if (Radius != other.Radius) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Each field is mixed in only when it is not at its default, so a default field leaves
          // the hash unchanged. Equal Items still hash equally, because Equals requires every
          // field to match.
          if (Id != 0) hash ^= Id.GetHashCode();
          if (ModelId != 0) hash ^= ModelId.GetHashCode();
          if (IconId != 0) hash ^= IconId.GetHashCode();
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (HP != 0) hash ^= HP.GetHashCode();
          // The AI list is always mixed in, empty or not. Its hash depends on element order, as
          // its Equals does.
          hash ^= aI_.GetHashCode();
          if (DieAnimation.Length != 0) hash ^= DieAnimation.GetHashCode();
          if (DieLuaFunction.Length != 0) hash ^= DieLuaFunction.GetHashCode();
          if (PrizeId != 0) hash ^= PrizeId.GetHashCode();
          if (CampId != 0) hash ^= CampId.GetHashCode();
          if (ShowName != 0) hash ^= ShowName.GetHashCode();
          if (View != 0F) hash ^= View.GetHashCode();
          if (MaxDistance != 0F) hash ^= MaxDistance.GetHashCode();
          if (Speed != 0F) hash ^= Speed.GetHashCode();
          if (BehitSound != 0) hash ^= BehitSound.GetHashCode();
          if (DieSound != 0) hash ^= DieSound.GetHashCode();
          if (BehitAnimation.Length != 0) hash ^= BehitAnimation.GetHashCode();
          if (MonsterType != 0) hash ^= MonsterType.GetHashCode();
          if (Attack != 0) hash ^= Attack.GetHashCode();
          if (Defense != 0) hash ^= Defense.GetHashCode();
          if (ShowHP != 0) hash ^= ShowHP.GetHashCode();
          if (NameColor.Length != 0) hash ^= NameColor.GetHashCode();
          if (Radius != 0F) hash ^= Radius.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Fields are written in ascending field number and skipped at their default, so a
          // freshly built Item writes zero bytes. A reader treats an absent field as 0 or empty,
          // so the same value comes back.
          if (Id != 0) {
            // Tag 8 is (1 << 3) | 0: field 1 with the varint wire type. The other int tags follow
            // the same rule; for example HP is (5 << 3) | 0 = 40.
            output.WriteRawTag(8);
            output.WriteInt32(Id);
          }
          if (ModelId != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(ModelId);
          }
          if (IconId != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(IconId);
          }
          if (Name.Length != 0) {
            // 34 is (4 << 3) | 2: a length-delimited string, written as its byte length followed
            // by its UTF-8 bytes.
            output.WriteRawTag(34);
            output.WriteString(Name);
          }
          if (HP != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(HP);
          }
          // Packed form: a single tag 50, the total byte length, then each value as a varint.
          // Nothing is written when the list is empty.
          aI_.WriteTo(output, _repeated_aI_codec);
          if (DieAnimation.Length != 0) {
            output.WriteRawTag(66);
            output.WriteString(DieAnimation);
          }
          if (DieLuaFunction.Length != 0) {
            output.WriteRawTag(74);
            output.WriteString(DieLuaFunction);
          }
          if (PrizeId != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(PrizeId);
          }
          if (CampId != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(CampId);
          }
          if (ShowName != 0) {
            output.WriteRawTag(96);
            output.WriteInt32(ShowName);
          }
          if (View != 0F) {
            // 109 is (13 << 3) | 5, the fixed 32-bit wire type that floats use.
            output.WriteRawTag(109);
            output.WriteFloat(View);
          }
          if (MaxDistance != 0F) {
            output.WriteRawTag(117);
            output.WriteFloat(MaxDistance);
          }
          if (Speed != 0F) {
            output.WriteRawTag(125);
            output.WriteFloat(Speed);
          }
          if (BehitSound != 0) {
            // From field 16 on, the tag no longer fits in one varint byte: (16 << 3) | 0 = 128 is
            // encoded as the bytes 128, 1, so these tags take two bytes.
            output.WriteRawTag(128, 1);
            output.WriteInt32(BehitSound);
          }
          if (DieSound != 0) {
            output.WriteRawTag(136, 1);
            output.WriteInt32(DieSound);
          }
          if (BehitAnimation.Length != 0) {
            output.WriteRawTag(146, 1);
            output.WriteString(BehitAnimation);
          }
          if (MonsterType != 0) {
            output.WriteRawTag(152, 1);
            output.WriteInt32(MonsterType);
          }
          if (Attack != 0) {
            output.WriteRawTag(160, 1);
            output.WriteInt32(Attack);
          }
          if (Defense != 0) {
            output.WriteRawTag(168, 1);
            output.WriteInt32(Defense);
          }
          if (ShowHP != 0) {
            output.WriteRawTag(176, 1);
            output.WriteInt32(ShowHP);
          }
          if (NameColor.Length != 0) {
            output.WriteRawTag(186, 1);
            output.WriteString(NameColor);
          }
          if (Radius != 0F) {
            // Radius: (24 << 3) | 5 = 197, encoded as the two bytes 197, 1.
            output.WriteRawTag(197, 1);
            output.WriteFloat(Radius);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Mirrors WriteTo field by field. Each branch must use the same default test and tag
          // width as WriteTo, or the computed length will be wrong.
          int size = 0;
          if (Id != 0) {
            // One tag byte plus the varint length of the value. For example, Id = 150 needs 2
            // value bytes, 3 in total, while any negative int32 is sign-extended to 10 value
            // bytes.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
          }
          if (ModelId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ModelId);
          }
          if (IconId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(IconId);
          }
          if (Name.Length != 0) {
            // ComputeStringSize counts the length prefix and the UTF-8 bytes, so Name = "Orc"
            // gives 1 + 1 + 3 = 5.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (HP != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(HP);
          }
          // Counts the tag, the packed length prefix and every element's varint, matching what
          // aI_.WriteTo emits.
          size += aI_.CalculateSize(_repeated_aI_codec);
          if (DieAnimation.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(DieAnimation);
          }
          if (DieLuaFunction.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(DieLuaFunction);
          }
          if (PrizeId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(PrizeId);
          }
          if (CampId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(CampId);
          }
          if (ShowName != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ShowName);
          }
          if (View != 0F) {
            // One tag byte plus a fixed 4-byte float.
            size += 1 + 4;
          }
          if (MaxDistance != 0F) {
            size += 1 + 4;
          }
          if (Speed != 0F) {
            size += 1 + 4;
          }
          if (BehitSound != 0) {
            // Fields from 16 up cost two tag bytes, matching the two-byte tags in WriteTo.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(BehitSound);
          }
          if (DieSound != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(DieSound);
          }
          if (BehitAnimation.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(BehitAnimation);
          }
          if (MonsterType != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(MonsterType);
          }
          if (Attack != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Attack);
          }
          if (Defense != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Defense);
          }
          if (ShowHP != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(ShowHP);
          }
          if (NameColor.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(NameColor);
          }
          if (Radius != 0F) {
            // Radius also has a two-byte tag, so it costs 2 + 4 = 6 bytes when set.
            size += 2 + 4;
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Item other) {
          // A null source is ignored.
          if (other == null) {
            return;
          }
          // Non-default values overwrite and defaults are skipped, so merging an Item whose HP is
          // 0 never clears this Item's HP. To reset a field, assign it directly.
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.ModelId != 0) {
            ModelId = other.ModelId;
          }
          if (other.IconId != 0) {
            IconId = other.IconId;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.HP != 0) {
            HP = other.HP;
          }
          // The AI list is appended to, not replaced: merging [1, 2] into [3] gives [3, 1, 2].
          aI_.Add(other.aI_);
          if (other.DieAnimation.Length != 0) {
            DieAnimation = other.DieAnimation;
          }
          if (other.DieLuaFunction.Length != 0) {
            DieLuaFunction = other.DieLuaFunction;
          }
          if (other.PrizeId != 0) {
            PrizeId = other.PrizeId;
          }
          if (other.CampId != 0) {
            CampId = other.CampId;
          }
          if (other.ShowName != 0) {
            ShowName = other.ShowName;
          }
          if (other.View != 0F) {
            View = other.View;
          }
          if (other.MaxDistance != 0F) {
            MaxDistance = other.MaxDistance;
          }
          if (other.Speed != 0F) {
            Speed = other.Speed;
          }
          if (other.BehitSound != 0) {
            BehitSound = other.BehitSound;
          }
          if (other.DieSound != 0) {
            DieSound = other.DieSound;
          }
          if (other.BehitAnimation.Length != 0) {
            BehitAnimation = other.BehitAnimation;
          }
          if (other.MonsterType != 0) {
            MonsterType = other.MonsterType;
          }
          if (other.Attack != 0) {
            Attack = other.Attack;
          }
          if (other.Defense != 0) {
            Defense = other.Defense;
          }
          if (other.ShowHP != 0) {
            ShowHP = other.ShowHP;
          }
          if (other.NameColor.Length != 0) {
            NameColor = other.NameColor;
          }
          if (other.Radius != 0F) {
            Radius = other.Radius;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Loops until ReadTag returns 0 at the end of the input. When a scalar tag appears more
          // than once, the last value read wins.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Unknown tags are skipped and not kept, so they are gone if this Item is written
                // out again.
                input.SkipLastField();
                break;
              case 8: {
                Id = input.ReadInt32();
                break;
              }
              case 16: {
                ModelId = input.ReadInt32();
                break;
              }
              case 24: {
                IconId = input.ReadInt32();
                break;
              }
              case 34: {
                // ReadString returns a non-null string, so the null check in the setter always
                // passes here.
                Name = input.ReadString();
                break;
              }
              case 40: {
                HP = input.ReadInt32();
                break;
              }
              case 50:
              // Both encodings of field 6 are accepted. 50 is the packed block, and 48 = (6 << 3)
              // | 0 is a single unpacked varint. AddEntriesFrom appends in either case.
              case 48: {
                aI_.AddEntriesFrom(input, _repeated_aI_codec);
                break;
              }
              case 66: {
                DieAnimation = input.ReadString();
                break;
              }
              case 74: {
                DieLuaFunction = input.ReadString();
                break;
              }
              case 80: {
                PrizeId = input.ReadInt32();
                break;
              }
              case 88: {
                CampId = input.ReadInt32();
                break;
              }
              case 96: {
                ShowName = input.ReadInt32();
                break;
              }
              case 109: {
                // Reads 4 little-endian bytes as a float.
                View = input.ReadFloat();
                break;
              }
              case 117: {
                MaxDistance = input.ReadFloat();
                break;
              }
              case 125: {
                Speed = input.ReadFloat();
                break;
              }
              // ReadTag returns the fully decoded tag, so the two-byte tag 128, 1 arrives here as
              // 128.
              case 128: {
                BehitSound = input.ReadInt32();
                break;
              }
              case 136: {
                DieSound = input.ReadInt32();
                break;
              }
              case 146: {
                BehitAnimation = input.ReadString();
                break;
              }
              case 152: {
                MonsterType = input.ReadInt32();
                break;
              }
              case 160: {
                Attack = input.ReadInt32();
                break;
              }
              case 168: {
                Defense = input.ReadInt32();
                break;
              }
              case 176: {
                ShowHP = input.ReadInt32();
                break;
              }
              case 186: {
                NameColor = input.ReadString();
                break;
              }
              case 197: {
                // Radius, whose tag 197 is decoded from the two bytes 197, 1.
                Radius = input.ReadFloat();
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
