/*
 * Defines two protobuf message classes: a request (Expend_CS) and a reply (Expend_SC). The request
 * carries an id, a change source, a module and action pair of ints, and a description; the reply
 * carries a success flag and its own module and action pair. In each class, WriteTo, CalculateSize
 * and MergeFrom(CodedInputStream) rely on one shared set of wire tags, and the static Parser
 * builds an empty instance that MergeFrom(CodedInputStream) fills. Every field is a scalar or a
 * string, so the copy constructors are plain field copies. Default values (0, false, "") are never
 * written and never overwrite a value during a merge.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace Game.Entity {

  #region Messages
  /// Expend.C2S 请求商店兑换道具
  /// 请求商店兑换道具
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Expend_CS : pb::IMessage<Expend_CS> {
    /// <summary>
    /// One shared parser, whose factory produces a new empty Expend_CS for every parse.
    /// </summary>
    private static readonly pb::MessageParser<Expend_CS> _parser = new pb::MessageParser<Expend_CS>(() => new Expend_CS());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Expend_CS> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 30 in the EntityMessageReflection message list; it must match this message's
      // position there.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[30]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Expend_CS() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Expend_CS(Expend_CS other) : this() {
      // All five fields are value types or immutable strings, so a field-by-field copy yields a
      // fully independent message.
      id_ = other.id_;
      changeSource_ = other.changeSource_;
      msgBoxModule_ = other.msgBoxModule_;
      msgBoxAction_ = other.msgBoxAction_;
      description_ = other.description_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Expend_CS Clone() {
      return new Expend_CS(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int Id {
      get { return id_; }
      set {
        // Any int is accepted. A negative Id still round-trips, but it takes ten bytes on the
        // wire.
        id_ = value;
      }
    }

    /// <summary>Field number for the "ChangeSource" field.</summary>
    public const int ChangeSourceFieldNumber = 2;
    private string changeSource_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string ChangeSource {
      get { return changeSource_; }
      set {
        // Null throws ArgumentNullException; use "" for "no source", which WriteTo leaves out.
        changeSource_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MsgBoxModule" field.</summary>
    public const int MsgBoxModuleFieldNumber = 3;
    private int msgBoxModule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int MsgBoxModule {
      get { return msgBoxModule_; }
      set {
        msgBoxModule_ = value;
      }
    }

    /// <summary>Field number for the "MsgBoxAction" field.</summary>
    public const int MsgBoxActionFieldNumber = 4;
    private int msgBoxAction_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int MsgBoxAction {
      get { return msgBoxAction_; }
      set {
        msgBoxAction_ = value;
      }
    }

    /// <summary>Field number for the "description" field.</summary>
    public const int DescriptionFieldNumber = 5;
    private string description_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Description {
      get { return description_; }
      set {
        description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Expend_CS);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Expend_CS other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // All five fields are compared by value, and the string comparisons are ordinal.
      if (Id != other.Id) return false;
      if (ChangeSource != other.ChangeSource) return false;
      if (MsgBoxModule != other.MsgBoxModule) return false;
      if (MsgBoxAction != other.MsgBoxAction) return false;
      if (Description != other.Description) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Only non-default fields feed the hash, which keeps it consistent with Equals.
      if (Id != 0) hash ^= Id.GetHashCode();
      if (ChangeSource.Length != 0) hash ^= ChangeSource.GetHashCode();
      if (MsgBoxModule != 0) hash ^= MsgBoxModule.GetHashCode();
      if (MsgBoxAction != 0) hash ^= MsgBoxAction.GetHashCode();
      if (Description.Length != 0) hash ^= Description.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // The tags are: 8 for field 1 varint, 18 for field 2 string, 24 and 32 for fields 3 and 4
      // varint, and 42 for field 5 string. An instance with every field at its default writes zero
      // bytes.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (ChangeSource.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ChangeSource);
      }
      if (MsgBoxModule != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(MsgBoxModule);
      }
      if (MsgBoxAction != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(MsgBoxAction);
      }
      if (Description.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Description);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // Id 7 and Description "ok" give (1 + 1) + (1 tag + 1 length + 2) = 6 bytes; this must stay
      // in step with WriteTo.
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (ChangeSource.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ChangeSource);
      }
      if (MsgBoxModule != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MsgBoxModule);
      }
      if (MsgBoxAction != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MsgBoxAction);
      }
      if (Description.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Expend_CS other) {
      if (other == null) {
        return;
      }
      // Zero or empty values in other do not overwrite: merging {Id 0, Description "x"} into {Id
      // 3} gives Id 3 with Description "x".
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.ChangeSource.Length != 0) {
        ChangeSource = other.ChangeSource;
      }
      if (other.MsgBoxModule != 0) {
        MsgBoxModule = other.MsgBoxModule;
      }
      if (other.MsgBoxAction != 0) {
        MsgBoxAction = other.MsgBoxAction;
      }
      if (other.Description.Length != 0) {
        Description = other.Description;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop ends when ReadTag returns 0 at the end of input. A field that repeats keeps the
      // last value read.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and dropped rather than causing a failure.
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 18: {
            ChangeSource = input.ReadString();
            break;
          }
          case 24: {
            MsgBoxModule = input.ReadInt32();
            break;
          }
          case 32: {
            MsgBoxAction = input.ReadInt32();
            break;
          }
          case 42: {
            Description = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// Expend.S2C 响应商店兑换道具
  /// 请求商店兑换道具回调
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Expend_SC : pb::IMessage<Expend_SC> {
    /// <summary>
    /// Shared parser for Expend_SC, built the same way as the one for Expend_CS.
    /// </summary>
    private static readonly pb::MessageParser<Expend_SC> _parser = new pb::MessageParser<Expend_SC>(() => new Expend_SC());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Expend_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 31 in the EntityMessageReflection message list; it must match this message's
      // position there.
      get { return global::Game.Entity.EntityMessageReflection.Descriptor.MessageTypes[31]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Expend_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Expend_SC(Expend_SC other) : this() {
      // All three fields are value types, so this copy shares no state with the source.
      isSuccess_ = other.isSuccess_;
      msgBoxModule_ = other.msgBoxModule_;
      msgBoxAction_ = other.msgBoxAction_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Expend_SC Clone() {
      return new Expend_SC(this);
    }

    /// <summary>Field number for the "IsSuccess" field.</summary>
    public const int IsSuccessFieldNumber = 1;
    /// <summary>
    /// False is the default, so a reply with IsSuccess false and zero module and action serializes
    /// to an empty payload, which cannot be told apart from an unset message.
    /// </summary>
    private bool isSuccess_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool IsSuccess {
      get { return isSuccess_; }
      set {
        isSuccess_ = value;
      }
    }

    /// <summary>Field number for the "MsgBoxModule" field.</summary>
    public const int MsgBoxModuleFieldNumber = 2;
    private int msgBoxModule_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int MsgBoxModule {
      get { return msgBoxModule_; }
      set {
        msgBoxModule_ = value;
      }
    }

    /// <summary>Field number for the "MsgBoxAction" field.</summary>
    public const int MsgBoxActionFieldNumber = 3;
    private int msgBoxAction_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int MsgBoxAction {
      get { return msgBoxAction_; }
      set {
        msgBoxAction_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Expend_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Expend_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (IsSuccess != other.IsSuccess) return false;
      if (MsgBoxModule != other.MsgBoxModule) return false;
      if (MsgBoxAction != other.MsgBoxAction) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // IsSuccess affects the hash only when it is true.
      if (IsSuccess != false) hash ^= IsSuccess.GetHashCode();
      if (MsgBoxModule != 0) hash ^= MsgBoxModule.GetHashCode();
      if (MsgBoxAction != 0) hash ^= MsgBoxAction.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // The tags are: 8 for field 1 bool, and 16 and 24 for fields 2 and 3 int32 varints.
      if (IsSuccess != false) {
        output.WriteRawTag(8);
        output.WriteBool(IsSuccess);
      }
      if (MsgBoxModule != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(MsgBoxModule);
      }
      if (MsgBoxAction != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(MsgBoxAction);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (IsSuccess != false) {
        // One tag byte plus a one-byte bool varint, so a true IsSuccess always adds exactly 2
        // bytes.
        size += 1 + 1;
      }
      if (MsgBoxModule != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MsgBoxModule);
      }
      if (MsgBoxAction != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MsgBoxAction);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Expend_SC other) {
      if (other == null) {
        return;
      }
      // Because false is the default, a merge can set IsSuccess to true but can never set it back
      // to false.
      if (other.IsSuccess != false) {
        IsSuccess = other.IsSuccess;
      }
      if (other.MsgBoxModule != 0) {
        MsgBoxModule = other.MsgBoxModule;
      }
      if (other.MsgBoxAction != 0) {
        MsgBoxAction = other.MsgBoxAction;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop reads until ReadTag returns 0; if a tag repeats, the last value wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            // ReadBool yields true for any nonzero varint, not only for 1.
            IsSuccess = input.ReadBool();
            break;
          }
          case 16: {
            MsgBoxModule = input.ReadInt32();
            break;
          }
          case 24: {
            MsgBoxAction = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  #endregion
}
