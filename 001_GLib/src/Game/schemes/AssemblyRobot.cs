/*
 * Defines a protobuf message that holds a repeated list of Item records, where each Item is a flat
 * set of 33 numbered int32 and string fields. Reading goes through Parser or
 * MergeFrom(CodedInputStream), which dispatch on wire tags. Writing goes through CalculateSize and
 * then WriteTo, and both skip any field left at 0 or the empty string. AssemblyRobot hands each
 * list element to its RepeatedField with one shared codec, so list encoding and decoding flow into
 * Item's own WriteTo, CalculateSize and MergeFrom. Both descriptors are looked up by position in
 * SchemesReflection, which ties these classes to that descriptor's message order.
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
  /// 组装机器人
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public sealed class AssemblyRobot : pb::IMessage<AssemblyRobot> {
    /// <summary>
    /// One parser shared by all callers. Its factory builds an empty AssemblyRobot that parsing
    /// then fills through MergeFrom(CodedInputStream), so every parsed message starts from an empty
    /// Items list.
    /// </summary>
    private static readonly pb::MessageParser<AssemblyRobot> _parser = new pb::MessageParser<AssemblyRobot>(() => new AssemblyRobot());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<AssemblyRobot> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 29 selects this message from the message types listed in SchemesReflection's file
      // descriptor. The index must stay aligned with that list, or reflection and the JSON
      // formatting in ToString would describe a different message type.
      get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[29]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AssemblyRobot() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AssemblyRobot(AssemblyRobot other) : this() {
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AssemblyRobot Clone() {
      // Returns a new instance built by the copy constructor, so callers can change the result's
      // Items list without touching this message's list.
      return new AssemblyRobot(this);
    }

    /// <summary>Field number for the "Items" field.</summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Codec for field 1 as length-delimited messages. Tag 10 is (1 &lt;&lt; 3) | 2, where 2 is the
    /// wire type for length-delimited data. WriteTo and CalculateSize pass this same codec, and
    /// MergeFrom matches the same tag value 10, so a change of field number has to reach all three
    /// places.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.schemes.AssemblyRobot.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.schemes.AssemblyRobot.Types.Item.Parser);
    /// <summary>
    /// Readonly and created inline, so Items is never null. Callers change the contents through the
    /// returned RepeatedField instead of replacing the list, which is why the property has no
    /// setter.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.schemes.AssemblyRobot.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.AssemblyRobot.Types.Item>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::game.schemes.AssemblyRobot.Types.Item> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // Forwards to the typed overload. The `as` cast yields null for any object that is not an
      // AssemblyRobot, and that overload reports null as not equal.
      return Equals(other as AssemblyRobot);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(AssemblyRobot other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and mixes in the list's hash. Two messages that Equals reports as equal
      // therefore produce the same hash, which is what dictionary and set keys need.
      int hash = 1;
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Produces JSON text through the protobuf JsonFormatter, meant for logs and debugging rather
      // than as an exchange format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes each Item as tag 10, followed by a length prefix and the Item's own bytes. An empty
      // list writes nothing, so an empty AssemblyRobot serializes to zero bytes.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Must match what WriteTo emits byte for byte. For each element the codec counts the one tag
      // byte, the length prefix and that Item's CalculateSize.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(AssemblyRobot other) {
      // A null source is ignored rather than throwing.
      if (other == null) {
        return;
      }
      // Appends the other message's items after the current ones instead of replacing them.
      // Merging the same source twice therefore leaves each of its entries in the list twice.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or the current length limit, which ends the
      // loop. Each pass reads one tag and consumes that field's value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Tags this message does not recognize, such as a field number it does not declare or
            // field 1 sent with a wire type other than 2, are skipped over instead of failing the
            // parse. They are not kept, so they are lost when the message is written back out.
            input.SkipLastField();
            break;
          case 10: {
            // Appends to the existing list, so parsing into a message that already has items keeps
            // those items and adds the decoded ones after them. Every occurrence of tag 10 in the
            // input adds entries.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the AssemblyRobot message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static class Types {
      /// <summary>
      /// One list entry with 33 scalar fields. The ints travel as int32 varints and the strings as
      /// length-delimited UTF-8. Each field's default is 0 or "", and throughout the class that
      /// default also stands for "not set".
      /// </summary>
      public sealed class Item : pb::IMessage<Item> {
        /// <summary>
        /// Shared parser for Item, also used by the list codec in AssemblyRobot when it decodes
        /// each element.
        /// </summary>
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
          // Item's descriptor is the first nested type of AssemblyRobot's descriptor. It therefore
          // depends on the same SchemesReflection data and on Item keeping that first position
          // inside AssemblyRobot.
          get { return global::game.schemes.AssemblyRobot.Descriptor.NestedTypes[0]; }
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
          // Copies every field straight across. The ints are values, and .NET strings are
          // immutable, so sharing the same string instances cannot let a later change to one Item
          // show up in the other.
          id_ = other.id_;
          name_ = other.name_;
          iconId_ = other.iconId_;
          bgid_ = other.bgid_;
          modelId_ = other.modelId_;
          easyModelId_ = other.easyModelId_;
          scenename_ = other.scenename_;
          assemblyUIPos_ = other.assemblyUIPos_;
          buildTargetConfig_ = other.buildTargetConfig_;
          angel_ = other.angel_;
          scale_ = other.scale_;
          health_ = other.health_;
          fight_ = other.fight_;
          partNum_ = other.partNum_;
          wieght_ = other.wieght_;
          skyboxId_ = other.skyboxId_;
          robotIntroduce_ = other.robotIntroduce_;
          rorateLimit_ = other.rorateLimit_;
          lightPath_ = other.lightPath_;
          finishLightPath_ = other.finishLightPath_;
          cameraFieldOfView_ = other.cameraFieldOfView_;
          cameradistance_ = other.cameradistance_;
          finishTaiZiModelId_ = other.finishTaiZiModelId_;
          finishTaiZiPos_ = other.finishTaiZiPos_;
          finishTaiZiScale_ = other.finishTaiZiScale_;
          finishTaiZiRorate_ = other.finishTaiZiRorate_;
          finishPos_ = other.finishPos_;
          finishScale_ = other.finishScale_;
          finishRorate_ = other.finishRorate_;
          gameObjectTargetPos_ = other.gameObjectTargetPos_;
          backgroundMusic_ = other.backgroundMusic_;
          videoTipTime_ = other.videoTipTime_;
          cameraUsePos_ = other.cameraUsePos_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Item Clone() {
          // The copy is independent of the source, so setting properties on it leaves this Item
          // unchanged.
          return new Item(this);
        }

        /// <summary>Field number for the "Id" field.</summary>
        public const int IdFieldNumber = 1;
        /// <summary>
        /// Int fields start at 0. WriteTo, CalculateSize, GetHashCode and MergeFrom all test
        /// against 0, so a stored 0 cannot be told apart from a field that was never assigned, and
        /// it is not written to the wire.
        /// </summary>
        private int id_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Id {
          get { return id_; }
          set {
            id_ = value;
          }
        }

        /// <summary>Field number for the "Name" field.</summary>
        public const int NameFieldNumber = 2;
        /// <summary>
        /// String fields start as "", and each string setter rejects null through CheckNotNull,
        /// which throws ArgumentNullException. This keeps every string field non-null, which lets
        /// the rest of the class read .Length without null checks.
        /// </summary>
        private string name_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Name {
          get { return name_; }
          set {
            // Assigning null throws instead of storing it. To clear the field, assign "", which is
            // also what stops the field from being written.
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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

        /// <summary>Field number for the "Bgid" field.</summary>
        public const int BgidFieldNumber = 4;
        /// <summary>
        /// Like every int field here, any int32 value is accepted as is, including negative ones;
        /// no range is enforced by the setter.
        /// </summary>
        private int bgid_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Bgid {
          get { return bgid_; }
          set {
            bgid_ = value;
          }
        }

        /// <summary>Field number for the "ModelId" field.</summary>
        public const int ModelIdFieldNumber = 5;
        private int modelId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int ModelId {
          get { return modelId_; }
          set {
            modelId_ = value;
          }
        }

        /// <summary>Field number for the "EasyModelId" field.</summary>
        public const int EasyModelIdFieldNumber = 6;
        private int easyModelId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int EasyModelId {
          get { return easyModelId_; }
          set {
            easyModelId_ = value;
          }
        }

        /// <summary>Field number for the "Scenename" field.</summary>
        public const int ScenenameFieldNumber = 7;
        private string scenename_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Scenename {
          get { return scenename_; }
          set {
            scenename_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "AssemblyUIPos" field.</summary>
        public const int AssemblyUIPosFieldNumber = 8;
        private string assemblyUIPos_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string AssemblyUIPos {
          get { return assemblyUIPos_; }
          set {
            assemblyUIPos_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "BuildTargetConfig" field.</summary>
        public const int BuildTargetConfigFieldNumber = 9;
        private string buildTargetConfig_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string BuildTargetConfig {
          get { return buildTargetConfig_; }
          set {
            buildTargetConfig_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "Angel" field.</summary>
        public const int AngelFieldNumber = 10;
        private string angel_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Angel {
          get { return angel_; }
          set {
            angel_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "Scale" field.</summary>
        public const int ScaleFieldNumber = 11;
        /// <summary>
        /// Stored and encoded as a plain int32 varint like the other numeric fields, with no
        /// scaling applied by this class.
        /// </summary>
        private int scale_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Scale {
          get { return scale_; }
          set {
            scale_ = value;
          }
        }

        /// <summary>Field number for the "Health" field.</summary>
        public const int HealthFieldNumber = 12;
        private int health_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Health {
          get { return health_; }
          set {
            health_ = value;
          }
        }

        /// <summary>Field number for the "Fight" field.</summary>
        public const int FightFieldNumber = 13;
        private int fight_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Fight {
          get { return fight_; }
          set {
            fight_ = value;
          }
        }

        /// <summary>Field number for the "PartNum" field.</summary>
        public const int PartNumFieldNumber = 14;
        private int partNum_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int PartNum {
          get { return partNum_; }
          set {
            partNum_ = value;
          }
        }

        /// <summary>Field number for the "Wieght" field.</summary>
        public const int WieghtFieldNumber = 15;
        /// <summary>
        /// Field 15 is the last one whose tag fits in a single byte: (15 &lt;&lt; 3) | 0 = 120,
        /// which is below 128. That is why the size checks up to this field add 1 for the tag.
        /// </summary>
        private int wieght_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Wieght {
          get { return wieght_; }
          set {
            wieght_ = value;
          }
        }

        /// <summary>Field number for the "SkyboxId" field.</summary>
        public const int SkyboxIdFieldNumber = 16;
        /// <summary>
        /// Field 16 is the first whose tag needs two bytes: (16 &lt;&lt; 3) | 0 = 128, which as a
        /// varint is the byte pair 128, 1. From here on, CalculateSize adds 2 for the tag instead
        /// of 1.
        /// </summary>
        private int skyboxId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int SkyboxId {
          get { return skyboxId_; }
          set {
            skyboxId_ = value;
          }
        }

        /// <summary>Field number for the "RobotIntroduce" field.</summary>
        public const int RobotIntroduceFieldNumber = 17;
        private string robotIntroduce_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string RobotIntroduce {
          get { return robotIntroduce_; }
          set {
            robotIntroduce_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "RorateLimit" field.</summary>
        public const int RorateLimitFieldNumber = 18;
        private string rorateLimit_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string RorateLimit {
          get { return rorateLimit_; }
          set {
            rorateLimit_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "LightPath" field.</summary>
        public const int LightPathFieldNumber = 19;
        private string lightPath_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string LightPath {
          get { return lightPath_; }
          set {
            lightPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "FinishLightPath" field.</summary>
        public const int FinishLightPathFieldNumber = 20;
        private string finishLightPath_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string FinishLightPath {
          get { return finishLightPath_; }
          set {
            finishLightPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "CameraFieldOfView" field.</summary>
        public const int CameraFieldOfViewFieldNumber = 21;
        private int cameraFieldOfView_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CameraFieldOfView {
          get { return cameraFieldOfView_; }
          set {
            cameraFieldOfView_ = value;
          }
        }

        /// <summary>Field number for the "Cameradistance" field.</summary>
        public const int CameradistanceFieldNumber = 22;
        private int cameradistance_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Cameradistance {
          get { return cameradistance_; }
          set {
            cameradistance_ = value;
          }
        }

        /// <summary>Field number for the "FinishTaiZiModelId" field.</summary>
        public const int FinishTaiZiModelIdFieldNumber = 23;
        private int finishTaiZiModelId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int FinishTaiZiModelId {
          get { return finishTaiZiModelId_; }
          set {
            finishTaiZiModelId_ = value;
          }
        }

        /// <summary>Field number for the "FinishTaiZiPos" field.</summary>
        public const int FinishTaiZiPosFieldNumber = 24;
        private string finishTaiZiPos_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string FinishTaiZiPos {
          get { return finishTaiZiPos_; }
          set {
            finishTaiZiPos_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "FinishTaiZiScale" field.</summary>
        public const int FinishTaiZiScaleFieldNumber = 25;
        private int finishTaiZiScale_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int FinishTaiZiScale {
          get { return finishTaiZiScale_; }
          set {
            finishTaiZiScale_ = value;
          }
        }

        /// <summary>Field number for the "FinishTaiZiRorate" field.</summary>
        public const int FinishTaiZiRorateFieldNumber = 26;
        private string finishTaiZiRorate_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string FinishTaiZiRorate {
          get { return finishTaiZiRorate_; }
          set {
            finishTaiZiRorate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "FinishPos" field.</summary>
        public const int FinishPosFieldNumber = 27;
        private string finishPos_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string FinishPos {
          get { return finishPos_; }
          set {
            finishPos_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "FinishScale" field.</summary>
        public const int FinishScaleFieldNumber = 28;
        private int finishScale_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int FinishScale {
          get { return finishScale_; }
          set {
            finishScale_ = value;
          }
        }

        /// <summary>Field number for the "FinishRorate" field.</summary>
        public const int FinishRorateFieldNumber = 29;
        private string finishRorate_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string FinishRorate {
          get { return finishRorate_; }
          set {
            finishRorate_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "GameObjectTargetPos" field.</summary>
        public const int GameObjectTargetPosFieldNumber = 30;
        private string gameObjectTargetPos_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string GameObjectTargetPos {
          get { return gameObjectTargetPos_; }
          set {
            gameObjectTargetPos_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "BackgroundMusic" field.</summary>
        public const int BackgroundMusicFieldNumber = 31;
        private string backgroundMusic_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string BackgroundMusic {
          get { return backgroundMusic_; }
          set {
            backgroundMusic_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "VideoTipTime" field.</summary>
        public const int VideoTipTimeFieldNumber = 32;
        private int videoTipTime_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int VideoTipTime {
          get { return videoTipTime_; }
          set {
            videoTipTime_ = value;
          }
        }

        /// <summary>Field number for the "CameraUsePos" field.</summary>
        public const int CameraUsePosFieldNumber = 33;
        private string cameraUsePos_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string CameraUsePos {
          get { return cameraUsePos_; }
          set {
            cameraUsePos_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
          // Forwards to the typed overload, where a failed cast arrives as null and compares as
          // not equal.
          return Equals(other as Item);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(Item other) {
          // Null is never equal to an existing Item.
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          // Compares all 33 fields in field-number order and returns at the first difference. For
          // strings, C#'s != compares the characters ordinally, not the references, so two
          // separately built equal strings count as equal.
          if (Id != other.Id) return false;
          if (Name != other.Name) return false;
          if (IconId != other.IconId) return false;
          if (Bgid != other.Bgid) return false;
          if (ModelId != other.ModelId) return false;
          if (EasyModelId != other.EasyModelId) return false;
          if (Scenename != other.Scenename) return false;
          if (AssemblyUIPos != other.AssemblyUIPos) return false;
          if (BuildTargetConfig != other.BuildTargetConfig) return false;
          if (Angel != other.Angel) return false;
          if (Scale != other.Scale) return false;
          if (Health != other.Health) return false;
          if (Fight != other.Fight) return false;
          if (PartNum != other.PartNum) return false;
          if (Wieght != other.Wieght) return false;
          if (SkyboxId != other.SkyboxId) return false;
          if (RobotIntroduce != other.RobotIntroduce) return false;
          if (RorateLimit != other.RorateLimit) return false;
          if (LightPath != other.LightPath) return false;
          if (FinishLightPath != other.FinishLightPath) return false;
          if (CameraFieldOfView != other.CameraFieldOfView) return false;
          if (Cameradistance != other.Cameradistance) return false;
          if (FinishTaiZiModelId != other.FinishTaiZiModelId) return false;
          if (FinishTaiZiPos != other.FinishTaiZiPos) return false;
          if (FinishTaiZiScale != other.FinishTaiZiScale) return false;
          if (FinishTaiZiRorate != other.FinishTaiZiRorate) return false;
          if (FinishPos != other.FinishPos) return false;
          if (FinishScale != other.FinishScale) return false;
          if (FinishRorate != other.FinishRorate) return false;
          if (GameObjectTargetPos != other.GameObjectTargetPos) return false;
          if (BackgroundMusic != other.BackgroundMusic) return false;
          if (VideoTipTime != other.VideoTipTime) return false;
          if (CameraUsePos != other.CameraUsePos) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
          // Combines, by XOR, the hashes of the fields that differ from their defaults. Default
          // fields add nothing, so an Item with every field at its default hashes to 1. Items that
          // Equals reports as equal always produce the same hash, because both see identical field
          // values.
          int hash = 1;
          if (Id != 0) hash ^= Id.GetHashCode();
          // String fields are tested by length, matching the "" default. A field set to ""
          // therefore hashes the same as one never assigned.
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (IconId != 0) hash ^= IconId.GetHashCode();
          if (Bgid != 0) hash ^= Bgid.GetHashCode();
          if (ModelId != 0) hash ^= ModelId.GetHashCode();
          if (EasyModelId != 0) hash ^= EasyModelId.GetHashCode();
          if (Scenename.Length != 0) hash ^= Scenename.GetHashCode();
          if (AssemblyUIPos.Length != 0) hash ^= AssemblyUIPos.GetHashCode();
          if (BuildTargetConfig.Length != 0) hash ^= BuildTargetConfig.GetHashCode();
          if (Angel.Length != 0) hash ^= Angel.GetHashCode();
          if (Scale != 0) hash ^= Scale.GetHashCode();
          if (Health != 0) hash ^= Health.GetHashCode();
          if (Fight != 0) hash ^= Fight.GetHashCode();
          if (PartNum != 0) hash ^= PartNum.GetHashCode();
          if (Wieght != 0) hash ^= Wieght.GetHashCode();
          if (SkyboxId != 0) hash ^= SkyboxId.GetHashCode();
          if (RobotIntroduce.Length != 0) hash ^= RobotIntroduce.GetHashCode();
          if (RorateLimit.Length != 0) hash ^= RorateLimit.GetHashCode();
          if (LightPath.Length != 0) hash ^= LightPath.GetHashCode();
          if (FinishLightPath.Length != 0) hash ^= FinishLightPath.GetHashCode();
          if (CameraFieldOfView != 0) hash ^= CameraFieldOfView.GetHashCode();
          if (Cameradistance != 0) hash ^= Cameradistance.GetHashCode();
          if (FinishTaiZiModelId != 0) hash ^= FinishTaiZiModelId.GetHashCode();
          if (FinishTaiZiPos.Length != 0) hash ^= FinishTaiZiPos.GetHashCode();
          if (FinishTaiZiScale != 0) hash ^= FinishTaiZiScale.GetHashCode();
          if (FinishTaiZiRorate.Length != 0) hash ^= FinishTaiZiRorate.GetHashCode();
          if (FinishPos.Length != 0) hash ^= FinishPos.GetHashCode();
          if (FinishScale != 0) hash ^= FinishScale.GetHashCode();
          if (FinishRorate.Length != 0) hash ^= FinishRorate.GetHashCode();
          if (GameObjectTargetPos.Length != 0) hash ^= GameObjectTargetPos.GetHashCode();
          if (BackgroundMusic.Length != 0) hash ^= BackgroundMusic.GetHashCode();
          if (VideoTipTime != 0) hash ^= VideoTipTime.GetHashCode();
          if (CameraUsePos.Length != 0) hash ^= CameraUsePos.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
          // JSON rendering for diagnostics. Fields at their defaults are left out, following the
          // formatter's usual handling of proto3 defaults.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
          // Each block writes the tag and then the value, skipping the field when it holds the
          // default. A tag is (field number << 3) | wire type. For example, Id gives (1 << 3) | 0
          // = 8 and Name gives (2 << 3) | 2 = 18. Fields are written in field-number order.
          if (Id != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(Id);
          }
          if (Name.Length != 0) {
            // WriteString emits a varint byte length and then the UTF-8 bytes. For example, "abc"
            // is written as tag 18, then 3, then three bytes.
            output.WriteRawTag(18);
            output.WriteString(Name);
          }
          if (IconId != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(IconId);
          }
          if (Bgid != 0) {
            output.WriteRawTag(32);
            output.WriteInt32(Bgid);
          }
          if (ModelId != 0) {
            output.WriteRawTag(40);
            output.WriteInt32(ModelId);
          }
          if (EasyModelId != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(EasyModelId);
          }
          if (Scenename.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(Scenename);
          }
          if (AssemblyUIPos.Length != 0) {
            output.WriteRawTag(66);
            output.WriteString(AssemblyUIPos);
          }
          if (BuildTargetConfig.Length != 0) {
            output.WriteRawTag(74);
            output.WriteString(BuildTargetConfig);
          }
          if (Angel.Length != 0) {
            output.WriteRawTag(82);
            output.WriteString(Angel);
          }
          if (Scale != 0) {
            output.WriteRawTag(88);
            output.WriteInt32(Scale);
          }
          if (Health != 0) {
            output.WriteRawTag(96);
            output.WriteInt32(Health);
          }
          if (Fight != 0) {
            output.WriteRawTag(104);
            output.WriteInt32(Fight);
          }
          if (PartNum != 0) {
            output.WriteRawTag(112);
            output.WriteInt32(PartNum);
          }
          if (Wieght != 0) {
            output.WriteRawTag(120);
            output.WriteInt32(Wieght);
          }
          if (SkyboxId != 0) {
            // The two-byte tag for field 16. 128 is the low seven bits (all zero) with the
            // continuation bit set, and the following 1 carries the remaining bits, giving 1 × 128
            // = 128.
            output.WriteRawTag(128, 1);
            output.WriteInt32(SkyboxId);
          }
          if (RobotIntroduce.Length != 0) {
            // Field 17 as a string: (17 << 3) | 2 = 138. The low seven bits are 10, plus the
            // continuation bit gives 138, and the next byte is 1.
            output.WriteRawTag(138, 1);
            output.WriteString(RobotIntroduce);
          }
          if (RorateLimit.Length != 0) {
            output.WriteRawTag(146, 1);
            output.WriteString(RorateLimit);
          }
          if (LightPath.Length != 0) {
            output.WriteRawTag(154, 1);
            output.WriteString(LightPath);
          }
          if (FinishLightPath.Length != 0) {
            output.WriteRawTag(162, 1);
            output.WriteString(FinishLightPath);
          }
          if (CameraFieldOfView != 0) {
            output.WriteRawTag(168, 1);
            output.WriteInt32(CameraFieldOfView);
          }
          if (Cameradistance != 0) {
            output.WriteRawTag(176, 1);
            output.WriteInt32(Cameradistance);
          }
          if (FinishTaiZiModelId != 0) {
            output.WriteRawTag(184, 1);
            output.WriteInt32(FinishTaiZiModelId);
          }
          if (FinishTaiZiPos.Length != 0) {
            output.WriteRawTag(194, 1);
            output.WriteString(FinishTaiZiPos);
          }
          if (FinishTaiZiScale != 0) {
            output.WriteRawTag(200, 1);
            output.WriteInt32(FinishTaiZiScale);
          }
          if (FinishTaiZiRorate.Length != 0) {
            output.WriteRawTag(210, 1);
            output.WriteString(FinishTaiZiRorate);
          }
          if (FinishPos.Length != 0) {
            output.WriteRawTag(218, 1);
            output.WriteString(FinishPos);
          }
          if (FinishScale != 0) {
            output.WriteRawTag(224, 1);
            output.WriteInt32(FinishScale);
          }
          if (FinishRorate.Length != 0) {
            output.WriteRawTag(234, 1);
            output.WriteString(FinishRorate);
          }
          if (GameObjectTargetPos.Length != 0) {
            output.WriteRawTag(242, 1);
            output.WriteString(GameObjectTargetPos);
          }
          if (BackgroundMusic.Length != 0) {
            output.WriteRawTag(250, 1);
            output.WriteString(BackgroundMusic);
          }
          if (VideoTipTime != 0) {
            // Field 32 as a varint: 32 << 3 = 256, which is two groups of 128. It is written as
            // 128 (zero low bits plus the continuation bit) followed by 2.
            output.WriteRawTag(128, 2);
            output.WriteInt32(VideoTipTime);
          }
          if (CameraUsePos.Length != 0) {
            // Field 33 as a string: (33 << 3) | 2 = 266. Since 266 = 2 × 128 + 10, the bytes are
            // 10 + 128 = 138 and then 2.
            output.WriteRawTag(138, 2);
            output.WriteString(CameraUsePos);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
          // Must produce exactly the byte count that WriteTo emits, covering the same set of
          // fields. An enclosing AssemblyRobot writes this number as the Item's length prefix, so
          // a mismatch would corrupt the surrounding data.
          int size = 0;
          if (Id != 0) {
            // Adds one tag byte plus the varint length of the value. ComputeInt32Size returns 1
            // for 0 to 127, and 10 for any negative value, because negatives are sign-extended to
            // 64 bits. For example, Id = 300 takes 1 + 2 = 3 bytes.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
          }
          if (Name.Length != 0) {
            // ComputeStringSize counts both the length prefix and the UTF-8 bytes. For example,
            // Name = "abc" adds 1 (tag) + 1 (length) + 3 = 5.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (IconId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(IconId);
          }
          if (Bgid != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Bgid);
          }
          if (ModelId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ModelId);
          }
          if (EasyModelId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(EasyModelId);
          }
          if (Scenename.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Scenename);
          }
          if (AssemblyUIPos.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(AssemblyUIPos);
          }
          if (BuildTargetConfig.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(BuildTargetConfig);
          }
          if (Angel.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Angel);
          }
          if (Scale != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Scale);
          }
          if (Health != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Health);
          }
          if (Fight != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Fight);
          }
          if (PartNum != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(PartNum);
          }
          if (Wieght != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Wieght);
          }
          if (SkyboxId != 0) {
            // Tags for fields 16 through 33 are at least 128 and each takes two bytes, so this
            // block and all following ones add 2 for the tag.
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(SkyboxId);
          }
          if (RobotIntroduce.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(RobotIntroduce);
          }
          if (RorateLimit.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(RorateLimit);
          }
          if (LightPath.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(LightPath);
          }
          if (FinishLightPath.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(FinishLightPath);
          }
          if (CameraFieldOfView != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(CameraFieldOfView);
          }
          if (Cameradistance != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(Cameradistance);
          }
          if (FinishTaiZiModelId != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(FinishTaiZiModelId);
          }
          if (FinishTaiZiPos.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(FinishTaiZiPos);
          }
          if (FinishTaiZiScale != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(FinishTaiZiScale);
          }
          if (FinishTaiZiRorate.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(FinishTaiZiRorate);
          }
          if (FinishPos.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(FinishPos);
          }
          if (FinishScale != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(FinishScale);
          }
          if (FinishRorate.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(FinishRorate);
          }
          if (GameObjectTargetPos.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(GameObjectTargetPos);
          }
          if (BackgroundMusic.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(BackgroundMusic);
          }
          if (VideoTipTime != 0) {
            size += 2 + pb::CodedOutputStream.ComputeInt32Size(VideoTipTime);
          }
          if (CameraUsePos.Length != 0) {
            size += 2 + pb::CodedOutputStream.ComputeStringSize(CameraUsePos);
          }
          // For an Item whose fields are all at their defaults, the size is 0, and WriteTo writes
          // nothing, in agreement.
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(Item other) {
          // A null source leaves this Item unchanged.
          if (other == null) {
            return;
          }
          // Copies go through the property setters. For strings this keeps the non-null rule,
          // though other's strings are already non-null.
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.IconId != 0) {
            IconId = other.IconId;
          }
          if (other.Bgid != 0) {
            Bgid = other.Bgid;
          }
          if (other.ModelId != 0) {
            ModelId = other.ModelId;
          }
          if (other.EasyModelId != 0) {
            EasyModelId = other.EasyModelId;
          }
          if (other.Scenename.Length != 0) {
            Scenename = other.Scenename;
          }
          if (other.AssemblyUIPos.Length != 0) {
            AssemblyUIPos = other.AssemblyUIPos;
          }
          if (other.BuildTargetConfig.Length != 0) {
            BuildTargetConfig = other.BuildTargetConfig;
          }
          if (other.Angel.Length != 0) {
            Angel = other.Angel;
          }
          if (other.Scale != 0) {
            Scale = other.Scale;
          }
          if (other.Health != 0) {
            Health = other.Health;
          }
          if (other.Fight != 0) {
            Fight = other.Fight;
          }
          if (other.PartNum != 0) {
            PartNum = other.PartNum;
          }
          if (other.Wieght != 0) {
            Wieght = other.Wieght;
          }
          if (other.SkyboxId != 0) {
            SkyboxId = other.SkyboxId;
          }
          if (other.RobotIntroduce.Length != 0) {
            RobotIntroduce = other.RobotIntroduce;
          }
          if (other.RorateLimit.Length != 0) {
            RorateLimit = other.RorateLimit;
          }
          if (other.LightPath.Length != 0) {
            LightPath = other.LightPath;
          }
          if (other.FinishLightPath.Length != 0) {
            FinishLightPath = other.FinishLightPath;
          }
          if (other.CameraFieldOfView != 0) {
            CameraFieldOfView = other.CameraFieldOfView;
          }
          if (other.Cameradistance != 0) {
            Cameradistance = other.Cameradistance;
          }
          if (other.FinishTaiZiModelId != 0) {
            FinishTaiZiModelId = other.FinishTaiZiModelId;
          }
          if (other.FinishTaiZiPos.Length != 0) {
            FinishTaiZiPos = other.FinishTaiZiPos;
          }
          if (other.FinishTaiZiScale != 0) {
            FinishTaiZiScale = other.FinishTaiZiScale;
          }
          if (other.FinishTaiZiRorate.Length != 0) {
            FinishTaiZiRorate = other.FinishTaiZiRorate;
          }
          if (other.FinishPos.Length != 0) {
            FinishPos = other.FinishPos;
          }
          if (other.FinishScale != 0) {
            FinishScale = other.FinishScale;
          }
          if (other.FinishRorate.Length != 0) {
            FinishRorate = other.FinishRorate;
          }
          if (other.GameObjectTargetPos.Length != 0) {
            GameObjectTargetPos = other.GameObjectTargetPos;
          }
          if (other.BackgroundMusic.Length != 0) {
            BackgroundMusic = other.BackgroundMusic;
          }
          if (other.VideoTipTime != 0) {
            VideoTipTime = other.VideoTipTime;
          }
          if (other.CameraUsePos.Length != 0) {
            CameraUsePos = other.CameraUsePos;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Reads tags until ReadTag reports the end of this Item's bytes. When called from the
          // list codec, the input is limited to the Item's length prefix, so the loop stops at the
          // Item's end.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                // Unknown tags, or a known field number sent with an unexpected wire type (for
                // example, Id arriving as tag 10 instead of 8), match no case. They are skipped
                // and the value is dropped.
                input.SkipLastField();
                break;
              case 8: {
                // If a field appears more than once in the input, the last value wins, because
                // each case simply assigns. The same holds for every scalar case below.
                Id = input.ReadInt32();
                break;
              }
              case 18: {
                // Assigns through the setter. Unlike MergeFrom(Item), an explicitly encoded "" or
                // 0 in the input does overwrite the current value.
                Name = input.ReadString();
                break;
              }
              case 24: {
                IconId = input.ReadInt32();
                break;
              }
              case 32: {
                Bgid = input.ReadInt32();
                break;
              }
              case 40: {
                ModelId = input.ReadInt32();
                break;
              }
              case 48: {
                EasyModelId = input.ReadInt32();
                break;
              }
              case 58: {
                Scenename = input.ReadString();
                break;
              }
              case 66: {
                AssemblyUIPos = input.ReadString();
                break;
              }
              case 74: {
                BuildTargetConfig = input.ReadString();
                break;
              }
              case 82: {
                Angel = input.ReadString();
                break;
              }
              case 88: {
                Scale = input.ReadInt32();
                break;
              }
              case 96: {
                Health = input.ReadInt32();
                break;
              }
              case 104: {
                Fight = input.ReadInt32();
                break;
              }
              case 112: {
                PartNum = input.ReadInt32();
                break;
              }
              case 120: {
                Wieght = input.ReadInt32();
                break;
              }
              // ReadTag has already decoded the two-byte varint 128, 1 into the single number 128.
              // The cases therefore compare whole tag values, not raw bytes, which is why fields
              // 16 and 32 show 128 and 256 here.
              case 128: {
                SkyboxId = input.ReadInt32();
                break;
              }
              case 138: {
                RobotIntroduce = input.ReadString();
                break;
              }
              case 146: {
                RorateLimit = input.ReadString();
                break;
              }
              case 154: {
                LightPath = input.ReadString();
                break;
              }
              case 162: {
                FinishLightPath = input.ReadString();
                break;
              }
              case 168: {
                CameraFieldOfView = input.ReadInt32();
                break;
              }
              case 176: {
                Cameradistance = input.ReadInt32();
                break;
              }
              case 184: {
                FinishTaiZiModelId = input.ReadInt32();
                break;
              }
              case 194: {
                FinishTaiZiPos = input.ReadString();
                break;
              }
              case 200: {
                FinishTaiZiScale = input.ReadInt32();
                break;
              }
              case 210: {
                FinishTaiZiRorate = input.ReadString();
                break;
              }
              case 218: {
                FinishPos = input.ReadString();
                break;
              }
              case 224: {
                FinishScale = input.ReadInt32();
                break;
              }
              case 234: {
                FinishRorate = input.ReadString();
                break;
              }
              case 242: {
                GameObjectTargetPos = input.ReadString();
                break;
              }
              case 250: {
                BackgroundMusic = input.ReadString();
                break;
              }
              // Cases 256 and 266 match the tags WriteTo writes for fields 32 and 33 as the byte
              // pairs 128, 2 and 138, 2. These case values and the WriteRawTag bytes must change
              // together if a field number changes.
              case 256: {
                VideoTipTime = input.ReadInt32();
                break;
              }
              case 266: {
                // Last field in field-number order. A field number added beyond 33 would need a
                // new case here, as well as matching blocks in WriteTo, CalculateSize,
                // MergeFrom(Item), Equals, GetHashCode and the copy constructor.
                CameraUsePos = input.ReadString();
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
