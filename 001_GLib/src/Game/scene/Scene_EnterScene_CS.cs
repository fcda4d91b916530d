/*
 * Defines the scene-entry request message and converts it to and from the protobuf binary wire
 * format. It carries three string fields and a list of nested Item entries. WriteTo and
 * CalculateSize walk the fields in field-number order and leave out every empty string, so
 * defaults never reach the wire. MergeFrom(CodedInputStream) reads tags until the stream returns 0
 * and dispatches on each one. The setters keep every string non-null, so each Length check runs
 * without a null test. The static Parser builds a fresh instance for each parse, and Descriptor
 * links the class to index 2 of SceneMessageReflection's message list.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.scene {

  /// <summary>
  /// 进入游戏  C->S 请求  S->C 响应
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Scene_EnterScene_CS : pb::IMessage<Scene_EnterScene_CS>
  {
    /// <summary>
    /// One shared parser whose factory makes an empty message, which parsing then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<Scene_EnterScene_CS> _parser = new pb::MessageParser<Scene_EnterScene_CS>(() => new Scene_EnterScene_CS());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Scene_EnterScene_CS> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 must stay in step with this message's position in the schema's file descriptor, or
      // reflection and the JSON text from ToString will describe the wrong type.
      get { return global::game.scene.SceneMessageReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene_EnterScene_CS() {
    }

    /// <summary>
    /// Strings are immutable, so copying their references is enough. The list is cloned so the
    /// copy's list can be added to or cleared without touching this message's list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene_EnterScene_CS(Scene_EnterScene_CS other) : this() {
      sceneId_ = other.sceneId_;
      targetid_ = other.targetid_;
      heroid_ = other.heroid_;
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene_EnterScene_CS Clone() {
      return new Scene_EnterScene_CS(this);
    }

    /// <summary>Field number for the "sceneId" field.</summary>
    public const int SceneIdFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, and the setter rejects null through CheckNotNull, so the field
    /// is never null and an empty value is what an unset field decodes to.
    /// </summary>
    private string sceneId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string SceneId {
      get { return sceneId_; }
      set {
        sceneId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "targetid" field.</summary>
    public const int TargetidFieldNumber = 2;
    private string targetid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Targetid {
      get { return targetid_; }
      set {
        targetid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "heroid" field.</summary>
    public const int HeroidFieldNumber = 3;
    private string heroid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string Heroid {
      get { return heroid_; }
      set {
        heroid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2 (length-delimited): 4 &lt;&lt; 3 | 2 = 34. Each Item is
    /// written as its own length-prefixed submessage under that tag, one record per list element.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.scene.Scene_EnterScene_CS.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(34, global::game.scene.Scene_EnterScene_CS.Types.Item.Parser);
    /// <summary>
    /// Readonly and exposed only through a getter, so callers change the contents but never the
    /// list object, and Clone, MergeFrom and Equals can rely on it being non-null.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.scene.Scene_EnterScene_CS.Types.Item> items_ = new pbc::RepeatedField<global::game.scene.Scene_EnterScene_CS.Types.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::game.scene.Scene_EnterScene_CS.Types.Item> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Scene_EnterScene_CS);
    }

    /// <summary>
    /// Compares the strings ordinally and the list element by element in order, so the same items
    /// in a different order make two requests unequal. A reference match returns before any field
    /// is read.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Scene_EnterScene_CS other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (SceneId != other.SceneId) return false;
      if (Targetid != other.Targetid) return false;
      if (Heroid != other.Heroid) return false;
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in each non-empty string's hash and the list's hash. Equal values
    /// cancel: SceneId and Targetid both "a" give 1 ^ h ^ h = 1 before Heroid and the list are
    /// added.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      if (SceneId.Length != 0) hash ^= SceneId.GetHashCode();
      if (Targetid.Length != 0) hash ^= Targetid.GetHashCode();
      if (Heroid.Length != 0) hash ^= Heroid.GetHashCode();
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Tags 10, 18 and 26 are fields 1, 2 and 3 with wire type 2 (for example 2 &lt;&lt; 3 | 2 =
    /// 18). Each tag is followed by the string's length and UTF-8 bytes, and empty strings are left
    /// out entirely.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (SceneId.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(SceneId);
      }
      if (Targetid.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Targetid);
      }
      if (Heroid.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Heroid);
      }
      items_.WriteTo(output, _repeated_items_codec);
    }

    /// <summary>
    /// Must match WriteTo byte for byte. A present string costs one tag byte plus its length prefix
    /// and bytes, so SceneId "abc" adds 1 + (1 + 3) = 5, and the codec adds the tag, length and
    /// body of each Item.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      if (SceneId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SceneId);
      }
      if (Targetid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Targetid);
      }
      if (Heroid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Heroid);
      }
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    /// <summary>
    /// Overwrites only the fields that are non-empty in other, so a merge cannot clear a value back
    /// to empty. Other's items are appended after the current ones, not swapped in, and a null
    /// argument is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Scene_EnterScene_CS other) {
      if (other == null) {
        return;
      }
      if (other.SceneId.Length != 0) {
        SceneId = other.SceneId;
      }
      if (other.Targetid.Length != 0) {
        Targetid = other.Targetid;
      }
      if (other.Heroid.Length != 0) {
        Heroid = other.Heroid;
      }
      items_.Add(other.items_);
    }

    /// <summary>
    /// If a string tag appears twice, the last value wins, while every tag 34 appends one more
    /// Item, so repeated merges into one instance keep adding items.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped and stored nowhere, so any field this class does not know is
          // gone if the message is written out again.
          default:
            input.SkipLastField();
            break;
          case 10: {
            SceneId = input.ReadString();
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
          case 34: {
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the Scene_EnterScene_CS message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// One entry of the request's list, holding a string Guid and an int ConfigId. Its Descriptor
      /// is nested type 0 of the enclosing message, and it follows the same copy, merge and hashing
      /// rules as the outer class.
      /// </summary>
      public sealed class Item : pb::IMessage<Item>
      {
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::game.scene.Scene_EnterScene_CS.Descriptor.NestedTypes[0]; }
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
          guid_ = other.guid_;
          configId_ = other.configId_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item Clone() {
          return new Item(this);
        }

        /// <summary>Field number for the "guid" field.</summary>
        public const int GuidFieldNumber = 1;
        private string guid_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Guid {
          get { return guid_; }
          set {
            guid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "configId" field.</summary>
        public const int ConfigIdFieldNumber = 2;
        /// <summary>
        /// Zero is both the default and the absent value. WriteTo, CalculateSize, MergeFrom and
        /// GetHashCode all skip it, so a ConfigId of 0 cannot be told apart from one never set.
        /// </summary>
        private int configId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ConfigId {
          get { return configId_; }
          set {
            configId_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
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
          if (Guid != other.Guid) return false;
          if (ConfigId != other.ConfigId) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          if (Guid.Length != 0) hash ^= Guid.GetHashCode();
          if (ConfigId != 0) hash ^= ConfigId.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Tag 16 is field 2 with wire type 0 (varint): 2 &lt;&lt; 3 | 0 = 16. WriteInt32
        /// sign-extends negative values, so a negative ConfigId takes ten varint bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (Guid.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(Guid);
          }
          if (ConfigId != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(ConfigId);
          }
        }

        /// <summary>
        /// For example, Guid "xy" and ConfigId 300 give (1 + 1 + 2) + (1 + 2) = 7 bytes, since 300
        /// needs two varint bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (Guid.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Guid);
          }
          if (ConfigId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConfigId);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(Item other) {
          if (other == null) {
            return;
          }
          if (other.Guid.Length != 0) {
            Guid = other.Guid;
          }
          if (other.ConfigId != 0) {
            ConfigId = other.ConfigId;
          }
        }

        /// <summary>
        /// Reads until ReadTag returns 0. A repeated tag keeps its last value, and unknown tags are
        /// skipped without being kept.
        /// </summary>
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
              case 16: {
                ConfigId = input.ReadInt32();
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
