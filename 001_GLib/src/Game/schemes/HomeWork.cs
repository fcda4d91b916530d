/*
 * Holds a list of Item records, each a flat set of integer and string settings, and converts that
 * list to and from the protobuf binary wire format. Reading goes through Parser or
 * MergeFrom(CodedInputStream): HomeWork hands each field-1 record to the shared codec, and the
 * codec builds an Item and fills it through Item.MergeFrom. Writing takes the same route in
 * reverse through WriteTo, and CalculateSize must report exactly the bytes WriteTo emits. Fields
 * left at zero or the empty string count as unset: they are not written, hashed or merged, so a
 * maintainer cannot tell an explicit 0 from a missing value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.schemes {

  /// <summary>
  /// Message with one repeated field; all of its state is the items_ list, which is shared by
  /// equality, hashing, cloning, merging and both wire directions.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class HomeWork : pb::IMessage<HomeWork>
      , pb::IDeepCloneable<HomeWork> {
    /// <summary>
    /// The parser's factory makes an empty HomeWork, and the parser then fills it from the input
    /// through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<HomeWork> _parser = new pb::MessageParser<HomeWork>(() => new HomeWork());
    /// <summary>
    /// Tag 10 is (field 1 &lt;&lt; 3) | wire type 2, meaning length-delimited; it must agree with
    /// case 10 in MergeFrom, or items written here would be skipped as unknown on reading.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.schemes.HomeWork.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.schemes.HomeWork.Types.Item.Parser);
    /// <summary>
    /// The list is created once and Items hands out this same instance, so callers change its
    /// contents in place; the field is readonly but the copy constructor may still replace it
    /// because it runs as a constructor.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.schemes.HomeWork.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.HomeWork.Types.Item>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<HomeWork> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Finds the reflection descriptor by position 41 in SchemesReflection's message list, so
      // that index must point at this message's entry; Item's descriptor is read from this one's
      // nested types, so a wrong index here breaks both.
      get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[41]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public HomeWork() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public HomeWork(HomeWork other) : this() {
      // RepeatedField.Clone deep-clones message elements, so editing an item in the copy does not
      // alter the source's items.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public HomeWork Clone() {
      return new HomeWork(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::game.schemes.HomeWork.Types.Item> Items {
      // There is no setter; to replace the contents, use Clear and Add on the returned list.
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      // The 'as' cast yields null for any other type, and the typed Equals then returns false.
      return Equals(other as HomeWork);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(HomeWork other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField compares element by element in order, so two lists with the same items in a
      // different order are not equal.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Xor with the list's content hash keeps the hash consistent with the order-sensitive Equals
      // above.
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Produces the JSON form for logging and debugging; it is not the wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each item is written as tag 10, a length prefix and the item's own bytes; an empty list
      // writes nothing at all.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Must match WriteTo byte for byte, because buffers and length prefixes are sized from this
      // value before writing.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(HomeWork other) {
      // Merging from null leaves this message unchanged rather than throwing.
      if (other == null) {
        return;
      }
      // Appends the other message's items after the existing ones and does not replace them, so
      // merging the same source twice leaves each item in the list twice.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Fields with unknown tags are read past and discarded, so writing the message out
            // again does not reproduce them.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 occurrence holds one length-delimited Item that is parsed and appended,
            // so repeated occurrences add up rather than overwrite.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the HomeWork message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// One record of eighteen scalar fields: fourteen int32 values and four strings, numbered 1
      /// to 18 in declaration order.
      /// </summary>
      public sealed class Item : pb::IMessage<Item>
          , pb::IDeepCloneable<Item> {
        /// <summary>
        /// The factory creates an empty Item that the parser then fills through
        /// MergeFrom(CodedInputStream); the HomeWork codec uses this parser for each item.
        /// </summary>
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
        /// <summary>
        /// Integers start at 0 and strings at ""; every method below treats these defaults as
        /// unset.
        /// </summary>
        private int id_;
        private int animationId_;
        private int answerType_;
        private int answerTime_;
        private string badVoiceId_ = "";
        private string centerVoiceId_ = "";
        private string excellentVoiceId_ = "";
        private string jobAssociatedWord_ = "";
        private int associatedJudge_;
        private int guidAnceImgId_;
        private int guidAnceVoiceId_;
        private int promoptTime_;
        private int minRecordTime_;
        private int autoSubmitTime_;
        private int autoDiscussTime_;
        private string waitTime_ = "";
        private int estimatedTime_;
        private int nextLinkTime_;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Item's descriptor is the first nested type of HomeWork's descriptor, so it depends on
          // the index used there.
          get { return global::game.schemes.HomeWork.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item(Item other) : this() {
          // Every field is a value type or an immutable string, so assigning each one gives an
          // independent copy.
          id_ = other.id_;
          animationId_ = other.animationId_;
          answerType_ = other.answerType_;
          answerTime_ = other.answerTime_;
          badVoiceId_ = other.badVoiceId_;
          centerVoiceId_ = other.centerVoiceId_;
          excellentVoiceId_ = other.excellentVoiceId_;
          jobAssociatedWord_ = other.jobAssociatedWord_;
          associatedJudge_ = other.associatedJudge_;
          guidAnceImgId_ = other.guidAnceImgId_;
          guidAnceVoiceId_ = other.guidAnceVoiceId_;
          promoptTime_ = other.promoptTime_;
          minRecordTime_ = other.minRecordTime_;
          autoSubmitTime_ = other.autoSubmitTime_;
          autoDiscussTime_ = other.autoDiscussTime_;
          waitTime_ = other.waitTime_;
          estimatedTime_ = other.estimatedTime_;
          nextLinkTime_ = other.nextLinkTime_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item Clone() {
          return new Item(this);
        }

        /// <summary>Field number for the "id" field.</summary>
        public const int IdFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Id {
          get { return id_; }
          set {
            // No range check is made; any int, including a negative one, is stored as given.
            id_ = value;
          }
        }

        /// <summary>Field number for the "animationId" field.</summary>
        public const int AnimationIdFieldNumber = 2;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int AnimationId {
          get { return animationId_; }
          set {
            animationId_ = value;
          }
        }

        /// <summary>Field number for the "answerType" field.</summary>
        public const int AnswerTypeFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int AnswerType {
          get { return answerType_; }
          set {
            answerType_ = value;
          }
        }

        /// <summary>Field number for the "answerTime" field.</summary>
        public const int AnswerTimeFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int AnswerTime {
          get { return answerTime_; }
          set {
            answerTime_ = value;
          }
        }

        /// <summary>Field number for the "badVoiceId" field.</summary>
        public const int BadVoiceIdFieldNumber = 5;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string BadVoiceId {
          get { return badVoiceId_; }
          set {
            // CheckNotNull throws ArgumentNullException for null, so these string fields are never
            // null; the empty string is allowed and means unset.
            badVoiceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "centerVoiceId" field.</summary>
        public const int CenterVoiceIdFieldNumber = 6;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string CenterVoiceId {
          get { return centerVoiceId_; }
          set {
            centerVoiceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "excellentVoiceId" field.</summary>
        public const int ExcellentVoiceIdFieldNumber = 7;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ExcellentVoiceId {
          get { return excellentVoiceId_; }
          set {
            excellentVoiceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "jobAssociatedWord" field.</summary>
        public const int JobAssociatedWordFieldNumber = 8;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string JobAssociatedWord {
          get { return jobAssociatedWord_; }
          set {
            jobAssociatedWord_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "associatedJudge" field.</summary>
        public const int AssociatedJudgeFieldNumber = 9;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int AssociatedJudge {
          get { return associatedJudge_; }
          set {
            associatedJudge_ = value;
          }
        }

        /// <summary>Field number for the "guidAnceImgId" field.</summary>
        public const int GuidAnceImgIdFieldNumber = 10;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int GuidAnceImgId {
          get { return guidAnceImgId_; }
          set {
            guidAnceImgId_ = value;
          }
        }

        /// <summary>Field number for the "guidAnceVoiceId" field.</summary>
        public const int GuidAnceVoiceIdFieldNumber = 11;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int GuidAnceVoiceId {
          get { return guidAnceVoiceId_; }
          set {
            guidAnceVoiceId_ = value;
          }
        }

        /// <summary>Field number for the "promoptTime" field.</summary>
        public const int PromoptTimeFieldNumber = 12;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int PromoptTime {
          get { return promoptTime_; }
          set {
            promoptTime_ = value;
          }
        }

        /// <summary>Field number for the "minRecordTime" field.</summary>
        public const int MinRecordTimeFieldNumber = 13;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int MinRecordTime {
          get { return minRecordTime_; }
          set {
            minRecordTime_ = value;
          }
        }

        /// <summary>Field number for the "autoSubmitTime" field.</summary>
        public const int AutoSubmitTimeFieldNumber = 14;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int AutoSubmitTime {
          get { return autoSubmitTime_; }
          set {
            autoSubmitTime_ = value;
          }
        }

        /// <summary>Field number for the "autoDiscussTime" field.</summary>
        public const int AutoDiscussTimeFieldNumber = 15;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int AutoDiscussTime {
          get { return autoDiscussTime_; }
          set {
            autoDiscussTime_ = value;
          }
        }

        /// <summary>Field number for the "waitTime" field.</summary>
        public const int WaitTimeFieldNumber = 16;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WaitTime {
          get { return waitTime_; }
          set {
            // Unlike the other time fields, WaitTime is a string, so it goes through the null
            // check and is written as length-delimited data.
            waitTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "estimatedTime" field.</summary>
        public const int EstimatedTimeFieldNumber = 17;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int EstimatedTime {
          get { return estimatedTime_; }
          set {
            estimatedTime_ = value;
          }
        }

        /// <summary>Field number for the "nextLinkTime" field.</summary>
        public const int NextLinkTimeFieldNumber = 18;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int NextLinkTime {
          get { return nextLinkTime_; }
          set {
            nextLinkTime_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          // A non-Item argument becomes null through the cast and compares unequal.
          return Equals(other as Item);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(Item other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // All eighteen fields are compared; the string comparisons with != are ordinal and
          // case-sensitive.
          if (Id != other.Id) return false;
          if (AnimationId != other.AnimationId) return false;
          if (AnswerType != other.AnswerType) return false;
          if (AnswerTime != other.AnswerTime) return false;
          if (BadVoiceId != other.BadVoiceId) return false;
          if (CenterVoiceId != other.CenterVoiceId) return false;
          if (ExcellentVoiceId != other.ExcellentVoiceId) return false;
          if (JobAssociatedWord != other.JobAssociatedWord) return false;
          if (AssociatedJudge != other.AssociatedJudge) return false;
          if (GuidAnceImgId != other.GuidAnceImgId) return false;
          if (GuidAnceVoiceId != other.GuidAnceVoiceId) return false;
          if (PromoptTime != other.PromoptTime) return false;
          if (MinRecordTime != other.MinRecordTime) return false;
          if (AutoSubmitTime != other.AutoSubmitTime) return false;
          if (AutoDiscussTime != other.AutoDiscussTime) return false;
          if (WaitTime != other.WaitTime) return false;
          if (EstimatedTime != other.EstimatedTime) return false;
          if (NextLinkTime != other.NextLinkTime) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // Default values are skipped; for the ints this changes nothing because 0 hashes to 0,
          // but "" has a nonzero hash and would otherwise alter the result, while equal items
          // still hash alike.
          if (Id != 0) hash ^= Id.GetHashCode();
          if (AnimationId != 0) hash ^= AnimationId.GetHashCode();
          if (AnswerType != 0) hash ^= AnswerType.GetHashCode();
          if (AnswerTime != 0) hash ^= AnswerTime.GetHashCode();
          if (BadVoiceId.Length != 0) hash ^= BadVoiceId.GetHashCode();
          if (CenterVoiceId.Length != 0) hash ^= CenterVoiceId.GetHashCode();
          if (ExcellentVoiceId.Length != 0) hash ^= ExcellentVoiceId.GetHashCode();
          if (JobAssociatedWord.Length != 0) hash ^= JobAssociatedWord.GetHashCode();
          if (AssociatedJudge != 0) hash ^= AssociatedJudge.GetHashCode();
          if (GuidAnceImgId != 0) hash ^= GuidAnceImgId.GetHashCode();
          if (GuidAnceVoiceId != 0) hash ^= GuidAnceVoiceId.GetHashCode();
          if (PromoptTime != 0) hash ^= PromoptTime.GetHashCode();
          if (MinRecordTime != 0) hash ^= MinRecordTime.GetHashCode();
          if (AutoSubmitTime != 0) hash ^= AutoSubmitTime.GetHashCode();
          if (AutoDiscussTime != 0) hash ^= AutoDiscussTime.GetHashCode();
          if (WaitTime.Length != 0) hash ^= WaitTime.GetHashCode();
          if (EstimatedTime != 0) hash ^= EstimatedTime.GetHashCode();
          if (NextLinkTime != 0) hash ^= NextLinkTime.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          // Each field is written only when it is non-default; tag 8 is (field 1 << 3) | wire type
          // 0 (varint), followed by the value.
          if (Id != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(Id);
          }
          if (AnimationId != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(AnimationId);
          }
          if (AnswerType != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(AnswerType);
          }
          if (AnswerTime != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(AnswerTime);
          }
          if (BadVoiceId.Length != 0) {
            // Tag 42 is (field 5 << 3) | wire type 2; the string goes out as a length prefix plus
            // its UTF-8 bytes.
            output.WriteRawTag(42);
            output.WriteString(BadVoiceId);
          }
          if (CenterVoiceId.Length != 0) {
            output.WriteRawTag(50);
            output.WriteString(CenterVoiceId);
          }
          if (ExcellentVoiceId.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(ExcellentVoiceId);
          }
          if (JobAssociatedWord.Length != 0) {
            output.WriteRawTag(66);
            output.WriteString(JobAssociatedWord);
          }
          if (AssociatedJudge != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(AssociatedJudge);
          }
          if (GuidAnceImgId != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(GuidAnceImgId);
          }
          if (GuidAnceVoiceId != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(GuidAnceVoiceId);
          }
          if (PromoptTime != 0) {
            output.WriteRawTag(96);
            output.WriteInt32(PromoptTime);
          }
          if (MinRecordTime != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(MinRecordTime);
          }
          if (AutoSubmitTime != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(AutoSubmitTime);
          }
          if (AutoDiscussTime != 0) {
            output.WriteRawTag(120);
            output.WriteInt32(AutoDiscussTime);
          }
          if (WaitTime.Length != 0) {
            // Field 16 needs a tag of (16 << 3) | 2 = 130, which is above 127 and so takes two
            // varint bytes: 130 carries the low bits 2 with the continuation bit set, and 1 adds 1
            // × 128, giving 2 + 128 = 130.
            output.WriteRawTag(130, 1);
            output.WriteString(WaitTime);
          }
          if (EstimatedTime != 0) {
            // Tag (17 << 3) | 0 = 136 is encoded as bytes 136, 1, that is 8 + 128.
            output.WriteRawTag(136, 1);
            output.WriteInt32(EstimatedTime);
          }
          if (NextLinkTime != 0) {
            // Tag (18 << 3) | 0 = 144 is encoded as bytes 144, 1, that is 16 + 128.
            output.WriteRawTag(144, 1);
            output.WriteInt32(NextLinkTime);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          // The total must equal the number of bytes WriteTo emits, with the same skip of default
          // fields.
          int size = 0;
          if (Id != 0) {
            // One byte of tag plus the varint size of the value; for example, Id = 300 gives 1 + 2
            // = 3 bytes, and a negative int32 takes 10 varint bytes.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
          }
          if (AnimationId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AnimationId);
          }
          if (AnswerType != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AnswerType);
          }
          if (AnswerTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AnswerTime);
          }
          if (BadVoiceId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(BadVoiceId);
          }
          if (CenterVoiceId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(CenterVoiceId);
          }
          if (ExcellentVoiceId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ExcellentVoiceId);
          }
          if (JobAssociatedWord.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(JobAssociatedWord);
          }
          if (AssociatedJudge != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AssociatedJudge);
          }
          if (GuidAnceImgId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GuidAnceImgId);
          }
          if (GuidAnceVoiceId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(GuidAnceVoiceId);
          }
          if (PromoptTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(PromoptTime);
          }
          if (MinRecordTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MinRecordTime);
          }
          if (AutoSubmitTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AutoSubmitTime);
          }
          if (AutoDiscussTime != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(AutoDiscussTime);
          }
          if (WaitTime.Length != 0) {
            // Fields 16 to 18 add 2 rather than 1 because their tags take two bytes, as written in
            // WriteTo.
            size += 2 + pb::CodedOutputStream.ComputeStringSize(WaitTime);
          }
          if (EstimatedTime != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(EstimatedTime);
          }
          if (NextLinkTime != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(NextLinkTime);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(Item other) {
          // A null source is ignored.
          if (other == null) {
            return;
          }
          // Only non-default values are copied, so a merge can set a field but never clear it; if
          // this Id is 5 and other.Id is 0, Id stays 5.
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.AnimationId != 0) {
            AnimationId = other.AnimationId;
          }
          if (other.AnswerType != 0) {
            AnswerType = other.AnswerType;
          }
          if (other.AnswerTime != 0) {
            AnswerTime = other.AnswerTime;
          }
          if (other.BadVoiceId.Length != 0) {
            // The property setter is used here, so the null check applies, although Length having
            // been read already shows the value is not null.
            BadVoiceId = other.BadVoiceId;
          }
          if (other.CenterVoiceId.Length != 0) {
            CenterVoiceId = other.CenterVoiceId;
          }
          if (other.ExcellentVoiceId.Length != 0) {
            ExcellentVoiceId = other.ExcellentVoiceId;
          }
          if (other.JobAssociatedWord.Length != 0) {
            JobAssociatedWord = other.JobAssociatedWord;
          }
          if (other.AssociatedJudge != 0) {
            AssociatedJudge = other.AssociatedJudge;
          }
          if (other.GuidAnceImgId != 0) {
            GuidAnceImgId = other.GuidAnceImgId;
          }
          if (other.GuidAnceVoiceId != 0) {
            GuidAnceVoiceId = other.GuidAnceVoiceId;
          }
          if (other.PromoptTime != 0) {
            PromoptTime = other.PromoptTime;
          }
          if (other.MinRecordTime != 0) {
            MinRecordTime = other.MinRecordTime;
          }
          if (other.AutoSubmitTime != 0) {
            AutoSubmitTime = other.AutoSubmitTime;
          }
          if (other.AutoDiscussTime != 0) {
            AutoDiscussTime = other.AutoDiscussTime;
          }
          if (other.WaitTime.Length != 0) {
            WaitTime = other.WaitTime;
          }
          if (other.EstimatedTime != 0) {
            EstimatedTime = other.EstimatedTime;
          }
          if (other.NextLinkTime != 0) {
            NextLinkTime = other.NextLinkTime;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads tags until ReadTag reports the end of the input with 0.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Unknown tags, and known fields arriving with an unexpected wire type, fall here
                // and are skipped without being stored.
                input.SkipLastField();
                break;
              case 8: {
                // If a field occurs more than once in the input, the last value read wins.
                Id = input.ReadInt32();
                break;
              }
              case 16: {
                AnimationId = input.ReadInt32();
                break;
              }
              case 24: {
                AnswerType = input.ReadInt32();
                break;
              }
              case 32: {
                AnswerTime = input.ReadInt32();
                break;
              }
              case 42: {
                // ReadString reads a length prefix and then decodes that many bytes as UTF-8.
                BadVoiceId = input.ReadString();
                break;
              }
              case 50: {
                CenterVoiceId = input.ReadString();
                break;
              }
              case 58: {
                ExcellentVoiceId = input.ReadString();
                break;
              }
              case 66: {
                JobAssociatedWord = input.ReadString();
                break;
              }
              case 72: {
                AssociatedJudge = input.ReadInt32();
                break;
              }
              case 80: {
                GuidAnceImgId = input.ReadInt32();
                break;
              }
              case 88: {
                GuidAnceVoiceId = input.ReadInt32();
                break;
              }
              case 96: {
                PromoptTime = input.ReadInt32();
                break;
              }
              case 104: {
                MinRecordTime = input.ReadInt32();
                break;
              }
              case 112: {
                AutoSubmitTime = input.ReadInt32();
                break;
              }
              case 120: {
                AutoDiscussTime = input.ReadInt32();
                break;
              }
              case 130: {
                // ReadTag has already decoded the two-byte sequence 130, 1 into the single value
                // 130 that this case matches.
                WaitTime = input.ReadString();
                break;
              }
              case 136: {
                EstimatedTime = input.ReadInt32();
                break;
              }
              case 144: {
                // NextLinkTime is the highest field number, 18, with tag (18 << 3) | 0 = 144.
                NextLinkTime = input.ReadInt32();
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

#endregion Designer generated code
