/*
 * Defines a proto3 message, TipsInfo, that holds a repeated list of nested Item entries, each with
 * an integer Id and a string Text. A static reflection holder builds the schema descriptor, and
 * each message's Descriptor property indexes into it. Every message writes itself with WriteTo,
 * sizes itself with CalculateSize and reads itself with MergeFrom over a CodedInputStream, so all
 * three must use the same field tags. Fields at their default value (0 or an empty string) are not
 * written, and the object-to-object merge does not copy them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from ClientSchemes.proto</summary>
public static class ClientSchemesReflection {

  #region Descriptor
  /// <summary>File descriptor for ClientSchemes.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once, on first access to a static member. It decodes the embedded base64 schema bytes and
  /// registers the CLR types, so TipsInfo.Descriptor and Item.Descriptor both depend on it
  /// succeeding.
  /// </summary>
  static ClientSchemesReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChNDbGllbnRTY2hlbWVzLnByb3RvIksKCFRpcHNJbmZvEh0KBWl0ZW1zGAEg",
          "AygLMg4uVGlwc0luZm8uSXRlbRogCgRJdGVtEgoKAklkGAEgASgFEgwKBFRl",
          "eHQYAiABKAliBnByb3RvMw=="));
    // The empty array means the schema imports no other descriptor file. The property-name arrays
    // ("Items", then "Id" and "Text") map schema fields to properties in field order, and Item is
    // registered under TipsInfo's entry, which matches NestedTypes[0] below.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::TipsInfo), global::TipsInfo.Parser, new[]{ "Items" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::TipsInfo.Types.Item), global::TipsInfo.Types.Item.Parser, new[]{ "Id", "Text" }, null, null, null)})
        }));
  }
  #endregion

}
#region Messages
/// <summary>消息提示</summary>
public sealed class TipsInfo : pb::IMessage<TipsInfo> {
  /// <summary>
  /// One shared parser whose factory supplies the empty TipsInfo that parsed input is merged into.
  /// </summary>
  private static readonly pb::MessageParser<TipsInfo> _parser = new pb::MessageParser<TipsInfo>(() => new TipsInfo());
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<TipsInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 selects TipsInfo as the first top-level message in the file descriptor.
    get { return global::ClientSchemesReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public TipsInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public TipsInfo(TipsInfo other) : this() {
    // The list is cloned instead of shared, so adding to or removing from the copy's Items leaves
    // the source's list untouched.
    items_ = other.items_.Clone();
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public TipsInfo Clone() {
    return new TipsInfo(this);
  }

  public const int ItemsFieldNumber = 1;
  /// <summary>
  /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2), the length-delimited form in which each
  /// embedded Item is written.
  /// </summary>
  private static readonly pb::FieldCodec<global::TipsInfo.Types.Item> _repeated_items_codec
      = pb::FieldCodec.ForMessage(10, global::TipsInfo.Types.Item.Parser);
  /// <summary>
  /// Readonly and created with the object, so Items is never null; callers change the list's
  /// contents but cannot replace the list.
  /// </summary>
  private readonly pbc::RepeatedField<global::TipsInfo.Types.Item> items_ = new pbc::RepeatedField<global::TipsInfo.Types.Item>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::TipsInfo.Types.Item> Items {
    get { return items_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as TipsInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(TipsInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The lists are compared element by element in order using Item.Equals, so the same items in a
    // different order make the messages unequal.
    if(!items_.Equals(other.items_)) return false;
    return true;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    // The list's hash is folded in even when the list is empty, so the result depends only on the
    // list contents.
    hash ^= items_.GetHashCode();
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writes each Item as tag 10, then a length, then its bytes; an empty list writes nothing.
    items_.WriteTo(output, _repeated_items_codec);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Adds, for each item, its tag byte, length prefix and body size, so the total matches exactly
    // what WriteTo emits.
    size += items_.CalculateSize(_repeated_items_codec);
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(TipsInfo other) {
    if (other == null) {
      return;
    }
    // Appends the other message's items after the existing ones instead of replacing them, so
    // merging the same source twice leaves each of its items in the list twice.
    items_.Add(other.items_);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop; the cases match raw tags, so
    // each case number already includes the wire type.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unknown tags are skipped and not stored, so fields this class does not know are gone
          // when the message is written out again.
          input.SkipLastField();
          break;
        case 10: {
          // Each occurrence of tag 10 reads one Item and adds it to the list, so repeated
          // occurrences accumulate.
          items_.AddEntriesFrom(input, _repeated_items_codec);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Nested types declared inside TipsInfo.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static class Types {
    /// <summary>
    /// Message for one entry of TipsInfo.Items, carrying an int Id (field 1) and a string Text
    /// (field 2).
    /// </summary>
    public sealed class Item : pb::IMessage<Item> {
      private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<Item> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Item's descriptor is the first nested type under TipsInfo's descriptor, not a top-level
        // message type.
        get { return global::TipsInfo.Descriptor.NestedTypes[0]; }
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
        id_ = other.id_;
        // Strings are immutable, so sharing the reference gives the copy its own value for all
        // practical purposes.
        text_ = other.text_;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Item Clone() {
        return new Item(this);
      }

      public const int IdFieldNumber = 1;
      private int id_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int Id {
        get { return id_; }
        set {
          id_ = value;
        }
      }

      public const int TextFieldNumber = 2;
      /// <summary>
      /// Starts as "" rather than null, which the Length checks below rely on.
      /// </summary>
      private string text_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Text {
        get { return text_; }
        set {
          // A null value throws ArgumentNullException; assign "" to clear the field instead.
          text_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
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
        if (Id != other.Id) return false;
        // String != compares values ordinally, not references.
        if (Text != other.Text) return false;
        return true;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        // Default values are left out of the hash just as they are left out of the wire form.
        if (Id != 0) hash ^= Id.GetHashCode();
        if (Text.Length != 0) hash ^= Text.GetHashCode();
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void WriteTo(pb::CodedOutputStream output) {
        // Under proto3 a zero Id counts as unset and is not written, so a reader cannot tell 0
        // apart from absent.
        if (Id != 0) {
          // Tag 8 is field 1 as a varint: 1 << 3 | 0.
          output.WriteRawTag(8);
          output.WriteInt32(Id);
        }
        if (Text.Length != 0) {
          // Tag 18 is field 2, length-delimited: 2 << 3 | 2.
          output.WriteRawTag(18);
          output.WriteString(Text);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (Id != 0) {
          // One tag byte plus the varint size. For example, Id 5 costs 1 + 1 = 2 bytes, while a
          // negative Id such as -1 is sign-extended to 10 varint bytes and costs 11.
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
        }
        if (Text.Length != 0) {
          // One tag byte, plus the length prefix, plus the UTF-8 bytes; for example, Text "hi"
          // costs 1 + 1 + 2 = 4.
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Text);
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(Item other) {
        if (other == null) {
          return;
        }
        // Only non-default values overwrite, so merging an Item whose Id is 0 keeps this Id.
        if (other.Id != 0) {
          Id = other.Id;
        }
        if (other.Text.Length != 0) {
          Text = other.Text;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              input.SkipLastField();
              break;
            // A later occurrence of the same field overwrites the earlier one, so the last value
            // on the wire wins.
            case 8: {
              Id = input.ReadInt32();
              break;
            }
            case 18: {
              Text = input.ReadString();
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

#endregion Designer generated code
