/*
 * Defines a protobuf message holding a list of Item records, plus the binary wire encoding for
 * both types. Each Item has four ints (Id, SceneId, TaskId, CameraFollow) and four strings (Name,
 * EntityFactory, ScratchLayoutId, Element). Parsing starts at Parser, which builds an empty
 * message and feeds it to MergeFrom(CodedInputStream); the outer loop passes each tag-10 entry to
 * Item's parser through the shared codec, and Item's own loop assigns fields by tag. Writing runs
 * the other way: CalculateSize and WriteTo walk the fields in field-number order and skip any int
 * equal to 0 or string of length 0, so defaults cost no bytes. Both types keep their strings
 * non-null, which those length checks rely on.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace game.schemes {

#region Messages
public sealed class PanGu : pb::IMessage<PanGu>
{
  /// <summary>
  /// The factory lambda gives every parse a fresh, empty PanGu to merge into.
  /// </summary>
  private static readonly pb::MessageParser<PanGu> _parser = new pb::MessageParser<PanGu>(() => new PanGu());
  /// <summary>
  /// Tag 10 is field 1 shifted left by 3, ORed with wire type 2 (length-delimited), so each item
  /// travels as its own tagged, length-prefixed record. WriteTo, CalculateSize and MergeFrom share
  /// this one codec, so encoding and decoding agree.
  /// </summary>
  private static readonly pb::FieldCodec<global::game.schemes.PanGu.Types.Item> _repeated_items_codec
      = pb::FieldCodec.ForMessage(10, global::game.schemes.PanGu.Types.Item.Parser);
  /// <summary>
  /// The field is readonly, so the list object is never replaced after construction; callers add or
  /// remove items through Items.
  /// </summary>
  private readonly pbc::RepeatedField<global::game.schemes.PanGu.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.PanGu.Types.Item>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<PanGu> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Indexes the schemes file descriptor's message list, so this position has to follow the order
    // of messages in that descriptor, or reflection returns another message's descriptor.
    get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[15]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public PanGu() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public PanGu(PanGu other) : this() {
    // RepeatedField.Clone clones each message element as well, so editing the copy's items leaves
    // this instance's items unchanged.
    items_ = other.items_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public PanGu Clone() {
    return new PanGu(this);
  }

  /// <summary>Field number for the "items" field.</summary>
  public const int ItemsFieldNumber = 1;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::game.schemes.PanGu.Types.Item> Items {
    get { return items_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as PanGu);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(PanGu other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // RepeatedField equality compares the count and then each element in order, so the same items
    // in a different order count as unequal.
    if(!items_.Equals(other.items_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // Starts from 1 so that an empty list still mixes a fixed seed into the result.
    hash ^= items_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Renders the message as JSON text for logs and debugging, not as wire bytes.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writes each item as tag 10, then a length, then its bytes; an empty list writes nothing.
    items_.WriteTo(output, _repeated_items_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    // For example, two items whose bodies are 5 bytes each cost 1 tag + 1 length + 5 = 7 bytes
    // apiece, 14 in all.
    size += items_.CalculateSize(_repeated_items_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(PanGu other) {
    if (other == null) {
      return;
    }
    // Appends other's entries after the existing ones rather than replacing them; a null argument
    // leaves the list as it is.
    items_.Add(other.items_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 once input is exhausted, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Fields with any other tag are skipped and not kept, so writing this message out again
          // leaves them out.
          input.SkipLastField();
          break;
        case 10: {
          // Reads this length-delimited entry, along with any that follow directly under the same
          // tag, and parses each with Item.Parser.
          items_.AddEntriesFrom(input, _repeated_items_codec);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the PanGu message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class Types {
    public sealed class Item : pb::IMessage<Item> {
      private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static pb::MessageParser<Item> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static pbr::MessageDescriptor Descriptor {
        // Item is the first type nested inside PanGu's descriptor.
        get { return global::game.schemes.PanGu.Descriptor.NestedTypes[0]; }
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
        // Every field is an int or an immutable string, so plain assignment already gives an
        // independent copy.
        id_ = other.id_;
        name_ = other.name_;
        sceneId_ = other.sceneId_;
        taskId_ = other.taskId_;
        entityFactory_ = other.entityFactory_;
        scratchLayoutId_ = other.scratchLayoutId_;
        element_ = other.element_;
        cameraFollow_ = other.cameraFollow_;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public Item Clone() {
        return new Item(this);
      }

      /// <summary>Field number for the "id" field.</summary>
      public const int IdFieldNumber = 1;
      /// <summary>
      /// 0 serves as both the default and "not present": a 0 is never written, and MergeFrom(Item)
      /// never copies one over.
      /// </summary>
      private int id_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int Id {
        get { return id_; }
        set {
          id_ = value;
        }
      }

      /// <summary>Field number for the "name" field.</summary>
      public const int NameFieldNumber = 2;
      /// <summary>
      /// Starts empty rather than null; the setter's CheckNotNull throws ArgumentNullException on
      /// null, so the Length checks in the other methods never meet a null.
      /// </summary>
      private string name_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string Name {
        get { return name_; }
        set {
          name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "sceneId" field.</summary>
      public const int SceneIdFieldNumber = 3;
      private int sceneId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int SceneId {
        get { return sceneId_; }
        set {
          sceneId_ = value;
        }
      }

      /// <summary>Field number for the "taskId" field.</summary>
      public const int TaskIdFieldNumber = 4;
      private int taskId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int TaskId {
        get { return taskId_; }
        set {
          taskId_ = value;
        }
      }

      /// <summary>Field number for the "entityFactory" field.</summary>
      public const int EntityFactoryFieldNumber = 5;
      private string entityFactory_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string EntityFactory {
        get { return entityFactory_; }
        set {
          entityFactory_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "scratchLayoutId" field.</summary>
      public const int ScratchLayoutIdFieldNumber = 6;
      private string scratchLayoutId_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string ScratchLayoutId {
        get { return scratchLayoutId_; }
        set {
          scratchLayoutId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "element" field.</summary>
      public const int ElementFieldNumber = 7;
      private string element_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string Element {
        get { return element_; }
        set {
          element_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "cameraFollow" field.</summary>
      public const int CameraFollowFieldNumber = 8;
      private int cameraFollow_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int CameraFollow {
        get { return cameraFollow_; }
        set {
          cameraFollow_ = value;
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
        // Compares all eight fields; string != compares by value, ordinally.
        if (Id != other.Id) return false;
        if (Name != other.Name) return false;
        if (SceneId != other.SceneId) return false;
        if (TaskId != other.TaskId) return false;
        if (EntityFactory != other.EntityFactory) return false;
        if (ScratchLayoutId != other.ScratchLayoutId) return false;
        if (Element != other.Element) return false;
        if (CameraFollow != other.CameraFollow) return false;
        return true;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override int GetHashCode() {
        int hash = 1;
        // Fields at their defaults are left out. Because the values are combined by XOR, equal
        // values cancel: SceneId 5 and TaskId 5 give 1^5^5 = 1, the same hash as an all-default
        // item, so Equals makes the final decision.
        if (Id != 0) hash ^= Id.GetHashCode();
        if (Name.Length != 0) hash ^= Name.GetHashCode();
        if (SceneId != 0) hash ^= SceneId.GetHashCode();
        if (TaskId != 0) hash ^= TaskId.GetHashCode();
        if (EntityFactory.Length != 0) hash ^= EntityFactory.GetHashCode();
        if (ScratchLayoutId.Length != 0) hash ^= ScratchLayoutId.GetHashCode();
        if (Element.Length != 0) hash ^= Element.GetHashCode();
        if (CameraFollow != 0) hash ^= CameraFollow.GetHashCode();
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void WriteTo(pb::CodedOutputStream output) {
        // Only non-default fields are written, in ascending field-number order.
        if (Id != 0) {
          // Tag 8 is field 1 shifted left by 3, ORed with wire type 0 (varint).
          output.WriteRawTag(8);
          output.WriteInt32(Id);
        }
        if (Name.Length != 0) {
          // Tag 18 is field 2 shifted left by 3, ORed with wire type 2 (length-delimited string);
          // tags 42, 50 and 58 follow the same rule for fields 5 to 7.
          output.WriteRawTag(18);
          output.WriteString(Name);
        }
        if (SceneId != 0) {
          output.WriteRawTag(24);
          output.WriteInt32(SceneId);
        }
        if (TaskId != 0) {
          output.WriteRawTag(32);
          output.WriteInt32(TaskId);
        }
        if (EntityFactory.Length != 0) {
          output.WriteRawTag(42);
          output.WriteString(EntityFactory);
        }
        if (ScratchLayoutId.Length != 0) {
          output.WriteRawTag(50);
          output.WriteString(ScratchLayoutId);
        }
        if (Element.Length != 0) {
          output.WriteRawTag(58);
          output.WriteString(Element);
        }
        if (CameraFollow != 0) {
          // Tag 64 is field 8 shifted left by 3, ORed with wire type 0; tags 24 and 32 are fields
          // 3 and 4 in the same way.
          output.WriteRawTag(64);
          output.WriteInt32(CameraFollow);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int CalculateSize() {
        int size = 0;
        if (Id != 0) {
          // The leading 1 is the tag byte, which fits in one byte for field numbers up to 15. Id
          // 300 takes a 2-byte varint, giving 3 bytes; a negative Int32 is sign-extended to 10
          // bytes, giving 11.
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
        }
        if (Name.Length != 0) {
          // The string cost includes its length prefix: "abc" takes 1 length byte plus 3 UTF-8
          // bytes, 4 in all, plus the tag, 5.
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
        }
        if (SceneId != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(SceneId);
        }
        if (TaskId != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskId);
        }
        if (EntityFactory.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(EntityFactory);
        }
        if (ScratchLayoutId.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(ScratchLayoutId);
        }
        if (Element.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Element);
        }
        if (CameraFollow != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(CameraFollow);
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void MergeFrom(Item other) {
        if (other == null) {
          return;
        }
        // Only non-default source values overwrite this item's values, so merging never resets a
        // field back to 0 or to an empty string.
        if (other.Id != 0) {
          Id = other.Id;
        }
        if (other.Name.Length != 0) {
          Name = other.Name;
        }
        if (other.SceneId != 0) {
          SceneId = other.SceneId;
        }
        if (other.TaskId != 0) {
          TaskId = other.TaskId;
        }
        if (other.EntityFactory.Length != 0) {
          EntityFactory = other.EntityFactory;
        }
        if (other.ScratchLayoutId.Length != 0) {
          ScratchLayoutId = other.ScratchLayoutId;
        }
        if (other.Element.Length != 0) {
          Element = other.Element;
        }
        if (other.CameraFollow != 0) {
          CameraFollow = other.CameraFollow;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Also skips a known field number that arrives with an unexpected wire type; tag 10,
              // for instance, does not match case 8.
              input.SkipLastField();
              break;
            case 8: {
              // If a tag repeats, the later value wins. A 0 read here does set the field to 0,
              // unlike MergeFrom(Item).
              Id = input.ReadInt32();
              break;
            }
            case 18: {
              // ReadString reads a length prefix and decodes that many bytes as UTF-8.
              Name = input.ReadString();
              break;
            }
            case 24: {
              SceneId = input.ReadInt32();
              break;
            }
            case 32: {
              TaskId = input.ReadInt32();
              break;
            }
            case 42: {
              EntityFactory = input.ReadString();
              break;
            }
            case 50: {
              ScratchLayoutId = input.ReadString();
              break;
            }
            case 58: {
              Element = input.ReadString();
              break;
            }
            case 64: {
              CameraFollow = input.ReadInt32();
              break;
            }
          }
        }
      }

    }

  }
  #endregion

}
#endregion Messages

}
#endregion Designer generated code
