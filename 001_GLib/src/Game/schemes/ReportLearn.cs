/*
 * Defines a protobuf message, ReportLearn, that holds a list of Item records, each carrying
 * fourteen scalar fields (integers and strings) under field numbers 1 to 14. Parsing goes through
 * Parser, which builds an empty instance and calls MergeFrom(CodedInputStream); that loop reads
 * each tag and passes repeated entries to the Item parser through a shared codec. Serializing uses
 * CalculateSize and WriteTo, and both skip any field holding zero or the empty string, so those
 * values never reach the wire. Descriptors are looked up by position in the SchemesReflection file
 * descriptor, so those indexes must follow the message order declared there.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.schemes {

  #region Messages
  /// <summary>
  /// Message whose only content is the repeated items field; equality, hashing, sizing and writing
  /// all pass straight through to that list.
  /// </summary>
  public sealed class ReportLearn : pb::IMessage<ReportLearn>
  {
    /// <summary>
    /// One parser instance is shared by all callers; its factory returns a fresh empty ReportLearn
    /// for each parse, so parses never share state.
    /// </summary>
    private static readonly pb::MessageParser<ReportLearn> _parser = new pb::MessageParser<ReportLearn>(() => new ReportLearn());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<ReportLearn> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 37 is this message's position among the top-level message types of the schemes file
      // descriptor. If the schema order changes, this index and the nested index below must change
      // with it.
      get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[37]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReportLearn() {
    }

    /// <summary>
    /// Copy constructor used by Clone. RepeatedField.Clone deep-clones elements that implement
    /// IDeepCloneable, which every IMessage does, so the new list holds its own Item copies.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReportLearn(ReportLearn other) : this() {
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ReportLearn Clone() {
      return new ReportLearn(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Codec for the items list. Tag 10 is field 1 shifted left three bits, ORed with wire type 2
    /// (length-delimited), so each Item is written as one tag, a length prefix and then its bytes.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.schemes.ReportLearn.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.schemes.ReportLearn.Types.Item.Parser);
    /// <summary>
    /// The list is readonly and created up front, so Items never returns null. Callers change the
    /// contents in place; they cannot replace the list.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.schemes.ReportLearn.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.ReportLearn.Types.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::game.schemes.ReportLearn.Types.Item> Items {
      get { return items_; }
    }

    /// <summary>
    /// Untyped overload; a non-ReportLearn argument becomes null through the as cast, and the typed
    /// overload then returns false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as ReportLearn);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ReportLearn other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares count and then each element in order with Item.Equals, so
      // the same items in a different order are not equal.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the list hash, which is built from the element hashes, so equal
      // lists produce equal hashes, as Equals requires.
      int hash = 1;
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes one tag-10 record per element in list order. An empty list writes nothing, so a
      // ReportLearn with no items serializes to zero bytes.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Must give the same byte count WriteTo produces, because callers use it to size buffers and
      // length prefixes. For one item whose body is 3 bytes, the size is 1 tag byte, 1 length byte
      // and 3 body bytes, which is 5.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(ReportLearn other) {
      if (other == null) {
        return;
      }
      // Merging appends: the other message's items go after the existing ones, and nothing is
      // replaced or removed.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Each non-zero tag is
      // dispatched on its full value, so both the field number and the wire type must match.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed, including an unknown field number or a known number with an
            // unexpected wire type, is read past and thrown away, so unknown fields do not survive
            // a read and write round trip.
            input.SkipLastField();
            break;
          case 10: {
            // Reads one length-delimited Item per occurrence of tag 10 and appends it. Repeated
            // occurrences spread through the input all add to the same list.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }
    #region Nested types
    /// <summary>Container for nested types declared in the ReportLearn message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// A single record of the list. In proto3 fashion, 0 and "" mean "unset": those values are
      /// neither written nor merged over existing values.
      /// </summary>
      public sealed class Item : pb::IMessage<Item>
      {
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // First nested type of ReportLearn in its descriptor, so this resolves only after the
          // parent Descriptor lookup succeeds.
          get { return global::game.schemes.ReportLearn.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item() {
        }

        /// <summary>
        /// Copies every field one by one. Strings can share their references because .NET strings
        /// are immutable.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item(Item other) : this() {
          id_ = other.id_;
          seriesId_ = other.seriesId_;
          courseId_ = other.courseId_;
          exerciseIdent_ = other.exerciseIdent_;
          needTimeEventIndex_ = other.needTimeEventIndex_;
          knowledgeTag_ = other.knowledgeTag_;
          reportCapacityId_ = other.reportCapacityId_;
          capactiyNumber_ = other.capactiyNumber_;
          judgingCriteria_ = other.judgingCriteria_;
          judgingCondition_ = other.judgingCondition_;
          reportGradeId_ = other.reportGradeId_;
          honorImageId_ = other.honorImageId_;
          honorName_ = other.honorName_;
          exerciseImageId_ = other.exerciseImageId_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item Clone() {
          return new Item(this);
        }

        /// <summary>Field number for the "id" field.</summary>
        public const int IdFieldNumber = 1;
        /// <summary>
        /// Int32 fields default to 0, which this message treats as absent when writing, sizing,
        /// hashing and merging.
        /// </summary>
        private int id_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Id {
          get { return id_; }
          set {
            id_ = value;
          }
        }

        /// <summary>Field number for the "series_id" field.</summary>
        public const int SeriesIdFieldNumber = 2;
        private int seriesId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SeriesId {
          get { return seriesId_; }
          set {
            seriesId_ = value;
          }
        }

        /// <summary>Field number for the "course_id" field.</summary>
        public const int CourseIdFieldNumber = 3;
        private int courseId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CourseId {
          get { return courseId_; }
          set {
            courseId_ = value;
          }
        }

        /// <summary>Field number for the "exercise_ident" field.</summary>
        public const int ExerciseIdentFieldNumber = 4;
        /// <summary>
        /// String fields start as "" rather than null, and every setter refuses null, so Length
        /// checks elsewhere can never hit a null reference.
        /// </summary>
        private string exerciseIdent_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ExerciseIdent {
          get { return exerciseIdent_; }
          set {
            // CheckNotNull throws ArgumentNullException when given null. To clear this field,
            // assign "" instead.
            exerciseIdent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "need_time_event_index" field.</summary>
        public const int NeedTimeEventIndexFieldNumber = 5;
        private string needTimeEventIndex_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string NeedTimeEventIndex {
          get { return needTimeEventIndex_; }
          set {
            needTimeEventIndex_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "knowledge_tag" field.</summary>
        public const int KnowledgeTagFieldNumber = 6;
        private string knowledgeTag_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string KnowledgeTag {
          get { return knowledgeTag_; }
          set {
            knowledgeTag_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "report_capacity_id" field.</summary>
        public const int ReportCapacityIdFieldNumber = 7;
        private string reportCapacityId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ReportCapacityId {
          get { return reportCapacityId_; }
          set {
            reportCapacityId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "capactiy_number" field.</summary>
        public const int CapactiyNumberFieldNumber = 8;
        private string capactiyNumber_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string CapactiyNumber {
          get { return capactiyNumber_; }
          set {
            capactiyNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "judging_criteria" field.</summary>
        public const int JudgingCriteriaFieldNumber = 9;
        private string judgingCriteria_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string JudgingCriteria {
          get { return judgingCriteria_; }
          set {
            judgingCriteria_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "judging_condition" field.</summary>
        public const int JudgingConditionFieldNumber = 10;
        private string judgingCondition_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string JudgingCondition {
          get { return judgingCondition_; }
          set {
            judgingCondition_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "report_grade_id" field.</summary>
        public const int ReportGradeIdFieldNumber = 11;
        private string reportGradeId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ReportGradeId {
          get { return reportGradeId_; }
          set {
            reportGradeId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "honor_image_id" field.</summary>
        public const int HonorImageIdFieldNumber = 12;
        private int honorImageId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int HonorImageId {
          get { return honorImageId_; }
          set {
            honorImageId_ = value;
          }
        }

        /// <summary>Field number for the "honor_name" field.</summary>
        public const int HonorNameFieldNumber = 13;
        private string honorName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string HonorName {
          get { return honorName_; }
          set {
            honorName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "exercise_image_id" field.</summary>
        public const int ExerciseImageIdFieldNumber = 14;
        private string exerciseImageId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string ExerciseImageId {
          get { return exerciseImageId_; }
          set {
            exerciseImageId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>
        /// Same pattern as ReportLearn.Equals: any argument that is not an Item, null included,
        /// compares unequal.
        /// </summary>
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
          // Compares all fourteen fields by value, with ordinal string equality for the strings.
          // Any single difference makes the records unequal.
          if (Id != other.Id) return false;
          if (SeriesId != other.SeriesId) return false;
          if (CourseId != other.CourseId) return false;
          if (ExerciseIdent != other.ExerciseIdent) return false;
          if (NeedTimeEventIndex != other.NeedTimeEventIndex) return false;
          if (KnowledgeTag != other.KnowledgeTag) return false;
          if (ReportCapacityId != other.ReportCapacityId) return false;
          if (CapactiyNumber != other.CapactiyNumber) return false;
          if (JudgingCriteria != other.JudgingCriteria) return false;
          if (JudgingCondition != other.JudgingCondition) return false;
          if (ReportGradeId != other.ReportGradeId) return false;
          if (HonorImageId != other.HonorImageId) return false;
          if (HonorName != other.HonorName) return false;
          if (ExerciseImageId != other.ExerciseImageId) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // XORs in only the fields that differ from their defaults. This matches Equals, because
          // two equal records skip exactly the same fields.
          int hash = 1;
          if (Id != 0) hash ^= Id.GetHashCode();
          if (SeriesId != 0) hash ^= SeriesId.GetHashCode();
          if (CourseId != 0) hash ^= CourseId.GetHashCode();
          if (ExerciseIdent.Length != 0) hash ^= ExerciseIdent.GetHashCode();
          if (NeedTimeEventIndex.Length != 0) hash ^= NeedTimeEventIndex.GetHashCode();
          if (KnowledgeTag.Length != 0) hash ^= KnowledgeTag.GetHashCode();
          if (ReportCapacityId.Length != 0) hash ^= ReportCapacityId.GetHashCode();
          if (CapactiyNumber.Length != 0) hash ^= CapactiyNumber.GetHashCode();
          if (JudgingCriteria.Length != 0) hash ^= JudgingCriteria.GetHashCode();
          if (JudgingCondition.Length != 0) hash ^= JudgingCondition.GetHashCode();
          if (ReportGradeId.Length != 0) hash ^= ReportGradeId.GetHashCode();
          if (HonorImageId != 0) hash ^= HonorImageId.GetHashCode();
          if (HonorName.Length != 0) hash ^= HonorName.GetHashCode();
          if (ExerciseImageId.Length != 0) hash ^= ExerciseImageId.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Fields are written in field-number order, each with a one-byte tag of (number << 3) |
          // wire type; for example Id, field 1 with varint type 0, gives 8.
          if (Id != 0) {
            // Zero is skipped, so an Item with Id 0 reads back with Id 0 only because that is also
            // the default. The encoding cannot tell an explicit zero from a missing value.
            output.WriteRawTag(8);
            output.WriteInt32(Id);
          }
          if (SeriesId != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(SeriesId);
          }
          if (CourseId != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(CourseId);
          }
          if (ExerciseIdent.Length != 0) {
            // Tag 34 is field 4 with wire type 2 (4 << 3 | 2). WriteString then writes the UTF-8
            // byte length as a varint, followed by the bytes.
            output.WriteRawTag(34);
            output.WriteString(ExerciseIdent);
          }
          if (NeedTimeEventIndex.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(NeedTimeEventIndex);
          }
          if (KnowledgeTag.Length != 0) {
            output.WriteRawTag(50);
            output.WriteString(KnowledgeTag);
          }
          if (ReportCapacityId.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(ReportCapacityId);
          }
          if (CapactiyNumber.Length != 0) {
            output.WriteRawTag(66);
            output.WriteString(CapactiyNumber);
          }
          if (JudgingCriteria.Length != 0) {
            output.WriteRawTag(74);
            output.WriteString(JudgingCriteria);
          }
          if (JudgingCondition.Length != 0) {
            output.WriteRawTag(82);
            output.WriteString(JudgingCondition);
          }
          if (ReportGradeId.Length != 0) {
            output.WriteRawTag(90);
            output.WriteString(ReportGradeId);
          }
          if (HonorImageId != 0) {
            // HonorImageId is field 12 and an int, so it uses varint type 0: 12 << 3 is 96.
            output.WriteRawTag(96);
            output.WriteInt32(HonorImageId);
          }
          if (HonorName.Length != 0) {
            output.WriteRawTag(106);
            output.WriteString(HonorName);
          }
          if (ExerciseImageId.Length != 0) {
            // Field 14 with wire type 2 gives 114, the last tag in this message. Every tag here is
            // below 128, which is why each fits in one byte.
            output.WriteRawTag(114);
            output.WriteString(ExerciseImageId);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Each present field costs 1 tag byte plus its encoded value. This must follow the same
          // skip rules as WriteTo or the byte counts will disagree.
          int size = 0;
          if (Id != 0) {
            // ComputeInt32Size gives the varint length: Id 300 takes 2 bytes, so 3 in total with
            // the tag. A negative int32 is sign-extended to 10 bytes, so negative ids cost 11.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
          }
          if (SeriesId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SeriesId);
          }
          if (CourseId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(CourseId);
          }
          if (ExerciseIdent.Length != 0) {
            // ComputeStringSize covers the length prefix plus the UTF-8 bytes: "abc" is 1 plus 3,
            // so 5 with the tag. Non-ASCII characters take more than one byte each.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ExerciseIdent);
          }
          if (NeedTimeEventIndex.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(NeedTimeEventIndex);
          }
          if (KnowledgeTag.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(KnowledgeTag);
          }
          if (ReportCapacityId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ReportCapacityId);
          }
          if (CapactiyNumber.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(CapactiyNumber);
          }
          if (JudgingCriteria.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(JudgingCriteria);
          }
          if (JudgingCondition.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(JudgingCondition);
          }
          if (ReportGradeId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ReportGradeId);
          }
          if (HonorImageId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(HonorImageId);
          }
          if (HonorName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(HonorName);
          }
          if (ExerciseImageId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ExerciseImageId);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Item other) {
          // Merging null is a no-op rather than an error.
          if (other == null) {
            return;
          }
          // Only non-default values overwrite, so a merge can set a field but never clear it back
          // to 0 or "". For example, merging {Id 5, SeriesId 0} into {Id 1, SeriesId 7} gives {Id
          // 5, SeriesId 7}.
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.SeriesId != 0) {
            SeriesId = other.SeriesId;
          }
          if (other.CourseId != 0) {
            CourseId = other.CourseId;
          }
          if (other.ExerciseIdent.Length != 0) {
            ExerciseIdent = other.ExerciseIdent;
          }
          if (other.NeedTimeEventIndex.Length != 0) {
            NeedTimeEventIndex = other.NeedTimeEventIndex;
          }
          if (other.KnowledgeTag.Length != 0) {
            KnowledgeTag = other.KnowledgeTag;
          }
          if (other.ReportCapacityId.Length != 0) {
            ReportCapacityId = other.ReportCapacityId;
          }
          if (other.CapactiyNumber.Length != 0) {
            CapactiyNumber = other.CapactiyNumber;
          }
          if (other.JudgingCriteria.Length != 0) {
            JudgingCriteria = other.JudgingCriteria;
          }
          if (other.JudgingCondition.Length != 0) {
            JudgingCondition = other.JudgingCondition;
          }
          if (other.ReportGradeId.Length != 0) {
            ReportGradeId = other.ReportGradeId;
          }
          if (other.HonorImageId != 0) {
            HonorImageId = other.HonorImageId;
          }
          if (other.HonorName.Length != 0) {
            HonorName = other.HonorName;
          }
          if (other.ExerciseImageId.Length != 0) {
            ExerciseImageId = other.ExerciseImageId;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Each case assigns through the property, so when a field appears twice in the input the
          // later value wins, the usual last-one-wins rule for scalar fields.
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Unrecognized tags are skipped. Reading the same number with another wire type
                // also falls here, rather than being forced into the declared type.
                input.SkipLastField();
                break;
              case 8: {
                // ReadInt32 decodes a varint and keeps the low 32 bits, matching the sign-extended
                // form WriteInt32 produces for negative values.
                Id = input.ReadInt32();
                break;
              }
              case 16: {
                SeriesId = input.ReadInt32();
                break;
              }
              case 24: {
                CourseId = input.ReadInt32();
                break;
              }
              case 34: {
                // ReadString decodes a length-prefixed UTF-8 string; it never returns null, so the
                // setter's null check always passes here.
                ExerciseIdent = input.ReadString();
                break;
              }
              case 42: {
                NeedTimeEventIndex = input.ReadString();
                break;
              }
              case 50: {
                KnowledgeTag = input.ReadString();
                break;
              }
              case 58: {
                ReportCapacityId = input.ReadString();
                break;
              }
              case 66: {
                CapactiyNumber = input.ReadString();
                break;
              }
              case 74: {
                JudgingCriteria = input.ReadString();
                break;
              }
              case 82: {
                JudgingCondition = input.ReadString();
                break;
              }
              case 90: {
                ReportGradeId = input.ReadString();
                break;
              }
              case 96: {
                // Field 12 is the one integer that comes after the string fields; its tag 96 is a
                // varint read, just like Id, SeriesId and CourseId.
                HonorImageId = input.ReadInt32();
                break;
              }
              case 106: {
                HonorName = input.ReadString();
                break;
              }
              case 114: {
                ExerciseImageId = input.ReadString();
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
