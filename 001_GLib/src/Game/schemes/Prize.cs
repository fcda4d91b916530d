/*
 * Defines a Protocol Buffers message, Prize, that holds an ordered list of Item records. Each Item
 * is a flat set of 32 scalar fields: an id and name, gold-coin and diamond max/min values, five
 * goods slots (id, count, probability, bind flag), a description and five goods types. Data comes
 * in through the static parsers or MergeFrom(CodedInputStream), which read wire tags in a loop and
 * route each one to a field. Data goes out through WriteTo, which emits only non-default fields.
 * CalculateSize walks the same fields and tag sizes, so the two must stay in step. Prize reads and
 * writes its items through a shared static FieldCodec that calls Item's parser and serializer.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

#region Designer generated code
namespace game.schemes {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class Prize : pb::IMessage<Prize> {
    /// <summary>
    /// A single shared parser. Its factory makes an empty Prize, and the library then merges the
    /// input into it, so every parse of a Prize ends in MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<Prize> _parser = new pb::MessageParser<Prize>(() => new Prize());
    /// <summary>
    /// Codec for the repeated items field, built with tag 10. That value is field number 1 shifted
    /// left three bits and combined with wire type 2 (length-delimited): (1 &lt;&lt; 3) | 2 = 10.
    /// WriteTo, CalculateSize and MergeFrom all use this codec, so a change of field number must be
    /// made here and in the case label of MergeFrom.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.schemes.Prize.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.schemes.Prize.Types.Item.Parser);
    /// <summary>
    /// Backing list for Items. Being readonly, the list reference is set only during construction,
    /// and callers change its contents in place through the Items getter. It starts empty, so a
    /// fresh Prize serializes to zero bytes.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.schemes.Prize.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.Prize.Types.Item>();

    /// <summary>
    /// Entry point for decoding Prize bytes, for example with Parser.ParseFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Prize> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position in SchemesReflection's list of message types, so
      // this index depends on the order of declarations there.
      get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[18]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Explicit interface member, so code that holds only an IMessage reaches the same static
      // descriptor.
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves the item list empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Prize() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Prize(Prize other) : this() {
      // RepeatedField.Clone clones each message element. Edits to the copy's items therefore leave
      // the source's items unchanged.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Prize Clone() {
      // Deep copy through the copy constructor; the clone gets its own RepeatedField and its own
      // Item instances.
      return new Prize(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Read-only property: to replace the contents, clear the list and add items rather than
    /// assigning a new list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::game.schemes.Prize.Types.Item> Items {
      // Returns the live list, so changes made through it are seen by WriteTo, Equals and
      // GetHashCode.
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The 'as' cast turns a non-Prize argument into null, which the typed overload reports as
      // unequal.
      return Equals(other as Prize);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Prize other) {
      // A null argument is unequal rather than an error.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Same instance short-circuits before comparing lists.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares the counts, then each pair of items in order with
      // Item.Equals. The same items in a different order therefore make two prizes unequal.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the list's hash, so prizes whose lists are equal by Equals get
      // equal hashes.
      int hash = 1;
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logging and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes each item as its own tag-10 record: the tag, a length prefix, then the item's
      // bytes. An empty list writes nothing.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must match the number of bytes WriteTo produces.
      int size = 0;
      // The list adds up, for each item, one tag byte, the varint length prefix and that item's
      // CalculateSize().
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Prize other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Appends the other prize's items after the existing ones, with no replacement or
      // de-duplication. Merging the same prize in twice leaves each of its items in the list
      // twice.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Holds the current tag, which is the field number shifted left three bits plus the wire
      // type.
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are skipped and not stored, so such fields are absent when this
            // message is written again.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 occurrence carries one item. AddEntriesFrom reads it with the codec and
            // appends it, so items accumulate across repeated tags and across repeated MergeFrom
            // calls.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the Prize message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// A flat record of 32 scalar fields numbered 1 to 32. Every int field defaults to 0 and each
      /// string to empty. Those defaults are what WriteTo leaves out, what GetHashCode skips and
      /// what MergeFrom(Item) will not copy.
      /// </summary>
      public sealed class Item : pb::IMessage<Item> {
        /// <summary>
        /// Shared parser that starts from an empty Item. When used through Prize's codec, it merges
        /// only the length-limited bytes of one entry.
        /// </summary>
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // The descriptor is Prize's first nested type, so Item's descriptor depends on Prize's.
          get { return global::game.schemes.Prize.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>
        /// All fields start at 0 or the empty string.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item(Item other) : this() {
          // Copies all 32 fields one by one. Strings are immutable, so sharing their references
          // still gives an independent copy. Any new field needs a line here, or Clone will
          // silently leave it at its default.
          id_ = other.id_;
          name_ = other.name_;
          goldCoinMax_ = other.goldCoinMax_;
          goldCoinMin_ = other.goldCoinMin_;
          diamondMax_ = other.diamondMax_;
          diamondMin_ = other.diamondMin_;
          goodsId1_ = other.goodsId1_;
          goodsNum1_ = other.goodsNum1_;
          goodsProbability1_ = other.goodsProbability1_;
          bindFlag1_ = other.bindFlag1_;
          goodsId2_ = other.goodsId2_;
          goodsNum2_ = other.goodsNum2_;
          goodsProbability2_ = other.goodsProbability2_;
          bindFlag2_ = other.bindFlag2_;
          goodsId3_ = other.goodsId3_;
          goodsNum3_ = other.goodsNum3_;
          goodsProbability3_ = other.goodsProbability3_;
          bindFlag3_ = other.bindFlag3_;
          goodsId4_ = other.goodsId4_;
          goodsNum4_ = other.goodsNum4_;
          goodsProbability4_ = other.goodsProbability4_;
          bindFlag4_ = other.bindFlag4_;
          goodsId5_ = other.goodsId5_;
          goodsNum5_ = other.goodsNum5_;
          goodsProbability5_ = other.goodsProbability5_;
          bindFlag5_ = other.bindFlag5_;
          description_ = other.description_;
          goodsType1_ = other.goodsType1_;
          goodsType2_ = other.goodsType2_;
          goodsType3_ = other.goodsType3_;
          goodsType4_ = other.goodsType4_;
          goodsType5_ = other.goodsType5_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item Clone() {
          // Every field is an int or an immutable string, so the copy shares no mutable state with
          // the source.
          return new Item(this);
        }

        /// <summary>Field number for the "id" field.</summary>
        public const int IdFieldNumber = 1;
        /// <summary>
        /// Plain int32 field. A value of 0 is the default, and WriteTo does not put it on the wire.
        /// </summary>
        private int id_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Id {
          get { return id_; }
          set {
            id_ = value;
          }
        }

        /// <summary>Field number for the "name" field.</summary>
        public const int NameFieldNumber = 2;
        /// <summary>
        /// Starts as the empty string, so the Length checks elsewhere hold before any assignment.
        /// </summary>
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Name {
          get { return name_; }
          set {
            // CheckNotNull throws ArgumentNullException for null. Together with the "" initializer
            // and the copy constructor, this keeps Name non-null, so the Length checks in
            // GetHashCode, WriteTo, CalculateSize and MergeFrom can read it directly.
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "gold_coin_max" field.</summary>
        public const int GoldCoinMaxFieldNumber = 3;
        /// <summary>
        /// Any int is accepted; no check here ties this value to GoldCoinMin.
        /// </summary>
        private int goldCoinMax_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoldCoinMax {
          get { return goldCoinMax_; }
          set {
            goldCoinMax_ = value;
          }
        }

        /// <summary>Field number for the "gold_coin_min" field.</summary>
        public const int GoldCoinMinFieldNumber = 4;
        /// <summary>
        /// Set independently of GoldCoinMax; this class does no comparison between the two.
        /// </summary>
        private int goldCoinMin_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoldCoinMin {
          get { return goldCoinMin_; }
          set {
            goldCoinMin_ = value;
          }
        }

        /// <summary>Field number for the "diamond_max" field.</summary>
        public const int DiamondMaxFieldNumber = 5;
        /// <summary>
        /// Like the gold-coin pair, DiamondMax and DiamondMin are stored without any ordering check
        /// between them.
        /// </summary>
        private int diamondMax_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int DiamondMax {
          get { return diamondMax_; }
          set {
            diamondMax_ = value;
          }
        }

        /// <summary>Field number for the "diamond_min" field.</summary>
        public const int DiamondMinFieldNumber = 6;
        private int diamondMin_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int DiamondMin {
          get { return diamondMin_; }
          set {
            diamondMin_ = value;
          }
        }

        /// <summary>Field number for the "goods_id1" field.</summary>
        public const int GoodsId1FieldNumber = 7;
        /// <summary>
        /// First of five goods slots. Slot n uses GoodsIdn, GoodsNumn, GoodsProbabilityn and
        /// BindFlagn, with field numbers 7 + 4(n-1) through 10 + 4(n-1); for example, slot 2 spans
        /// 11 to 14. The slot's GoodsTypen sits apart at field 27 + n.
        /// </summary>
        private int goodsId1_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsId1 {
          get { return goodsId1_; }
          set {
            goodsId1_ = value;
          }
        }

        /// <summary>Field number for the "goods_num1" field.</summary>
        public const int GoodsNum1FieldNumber = 8;
        private int goodsNum1_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsNum1 {
          get { return goodsNum1_; }
          set {
            goodsNum1_ = value;
          }
        }

        /// <summary>Field number for the "goods_probability1" field.</summary>
        public const int GoodsProbability1FieldNumber = 9;
        /// <summary>
        /// Stored as a raw int; this class applies no scale or range to it.
        /// </summary>
        private int goodsProbability1_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsProbability1 {
          get { return goodsProbability1_; }
          set {
            goodsProbability1_ = value;
          }
        }

        /// <summary>Field number for the "bind_flag1" field.</summary>
        public const int BindFlag1FieldNumber = 10;
        /// <summary>
        /// Carried as an int32 rather than a bool. Any non-zero value is written, and 0 is omitted
        /// like the other defaults.
        /// </summary>
        private int bindFlag1_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BindFlag1 {
          get { return bindFlag1_; }
          set {
            bindFlag1_ = value;
          }
        }

        /// <summary>Field number for the "goods_id2" field.</summary>
        public const int GoodsId2FieldNumber = 11;
        private int goodsId2_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsId2 {
          get { return goodsId2_; }
          set {
            goodsId2_ = value;
          }
        }

        /// <summary>Field number for the "goods_num2" field.</summary>
        public const int GoodsNum2FieldNumber = 12;
        private int goodsNum2_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsNum2 {
          get { return goodsNum2_; }
          set {
            goodsNum2_ = value;
          }
        }

        /// <summary>Field number for the "goods_probability2" field.</summary>
        public const int GoodsProbability2FieldNumber = 13;
        private int goodsProbability2_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsProbability2 {
          get { return goodsProbability2_; }
          set {
            goodsProbability2_ = value;
          }
        }

        /// <summary>Field number for the "bind_flag2" field.</summary>
        public const int BindFlag2FieldNumber = 14;
        private int bindFlag2_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BindFlag2 {
          get { return bindFlag2_; }
          set {
            bindFlag2_ = value;
          }
        }

        /// <summary>Field number for the "goods_id3" field.</summary>
        public const int GoodsId3FieldNumber = 15;
        /// <summary>
        /// Field 15 is the highest field number whose tag fits in one byte: 15 &lt;&lt; 3 = 120,
        /// which is below 128.
        /// </summary>
        private int goodsId3_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsId3 {
          get { return goodsId3_; }
          set {
            goodsId3_ = value;
          }
        }

        /// <summary>Field number for the "goods_num3" field.</summary>
        public const int GoodsNum3FieldNumber = 16;
        /// <summary>
        /// Field 16 is the first whose tag, 16 &lt;&lt; 3 = 128, needs two varint bytes. This and
        /// every later field costs two tag bytes.
        /// </summary>
        private int goodsNum3_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsNum3 {
          get { return goodsNum3_; }
          set {
            goodsNum3_ = value;
          }
        }

        /// <summary>Field number for the "goods_probability3" field.</summary>
        public const int GoodsProbability3FieldNumber = 17;
        private int goodsProbability3_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsProbability3 {
          get { return goodsProbability3_; }
          set {
            goodsProbability3_ = value;
          }
        }

        /// <summary>Field number for the "bind_flag3" field.</summary>
        public const int BindFlag3FieldNumber = 18;
        private int bindFlag3_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BindFlag3 {
          get { return bindFlag3_; }
          set {
            bindFlag3_ = value;
          }
        }

        /// <summary>Field number for the "goods_id4" field.</summary>
        public const int GoodsId4FieldNumber = 19;
        private int goodsId4_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsId4 {
          get { return goodsId4_; }
          set {
            goodsId4_ = value;
          }
        }

        /// <summary>Field number for the "goods_num4" field.</summary>
        public const int GoodsNum4FieldNumber = 20;
        private int goodsNum4_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsNum4 {
          get { return goodsNum4_; }
          set {
            goodsNum4_ = value;
          }
        }

        /// <summary>Field number for the "goods_probability4" field.</summary>
        public const int GoodsProbability4FieldNumber = 21;
        private int goodsProbability4_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsProbability4 {
          get { return goodsProbability4_; }
          set {
            goodsProbability4_ = value;
          }
        }

        /// <summary>Field number for the "bind_flag4" field.</summary>
        public const int BindFlag4FieldNumber = 22;
        private int bindFlag4_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BindFlag4 {
          get { return bindFlag4_; }
          set {
            bindFlag4_ = value;
          }
        }

        /// <summary>Field number for the "goods_id5" field.</summary>
        public const int GoodsId5FieldNumber = 23;
        /// <summary>
        /// Last goods id slot, at field 23; its count, probability and bind flag follow at 24 to
        /// 26.
        /// </summary>
        private int goodsId5_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsId5 {
          get { return goodsId5_; }
          set {
            goodsId5_ = value;
          }
        }

        /// <summary>Field number for the "goods_num5" field.</summary>
        public const int GoodsNum5FieldNumber = 24;
        private int goodsNum5_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsNum5 {
          get { return goodsNum5_; }
          set {
            goodsNum5_ = value;
          }
        }

        /// <summary>Field number for the "goods_probability5" field.</summary>
        public const int GoodsProbability5FieldNumber = 25;
        private int goodsProbability5_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsProbability5 {
          get { return goodsProbability5_; }
          set {
            goodsProbability5_ = value;
          }
        }

        /// <summary>Field number for the "bind_flag5" field.</summary>
        public const int BindFlag5FieldNumber = 26;
        private int bindFlag5_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BindFlag5 {
          get { return bindFlag5_; }
          set {
            bindFlag5_ = value;
          }
        }

        /// <summary>Field number for the "description" field.</summary>
        public const int DescriptionFieldNumber = 27;
        /// <summary>
        /// Like Name, it defaults to empty and rejects null through its setter. As field 27 with
        /// wire type 2, its tag is (27 &lt;&lt; 3) | 2 = 218.
        /// </summary>
        private string description_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Description {
          get { return description_; }
          set {
            description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "goods_type1" field.</summary>
        public const int GoodsType1FieldNumber = 28;
        /// <summary>
        /// The five goods types come after Description at fields 28 to 32 rather than next to their
        /// slots, so each slot and its type are far apart in wire order.
        /// </summary>
        private int goodsType1_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsType1 {
          get { return goodsType1_; }
          set {
            goodsType1_ = value;
          }
        }

        /// <summary>Field number for the "goods_type2" field.</summary>
        public const int GoodsType2FieldNumber = 29;
        private int goodsType2_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsType2 {
          get { return goodsType2_; }
          set {
            goodsType2_ = value;
          }
        }

        /// <summary>Field number for the "goods_type3" field.</summary>
        public const int GoodsType3FieldNumber = 30;
        private int goodsType3_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsType3 {
          get { return goodsType3_; }
          set {
            goodsType3_ = value;
          }
        }

        /// <summary>Field number for the "goods_type4" field.</summary>
        public const int GoodsType4FieldNumber = 31;
        private int goodsType4_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsType4 {
          get { return goodsType4_; }
          set {
            goodsType4_ = value;
          }
        }

        /// <summary>Field number for the "goods_type5" field.</summary>
        public const int GoodsType5FieldNumber = 32;
        /// <summary>
        /// Field 32, the highest number in this message, gives the largest tag, 256.
        /// </summary>
        private int goodsType5_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int GoodsType5 {
          get { return goodsType5_; }
          set {
            goodsType5_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // A non-Item argument becomes null through 'as' and compares unequal.
          return Equals(other as Item);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Item other) {
          // Null is unequal rather than an error.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Compares every field in field-number order and returns at the first mismatch. The
          // string comparisons use value equality through the != operator.
          if (Id != other.Id) return false;
          if (Name != other.Name) return false;
          if (GoldCoinMax != other.GoldCoinMax) return false;
          if (GoldCoinMin != other.GoldCoinMin) return false;
          if (DiamondMax != other.DiamondMax) return false;
          if (DiamondMin != other.DiamondMin) return false;
          if (GoodsId1 != other.GoodsId1) return false;
          if (GoodsNum1 != other.GoodsNum1) return false;
          if (GoodsProbability1 != other.GoodsProbability1) return false;
          if (BindFlag1 != other.BindFlag1) return false;
          if (GoodsId2 != other.GoodsId2) return false;
          if (GoodsNum2 != other.GoodsNum2) return false;
          if (GoodsProbability2 != other.GoodsProbability2) return false;
          if (BindFlag2 != other.BindFlag2) return false;
          if (GoodsId3 != other.GoodsId3) return false;
          if (GoodsNum3 != other.GoodsNum3) return false;
          if (GoodsProbability3 != other.GoodsProbability3) return false;
          if (BindFlag3 != other.BindFlag3) return false;
          if (GoodsId4 != other.GoodsId4) return false;
          if (GoodsNum4 != other.GoodsNum4) return false;
          if (GoodsProbability4 != other.GoodsProbability4) return false;
          if (BindFlag4 != other.BindFlag4) return false;
          if (GoodsId5 != other.GoodsId5) return false;
          if (GoodsNum5 != other.GoodsNum5) return false;
          if (GoodsProbability5 != other.GoodsProbability5) return false;
          if (BindFlag5 != other.BindFlag5) return false;
          // Compared by content; two empty descriptions are equal.
          if (Description != other.Description) return false;
          if (GoodsType1 != other.GoodsType1) return false;
          if (GoodsType2 != other.GoodsType2) return false;
          if (GoodsType3 != other.GoodsType3) return false;
          if (GoodsType4 != other.GoodsType4) return false;
          if (GoodsType5 != other.GoodsType5) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // Starting value, so an all-default Item hashes to 1.
          int hash = 1;
          // Each non-default field XORs its hash in, and Int32.GetHashCode returns the value
          // itself. For example, Id = 5 and GoodsNum1 = 3 with everything else default gives 1 ^ 5
          // ^ 3 = 7. Default fields are skipped, which matches their omission from the wire.
          if (Id != 0) hash ^= Id.GetHashCode();
          // String hash depends on content; an empty name is skipped like a zero int.
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (GoldCoinMax != 0) hash ^= GoldCoinMax.GetHashCode();
          if (GoldCoinMin != 0) hash ^= GoldCoinMin.GetHashCode();
          if (DiamondMax != 0) hash ^= DiamondMax.GetHashCode();
          if (DiamondMin != 0) hash ^= DiamondMin.GetHashCode();
          if (GoodsId1 != 0) hash ^= GoodsId1.GetHashCode();
          if (GoodsNum1 != 0) hash ^= GoodsNum1.GetHashCode();
          if (GoodsProbability1 != 0) hash ^= GoodsProbability1.GetHashCode();
          if (BindFlag1 != 0) hash ^= BindFlag1.GetHashCode();
          if (GoodsId2 != 0) hash ^= GoodsId2.GetHashCode();
          if (GoodsNum2 != 0) hash ^= GoodsNum2.GetHashCode();
          if (GoodsProbability2 != 0) hash ^= GoodsProbability2.GetHashCode();
          if (BindFlag2 != 0) hash ^= BindFlag2.GetHashCode();
          if (GoodsId3 != 0) hash ^= GoodsId3.GetHashCode();
          if (GoodsNum3 != 0) hash ^= GoodsNum3.GetHashCode();
          if (GoodsProbability3 != 0) hash ^= GoodsProbability3.GetHashCode();
          if (BindFlag3 != 0) hash ^= BindFlag3.GetHashCode();
          if (GoodsId4 != 0) hash ^= GoodsId4.GetHashCode();
          if (GoodsNum4 != 0) hash ^= GoodsNum4.GetHashCode();
          if (GoodsProbability4 != 0) hash ^= GoodsProbability4.GetHashCode();
          if (BindFlag4 != 0) hash ^= BindFlag4.GetHashCode();
          if (GoodsId5 != 0) hash ^= GoodsId5.GetHashCode();
          if (GoodsNum5 != 0) hash ^= GoodsNum5.GetHashCode();
          if (GoodsProbability5 != 0) hash ^= GoodsProbability5.GetHashCode();
          if (BindFlag5 != 0) hash ^= BindFlag5.GetHashCode();
          if (Description.Length != 0) hash ^= Description.GetHashCode();
          if (GoodsType1 != 0) hash ^= GoodsType1.GetHashCode();
          if (GoodsType2 != 0) hash ^= GoodsType2.GetHashCode();
          if (GoodsType3 != 0) hash ^= GoodsType3.GetHashCode();
          if (GoodsType4 != 0) hash ^= GoodsType4.GetHashCode();
          if (GoodsType5 != 0) hash ^= GoodsType5.GetHashCode();
          // Items equal under Equals share every field value, so they reach the same hash.
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          // Renders the fields as JSON text for diagnostics.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Fields are written in field-number order, and only when non-default. Each tag is the
          // precomputed varint of (field << 3) | wire type; Id is field 1 with wire type 0, so its
          // tag is 8.
          if (Id != 0) {
            output.WriteRawTag(8);
            // WriteInt32 encodes a negative value as a ten-byte varint, so a negative Id costs
            // eleven bytes including its tag.
            output.WriteInt32(Id);
          }
          if (Name.Length != 0) {
            // Name is field 2 with wire type 2: (2 << 3) | 2 = 18. WriteString writes the UTF-8
            // byte length before the text.
            output.WriteRawTag(18);
            output.WriteString(Name);
          }
          if (GoldCoinMax != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(GoldCoinMax);
          }
          if (GoldCoinMin != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(GoldCoinMin);
          }
          if (DiamondMax != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(DiamondMax);
          }
          if (DiamondMin != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(DiamondMin);
          }
          if (GoodsId1 != 0) {
            output.WriteRawTag(56);
            output.WriteInt32(GoodsId1);
          }
          if (GoodsNum1 != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(GoodsNum1);
          }
          if (GoodsProbability1 != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(GoodsProbability1);
          }
          if (BindFlag1 != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(BindFlag1);
          }
          if (GoodsId2 != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(GoodsId2);
          }
          if (GoodsNum2 != 0) {
            output.WriteRawTag(96);
            output.WriteInt32(GoodsNum2);
          }
          if (GoodsProbability2 != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(GoodsProbability2);
          }
          if (BindFlag2 != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(BindFlag2);
          }
          if (GoodsId3 != 0) {
            // GoodsId3 is field 15, giving tag 120, the last one-byte tag here.
            output.WriteRawTag(120);
            output.WriteInt32(GoodsId3);
          }
          if (GoodsNum3 != 0) {
            // Tag 128 = 16 << 3 is written as two varint bytes. The first holds the low seven bits
            // (0) with the continuation bit set, giving 128; the second holds the remaining bits,
            // 1.
            output.WriteRawTag(128, 1);
            output.WriteInt32(GoodsNum3);
          }
          if (GoodsProbability3 != 0) {
            output.WriteRawTag(136, 1);
            output.WriteInt32(GoodsProbability3);
          }
          if (BindFlag3 != 0) {
            output.WriteRawTag(144, 1);
            output.WriteInt32(BindFlag3);
          }
          if (GoodsId4 != 0) {
            output.WriteRawTag(152, 1);
            output.WriteInt32(GoodsId4);
          }
          if (GoodsNum4 != 0) {
            output.WriteRawTag(160, 1);
            output.WriteInt32(GoodsNum4);
          }
          if (GoodsProbability4 != 0) {
            output.WriteRawTag(168, 1);
            output.WriteInt32(GoodsProbability4);
          }
          if (BindFlag4 != 0) {
            output.WriteRawTag(176, 1);
            output.WriteInt32(BindFlag4);
          }
          if (GoodsId5 != 0) {
            output.WriteRawTag(184, 1);
            output.WriteInt32(GoodsId5);
          }
          if (GoodsNum5 != 0) {
            output.WriteRawTag(192, 1);
            output.WriteInt32(GoodsNum5);
          }
          if (GoodsProbability5 != 0) {
            output.WriteRawTag(200, 1);
            output.WriteInt32(GoodsProbability5);
          }
          if (BindFlag5 != 0) {
            output.WriteRawTag(208, 1);
            output.WriteInt32(BindFlag5);
          }
          if (Description.Length != 0) {
            // Tag 218 as a varint: the low seven bits are 90, which plus the continuation bit
            // gives 218, then 218 >> 7 = 1 follows.
            output.WriteRawTag(218, 1);
            output.WriteString(Description);
          }
          if (GoodsType1 != 0) {
            // GoodsType1 is field 28: 28 << 3 = 224, written as bytes 224 and 1.
            output.WriteRawTag(224, 1);
            output.WriteInt32(GoodsType1);
          }
          if (GoodsType2 != 0) {
            output.WriteRawTag(232, 1);
            output.WriteInt32(GoodsType2);
          }
          if (GoodsType3 != 0) {
            output.WriteRawTag(240, 1);
            output.WriteInt32(GoodsType3);
          }
          if (GoodsType4 != 0) {
            output.WriteRawTag(248, 1);
            output.WriteInt32(GoodsType4);
          }
          if (GoodsType5 != 0) {
            // GoodsType5 is field 32: 32 << 3 = 256. Its varint bytes are 128 (low bits 0 plus
            // continuation) and 2.
            output.WriteRawTag(128, 2);
            output.WriteInt32(GoodsType5);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Mirrors WriteTo: each non-default field adds its tag length plus its value length. For
          // example, Id = 300 adds 1 + 2 = 3 bytes, since 300 needs two varint bytes.
          int size = 0;
          if (Id != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
          }
          if (Name.Length != 0) {
            // ComputeStringSize counts the length prefix plus the UTF-8 bytes, so Name = "abc"
            // adds 1 + (1 + 3) = 5.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (GoldCoinMax != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoldCoinMax);
          }
          if (GoldCoinMin != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoldCoinMin);
          }
          if (DiamondMax != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(DiamondMax);
          }
          if (DiamondMin != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(DiamondMin);
          }
          if (GoodsId1 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoodsId1);
          }
          if (GoodsNum1 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoodsNum1);
          }
          if (GoodsProbability1 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoodsProbability1);
          }
          if (BindFlag1 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(BindFlag1);
          }
          if (GoodsId2 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoodsId2);
          }
          if (GoodsNum2 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoodsNum2);
          }
          if (GoodsProbability2 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoodsProbability2);
          }
          if (BindFlag2 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(BindFlag2);
          }
          if (GoodsId3 != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GoodsId3);
          }
          if (GoodsNum3 != 0) {
            // The tag size rises to 2 from field 16 on, matching the two-byte WriteRawTag calls in
            // WriteTo.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsNum3);
          }
          if (GoodsProbability3 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsProbability3);
          }
          if (BindFlag3 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(BindFlag3);
          }
          if (GoodsId4 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsId4);
          }
          if (GoodsNum4 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsNum4);
          }
          if (GoodsProbability4 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsProbability4);
          }
          if (BindFlag4 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(BindFlag4);
          }
          if (GoodsId5 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsId5);
          }
          if (GoodsNum5 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsNum5);
          }
          if (GoodsProbability5 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsProbability5);
          }
          if (BindFlag5 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(BindFlag5);
          }
          if (Description.Length != 0) {
            // Description adds two tag bytes plus its length prefix and UTF-8 bytes.
            size += 2 + pb::CodedOutputStream.ComputeStringSize(Description);
          }
          if (GoodsType1 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsType1);
          }
          if (GoodsType2 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsType2);
          }
          if (GoodsType3 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsType3);
          }
          if (GoodsType4 != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsType4);
          }
          if (GoodsType5 != 0) {
            // Field 32's tag, 256, also takes two bytes, so the constant stays 2.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(GoodsType5);
          }
          // This is the byte count WriteTo will emit. The library uses it as the length prefix
          // when the item is written inside a Prize.
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Item other) {
          // A null source is ignored rather than throwing.
          if (other == null) {
            return;
          }
          // Only non-default values overwrite, so a zero or empty source field leaves the target's
          // value in place and a merge cannot reset a field. For example, with target Id 7: source
          // Id 0 leaves 7, and source Id 9 gives 9.
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.Name.Length != 0) {
            // Goes through the Name setter. Its null check passes because the source's Name is
            // non-null.
            Name = other.Name;
          }
          if (other.GoldCoinMax != 0) {
            GoldCoinMax = other.GoldCoinMax;
          }
          if (other.GoldCoinMin != 0) {
            GoldCoinMin = other.GoldCoinMin;
          }
          if (other.DiamondMax != 0) {
            DiamondMax = other.DiamondMax;
          }
          if (other.DiamondMin != 0) {
            DiamondMin = other.DiamondMin;
          }
          if (other.GoodsId1 != 0) {
            GoodsId1 = other.GoodsId1;
          }
          if (other.GoodsNum1 != 0) {
            GoodsNum1 = other.GoodsNum1;
          }
          if (other.GoodsProbability1 != 0) {
            GoodsProbability1 = other.GoodsProbability1;
          }
          if (other.BindFlag1 != 0) {
            BindFlag1 = other.BindFlag1;
          }
          if (other.GoodsId2 != 0) {
            GoodsId2 = other.GoodsId2;
          }
          if (other.GoodsNum2 != 0) {
            GoodsNum2 = other.GoodsNum2;
          }
          if (other.GoodsProbability2 != 0) {
            GoodsProbability2 = other.GoodsProbability2;
          }
          if (other.BindFlag2 != 0) {
            BindFlag2 = other.BindFlag2;
          }
          if (other.GoodsId3 != 0) {
            GoodsId3 = other.GoodsId3;
          }
          if (other.GoodsNum3 != 0) {
            GoodsNum3 = other.GoodsNum3;
          }
          if (other.GoodsProbability3 != 0) {
            GoodsProbability3 = other.GoodsProbability3;
          }
          if (other.BindFlag3 != 0) {
            BindFlag3 = other.BindFlag3;
          }
          if (other.GoodsId4 != 0) {
            GoodsId4 = other.GoodsId4;
          }
          if (other.GoodsNum4 != 0) {
            GoodsNum4 = other.GoodsNum4;
          }
          if (other.GoodsProbability4 != 0) {
            GoodsProbability4 = other.GoodsProbability4;
          }
          if (other.BindFlag4 != 0) {
            BindFlag4 = other.BindFlag4;
          }
          if (other.GoodsId5 != 0) {
            GoodsId5 = other.GoodsId5;
          }
          if (other.GoodsNum5 != 0) {
            GoodsNum5 = other.GoodsNum5;
          }
          if (other.GoodsProbability5 != 0) {
            GoodsProbability5 = other.GoodsProbability5;
          }
          if (other.BindFlag5 != 0) {
            BindFlag5 = other.BindFlag5;
          }
          // Like Name, an empty source description leaves the target's text unchanged.
          if (other.Description.Length != 0) {
            Description = other.Description;
          }
          if (other.GoodsType1 != 0) {
            GoodsType1 = other.GoodsType1;
          }
          if (other.GoodsType2 != 0) {
            GoodsType2 = other.GoodsType2;
          }
          if (other.GoodsType3 != 0) {
            GoodsType3 = other.GoodsType3;
          }
          if (other.GoodsType4 != 0) {
            GoodsType4 = other.GoodsType4;
          }
          if (other.GoodsType5 != 0) {
            GoodsType5 = other.GoodsType5;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads tags until ReadTag returns 0 at the end of the input. For an entry inside a
          // Prize, that is the end of its length-limited bytes.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Unrecognised tags are skipped and not kept. This includes a known field number
                // sent with an unexpected wire type, such as field 1 with wire type 2, whose tag
                // is 10.
                input.SkipLastField();
                break;
              case 8: {
                // A field that appears more than once keeps the last value read. A zero read from
                // the wire replaces an earlier value here, unlike in MergeFrom(Item).
                Id = input.ReadInt32();
                break;
              }
              case 18: {
                // ReadString decodes a length-prefixed UTF-8 string and stores it through the Name
                // setter.
                Name = input.ReadString();
                break;
              }
              case 24: {
                GoldCoinMax = input.ReadInt32();
                break;
              }
              case 32: {
                GoldCoinMin = input.ReadInt32();
                break;
              }
              case 40: {
                DiamondMax = input.ReadInt32();
                break;
              }
              case 48: {
                DiamondMin = input.ReadInt32();
                break;
              }
              case 56: {
                GoodsId1 = input.ReadInt32();
                break;
              }
              case 64: {
                GoodsNum1 = input.ReadInt32();
                break;
              }
              case 72: {
                GoodsProbability1 = input.ReadInt32();
                break;
              }
              case 80: {
                BindFlag1 = input.ReadInt32();
                break;
              }
              case 88: {
                GoodsId2 = input.ReadInt32();
                break;
              }
              case 96: {
                GoodsNum2 = input.ReadInt32();
                break;
              }
              case 104: {
                GoodsProbability2 = input.ReadInt32();
                break;
              }
              case 112: {
                BindFlag2 = input.ReadInt32();
                break;
              }
              case 120: {
                GoodsId3 = input.ReadInt32();
                break;
              }
              // Case 128 matches the two-byte tag, because ReadTag returns the decoded varint
              // value rather than the raw bytes.
              case 128: {
                GoodsNum3 = input.ReadInt32();
                break;
              }
              case 136: {
                GoodsProbability3 = input.ReadInt32();
                break;
              }
              case 144: {
                BindFlag3 = input.ReadInt32();
                break;
              }
              case 152: {
                GoodsId4 = input.ReadInt32();
                break;
              }
              case 160: {
                GoodsNum4 = input.ReadInt32();
                break;
              }
              case 168: {
                GoodsProbability4 = input.ReadInt32();
                break;
              }
              case 176: {
                BindFlag4 = input.ReadInt32();
                break;
              }
              case 184: {
                GoodsId5 = input.ReadInt32();
                break;
              }
              case 192: {
                GoodsNum5 = input.ReadInt32();
                break;
              }
              case 200: {
                GoodsProbability5 = input.ReadInt32();
                break;
              }
              case 208: {
                BindFlag5 = input.ReadInt32();
                break;
              }
              // Field 27 with wire type 2: (27 << 3) | 2 = 218.
              case 218: {
                Description = input.ReadString();
                break;
              }
              // From here on, each case maps one goods type: field 28 gives 224, and each later
              // field adds 8.
              case 224: {
                GoodsType1 = input.ReadInt32();
                break;
              }
              case 232: {
                GoodsType2 = input.ReadInt32();
                break;
              }
              case 240: {
                GoodsType3 = input.ReadInt32();
                break;
              }
              case 248: {
                GoodsType4 = input.ReadInt32();
                break;
              }
              // Field 32 with wire type 0: 32 << 3 = 256, the decoded value of the bytes 128 and 2
              // that WriteTo emits.
              case 256: {
                GoodsType5 = input.ReadInt32();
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
