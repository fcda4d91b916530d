/*
 * Defines the two protobuf messages of a scene-creation exchange: a request with three strings and
 * an int, and a reply with an int result, two int or string ids and two more strings. For every
 * field, each class keeps a constant field number, a backing field that is never null, and a
 * property. `WriteTo` emits only fields that differ from their default, and `CalculateSize` counts
 * exactly those bytes. `MergeFrom(CodedInputStream)` reads tags back until the input ends.
 * `Parser` builds an empty instance and fills it through that merge. Each class gets its
 * descriptor from `SceneMessageReflection` by its fixed index.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.scene {

  #region Messages
  /// <summary>
  /// Follows proto3 rules: an empty string or a zero is never written. A field set to its default
  /// therefore looks the same as one never set, both on the wire and in `Equals`.
  /// </summary>
  public sealed class Scene_CreateScene_CS : pb::IMessage<Scene_CreateScene_CS> {
    /// <summary>
    /// The factory makes a fresh empty instance for each parse, so parsed messages never share
    /// state.
    /// </summary>
    private static readonly pb::MessageParser<Scene_CreateScene_CS> _parser = new pb::MessageParser<Scene_CreateScene_CS>(() => new Scene_CreateScene_CS());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Scene_CreateScene_CS> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 must stay the position of this message in the descriptor bytes, or reflection and
      // JSON output would use another message's field layout.
      get { return global::game.scene.SceneMessageReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Scene_CreateScene_CS() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Scene_CreateScene_CS(Scene_CreateScene_CS other) : this() {
      // Strings are immutable, so sharing the references yields an independent copy. `Clone`
      // depends on this.
      panguFolder_ = other.panguFolder_;
      targetid_ = other.targetid_;
      heroid_ = other.heroid_;
      sceneType_ = other.sceneType_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Scene_CreateScene_CS Clone() {
      return new Scene_CreateScene_CS(this);
    }

    /// <summary>Field number for the "panguFolder" field.</summary>
    public const int PanguFolderFieldNumber = 1;
    /// <summary>
    /// Starts as "" rather than null, and the setter refuses null. Because of that, the `.Length`
    /// checks in `WriteTo`, `CalculateSize`, `GetHashCode` and `MergeFrom` never meet a null.
    /// </summary>
    private string panguFolder_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PanguFolder {
      get { return panguFolder_; }
      set {
        // `CheckNotNull` throws `ArgumentNullException` for null and otherwise returns the value
        // unchanged.
        panguFolder_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "targetid" field.</summary>
    public const int TargetidFieldNumber = 2;
    private string targetid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Targetid {
      get { return targetid_; }
      set {
        targetid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "heroid" field.</summary>
    public const int HeroidFieldNumber = 3;
    private string heroid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Heroid {
      get { return heroid_; }
      set {
        heroid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sceneType" field.</summary>
    public const int SceneTypeFieldNumber = 4;
    /// <summary>
    /// 0 means "absent". A `SceneType` of 0 is not sent and reads back as 0.
    /// </summary>
    private int sceneType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SceneType {
      get { return sceneType_; }
      set {
        sceneType_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // `as` yields null for a different type or for null, and the typed overload returns false
      // for null.
      return Equals(other as Scene_CreateScene_CS);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Scene_CreateScene_CS other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares string contents ordinally, not references.
      if (PanguFolder != other.PanguFolder) return false;
      if (Targetid != other.Targetid) return false;
      if (Heroid != other.Heroid) return false;
      if (SceneType != other.SceneType) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each non-default field. A message with all defaults
      // hashes to 1, which matches equal default messages.
      int hash = 1;
      if (PanguFolder.Length != 0) hash ^= PanguFolder.GetHashCode();
      if (Targetid.Length != 0) hash ^= Targetid.GetHashCode();
      if (Heroid.Length != 0) hash ^= Heroid.GetHashCode();
      if (SceneType != 0) hash ^= SceneType.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Gives diagnostic JSON text, not a form meant for parsing back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PanguFolder.Length != 0) {
        // The tag is the field number shifted left by three, ORed with the wire type. Field 1 as
        // length-delimited (2) gives (1<<3)|2 = 10. Likewise 18 is field 2 and 26 is field 3.
        output.WriteRawTag(10);
        output.WriteString(PanguFolder);
      }
      if (Targetid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Targetid);
      }
      if (Heroid.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Heroid);
      }
      if (SceneType != 0) {
        // 32 is (4<<3)|0, meaning field 4 as a varint.
        output.WriteRawTag(32);
        // A negative int32 is sign-extended and takes ten varint bytes.
        output.WriteInt32(SceneType);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must count exactly what `WriteTo` emits, because callers size the output from this value.
      int size = 0;
      if (PanguFolder.Length != 0) {
        // Each tag costs 1 byte because every field number here is below 16. `ComputeStringSize`
        // adds the length prefix to the UTF-8 byte count. For example, "abc" gives 1 + (1 + 3) =
        // 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PanguFolder);
      }
      if (Targetid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Targetid);
      }
      if (Heroid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Heroid);
      }
      if (SceneType != 0) {
        // Example: `SceneType` 300 is a 2-byte varint, so it adds 1 + 2 = 3. A value of -1 adds 1
        // + 10 = 11.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SceneType);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Scene_CreateScene_CS other) {
      // Merging null changes nothing.
      if (ReferenceEquals(other, null)) {
        return;
      }
      // Only non-default values overwrite, so a merge can never clear a field back to "" or 0.
      if (other.PanguFolder.Length != 0) {
        PanguFolder = other.PanguFolder;
      }
      if (other.Targetid.Length != 0) {
        Targetid = other.Targetid;
      }
      if (other.Heroid.Length != 0) {
        Heroid = other.Heroid;
      }
      if (other.SceneType != 0) {
        SceneType = other.SceneType;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // `ReadTag` returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Fields with unknown tags are skipped and not kept, so serializing again drops them.
            input.SkipLastField();
            break;
          case 10: {
            // If a tag repeats, the last value read wins, because each case simply assigns.
            PanguFolder = input.ReadString();
            break;
          }
          case 18: {
            Targetid = input.ReadString();
            break;
          }
          case 26: {
            Heroid = input.ReadString();
            break;
          }
          case 32: {
            SceneType = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// The reply to `Scene_CreateScene_CS`. It has the same structure, with five fields: `Result` at
  /// 1, `SceneGUID` at 2, `ScratchLayoutId` at 3, `SceneID` at 4 and `PanGuID` at 5.
  /// </summary>
  public sealed class Scene_CreateScene_CS_Reply : pb::IMessage<Scene_CreateScene_CS_Reply> {
    private static readonly pb::MessageParser<Scene_CreateScene_CS_Reply> _parser = new pb::MessageParser<Scene_CreateScene_CS_Reply>(() => new Scene_CreateScene_CS_Reply());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Scene_CreateScene_CS_Reply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 ties this class to the second message in the descriptor bytes.
      get { return global::game.scene.SceneMessageReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Scene_CreateScene_CS_Reply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Scene_CreateScene_CS_Reply(Scene_CreateScene_CS_Reply other) : this() {
      // Copies every field, so `Clone` returns an equal, independent instance.
      result_ = other.result_;
      sceneGUID_ = other.sceneGUID_;
      scratchLayoutId_ = other.scratchLayoutId_;
      sceneID_ = other.sceneID_;
      panGuID_ = other.panGuID_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Scene_CreateScene_CS_Reply Clone() {
      return new Scene_CreateScene_CS_Reply(this);
    }

    /// <summary>Field number for the "result" field.</summary>
    public const int ResultFieldNumber = 1;
    /// <summary>
    /// Zero is not written. A `Result` of 0 and a missing `Result` both read back as 0.
    /// </summary>
    private int result_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Result {
      get { return result_; }
      set {
        result_ = value;
      }
    }

    /// <summary>Field number for the "SceneGUID" field.</summary>
    public const int SceneGUIDFieldNumber = 2;
    /// <summary>
    /// Starts as "" and the setter refuses null. The same holds for `scratchLayoutId_` and
    /// `panGuID_`.
    /// </summary>
    private string sceneGUID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string SceneGUID {
      get { return sceneGUID_; }
      set {
        sceneGUID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ScratchLayoutId" field.</summary>
    public const int ScratchLayoutIdFieldNumber = 3;
    private string scratchLayoutId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ScratchLayoutId {
      get { return scratchLayoutId_; }
      set {
        scratchLayoutId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "SceneID" field.</summary>
    public const int SceneIDFieldNumber = 4;
    private int sceneID_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int SceneID {
      get { return sceneID_; }
      set {
        sceneID_ = value;
      }
    }

    /// <summary>Field number for the "PanGuID" field.</summary>
    public const int PanGuIDFieldNumber = 5;
    private string panGuID_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string PanGuID {
      get { return panGuID_; }
      set {
        panGuID_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as Scene_CreateScene_CS_Reply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Scene_CreateScene_CS_Reply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Result != other.Result) return false;
      if (SceneGUID != other.SceneGUID) return false;
      if (ScratchLayoutId != other.ScratchLayoutId) return false;
      if (SceneID != other.SceneID) return false;
      if (PanGuID != other.PanGuID) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default field, like the request's hash.
      int hash = 1;
      if (Result != 0) hash ^= Result.GetHashCode();
      if (SceneGUID.Length != 0) hash ^= SceneGUID.GetHashCode();
      if (ScratchLayoutId.Length != 0) hash ^= ScratchLayoutId.GetHashCode();
      if (SceneID != 0) hash ^= SceneID.GetHashCode();
      if (PanGuID.Length != 0) hash ^= PanGuID.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Result != 0) {
        // 8 is (1<<3)|0, meaning field 1 as a varint.
        output.WriteRawTag(8);
        output.WriteInt32(Result);
      }
      if (SceneGUID.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(SceneGUID);
      }
      if (ScratchLayoutId.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ScratchLayoutId);
      }
      if (SceneID != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(SceneID);
      }
      if (PanGuID.Length != 0) {
        // 42 is (5<<3)|2, meaning field 5 as length-delimited.
        output.WriteRawTag(42);
        output.WriteString(PanGuID);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors `WriteTo` field by field. Example: `Result` 1 and `SceneGUID` "ab" give (1 + 1) +
      // (1 + 1 + 2) = 6.
      int size = 0;
      if (Result != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Result);
      }
      if (SceneGUID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SceneGUID);
      }
      if (ScratchLayoutId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ScratchLayoutId);
      }
      if (SceneID != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SceneID);
      }
      if (PanGuID.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PanGuID);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Scene_CreateScene_CS_Reply other) {
      if (ReferenceEquals(other, null)) {
        return;
      }
      // As in the request, only non-default values from `other` replace the current ones.
      if (other.Result != 0) {
        Result = other.Result;
      }
      if (other.SceneGUID.Length != 0) {
        SceneGUID = other.SceneGUID;
      }
      if (other.ScratchLayoutId.Length != 0) {
        ScratchLayoutId = other.ScratchLayoutId;
      }
      if (other.SceneID != 0) {
        SceneID = other.SceneID;
      }
      if (other.PanGuID.Length != 0) {
        PanGuID = other.PanGuID;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until `ReadTag` returns 0. An unknown tag goes through `SkipLastField` and is
      // dropped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Tags match `WriteTo`: 8 and 32 are varints, while 18, 26 and 42 are length-delimited
          // strings.
          case 8: {
            Result = input.ReadInt32();
            break;
          }
          case 18: {
            SceneGUID = input.ReadString();
            break;
          }
          case 26: {
            ScratchLayoutId = input.ReadString();
            break;
          }
          case 32: {
            SceneID = input.ReadInt32();
            break;
          }
          case 42: {
            PanGuID = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
