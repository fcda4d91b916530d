/*
 * Defines a protocol buffers message that holds a list of skill records. Each record is a flat set
 * of integers, floats and strings, such as ids, timings, ranges and animation, sound and effect
 * names. Bytes come in through Parser or MergeFrom(CodedInputStream), which read tags and route
 * each one to a field. Bytes go out through CalculateSize and WriteTo, which must skip the same
 * zero and empty values. Merging one object into another appends list entries and copies only
 * non-default item values, and the static parsers and codec are shared by all instances.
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
/// The root message has one field, the repeated item list, so every operation below forwards to
/// items_ together with the shared codec. The attribute makes the debugger step over these members.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed class Skill : pb::IMessage<Skill>
{
  /// <summary>
  /// There is one parser for the type, shared by all callers. Its factory builds an empty Skill
  /// that MergeFrom then fills, so a parsed message starts from defaults and never from earlier
  /// state.
  /// </summary>
  private static readonly pb::MessageParser<Skill> _parser = new pb::MessageParser<Skill>(() => new Skill());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<Skill> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Reflection data is taken from position 7 in the message list of
    // SchemesReflection.Descriptor. JsonFormatter in ToString uses it for field names.
    get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // The interface form returns the same static descriptor, so code that holds only an IMessage
    // sees the same schema as code that names the type.
    get { return Descriptor; }
  }

  /// <summary>
  /// This codec handles field 1 as length-delimited messages. Tag 10 is (1 &lt;&lt; 3) | 2, meaning
  /// field number 1 with wire type 2. It writes each item with a length prefix and builds new items
  /// through Item.Parser when reading.
  /// </summary>
  private static readonly pb::FieldCodec<global::game.schemes.Skill.Types.Item> _repeated_items_codec
      = pb::FieldCodec.ForMessage(10, global::game.schemes.Skill.Types.Item.Parser);
  /// <summary>
  /// The list is readonly and created here, so Items is never null. Callers change it in place and
  /// never replace it, and an empty list writes no bytes.
  /// </summary>
  private readonly pbc::RepeatedField<global::game.schemes.Skill.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.Skill.Types.Item>();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Skill() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Skill(Skill other) : this() {
    // RepeatedField.Clone deep-clones each element because Item is deep-cloneable. The copy's
    // items can then change without touching the source.
    items_ = other.items_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Skill Clone() {
    return new Skill(this);
  }

  /// <summary>Field number for the "Items" field.</summary>
  public const int ItemsFieldNumber = 1;
  /// <summary>
  /// Returns the live list, not a copy. Adding, removing or editing entries changes what WriteTo
  /// sends.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::game.schemes.Skill.Types.Item> Items {
    get { return items_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The `as` cast turns an argument that is not a Skill into null, and the typed overload
    // answers null with false.
    return Equals(other as Skill);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(Skill other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // List equality checks the count and then each item in order with Item.Equals. The same items
    // in another order are therefore unequal.
    if(!items_.Equals(other.items_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // Starts at 1 and XORs in the list hash, which is built from the items' own hashes. Messages
    // that Equals treats as the same give the same hash.
    hash ^= items_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces JSON text of the message for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writes one tag-10 record per item, each with its size prefix. An empty list writes nothing,
    // and the output can be read back by MergeFrom(CodedInputStream).
    items_.WriteTo(output, _repeated_items_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Adds up, for each item, one tag byte, the varint length prefix and the item's own
    // CalculateSize. One item of 3 bytes gives 1 + 1 + 3 = 5.
    size += items_.CalculateSize(_repeated_items_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(Skill other) {
    // A null source is ignored instead of raising, so callers need no null check before merging.
    if (other == null) {
      return;
    }
    // Appends the other message's items after the existing ones without matching Ids, so merging
    // twice gives duplicates. The appended entries are the same Item objects, so later edits made
    // through either message show in both.
    items_.Add(other.items_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. Calling this on a Skill that
    // already has items adds to its list and does not replace it.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are skipped and their data dropped. Bytes that carry extra fields still
          // parse, but those fields are absent when this object is written back out.
          input.SkipLastField();
          break;
        case 10: {
          // AddEntriesFrom appends the items read for this tag. If field 1 appears several times
          // in the bytes, every item is kept, in arrival order.
          items_.AddEntriesFrom(input, _repeated_items_codec);
          break;
        }
      }
    }
  }

  #region Nested types
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static class Types {
    /// <summary>
    /// A single skill record of 27 scalar fields. Each field has a number constant, a backing field
    /// at its default (0, 0F or empty string) and a property. The methods below treat a default
    /// value as absent, so zero and empty values are never written, hashed or copied by merge.
    /// </summary>
    public sealed class Item : pb::IMessage<Item>
    {
      private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<Item> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Reflection data is the first nested type inside Skill's descriptor.
        get { return global::game.schemes.Skill.Descriptor.NestedTypes[0]; }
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
        // Fields are copied one by one. Strings can be shared because they cannot change, so the
        // copy is fully independent of the source.
        id_ = other.id_;
        name_ = other.name_;
        description_ = other.description_;
        icon_ = other.icon_;
        attack_ = other.attack_;
        remote_ = other.remote_;
        coolTime_ = other.coolTime_;
        attackInterval_ = other.attackInterval_;
        attackTimes_ = other.attackTimes_;
        speed_ = other.speed_;
        range_ = other.range_;
        bulletId_ = other.bulletId_;
        damageRange_ = other.damageRange_;
        damageAttenuation_ = other.damageAttenuation_;
        breakable_ = other.breakable_;
        buffProb_ = other.buffProb_;
        buffId_ = other.buffId_;
        targetType_ = other.targetType_;
        attackAnimation_ = other.attackAnimation_;
        behitAnimation_ = other.behitAnimation_;
        attackSoundId_ = other.attackSoundId_;
        behitSoundId_ = other.behitSoundId_;
        attackFX_ = other.attackFX_;
        behitFX_ = other.behitFX_;
        dieAnimation_ = other.dieAnimation_;
        accumulatingTime_ = other.accumulatingTime_;
        accumulatingAnimation_ = other.accumulatingAnimation_;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Item Clone() {
        return new Item(this);
      }

      /// <summary>Field number for the "Id" field.</summary>
      public const int IdFieldNumber = 1;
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
      /// String fields start empty instead of null. The Length checks in WriteTo, CalculateSize,
      /// MergeFrom and GetHashCode therefore never meet null.
      /// </summary>
      private string name_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Name {
        get { return name_; }
        set {
          // CheckNotNull throws ArgumentNullException on null, which keeps the never-null rule. To
          // clear a string field, assign an empty string.
          name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "Description" field.</summary>
      public const int DescriptionFieldNumber = 3;
      private string description_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Description {
        get { return description_; }
        set {
          description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "Icon" field.</summary>
      public const int IconFieldNumber = 4;
      private string icon_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Icon {
        get { return icon_; }
        set {
          icon_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "Attack" field.</summary>
      public const int AttackFieldNumber = 5;
      private int attack_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int Attack {
        get { return attack_; }
        set {
          attack_ = value;
        }
      }

      /// <summary>Field number for the "Remote" field.</summary>
      public const int RemoteFieldNumber = 6;
      private int remote_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int Remote {
        get { return remote_; }
        set {
          remote_ = value;
        }
      }

      /// <summary>Field number for the "CoolTime" field.</summary>
      public const int CoolTimeFieldNumber = 7;
      private int coolTime_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CoolTime {
        get { return coolTime_; }
        set {
          coolTime_ = value;
        }
      }

      /// <summary>Field number for the "AttackInterval" field.</summary>
      public const int AttackIntervalFieldNumber = 8;
      private int attackInterval_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int AttackInterval {
        get { return attackInterval_; }
        set {
          attackInterval_ = value;
        }
      }

      /// <summary>Field number for the "AttackTimes" field.</summary>
      public const int AttackTimesFieldNumber = 9;
      private int attackTimes_;
      /// <summary>
      /// 注意：这个值不为0时，就算设置为参数为0，覆盖合并时也不会覆盖成功，所以拓展的参数不要用0
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int AttackTimes {
        get { return attackTimes_; }
        set {
          attackTimes_ = value;
        }
      }

      /// <summary>Field number for the "Speed" field.</summary>
      public const int SpeedFieldNumber = 10;
      /// <summary>
      /// Floats travel as four fixed bytes, so their encoded size never depends on the value.
      /// </summary>
      private float speed_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float Speed {
        get { return speed_; }
        set {
          speed_ = value;
        }
      }

      /// <summary>Field number for the "Range" field.</summary>
      public const int RangeFieldNumber = 11;
      private float range_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float Range {
        get { return range_; }
        set {
          range_ = value;
        }
      }

      /// <summary>Field number for the "BulletId" field.</summary>
      public const int BulletIdFieldNumber = 12;
      private int bulletId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int BulletId {
        get { return bulletId_; }
        set {
          bulletId_ = value;
        }
      }

      /// <summary>Field number for the "DamageRange" field.</summary>
      public const int DamageRangeFieldNumber = 13;
      private float damageRange_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public float DamageRange {
        get { return damageRange_; }
        set {
          damageRange_ = value;
        }
      }

      /// <summary>Field number for the "DamageAttenuation" field.</summary>
      public const int DamageAttenuationFieldNumber = 14;
      private int damageAttenuation_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int DamageAttenuation {
        get { return damageAttenuation_; }
        set {
          damageAttenuation_ = value;
        }
      }

      /// <summary>Field number for the "Breakable" field.</summary>
      public const int BreakableFieldNumber = 15;
      private int breakable_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int Breakable {
        get { return breakable_; }
        set {
          breakable_ = value;
        }
      }

      /// <summary>Field number for the "BuffProb" field.</summary>
      public const int BuffProbFieldNumber = 16;
      /// <summary>
      /// Field numbers from 16 upward need two-byte tags on the wire, as WriteTo and CalculateSize
      /// show.
      /// </summary>
      private int buffProb_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int BuffProb {
        get { return buffProb_; }
        set {
          buffProb_ = value;
        }
      }

      /// <summary>Field number for the "BuffId" field.</summary>
      public const int BuffIdFieldNumber = 17;
      private int buffId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int BuffId {
        get { return buffId_; }
        set {
          buffId_ = value;
        }
      }

      /// <summary>Field number for the "TargetType" field.</summary>
      public const int TargetTypeFieldNumber = 18;
      private int targetType_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int TargetType {
        get { return targetType_; }
        set {
          targetType_ = value;
        }
      }

      /// <summary>Field number for the "AttackAnimation" field.</summary>
      public const int AttackAnimationFieldNumber = 19;
      private string attackAnimation_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string AttackAnimation {
        get { return attackAnimation_; }
        set {
          attackAnimation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "BehitAnimation" field.</summary>
      public const int BehitAnimationFieldNumber = 20;
      private string behitAnimation_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string BehitAnimation {
        get { return behitAnimation_; }
        set {
          behitAnimation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "AttackSoundId" field.</summary>
      public const int AttackSoundIdFieldNumber = 21;
      private int attackSoundId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int AttackSoundId {
        get { return attackSoundId_; }
        set {
          attackSoundId_ = value;
        }
      }

      /// <summary>Field number for the "BehitSoundId" field.</summary>
      public const int BehitSoundIdFieldNumber = 22;
      private int behitSoundId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int BehitSoundId {
        get { return behitSoundId_; }
        set {
          behitSoundId_ = value;
        }
      }

      /// <summary>Field number for the "AttackFX" field.</summary>
      public const int AttackFXFieldNumber = 23;
      private string attackFX_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string AttackFX {
        get { return attackFX_; }
        set {
          attackFX_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "BehitFX" field.</summary>
      public const int BehitFXFieldNumber = 24;
      private string behitFX_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string BehitFX {
        get { return behitFX_; }
        set {
          behitFX_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "DieAnimation" field.</summary>
      public const int DieAnimationFieldNumber = 25;
      private string dieAnimation_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string DieAnimation {
        get { return dieAnimation_; }
        set {
          dieAnimation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "AccumulatingTime" field.</summary>
      public const int AccumulatingTimeFieldNumber = 26;
      private int accumulatingTime_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int AccumulatingTime {
        get { return accumulatingTime_; }
        set {
          accumulatingTime_ = value;
        }
      }

      /// <summary>Field number for the "AccumulatingAnimation" field.</summary>
      public const int AccumulatingAnimationFieldNumber = 27;
      private int accumulatingAnimation_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int AccumulatingAnimation {
        get { return accumulatingAnimation_; }
        set {
          accumulatingAnimation_ = value;
        }
      }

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
        // Compares every field by value, and strings by content. Since 0F != -0F is false, a Speed
        // of 0F and one of -0F count as equal.
        if (Id != other.Id) return false;
        if (Name != other.Name) return false;
        if (Description != other.Description) return false;
        if (Icon != other.Icon) return false;
        if (Attack != other.Attack) return false;
        if (Remote != other.Remote) return false;
        if (CoolTime != other.CoolTime) return false;
        if (AttackInterval != other.AttackInterval) return false;
        if (AttackTimes != other.AttackTimes) return false;
        if (Speed != other.Speed) return false;
        if (Range != other.Range) return false;
        if (BulletId != other.BulletId) return false;
        if (DamageRange != other.DamageRange) return false;
        if (DamageAttenuation != other.DamageAttenuation) return false;
        if (Breakable != other.Breakable) return false;
        if (BuffProb != other.BuffProb) return false;
        if (BuffId != other.BuffId) return false;
        if (TargetType != other.TargetType) return false;
        if (AttackAnimation != other.AttackAnimation) return false;
        if (BehitAnimation != other.BehitAnimation) return false;
        if (AttackSoundId != other.AttackSoundId) return false;
        if (BehitSoundId != other.BehitSoundId) return false;
        if (AttackFX != other.AttackFX) return false;
        if (BehitFX != other.BehitFX) return false;
        if (DieAnimation != other.DieAnimation) return false;
        if (AccumulatingTime != other.AccumulatingTime) return false;
        if (AccumulatingAnimation != other.AccumulatingAnimation) return false;
        return true;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        // XORs the hashes of the non-default fields, starting from 1, so an all-default item
        // hashes to 1. A value of -0F is skipped just like 0F, which keeps values that Equals
        // treats as the same hashing the same.
        if (Id != 0) hash ^= Id.GetHashCode();
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (Description.Length != 0) hash ^= Description.GetHashCode();
        if (Icon.Length != 0) hash ^= Icon.GetHashCode();
        if (Attack != 0) hash ^= Attack.GetHashCode();
        if (Remote != 0) hash ^= Remote.GetHashCode();
        if (CoolTime != 0) hash ^= CoolTime.GetHashCode();
        if (AttackInterval != 0) hash ^= AttackInterval.GetHashCode();
        if (AttackTimes != 0) hash ^= AttackTimes.GetHashCode();
        if (Speed != 0F) hash ^= Speed.GetHashCode();
        if (Range != 0F) hash ^= Range.GetHashCode();
        if (BulletId != 0) hash ^= BulletId.GetHashCode();
        if (DamageRange != 0F) hash ^= DamageRange.GetHashCode();
        if (DamageAttenuation != 0) hash ^= DamageAttenuation.GetHashCode();
        if (Breakable != 0) hash ^= Breakable.GetHashCode();
        if (BuffProb != 0) hash ^= BuffProb.GetHashCode();
        if (BuffId != 0) hash ^= BuffId.GetHashCode();
        if (TargetType != 0) hash ^= TargetType.GetHashCode();
        if (AttackAnimation.Length != 0) hash ^= AttackAnimation.GetHashCode();
        if (BehitAnimation.Length != 0) hash ^= BehitAnimation.GetHashCode();
        if (AttackSoundId != 0) hash ^= AttackSoundId.GetHashCode();
        if (BehitSoundId != 0) hash ^= BehitSoundId.GetHashCode();
        if (AttackFX.Length != 0) hash ^= AttackFX.GetHashCode();
        if (BehitFX.Length != 0) hash ^= BehitFX.GetHashCode();
        if (DieAnimation.Length != 0) hash ^= DieAnimation.GetHashCode();
        if (AccumulatingTime != 0) hash ^= AccumulatingTime.GetHashCode();
        if (AccumulatingAnimation != 0) hash ^= AccumulatingAnimation.GetHashCode();
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void WriteTo(pb::CodedOutputStream output) {
        // Writes the present fields in field-number order. Each raw tag is (field << 3) | wire
        // type: Id gives (1 << 3) | 0 = 8, and Name gives (2 << 3) | 2 = 18. Zero and empty values
        // are skipped, and a reader leaves those fields at their defaults anyway.
        if (Id != 0) {
          output.WriteRawTag(8);
          output.WriteInt32(Id);
        }
        if (Name.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(Name);
        }
        if (Description.Length != 0) {
          output.WriteRawTag(26);
          output.WriteString(Description);
        }
        if (Icon.Length != 0) {
          output.WriteRawTag(34);
          output.WriteString(Icon);
        }
        if (Attack != 0) {
          output.WriteRawTag(40);
          output.WriteInt32(Attack);
        }
        if (Remote != 0) {
          output.WriteRawTag(48);
          output.WriteInt32(Remote);
        }
        if (CoolTime != 0) {
          output.WriteRawTag(56);
          output.WriteInt32(CoolTime);
        }
        if (AttackInterval != 0) {
          output.WriteRawTag(64);
          output.WriteInt32(AttackInterval);
        }
        if (AttackTimes != 0) {
          output.WriteRawTag(72);
          output.WriteInt32(AttackTimes);
        }
        if (Speed != 0F) {
          // Tag 85 is (10 << 3) | 5. Wire type 5 marks the four fixed bytes that WriteFloat emits.
          output.WriteRawTag(85);
          output.WriteFloat(Speed);
        }
        if (Range != 0F) {
          output.WriteRawTag(93);
          output.WriteFloat(Range);
        }
        if (BulletId != 0) {
          output.WriteRawTag(96);
          output.WriteInt32(BulletId);
        }
        if (DamageRange != 0F) {
          output.WriteRawTag(109);
          output.WriteFloat(DamageRange);
        }
        if (DamageAttenuation != 0) {
          output.WriteRawTag(112);
          output.WriteInt32(DamageAttenuation);
        }
        if (Breakable != 0) {
          output.WriteRawTag(120);
          output.WriteInt32(Breakable);
        }
        if (BuffProb != 0) {
          // From field 16 on, the tag no longer fits in seven bits. (16 << 3) | 0 = 128 becomes
          // the varint bytes 128 and 1: low bits 0 with the continuation flag set, then 128 >> 7 =
          // 1.
          output.WriteRawTag(128, 1);
          output.WriteInt32(BuffProb);
        }
        if (BuffId != 0) {
          output.WriteRawTag(136, 1);
          output.WriteInt32(BuffId);
        }
        if (TargetType != 0) {
          output.WriteRawTag(144, 1);
          output.WriteInt32(TargetType);
        }
        if (AttackAnimation.Length != 0) {
          // The tag is (19 << 3) | 2 = 154. Its low seven bits are 26, which with the continuation
          // flag make the byte 26 + 128 = 154. The rest, 154 >> 7 = 1, is the second byte.
          output.WriteRawTag(154, 1);
          output.WriteString(AttackAnimation);
        }
        if (BehitAnimation.Length != 0) {
          output.WriteRawTag(162, 1);
          output.WriteString(BehitAnimation);
        }
        if (AttackSoundId != 0) {
          output.WriteRawTag(168, 1);
          output.WriteInt32(AttackSoundId);
        }
        if (BehitSoundId != 0) {
          output.WriteRawTag(176, 1);
          output.WriteInt32(BehitSoundId);
        }
        if (AttackFX.Length != 0) {
          output.WriteRawTag(186, 1);
          output.WriteString(AttackFX);
        }
        if (BehitFX.Length != 0) {
          output.WriteRawTag(194, 1);
          output.WriteString(BehitFX);
        }
        if (DieAnimation.Length != 0) {
          output.WriteRawTag(202, 1);
          output.WriteString(DieAnimation);
        }
        if (AccumulatingTime != 0) {
          output.WriteRawTag(208, 1);
          output.WriteInt32(AccumulatingTime);
        }
        if (AccumulatingAnimation != 0) {
          // (27 << 3) | 0 = 216 is the highest tag in the record and still fits in two bytes.
          output.WriteRawTag(216, 1);
          output.WriteInt32(AccumulatingAnimation);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (Id != 0) {
          // Each present field costs its tag bytes plus its value. Id = 300 takes 1 + 2 = 3 bytes,
          // because 300 needs nine bits and a varint carries seven per byte. A negative int32
          // takes 10 bytes for its value alone.
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
        }
        if (Name.Length != 0) {
          // ComputeStringSize counts the length prefix and the UTF-8 bytes. A Name of "ab" gives 1
          // + (1 + 2) = 4.
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
        }
        if (Description.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
        }
        if (Icon.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Icon);
        }
        if (Attack != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(Attack);
        }
        if (Remote != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(Remote);
        }
        if (CoolTime != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(CoolTime);
        }
        if (AttackInterval != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(AttackInterval);
        }
        if (AttackTimes != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(AttackTimes);
        }
        if (Speed != 0F) {
          // A fixed-32 float costs one tag byte plus 4 value bytes.
          size += 1 + 4;
        }
        if (Range != 0F) {
          size += 1 + 4;
        }
        if (BulletId != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(BulletId);
        }
        if (DamageRange != 0F) {
          size += 1 + 4;
        }
        if (DamageAttenuation != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(DamageAttenuation);
        }
        if (Breakable != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(Breakable);
        }
        if (BuffProb != 0) {
          // Fields 16 to 27 cost two tag bytes, matching WriteRawTag(128, 1) and the other pairs
          // in WriteTo. Each condition here must match the one in WriteTo, so that the length the
          // Skill codec writes ahead of each item equals the bytes that follow it.
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(BuffProb);
        }
        if (BuffId != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(BuffId);
        }
        if (TargetType != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(TargetType);
        }
        if (AttackAnimation.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(AttackAnimation);
        }
        if (BehitAnimation.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(BehitAnimation);
        }
        if (AttackSoundId != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(AttackSoundId);
        }
        if (BehitSoundId != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(BehitSoundId);
        }
        if (AttackFX.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(AttackFX);
        }
        if (BehitFX.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(BehitFX);
        }
        if (DieAnimation.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(DieAnimation);
        }
        if (AccumulatingTime != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(AccumulatingTime);
        }
        if (AccumulatingAnimation != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(AccumulatingAnimation);
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(Item other) {
        // A null source leaves this item unchanged.
        if (other == null) {
          return;
        }
        // Only non-default values overwrite. If this.Attack is 5, merging an item with Attack 0
        // keeps 5, while merging one with Attack 7 gives 7. Merging can never reset a field to its
        // default.
        if (other.Id != 0) {
          Id = other.Id;
        }
        if (other.Name.Length != 0) {
          Name = other.Name;
        }
        if (other.Description.Length != 0) {
          Description = other.Description;
        }
        if (other.Icon.Length != 0) {
          Icon = other.Icon;
        }
        if (other.Attack != 0) {
          Attack = other.Attack;
        }
        if (other.Remote != 0) {
          Remote = other.Remote;
        }
        if (other.CoolTime != 0) {
          CoolTime = other.CoolTime;
        }
        if (other.AttackInterval != 0) {
          AttackInterval = other.AttackInterval;
        }
        if (other.AttackTimes != 0) {
          AttackTimes = other.AttackTimes;
        }
        // A source value of -0F compares equal to 0F, so it is not copied either.
        if (other.Speed != 0F) {
          Speed = other.Speed;
        }
        if (other.Range != 0F) {
          Range = other.Range;
        }
        if (other.BulletId != 0) {
          BulletId = other.BulletId;
        }
        if (other.DamageRange != 0F) {
          DamageRange = other.DamageRange;
        }
        if (other.DamageAttenuation != 0) {
          DamageAttenuation = other.DamageAttenuation;
        }
        if (other.Breakable != 0) {
          Breakable = other.Breakable;
        }
        if (other.BuffProb != 0) {
          BuffProb = other.BuffProb;
        }
        if (other.BuffId != 0) {
          BuffId = other.BuffId;
        }
        if (other.TargetType != 0) {
          TargetType = other.TargetType;
        }
        if (other.AttackAnimation.Length != 0) {
          AttackAnimation = other.AttackAnimation;
        }
        if (other.BehitAnimation.Length != 0) {
          BehitAnimation = other.BehitAnimation;
        }
        if (other.AttackSoundId != 0) {
          AttackSoundId = other.AttackSoundId;
        }
        if (other.BehitSoundId != 0) {
          BehitSoundId = other.BehitSoundId;
        }
        if (other.AttackFX.Length != 0) {
          AttackFX = other.AttackFX;
        }
        if (other.BehitFX.Length != 0) {
          BehitFX = other.BehitFX;
        }
        if (other.DieAnimation.Length != 0) {
          DieAnimation = other.DieAnimation;
        }
        if (other.AccumulatingTime != 0) {
          AccumulatingTime = other.AccumulatingTime;
        }
        if (other.AccumulatingAnimation != 0) {
          AccumulatingAnimation = other.AccumulatingAnimation;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // Reads until ReadTag returns 0. If a field appears twice, the last value wins, because
        // each case assigns and does not add.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Unknown tags are skipped. A known field that arrives with an unexpected wire type
              // has a different tag and lands here too.
              input.SkipLastField();
              break;
            case 8: {
              Id = input.ReadInt32();
              break;
            }
            case 18: {
              Name = input.ReadString();
              break;
            }
            case 26: {
              Description = input.ReadString();
              break;
            }
            case 34: {
              Icon = input.ReadString();
              break;
            }
            case 40: {
              Attack = input.ReadInt32();
              break;
            }
            case 48: {
              Remote = input.ReadInt32();
              break;
            }
            case 56: {
              CoolTime = input.ReadInt32();
              break;
            }
            case 64: {
              AttackInterval = input.ReadInt32();
              break;
            }
            case 72: {
              AttackTimes = input.ReadInt32();
              break;
            }
            case 85: {
              Speed = input.ReadFloat();
              break;
            }
            case 93: {
              Range = input.ReadFloat();
              break;
            }
            case 96: {
              BulletId = input.ReadInt32();
              break;
            }
            case 109: {
              DamageRange = input.ReadFloat();
              break;
            }
            case 112: {
              DamageAttenuation = input.ReadInt32();
              break;
            }
            case 120: {
              Breakable = input.ReadInt32();
              break;
            }
            case 128: {
              // ReadTag returns the decoded tag, so the two bytes 128, 1 written by WriteTo arrive
              // here as 128.
              BuffProb = input.ReadInt32();
              break;
            }
            case 136: {
              BuffId = input.ReadInt32();
              break;
            }
            case 144: {
              TargetType = input.ReadInt32();
              break;
            }
            case 154: {
              // ReadString decodes UTF-8. The setter's null check still applies to parsed data.
              AttackAnimation = input.ReadString();
              break;
            }
            case 162: {
              BehitAnimation = input.ReadString();
              break;
            }
            case 168: {
              AttackSoundId = input.ReadInt32();
              break;
            }
            case 176: {
              BehitSoundId = input.ReadInt32();
              break;
            }
            case 186: {
              AttackFX = input.ReadString();
              break;
            }
            case 194: {
              BehitFX = input.ReadString();
              break;
            }
            case 202: {
              DieAnimation = input.ReadString();
              break;
            }
            case 208: {
              AccumulatingTime = input.ReadInt32();
              break;
            }
            case 216: {
              // This is the highest known tag, and any larger field number goes to the default
              // branch and is skipped.
              AccumulatingAnimation = input.ReadInt32();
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
