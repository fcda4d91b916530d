/*
 * Defines a protocol buffers message holding a list of answer items, where each item is a flat
 * record of int32 and string fields, together with the binary read, write, size, merge, clone,
 * equality and hash members that the Google.Protobuf runtime uses through IMessage. Parsing starts
 * at a static Parser, which creates an empty instance and fills it through
 * MergeFrom(CodedInputStream). For each item entry, the outer message hands off to the shared
 * field codec, which in turn runs Item's own MergeFrom. When writing, the size that CalculateSize
 * reports must match the bytes that WriteTo emits, because each nested item is written with that
 * size as its length prefix. Fields holding their default value (zero or an empty string) are
 * never written, counted or merged, so a default value looks exactly like an absent field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace game.schemes {
  /// <summary>
  ///
  ///作答信息
  ///
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class AnswerInfo : pb::IMessage<AnswerInfo>
  {
    /// <summary>
    /// Shared parser whose factory hands back a fresh empty AnswerInfo, and the parser then merges
    /// the incoming bytes into that instance.
    /// </summary>
    private static readonly pb::MessageParser<AnswerInfo> _parser = new pb::MessageParser<AnswerInfo>(() => new AnswerInfo());
    /// <summary>Field number for the "Items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Codec for the Items entries, keyed on tag 10, which is field 1 with wire type 2
    /// (length-delimited): (1 &lt;&lt; 3) | 2 = 10. Each item goes out as the tag, then its byte
    /// length, then the item's own fields, and comes back in through Item.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.schemes.AnswerInfo.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.schemes.AnswerInfo.Types.Item.Parser);
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AnswerInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's schema description by position in the shared reflection data, so
      // the index has to stay in step with where this message sits in
      // SchemesReflection.Descriptor.MessageTypes.
      get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[36]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// The list is created once here and is never null, and Items has no setter, so callers change
    /// the contents in place instead of replacing the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.schemes.AnswerInfo.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.AnswerInfo.Types.Item>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AnswerInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AnswerInfo(AnswerInfo other) : this() {
      // RepeatedField.Clone clones each element that supports deep cloning, and Item does, so the
      // copy owns separate Item objects and editing one side leaves the other unchanged.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AnswerInfo Clone() {
      return new AnswerInfo(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::game.schemes.AnswerInfo.Types.Item> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Anything that is not an AnswerInfo turns into null through the cast and therefore compares
      // as not equal.
      return Equals(other as AnswerInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AnswerInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The list comparison needs the same count and each pair of items equal in the same order,
      // using Item.Equals field by field, so reordering the items makes two messages unequal.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and xors in the list's hash, so two messages that are equal under Equals
      // also produce the same hash.
      int hash = 1;
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the JSON form of the message for logs and debugging. It is not meant as a stable
      // format for storage.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each item becomes one tag-10 entry; when the list is empty, nothing is written.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Adds up the tag, length prefix and body size of every item, which is exactly the count of
      // bytes WriteTo produces for the list.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AnswerInfo other) {
      // Merging from null does nothing and throws nothing.
      if (other == null) {
        return;
      }
      // Appends the other message's items after the ones already here, without replacing or
      // removing duplicates, so merging the same message twice doubles its entries.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once the input or the current length limit runs out, and that ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag other than 10 is skipped, so input carrying extra fields still parses; those
            // fields are not kept, though, and will not appear again when the message is written.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 entry read adds one more item, so entries spread across the input build
            // up in the order they were read.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the AnswerInfo message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// One answer record. Its 19 fields are numbered 1 to 19, and it is serialized in
      /// field-number order with default values left out.
      /// </summary>
      public sealed class Item : pb::IMessage<Item>
      {
        /// <summary>
        /// Factory for the shared parser, also used by the outer codec; each item it reads starts
        /// out with every field at its default.
        /// </summary>
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // This type is the first nested message declared inside AnswerInfo's schema description.
          get { return global::game.schemes.AnswerInfo.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        /// <summary>Field number for the "SectionID" field.</summary>
        public const int SectionIDFieldNumber = 1;
        /// <summary>
        /// The int32 fields start at 0, and the same 0 also stands for "not set" when writing,
        /// merging and hashing.
        /// </summary>
        private int sectionID_;

        /// <summary>Field number for the "QuesID" field.</summary>
        public const int QuesIDFieldNumber = 2;
        private int quesID_;

        /// <summary>Field number for the "AnswerType" field.</summary>
        public const int AnswerTypeFieldNumber = 3;
        private int answerType_;

        /// <summary>Field number for the "LayoutType" field.</summary>
        public const int LayoutTypeFieldNumber = 4;
        private int layoutType_;

        /// <summary>Field number for the "Title" field.</summary>
        public const int TitleFieldNumber = 5;
        /// <summary>
        /// Every string field starts as the empty string rather than null, and its setter refuses
        /// null, so the Length checks further down never run into a null.
        /// </summary>
        private string title_ = "";

        /// <summary>Field number for the "BGID" field.</summary>
        public const int BGIDFieldNumber = 6;
        private int bGID_;

        /// <summary>Field number for the "QuesName" field.</summary>
        public const int QuesNameFieldNumber = 7;
        private string quesName_ = "";

        /// <summary>Field number for the "AnswerCount" field.</summary>
        public const int AnswerCountFieldNumber = 8;
        private int answerCount_;

        /// <summary>Field number for the "AnswerImgName" field.</summary>
        public const int AnswerImgNameFieldNumber = 9;
        private string answerImgName_ = "";

        /// <summary>Field number for the "RightAnswer" field.</summary>
        public const int RightAnswerFieldNumber = 10;
        private string rightAnswer_ = "";

        /// <summary>Field number for the "BlankCount" field.</summary>
        public const int BlankCountFieldNumber = 11;
        private int blankCount_;

        /// <summary>Field number for the "BlankImgID" field.</summary>
        public const int BlankImgIDFieldNumber = 12;
        private string blankImgID_ = "";

        /// <summary>Field number for the "RightBlank" field.</summary>
        public const int RightBlankFieldNumber = 13;
        private string rightBlank_ = "";

        /// <summary>Field number for the "QuesAudioID" field.</summary>
        public const int QuesAudioIDFieldNumber = 14;
        private int quesAudioID_;

        /// <summary>Field number for the "WrongCount" field.</summary>
        public const int WrongCountFieldNumber = 15;
        private int wrongCount_;

        /// <summary>Field number for the "WaitTime" field.</summary>
        public const int WaitTimeFieldNumber = 16;
        private int waitTime_;

        /// <summary>Field number for the "HelpAnimID" field.</summary>
        public const int HelpAnimIDFieldNumber = 17;
        private int helpAnimID_;

        /// <summary>Field number for the "ShortAnimID" field.</summary>
        public const int ShortAnimIDFieldNumber = 18;
        private int shortAnimID_;

        /// <summary>Field number for the "AnswerAudioID" field.</summary>
        public const int AnswerAudioIDFieldNumber = 19;
        private int answerAudioID_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item(Item other) : this() {
          // Copies all 19 fields one by one; strings can be shared because they are immutable. A
          // new field has to be added here and also in Equals, GetHashCode, WriteTo, CalculateSize
          // and both MergeFrom methods, or it will be lost silently in that operation.
          sectionID_ = other.sectionID_;
          quesID_ = other.quesID_;
          answerType_ = other.answerType_;
          layoutType_ = other.layoutType_;
          title_ = other.title_;
          bGID_ = other.bGID_;
          quesName_ = other.quesName_;
          answerCount_ = other.answerCount_;
          answerImgName_ = other.answerImgName_;
          rightAnswer_ = other.rightAnswer_;
          blankCount_ = other.blankCount_;
          blankImgID_ = other.blankImgID_;
          rightBlank_ = other.rightBlank_;
          quesAudioID_ = other.quesAudioID_;
          wrongCount_ = other.wrongCount_;
          waitTime_ = other.waitTime_;
          helpAnimID_ = other.helpAnimID_;
          shortAnimID_ = other.shortAnimID_;
          answerAudioID_ = other.answerAudioID_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item Clone() {
          // Every field is a value type or an immutable string, so this copy is fully independent
          // of the source.
          return new Item(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SectionID {
          get { return sectionID_; }
          set {
            sectionID_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int QuesID {
          get { return quesID_; }
          set {
            quesID_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AnswerType {
          get { return answerType_; }
          set {
            answerType_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int LayoutType {
          get { return layoutType_; }
          set {
            layoutType_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Title {
          get { return title_; }
          set {
            // CheckNotNull throws ArgumentNullException for null, which keeps the never-null rule
            // in place for this string field.
            title_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BGID {
          get { return bGID_; }
          set {
            bGID_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string QuesName {
          get { return quesName_; }
          set {
            quesName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AnswerCount {
          get { return answerCount_; }
          set {
            answerCount_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string AnswerImgName {
          get { return answerImgName_; }
          set {
            answerImgName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string RightAnswer {
          get { return rightAnswer_; }
          set {
            rightAnswer_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int BlankCount {
          get { return blankCount_; }
          set {
            blankCount_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string BlankImgID {
          get { return blankImgID_; }
          set {
            blankImgID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string RightBlank {
          get { return rightBlank_; }
          set {
            rightBlank_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int QuesAudioID {
          get { return quesAudioID_; }
          set {
            quesAudioID_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WrongCount {
          get { return wrongCount_; }
          set {
            wrongCount_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int WaitTime {
          get { return waitTime_; }
          set {
            waitTime_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int HelpAnimID {
          get { return helpAnimID_; }
          set {
            helpAnimID_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ShortAnimID {
          get { return shortAnimID_; }
          set {
            shortAnimID_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int AnswerAudioID {
          get { return answerAudioID_; }
          set {
            answerAudioID_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // An object of any other type becomes null through the cast and compares as not equal.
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
          // Checks the fields in field-number order and stops at the first difference; strings are
          // compared by value with ordinal string equality.
          if (SectionID != other.SectionID) return false;
          if (QuesID != other.QuesID) return false;
          if (AnswerType != other.AnswerType) return false;
          if (LayoutType != other.LayoutType) return false;
          if (Title != other.Title) return false;
          if (BGID != other.BGID) return false;
          if (QuesName != other.QuesName) return false;
          if (AnswerCount != other.AnswerCount) return false;
          if (AnswerImgName != other.AnswerImgName) return false;
          if (RightAnswer != other.RightAnswer) return false;
          if (BlankCount != other.BlankCount) return false;
          if (BlankImgID != other.BlankImgID) return false;
          if (RightBlank != other.RightBlank) return false;
          if (QuesAudioID != other.QuesAudioID) return false;
          if (WrongCount != other.WrongCount) return false;
          if (WaitTime != other.WaitTime) return false;
          if (HelpAnimID != other.HelpAnimID) return false;
          if (ShortAnimID != other.ShortAnimID) return false;
          if (AnswerAudioID != other.AnswerAudioID) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          int hash = 1;
          // Only non-default fields are xored in, so an item with all defaults hashes to 1. With
          // only SectionID = 3 set, the hash is 1 ^ 3 = 2, because an int hashes to itself.
          if (SectionID != 0) hash ^= SectionID.GetHashCode();
          if (QuesID != 0) hash ^= QuesID.GetHashCode();
          if (AnswerType != 0) hash ^= AnswerType.GetHashCode();
          if (LayoutType != 0) hash ^= LayoutType.GetHashCode();
          if (Title.Length != 0) hash ^= Title.GetHashCode();
          if (BGID != 0) hash ^= BGID.GetHashCode();
          if (QuesName.Length != 0) hash ^= QuesName.GetHashCode();
          if (AnswerCount != 0) hash ^= AnswerCount.GetHashCode();
          if (AnswerImgName.Length != 0) hash ^= AnswerImgName.GetHashCode();
          if (RightAnswer.Length != 0) hash ^= RightAnswer.GetHashCode();
          if (BlankCount != 0) hash ^= BlankCount.GetHashCode();
          if (BlankImgID.Length != 0) hash ^= BlankImgID.GetHashCode();
          if (RightBlank.Length != 0) hash ^= RightBlank.GetHashCode();
          if (QuesAudioID != 0) hash ^= QuesAudioID.GetHashCode();
          if (WrongCount != 0) hash ^= WrongCount.GetHashCode();
          if (WaitTime != 0) hash ^= WaitTime.GetHashCode();
          if (HelpAnimID != 0) hash ^= HelpAnimID.GetHashCode();
          if (ShortAnimID != 0) hash ^= ShortAnimID.GetHashCode();
          if (AnswerAudioID != 0) hash ^= AnswerAudioID.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Tag 8 is field 1 with wire type 0 (varint): (1 << 3) | 0 = 8. The other int tags up to
          // field 15 follow the same rule, for example field 2 gives 16 and field 15 gives 120.
          if (SectionID != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(SectionID);
          }
          if (QuesID != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(QuesID);
          }
          if (AnswerType != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(AnswerType);
          }
          if (LayoutType != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(LayoutType);
          }
          if (Title.Length != 0) {
            // Tag 42 is field 5 with wire type 2: (5 << 3) | 2 = 42, and it is followed by the
            // length prefix and the UTF-8 bytes of the string.
            output.WriteRawTag(42);
            output.WriteString(Title);
          }
          if (BGID != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(BGID);
          }
          if (QuesName.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(QuesName);
          }
          if (AnswerCount != 0) {
            output.WriteRawTag(64);
            output.WriteInt32(AnswerCount);
          }
          if (AnswerImgName.Length != 0) {
            output.WriteRawTag(74);
            output.WriteString(AnswerImgName);
          }
          if (RightAnswer.Length != 0) {
            output.WriteRawTag(82);
            output.WriteString(RightAnswer);
          }
          if (BlankCount != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(BlankCount);
          }
          if (BlankImgID.Length != 0) {
            output.WriteRawTag(98);
            output.WriteString(BlankImgID);
          }
          if (RightBlank.Length != 0) {
            output.WriteRawTag(106);
            output.WriteString(RightBlank);
          }
          if (QuesAudioID != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(QuesAudioID);
          }
          if (WrongCount != 0) {
            output.WriteRawTag(120);
            output.WriteInt32(WrongCount);
          }
          if (WaitTime != 0) {
            // Field 16 gives tag 16 << 3 = 128, which is above 127 and so needs two varint bytes,
            // 128 then 1; fields 17 to 19 give 136, 144 and 152, each also written in two bytes.
            output.WriteRawTag(128, 1);
            output.WriteInt32(WaitTime);
          }
          if (HelpAnimID != 0) {
            output.WriteRawTag(136, 1);
            output.WriteInt32(HelpAnimID);
          }
          if (ShortAnimID != 0) {
            output.WriteRawTag(144, 1);
            output.WriteInt32(ShortAnimID);
          }
          if (AnswerAudioID != 0) {
            output.WriteRawTag(152, 1);
            output.WriteInt32(AnswerAudioID);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          int size = 0;
          if (SectionID != 0) {
            // One tag byte plus the varint size of the value; for example SectionID = 300 costs 1
            // + 2 = 3 bytes, and any negative value takes a 10-byte varint, so it costs 11.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SectionID);
          }
          if (QuesID != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(QuesID);
          }
          if (AnswerType != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AnswerType);
          }
          if (LayoutType != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(LayoutType);
          }
          if (Title.Length != 0) {
            // ComputeStringSize counts the length prefix and the UTF-8 bytes together, so Title =
            // "ab" costs 1 + 1 + 2 = 4 bytes.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Title);
          }
          if (BGID != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(BGID);
          }
          if (QuesName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(QuesName);
          }
          if (AnswerCount != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AnswerCount);
          }
          if (AnswerImgName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(AnswerImgName);
          }
          if (RightAnswer.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(RightAnswer);
          }
          if (BlankCount != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(BlankCount);
          }
          if (BlankImgID.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(BlankImgID);
          }
          if (RightBlank.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(RightBlank);
          }
          if (QuesAudioID != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(QuesAudioID);
          }
          if (WrongCount != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(WrongCount);
          }
          if (WaitTime != 0) {
            // Fields 16 to 19 add 2 instead of 1 because their tags take two bytes, as in WriteTo.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(WaitTime);
          }
          if (HelpAnimID != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(HelpAnimID);
          }
          if (ShortAnimID != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(ShortAnimID);
          }
          if (AnswerAudioID != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(AnswerAudioID);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Item other) {
          // Merging from null leaves this item unchanged.
          if (other == null) {
            return;
          }
          // A field is copied only when the other item's value differs from its default, so a
          // merge can overwrite a field but can never reset it to 0 or the empty string.
          if (other.SectionID != 0) {
            SectionID = other.SectionID;
          }
          if (other.QuesID != 0) {
            QuesID = other.QuesID;
          }
          if (other.AnswerType != 0) {
            AnswerType = other.AnswerType;
          }
          if (other.LayoutType != 0) {
            LayoutType = other.LayoutType;
          }
          if (other.Title.Length != 0) {
            Title = other.Title;
          }
          if (other.BGID != 0) {
            BGID = other.BGID;
          }
          if (other.QuesName.Length != 0) {
            QuesName = other.QuesName;
          }
          if (other.AnswerCount != 0) {
            AnswerCount = other.AnswerCount;
          }
          if (other.AnswerImgName.Length != 0) {
            AnswerImgName = other.AnswerImgName;
          }
          if (other.RightAnswer.Length != 0) {
            RightAnswer = other.RightAnswer;
          }
          if (other.BlankCount != 0) {
            BlankCount = other.BlankCount;
          }
          if (other.BlankImgID.Length != 0) {
            BlankImgID = other.BlankImgID;
          }
          if (other.RightBlank.Length != 0) {
            RightBlank = other.RightBlank;
          }
          if (other.QuesAudioID != 0) {
            QuesAudioID = other.QuesAudioID;
          }
          if (other.WrongCount != 0) {
            WrongCount = other.WrongCount;
          }
          if (other.WaitTime != 0) {
            WaitTime = other.WaitTime;
          }
          if (other.HelpAnimID != 0) {
            HelpAnimID = other.HelpAnimID;
          }
          if (other.ShortAnimID != 0) {
            ShortAnimID = other.ShortAnimID;
          }
          if (other.AnswerAudioID != 0) {
            AnswerAudioID = other.AnswerAudioID;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads tags until ReadTag returns 0 at the end of this item's bytes.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Tags that do not match any of the 19 fields, or that match a field number but
                // carry an unexpected wire type, are skipped and their values dropped.
                input.SkipLastField();
                break;
              case 8: {
                // When the same field shows up more than once, each read overwrites the previous
                // one, so the last value wins.
                SectionID = input.ReadInt32();
                break;
              }
              case 16: {
                QuesID = input.ReadInt32();
                break;
              }
              case 24: {
                AnswerType = input.ReadInt32();
                break;
              }
              case 32: {
                LayoutType = input.ReadInt32();
                break;
              }
              case 42: {
                // ReadString decodes a length-prefixed UTF-8 string; the setter then applies the
                // not-null check, which the result always passes.
                Title = input.ReadString();
                break;
              }
              case 48: {
                BGID = input.ReadInt32();
                break;
              }
              case 58: {
                QuesName = input.ReadString();
                break;
              }
              case 64: {
                AnswerCount = input.ReadInt32();
                break;
              }
              case 74: {
                AnswerImgName = input.ReadString();
                break;
              }
              case 82: {
                RightAnswer = input.ReadString();
                break;
              }
              case 88: {
                BlankCount = input.ReadInt32();
                break;
              }
              case 98: {
                BlankImgID = input.ReadString();
                break;
              }
              case 106: {
                RightBlank = input.ReadString();
                break;
              }
              case 112: {
                QuesAudioID = input.ReadInt32();
                break;
              }
              case 120: {
                WrongCount = input.ReadInt32();
                break;
              }
              case 128: {
                // ReadTag gives back the decoded tag number, so the two bytes 128 and 1 written
                // for field 16 come in here as the single value 128.
                WaitTime = input.ReadInt32();
                break;
              }
              case 136: {
                HelpAnimID = input.ReadInt32();
                break;
              }
              case 144: {
                ShortAnimID = input.ReadInt32();
                break;
              }
              case 152: {
                AnswerAudioID = input.ReadInt32();
                break;
              }
            }
          }
        }

      }

    }
    #endregion

  }

}

#endregion Messages

#endregion Designer generated code
