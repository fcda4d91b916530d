/*
 * Defines two message types, Scene and TinyMap, each holding a list of nested Item records, with
 * binary protobuf serialization, merging, cloning, equality and hashing. Data comes in through
 * MergeFrom(CodedInputStream), which reads wire tags until the input ends and routes each tag to a
 * field setter or a nested message read. Data goes out through WriteTo, which emits only fields
 * that hold non-default values. CalculateSize has to count exactly the bytes WriteTo produces,
 * because an enclosing message prefixes each embedded Item with that length. The static Parser and
 * Descriptor members tie each class to a shared parser instance and to reflection metadata found
 * by position.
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
  /// Top-level message whose only content is a repeated list of Scene.Types.Item records stored
  /// under field number 1.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Scene : pb::IMessage<Scene> {
    /// <summary>
    /// Shared, stateless parser that builds an empty Scene and fills it through
    /// MergeFrom(CodedInputStream), so parsing always starts from default field values.
    /// </summary>
    private static readonly pb::MessageParser<Scene> _parser = new pb::MessageParser<Scene>(() => new Scene());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Scene> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by position, so Scene must remain the first message type declared
      // in the schema; TinyMap reads index 1 in the same way.
      get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Codec for the repeated field, built with tag 10 = (1 &lt;&lt; 3) | 2, meaning field 1 with
    /// the length-delimited wire type; it uses Item.Parser to decode each embedded item.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.schemes.Scene.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.schemes.Scene.Types.Item.Parser);
    /// <summary>
    /// The list is readonly and never null; callers change its contents through Items instead of
    /// replacing it, which is why there is no setter.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.schemes.Scene.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.Scene.Types.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene() {
    }

    /// <summary>
    /// Clones the item list, and for message elements RepeatedField.Clone also clones each Item, so
    /// the copy can be edited without affecting the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene(Scene other) : this() {
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Scene Clone() {
      return new Scene(this);
    }

    /// <summary>
    /// Field number of Items, matching the 1 used inside tag 10 above.
    /// </summary>
    public const int ItemsFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::game.schemes.Scene.Types.Item> Items {
        get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Scene);
    }

    /// <summary>
    /// Two Scenes are equal when their item lists have the same length and match element by element
    /// in order; a null argument gives false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Scene other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!items_.Equals(other.items_)) return false;      return true;
    }

    /// <summary>
    /// Starts from 1 and XORs in the list hash, so Scenes that are equal under Equals get the same
    /// hash.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      // Produces a JSON-style text meant for diagnostics only, not for round-tripping.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// An empty list writes nothing; otherwise each item is written as tag 10, then its length,
    /// then its bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      items_.WriteTo(output, _repeated_items_codec);
    }

    /// <summary>
    /// Must agree with WriteTo: for each item this adds one tag byte, the varint length, and the
    /// item's own size.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    /// <summary>
    /// Appends the other Scene's items to this list rather than replacing them, so merging two
    /// Scenes of 2 and 3 items gives 5; a null argument does nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Scene other) {
      if (other == null) {
        return;
      }
      items_.Add(other.items_);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input; each tag-10 record appends one Item,
    /// so items spread across the stream add up instead of overwriting each other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped and discarded, so data carrying fields this class does not
          // define still parses, but those fields are lost on rewrite.
          default:
            input.SkipLastField();
            break;
          case 10: {
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>
    /// Holds the message types nested inside Scene.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// One scene record made of an int Id, six strings, two floats, and three PBVec3 vectors that
      /// may be absent (null).
      /// </summary>
      public sealed class Item : pb::IMessage<Item> {
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::game.schemes.Scene.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item() {
        }

        /// <summary>
        /// Strings and numbers are copied directly; each vector that is set is copied through its
        /// Clone method so the two Items do not share it, and an absent vector stays null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item(Item other) : this() {
          id_ = other.id_;
          sceneName_ = other.sceneName_;
          BornPosition = other.bornPosition_ != null ? other.BornPosition.Clone() : null;
          bornAngle_ = other.bornAngle_;
          backgroundMusic_ = other.backgroundMusic_;
          CameraPosition = other.cameraPosition_ != null ? other.CameraPosition.Clone() : null;
          CameraLookAt = other.cameraLookAt_ != null ? other.CameraLookAt.Clone() : null;
          cameraFieldView_ = other.cameraFieldView_;
          mapName_ = other.mapName_;
          tinyMapName_ = other.tinyMapName_;
          tinyMapBL_ = other.tinyMapBL_;
          tinyMapTR_ = other.tinyMapTR_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item Clone() {
          return new Item(this);
        }

        public const int IdFieldNumber = 1;
        /// <summary>
        /// Zero counts as unset: WriteTo leaves it out and MergeFrom(Item) does not copy it.
        /// </summary>
        private int id_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Id {
          get { return id_; }
          set {
            id_ = value;
          }
        }

        public const int SceneNameFieldNumber = 2;
        /// <summary>
        /// Strings start as "" and never hold null, because the setter rejects null through
        /// CheckNotNull; an empty string counts as unset.
        /// </summary>
        private string sceneName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string SceneName {
          get { return sceneName_; }
          set {
            sceneName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int BornPositionFieldNumber = 3;
        /// <summary>
        /// Null marks the vector as absent, which is different from a vector with all-zero values:
        /// a set but all-zero PBVec3 is still written as an empty embedded message.
        /// </summary>
        private global::game.common.PBVec3 bornPosition_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::game.common.PBVec3 BornPosition {
          get { return bornPosition_; }
          set {
            bornPosition_ = value;
          }
        }

        public const int BornAngleFieldNumber = 4;
        /// <summary>
        /// Floats compare against 0F to decide whether to write, so both 0 and -0 are left out and
        /// read back as 0.
        /// </summary>
        private float bornAngle_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float BornAngle {
          get { return bornAngle_; }
          set {
            bornAngle_ = value;
          }
        }

        public const int BackgroundMusicFieldNumber = 5;
        private string backgroundMusic_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string BackgroundMusic {
          get { return backgroundMusic_; }
          set {
            backgroundMusic_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int CameraPositionFieldNumber = 6;
        private global::game.common.PBVec3 cameraPosition_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::game.common.PBVec3 CameraPosition {
          get { return cameraPosition_; }
          set {
            cameraPosition_ = value;
          }
        }

        public const int CameraLookAtFieldNumber = 7;
        private global::game.common.PBVec3 cameraLookAt_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::game.common.PBVec3 CameraLookAt {
          get { return cameraLookAt_; }
          set {
            cameraLookAt_ = value;
          }
        }

        public const int CameraFieldViewFieldNumber = 8;
        private float cameraFieldView_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float CameraFieldView {
          get { return cameraFieldView_; }
          set {
            cameraFieldView_ = value;
          }
        }

        public const int MapNameFieldNumber = 9;
        private string mapName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string MapName {
          get { return mapName_; }
          set {
            mapName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int TinyMapNameFieldNumber = 10;
        private string tinyMapName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TinyMapName {
          get { return tinyMapName_; }
          set {
            tinyMapName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int TinyMapBLFieldNumber = 11;
        private string tinyMapBL_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TinyMapBL {
          get { return tinyMapBL_; }
          set {
            tinyMapBL_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int TinyMapTRFieldNumber = 12;
        private string tinyMapTR_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string TinyMapTR {
          get { return tinyMapTR_; }
          set {
            tinyMapTR_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as Item);
        }

        /// <summary>
        /// Compares field by field in field-number order; floats use ==, so an Item with a NaN
        /// float never equals even a copy of itself, while object.Equals lets two null vectors
        /// count as equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(Item other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if(Id != other.Id) return false;
          if(SceneName != other.SceneName) return false;
          if(!object.Equals(BornPosition, other.BornPosition)) return false;
          if(!(BornAngle == other.BornAngle)) return false;
          if(BackgroundMusic != other.BackgroundMusic) return false;
          if(!object.Equals(CameraPosition, other.CameraPosition)) return false;
          if(!object.Equals(CameraLookAt, other.CameraLookAt)) return false;
          if(!(CameraFieldView == other.CameraFieldView)) return false;
          if(MapName != other.MapName) return false;
          if(TinyMapName != other.TinyMapName) return false;
          if(TinyMapBL != other.TinyMapBL) return false;
          if(TinyMapTR != other.TinyMapTR) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          // Fields at their default values are left out of the hash, matching WriteTo's notion of
          // an unset field; the set fields are XORed together starting from 1.
          int hash = 1;
          if (Id != 0) hash ^= Id.GetHashCode();
          if (SceneName.Length != 0) hash ^= SceneName.GetHashCode();
          if (bornPosition_ != null) hash ^= BornPosition.GetHashCode();
          if (BornAngle != 0F) hash ^= BornAngle.GetHashCode();
          if (BackgroundMusic.Length != 0) hash ^= BackgroundMusic.GetHashCode();
          if (cameraPosition_ != null) hash ^= CameraPosition.GetHashCode();
          if (cameraLookAt_ != null) hash ^= CameraLookAt.GetHashCode();
          if (CameraFieldView != 0F) hash ^= CameraFieldView.GetHashCode();
          if (MapName.Length != 0) hash ^= MapName.GetHashCode();
          if (TinyMapName.Length != 0) hash ^= TinyMapName.GetHashCode();
          if (TinyMapBL.Length != 0) hash ^= TinyMapBL.GetHashCode();
          if (TinyMapTR.Length != 0) hash ^= TinyMapTR.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          // Fields are written in field-number order, each with a one-byte tag of (field << 3) |
          // wire type; for example Id uses 8 = (1 << 3) | 0, the varint type.
          if (Id != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(Id);
          }
          if (SceneName.Length != 0) {
            // 18 = (2 << 3) | 2: field 2, length-delimited, which is the wire type used for every
            // string field and every embedded vector here.
            output.WriteRawTag(18);
            output.WriteString(SceneName);
          }
          if (bornPosition_ != null) {
            // 26 = (3 << 3) | 2; WriteMessage writes the vector's size first, which comes from the
            // vector's own size calculation.
            output.WriteRawTag(26);
            output.WriteMessage(BornPosition);
          }
          if (BornAngle != 0F) {
            // 37 = (4 << 3) | 5: field 4 with the fixed 32-bit wire type, so a float always takes
            // four bytes whatever its value.
            output.WriteRawTag(37);
            output.WriteFloat(BornAngle);
          }
          if (BackgroundMusic.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(BackgroundMusic);
          }
          if (cameraPosition_ != null) {
            output.WriteRawTag(50);
            output.WriteMessage(CameraPosition);
          }
          if (cameraLookAt_ != null) {
            output.WriteRawTag(58);
            output.WriteMessage(CameraLookAt);
          }
          if (CameraFieldView != 0F) {
            // 69 = (8 << 3) | 5, the same fixed 32-bit encoding as BornAngle.
            output.WriteRawTag(69);
            output.WriteFloat(CameraFieldView);
          }
          if (MapName.Length != 0) {
            // Fields 9 to 12 are strings, so their tags are 74, 82, 90 and 98, each (field << 3) |
            // 2.
            output.WriteRawTag(74);
            output.WriteString(MapName);
          }
          if (TinyMapName.Length != 0) {
            output.WriteRawTag(82);
            output.WriteString(TinyMapName);
          }
          if (TinyMapBL.Length != 0) {
            output.WriteRawTag(90);
            output.WriteString(TinyMapBL);
          }
          if (TinyMapTR.Length != 0) {
            output.WriteRawTag(98);
            output.WriteString(TinyMapTR);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          // Each tag takes one byte because every field number is 15 or less. For example, Id 300
          // costs 1 + 2 = 3 bytes, while a negative Id costs 1 + 10, since negative int32 values
          // are encoded as ten-byte varints.
          int size = 0;
          if (Id != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
          }
          if (SceneName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SceneName);
          }
          if (bornPosition_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(BornPosition);
          }
          if (BornAngle != 0F) {
            // A float costs one tag byte plus a fixed four bytes, matching the WriteFloat call in
            // WriteTo.
            size += 1 + 4;
          }
          if (BackgroundMusic.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(BackgroundMusic);
          }
          if (cameraPosition_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(CameraPosition);
          }
          if (cameraLookAt_ != null) {
            size += 1 + pb::CodedOutputStream.ComputeMessageSize(CameraLookAt);
          }
          if (CameraFieldView != 0F) {
            size += 1 + 4;
          }
          if (MapName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(MapName);
          }
          if (TinyMapName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TinyMapName);
          }
          if (TinyMapBL.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TinyMapBL);
          }
          if (TinyMapTR.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(TinyMapTR);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(Item other) {
          if (other == null) {
            return;
          }
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.SceneName.Length != 0) {
            SceneName = other.SceneName;
          }
          if (other.bornPosition_ != null) {
            // Creates an empty vector so that merging into an absent field still has a target;
            // after this the field counts as set even if the merge adds nothing.
            if (bornPosition_ == null) {
              bornPosition_ = new global::game.common.PBVec3();
            }
            BornPosition.MergeFrom(other.BornPosition);
          }
          if (other.BornAngle != 0F) {
            BornAngle = other.BornAngle;
          }
          if (other.BackgroundMusic.Length != 0) {
            BackgroundMusic = other.BackgroundMusic;
          }
          if (other.cameraPosition_ != null) {
            if (cameraPosition_ == null) {
              cameraPosition_ = new global::game.common.PBVec3();
            }
            CameraPosition.MergeFrom(other.CameraPosition);
          }
          if (other.cameraLookAt_ != null) {
            if (cameraLookAt_ == null) {
              cameraLookAt_ = new global::game.common.PBVec3();
            }
            CameraLookAt.MergeFrom(other.CameraLookAt);
          }
          if (other.CameraFieldView != 0F) {
            CameraFieldView = other.CameraFieldView;
          }
          if (other.MapName.Length != 0) {
            MapName = other.MapName;
          }
          if (other.TinyMapName.Length != 0) {
            TinyMapName = other.TinyMapName;
          }
          if (other.TinyMapBL.Length != 0) {
            TinyMapBL = other.TinyMapBL;
          }
          if (other.TinyMapTR.Length != 0) {
            TinyMapTR = other.TinyMapTR;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 8: {
                Id = input.ReadInt32();
                break;
              }
              case 18: {
                SceneName = input.ReadString();
                break;
              }
              case 26: {
                // The vector is created only on first sight, so a second field-3 record adds to
                // the existing vector instead of replacing it.
                if (bornPosition_ == null) {
                  bornPosition_ = new global::game.common.PBVec3();
                }
                input.ReadMessage(bornPosition_);
                break;
              }
              // Tag 37 carries four little-endian bytes; tag 69 below is read the same way for
              // CameraFieldView.
              case 37: {
                BornAngle = input.ReadFloat();
                break;
              }
              case 42: {
                BackgroundMusic = input.ReadString();
                break;
              }
              case 50: {
                if (cameraPosition_ == null) {
                  cameraPosition_ = new global::game.common.PBVec3();
                }
                input.ReadMessage(cameraPosition_);
                break;
              }
              case 58: {
                if (cameraLookAt_ == null) {
                  cameraLookAt_ = new global::game.common.PBVec3();
                }
                input.ReadMessage(cameraLookAt_);
                break;
              }
              case 69: {
                CameraFieldView = input.ReadFloat();
                break;
              }
              case 74: {
                MapName = input.ReadString();
                break;
              }
              case 82: {
                TinyMapName = input.ReadString();
                break;
              }
              case 90: {
                TinyMapBL = input.ReadString();
                break;
              }
              case 98: {
                TinyMapTR = input.ReadString();
                break;
              }
            }
          }
        }
      }
    }
    #endregion
  }

  /// <summary>
  /// Top-level message with the same layout as Scene: a repeated list of TinyMap.Types.Item under
  /// field 1, found at descriptor index 1.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class TinyMap : pb::IMessage<TinyMap> {
    private static readonly pb::MessageParser<TinyMap> _parser = new pb::MessageParser<TinyMap>(() => new TinyMap());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<TinyMap> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Uses tag 10 for field 1, length-delimited, and parses each entry with TinyMap's own
    /// Item.Parser, not Scene's.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.schemes.TinyMap.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.schemes.TinyMap.Types.Item.Parser);
    private readonly pbc::RepeatedField<global::game.schemes.TinyMap.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.TinyMap.Types.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public TinyMap() {
    }

    /// <summary>
    /// As in Scene, the list clone also clones each item, so the two lists share no items.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public TinyMap(TinyMap other) : this() {
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public TinyMap Clone() {
      return new TinyMap(this);
    }

    public const int ItemsFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::game.schemes.TinyMap.Types.Item> Items {
        get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as TinyMap);
    }

    /// <summary>
    /// The lists must match in length and in element order; a null argument gives false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(TinyMap other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!items_.Equals(other.items_)) return false;      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      int hash = 1;
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    /// <summary>
    /// Writes each item as tag 10, then its length, then its bytes; an empty list writes nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    /// <summary>
    /// Appends rather than replaces, so repeated merges keep adding items; a null argument does
    /// nothing.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(TinyMap other) {
      if (other == null) {
        return;
      }
      items_.Add(other.items_);
    }

    /// <summary>
    /// Every tag-10 record appends one item; any other tag is skipped and dropped.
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
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the TinyMap message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// Record of three strings and one int, with no nested messages, so merging and copying never
      /// need to create sub-objects.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public sealed class Item : pb::IMessage<Item> {
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          get { return global::game.schemes.TinyMap.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item() {
        }

        /// <summary>
        /// Every field is a string or an int, so copying the fields directly gives a fully
        /// independent Item.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item(Item other) : this() {
          panGuId_ = other.panGuId_;
          taskId_ = other.taskId_;
          entityType_ = other.entityType_;
          entityName_ = other.entityName_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item Clone() {
          return new Item(this);
        }

        public const int PanGuIdFieldNumber = 1;
        /// <summary>
        /// Defaults to "" and cannot be set to null; the empty string counts as unset and is
        /// neither written nor merged.
        /// </summary>
        private string panGuId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string PanGuId {
          get { return panGuId_; }
          set {
            panGuId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int TaskIdFieldNumber = 2;
        /// <summary>
        /// Zero counts as unset, in the same way as Scene's Id.
        /// </summary>
        private int taskId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int TaskId {
          get { return taskId_; }
          set {
            taskId_ = value;
          }
        }

        public const int EntityTypeFieldNumber = 3;
        private string entityType_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string EntityType {
          get { return entityType_; }
          set {
            entityType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public const int EntityNameFieldNumber = 4;
        private string entityName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string EntityName {
          get { return entityName_; }
          set {
            entityName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override bool Equals(object other) {
          return Equals(other as Item);
        }

        /// <summary>
        /// Strings are compared with !=, which is an ordinal, case-sensitive comparison, so values
        /// differing only in letter case are not equal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Equals(Item other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if(PanGuId != other.PanGuId) return false;
          if(TaskId != other.TaskId) return false;
          if(EntityType != other.EntityType) return false;
          if(EntityName != other.EntityName) return false;
          return true;
        }

        /// <summary>
        /// Only set fields are XORed into a hash that starts at 1, so two default Items both hash
        /// to 1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          int hash = 1;
          if (PanGuId.Length != 0) hash ^= PanGuId.GetHashCode();
          if (TaskId != 0) hash ^= TaskId.GetHashCode();
          if (EntityType.Length != 0) hash ^= EntityType.GetHashCode();
          if (EntityName.Length != 0) hash ^= EntityName.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        /// <summary>
        /// Tags follow (field &lt;&lt; 3) | wire type: 10 and 26 and 34 are string fields 1, 3 and
        /// 4, and 16 = (2 &lt;&lt; 3) | 0 is the varint TaskId.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          if (PanGuId.Length != 0) {
            output.WriteRawTag(10);
            output.WriteString(PanGuId);
          }
          if (TaskId != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(TaskId);
          }
          if (EntityType.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(EntityType);
          }
          if (EntityName.Length != 0) {
            output.WriteRawTag(34);
            output.WriteString(EntityName);
          }
        }

        /// <summary>
        /// For example, PanGuId "abc" alone gives a size of 5: one tag byte, one length byte and
        /// three content bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (PanGuId.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(PanGuId);
          }
          if (TaskId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskId);
          }
          if (EntityType.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(EntityType);
          }
          if (EntityName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(EntityName);
          }
          return size;
        }

        /// <summary>
        /// Copies each set field of other over this one; empty strings and a zero TaskId in other
        /// leave this Item's values unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(Item other) {
          if (other == null) {
            return;
          }
          if (other.PanGuId.Length != 0) {
            PanGuId = other.PanGuId;
          }
          if (other.TaskId != 0) {
            TaskId = other.TaskId;
          }
          if (other.EntityType.Length != 0) {
            EntityType = other.EntityType;
          }
          if (other.EntityName.Length != 0) {
            EntityName = other.EntityName;
          }
        }

        /// <summary>
        /// Reads until end of input; a field that appears more than once keeps its last value, and
        /// unknown tags are skipped.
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
                PanGuId = input.ReadString();
                break;
              }
              case 16: {
                TaskId = input.ReadInt32();
                break;
              }
              case 26: {
                EntityType = input.ReadString();
                break;
              }
              case 34: {
                EntityName = input.ReadString();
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
#pragma warning restore 1591, 0612, 3021
