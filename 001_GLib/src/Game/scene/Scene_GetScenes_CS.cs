/*
 * Defines two messages: the _CS message holds a single PlayerGuid string, and the _SC message
 * holds a list of entries, each with a MasterName and a SceneGuid string. Each class encodes to
 * the protobuf binary format through WriteTo and CalculateSize, which must agree byte for byte.
 * Each decodes through MergeFrom(CodedInputStream), which loops over tags until the stream returns
 * 0. The _CS message is index 3 and the _SC message index 4 of SceneMessageReflection's message
 * list, and each _SC Item resolves to nested type 0 of its parent. Empty strings count as unset
 * throughout and are never written.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.scene {

  /// <summary>
  /// When PlayerGuid is empty this message encodes to zero bytes, because WriteTo then writes
  /// nothing.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Scene_GetScenes_CS : pb::IMessage<Scene_GetScenes_CS>
  {
    private static readonly pb::MessageParser<Scene_GetScenes_CS> _parser = new pb::MessageParser<Scene_GetScenes_CS>(() => new Scene_GetScenes_CS());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Scene_GetScenes_CS> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Index 3 must match this message's position in the schema's file descriptor. The _SC
      // message below uses the next index, 4.
      get { return global::game.scene.SceneMessageReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene_GetScenes_CS() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene_GetScenes_CS(Scene_GetScenes_CS other) : this() {
      // Strings are immutable, so copying the reference yields an independent copy.
      playerGuid_ = other.playerGuid_;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene_GetScenes_CS Clone() {
      return new Scene_GetScenes_CS(this);
    }

    /// <summary>Field number for the "playerGuid" field.</summary>
    public const int PlayerGuidFieldNumber = 1;
    /// <summary>
    /// Never null: it starts empty, and the setter rejects null through CheckNotNull, which throws
    /// ArgumentNullException.
    /// </summary>
    private string playerGuid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public string PlayerGuid {
      get { return playerGuid_; }
      set {
        playerGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Scene_GetScenes_CS);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Scene_GetScenes_CS other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Ordinal string comparison. An empty PlayerGuid equals another empty one, which is also
      // what a message without this field decodes to.
      if (PlayerGuid != other.PlayerGuid) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // Stays 1 for an empty PlayerGuid, so all messages that Equals treats as empty hash the
      // same.
      if (PlayerGuid.Length != 0) hash ^= PlayerGuid.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2 = 10), followed by the string's length
    /// and UTF-8 bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      if (PlayerGuid.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(PlayerGuid);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      // A 36-character ASCII PlayerGuid costs 1 tag byte + 1 length byte + 36 bytes = 38.
      int size = 0;
      if (PlayerGuid.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PlayerGuid);
      }
      return size;
    }

    /// <summary>
    /// Copies PlayerGuid only when it is non-empty, so merging a default message changes nothing
    /// and cannot clear the field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Scene_GetScenes_CS other) {
      if (other == null) {
        return;
      }
      if (other.PlayerGuid.Length != 0) {
        PlayerGuid = other.PlayerGuid;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until tag 0 at the end of input. If tag 10 repeats, the last string wins, and other
      // tags are skipped without being stored.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            PlayerGuid = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds only a list of Item entries, so every record it writes is one length-delimited Item
  /// under tag 10.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Scene_GetScenes_SC : pb::IMessage<Scene_GetScenes_SC>
  {
    private static readonly pb::MessageParser<Scene_GetScenes_SC> _parser = new pb::MessageParser<Scene_GetScenes_SC>(() => new Scene_GetScenes_SC());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Scene_GetScenes_SC> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::game.scene.SceneMessageReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene_GetScenes_SC() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene_GetScenes_SC(Scene_GetScenes_SC other) : this() {
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene_GetScenes_SC Clone() {
      return new Scene_GetScenes_SC(this);
    }

    /// <summary>Field number for the "items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Tag 10 here is field 1 with wire type 2, the same tag a string in field 1 would use, because
    /// each Item is written as a length-prefixed submessage.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.scene.Scene_GetScenes_SC.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.scene.Scene_GetScenes_SC.Types.Item.Parser);
    /// <summary>
    /// Readonly and never replaced: callers change the contents through Items, and copy, merge and
    /// compare all work on this one instance.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.scene.Scene_GetScenes_SC.Types.Item> items_ = new pbc::RepeatedField<global::game.scene.Scene_GetScenes_SC.Types.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::game.scene.Scene_GetScenes_SC.Types.Item> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Scene_GetScenes_SC);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Scene_GetScenes_SC other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Order-sensitive: the same items in another order make the messages unequal.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      // XORs the list's hash into 1. Unlike the string fields, the list is always included, even
      // when it is empty.
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes nothing. Otherwise it writes one tag-10 record per Item, each with
      // that Item's size as its length prefix.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // For example, one Item with MasterName "ab" and SceneGuid "c" has a body of (1 + 1 + 2) +
      // (1 + 1 + 1) = 7 bytes, so the list adds 1 + 1 + 7 = 9.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    /// <summary>
    /// Appends other's entries after the existing ones. Duplicates are kept, and nothing already in
    /// the list is replaced; a null argument is ignored.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Scene_GetScenes_SC other) {
      if (other == null) {
        return;
      }
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Each tag 10 parses one more Item with Item.Parser from the length-prefixed bytes. The
          // list only grows here and is never reset, so merging twice doubles its entries.
          case 10: {
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the Scene_GetScenes_SC message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// Nested type 0 of the _SC message, holding two strings. Each string is left out of the wire
      /// format, the hash and merges when it is empty.
      /// </summary>
      public sealed class Item : pb::IMessage<Item>
      {
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::game.scene.Scene_GetScenes_SC.Descriptor.NestedTypes[0]; }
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
          // Copying the string references is enough, since strings are immutable.
          masterName_ = other.masterName_;
          sceneGuid_ = other.sceneGuid_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item Clone() {
          return new Item(this);
        }

        /// <summary>Field number for the "masterName" field.</summary>
        public const int MasterNameFieldNumber = 1;
        private string masterName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string MasterName {
          get { return masterName_; }
          set {
            masterName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "sceneGuid" field.</summary>
        public const int SceneGuidFieldNumber = 2;
        private string sceneGuid_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string SceneGuid {
          get { return sceneGuid_; }
          set {
            sceneGuid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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
          if (MasterName != other.MasterName) return false;
          if (SceneGuid != other.SceneGuid) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          // XOR lets equal strings cancel: MasterName and SceneGuid both "x" hash to 1 ^ h ^ h =
          // 1, the same value as an Item with both strings empty.
          if (MasterName.Length != 0) hash ^= MasterName.GetHashCode();
          if (SceneGuid.Length != 0) hash ^= SceneGuid.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Tags 10 and 18 are fields 1 and 2 with wire type 2 (2 &lt;&lt; 3 | 2 = 18). Fields go
        /// out in number order, and empty ones are omitted.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (MasterName.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(MasterName);
          }
          if (SceneGuid.Length != 0) {
            output.WriteRawTag(18);
            output.WriteString(SceneGuid);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (MasterName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(MasterName);
          }
          if (SceneGuid.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SceneGuid);
          }
          return size;
        }

        /// <summary>
        /// Copies each string only when it is non-empty in other, so an empty field in other never
        /// clears this one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(Item other) {
          if (other == null) {
            return;
          }
          if (other.MasterName.Length != 0) {
            MasterName = other.MasterName;
          }
          if (other.SceneGuid.Length != 0) {
            SceneGuid = other.SceneGuid;
          }
        }

        /// <summary>
        /// Reads until ReadTag returns 0. A repeated field keeps its last value, and unknown tags
        /// are skipped and lost.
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
                MasterName = input.ReadString();
                break;
              }
              case 18: {
                SceneGuid = input.ReadString();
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
