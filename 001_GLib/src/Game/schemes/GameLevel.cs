/*
 * Stores a list of level entries in a protocol buffer message. A GameLevel wraps a repeated list
 * of Item messages. Each Item carries five integers, four strings and the repeated integer list
 * RobotsId. Parsing goes through the static Parser, which creates an empty message and feeds it to
 * MergeFrom(CodedInputStream); that method reads tags until the input ends, sends known tags to
 * their field and skips the rest. WriteTo and CalculateSize apply the same skip-if-default tests
 * field by field, so a change to one must be mirrored in the other or the size will not match the
 * bytes written.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace game.schemes {
  #region Messages

  /// <summary>
  /// 游戏关卡
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class GameLevel : pb::IMessage<GameLevel> {
    /// <summary>
    /// One shared parser for every caller; its factory hands out a fresh empty GameLevel, so parsed
    /// messages never share state with each other.
    /// </summary>
    private static readonly pb::MessageParser<GameLevel> _parser = new pb::MessageParser<GameLevel>(() => new GameLevel());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<GameLevel> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the descriptor up by position in the schema's message list, so this index has to
      // stay in step with the order of that list.
      get { return global::game.schemes.SchemesReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GameLevel() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GameLevel(GameLevel other) : this() {
      // The list is cloned rather than shared, so adding to or removing from one message's Items
      // after copying does not change the other.
      items_ = other.items_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public GameLevel Clone() {
      return new GameLevel(this);
    }

    /// <summary>
    /// 关卡数据
    /// </summary>
    public const int ItemsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field number 1 shifted left by three, ored with wire type 2 (length-delimited);
    /// each Item is written as its own length-prefixed block under this tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::game.schemes.GameLevel.Types.Item> _repeated_items_codec
        = pb::FieldCodec.ForMessage(10, global::game.schemes.GameLevel.Types.Item.Parser);
    /// <summary>
    /// Readonly and created once, so Items never returns null; callers add to or clear this list in
    /// place instead of replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<global::game.schemes.GameLevel.Types.Item> items_ = new pbc::RepeatedField<global::game.schemes.GameLevel.Types.Item>();
    /// <summary>
    /// 关卡数据
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::game.schemes.GameLevel.Types.Item> Items {
      get { return items_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as GameLevel);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(GameLevel other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField equality compares count and elements in order, so two levels holding the
      // same items in a different order are not equal.
      if(!items_.Equals(other.items_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // Starts from 1 and xors in the list hash, so an empty GameLevel still gets a fixed,
      // repeatable hash.
      int hash = 1;
      hash ^= items_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes nothing when the list is empty, so an empty GameLevel serializes to zero bytes.
      items_.WriteTo(output, _repeated_items_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      // Counts one tag byte, a length prefix and the body for each item; this must equal what
      // WriteTo produces.
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(GameLevel other) {
      if (other == null) {
        return;
      }
      // Appends rather than replaces: merging a level with 3 items into one with 2 leaves 5, and
      // duplicates are kept.
      items_.Add(other.items_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 when the input is used up, which ends the loop; a later value for the
      // same single field overwrites an earlier one.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are skipped and dropped, so fields this class does not know are lost if
            // the message is written out again.
            input.SkipLastField();
            break;
          case 10: {
            // Each tag-10 block is parsed as one Item through Item.Parser and appended to the list
            // in the order it was read.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the GameLevel message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static class Types {
      /// <summary>
      /// One entry of the level list; string fields start as empty strings and integer fields as 0,
      /// and those defaults are never written to the stream.
      /// </summary>
      public sealed class Item : pb::IMessage<Item> {
        private static readonly pb::MessageParser<Item> _parser = new pb::MessageParser<Item>(() => new Item());
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pb::MessageParser<Item> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static pbr::MessageDescriptor Descriptor {
          // Taken from the parent's nested types at index 0, so it depends on GameLevel.Descriptor
          // being valid first.
          get { return global::game.schemes.GameLevel.Descriptor.NestedTypes[0]; }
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
          chapterId_ = other.chapterId_;
          id_ = other.id_;
          chapterName_ = other.chapterName_;
          panguFolder_ = other.panguFolder_;
          name_ = other.name_;
          iconId_ = other.iconId_;
          iconName_ = other.iconName_;
          // Only RobotsId needs cloning; every other field is an int or an immutable string and
          // can be assigned directly.
          robotsId_ = other.robotsId_.Clone();
          maxRobot_ = other.maxRobot_;
          taskId_ = other.taskId_;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Item Clone() {
          return new Item(this);
        }

        /// <summary>
        /// 章节ID
        /// </summary>
        public const int ChapterIdFieldNumber = 1;
        private int chapterId_;
        /// <summary>
        /// 章节ID
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ChapterId {
          get { return chapterId_; }
          set {
            chapterId_ = value;
          }
        }

        /// <summary>
        /// 章节序号
        /// </summary>
        public const int IdFieldNumber = 2;
        private int id_;
        /// <summary>
        /// 章节序号
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Id {
          get { return id_; }
          set {
            id_ = value;
          }
        }

        /// <summary>
        /// 章节名称
        /// </summary>
        public const int ChapterNameFieldNumber = 3;
        private string chapterName_ = "";
        /// <summary>
        /// 章节名称
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ChapterName {
          get { return chapterName_; }
          set {
            // CheckNotNull throws on null, so the string fields never hold null and the Length
            // checks further down cannot fail; clear a field with "" instead.
            chapterName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>
        /// 磐古文件夹名 images/chapter/
        /// </summary>
        public const int PanguFolderFieldNumber = 4;
        private string panguFolder_ = "";
        /// <summary>
        /// 磐古文件夹名 images/chapter/
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string PanguFolder {
          get { return panguFolder_; }
          set {
            panguFolder_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>
        /// 标题名称
        /// </summary>
        public const int NameFieldNumber = 5;
        private string name_ = "";
        /// <summary>
        /// 标题名称
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string Name {
          get { return name_; }
          set {
            name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>
        /// 图标ID
        /// </summary>
        public const int IconIdFieldNumber = 6;
        private int iconId_;
        /// <summary>
        /// 图标ID
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int IconId {
          get { return iconId_; }
          set {
            iconId_ = value;
          }
        }

        /// <summary>
        /// 关卡图标
        /// </summary>
        public const int IconNameFieldNumber = 7;
        private string iconName_ = "";
        /// <summary>
        /// 关卡图标
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string IconName {
          get { return iconName_; }
          set {
            iconName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>
        /// 怪物集合
        /// </summary>
        public const int RobotsIdFieldNumber = 8;
        /// <summary>
        /// Tag 66 is field 8 with wire type 2, meaning the integers are written packed: one tag,
        /// one byte length, then the varints one after another.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_robotsId_codec
            = pb::FieldCodec.ForInt32(66);
        private readonly pbc::RepeatedField<int> robotsId_ = new pbc::RepeatedField<int>();
        /// <summary>
        /// 怪物集合
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pbc::RepeatedField<int> RobotsId {
          get { return robotsId_; }
        }

        /// <summary>
        /// 刷新个数
        /// </summary>
        public const int MaxRobotFieldNumber = 9;
        private int maxRobot_;
        /// <summary>
        /// 刷新个数
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int MaxRobot {
          get { return maxRobot_; }
          set {
            maxRobot_ = value;
          }
        }

        /// <summary>
        /// 任务ID
        /// </summary>
        public const int TaskIdFieldNumber = 10;
        private int taskId_;
        /// <summary>
        /// 任务ID
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int TaskId {
          get { return taskId_; }
          set {
            taskId_ = value;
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
          // Strings are compared by value with !=; RobotsId further down is compared element by
          // element.
          if (ChapterId != other.ChapterId) return false;
          if (Id != other.Id) return false;
          if (ChapterName != other.ChapterName) return false;
          if (PanguFolder != other.PanguFolder) return false;
          if (Name != other.Name) return false;
          if (IconId != other.IconId) return false;
          if (IconName != other.IconName) return false;
          if(!robotsId_.Equals(other.robotsId_)) return false;
          if (MaxRobot != other.MaxRobot) return false;
          if (TaskId != other.TaskId) return false;
          return true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetHashCode() {
          // Only non-default fields are mixed in, matching how WriteTo leaves them out, so equal
          // messages give equal hashes.
          int hash = 1;
          if (ChapterId != 0) hash ^= ChapterId.GetHashCode();
          if (Id != 0) hash ^= Id.GetHashCode();
          if (ChapterName.Length != 0) hash ^= ChapterName.GetHashCode();
          if (PanguFolder.Length != 0) hash ^= PanguFolder.GetHashCode();
          if (Name.Length != 0) hash ^= Name.GetHashCode();
          if (IconId != 0) hash ^= IconId.GetHashCode();
          if (IconName.Length != 0) hash ^= IconName.GetHashCode();
          hash ^= robotsId_.GetHashCode();
          if (MaxRobot != 0) hash ^= MaxRobot.GetHashCode();
          if (TaskId != 0) hash ^= TaskId.GetHashCode();
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override string ToString() {
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void WriteTo(pb::CodedOutputStream output) {
          // Tag 8 is field 1 with wire type 0 (varint); the same formula, field times 8 plus the
          // wire type, gives 16, 26, 34, 42, 48, 58, 72 and 80 below.
          if (ChapterId != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(ChapterId);
          }
          if (Id != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(Id);
          }
          if (ChapterName.Length != 0) {
            output.WriteRawTag(26);
            output.WriteString(ChapterName);
          }
          if (PanguFolder.Length != 0) {
            output.WriteRawTag(34);
            output.WriteString(PanguFolder);
          }
          if (Name.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(Name);
          }
          if (IconId != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(IconId);
          }
          if (IconName.Length != 0) {
            output.WriteRawTag(58);
            output.WriteString(IconName);
          }
          // Packs the whole list under one tag 66 and writes nothing when RobotsId is empty.
          robotsId_.WriteTo(output, _repeated_robotsId_codec);
          if (MaxRobot != 0) {
            output.WriteRawTag(72);
            output.WriteInt32(MaxRobot);
          }
          if (TaskId != 0) {
            output.WriteRawTag(80);
            output.WriteInt32(TaskId);
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CalculateSize() {
          int size = 0;
          if (ChapterId != 0) {
            // One tag byte plus the varint: ChapterId 5 costs 1+1=2 bytes, 300 costs 1+2=3, and
            // any negative value costs 1+10=11 because int32 is sign-extended to 64 bits.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChapterId);
          }
          if (Id != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
          }
          if (ChapterName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ChapterName);
          }
          if (PanguFolder.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(PanguFolder);
          }
          if (Name.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
          }
          if (IconId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(IconId);
          }
          if (IconName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(IconName);
          }
          // For the packed list this counts the tag, the length prefix and every varint, so an
          // empty list adds 0.
          size += robotsId_.CalculateSize(_repeated_robotsId_codec);
          if (MaxRobot != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxRobot);
          }
          if (TaskId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(TaskId);
          }
          return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(Item other) {
          if (other == null) {
            return;
          }
          // A 0 or empty value in other is read as "not set" and never overwrites this message, so
          // a merge cannot reset a field back to its default.
          if (other.ChapterId != 0) {
            ChapterId = other.ChapterId;
          }
          if (other.Id != 0) {
            Id = other.Id;
          }
          if (other.ChapterName.Length != 0) {
            ChapterName = other.ChapterName;
          }
          if (other.PanguFolder.Length != 0) {
            PanguFolder = other.PanguFolder;
          }
          if (other.Name.Length != 0) {
            Name = other.Name;
          }
          if (other.IconId != 0) {
            IconId = other.IconId;
          }
          if (other.IconName.Length != 0) {
            IconName = other.IconName;
          }
          // Entries from other are appended after the existing ones, so the monster id lists
          // concatenate instead of being replaced.
          robotsId_.Add(other.robotsId_);
          if (other.MaxRobot != 0) {
            MaxRobot = other.MaxRobot;
          }
          if (other.TaskId != 0) {
            TaskId = other.TaskId;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void MergeFrom(pb::CodedInputStream input) {
          uint tag;
          // Same loop as GameLevel's reader; it stops at the end of the input or of this item's
          // length-delimited block.
          while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                input.SkipLastField();
                break;
              case 8: {
                ChapterId = input.ReadInt32();
                break;
              }
              case 16: {
                Id = input.ReadInt32();
                break;
              }
              case 26: {
                // ReadString decodes UTF-8 and never yields null, so the non-null rule enforced by
                // the setter holds.
                ChapterName = input.ReadString();
                break;
              }
              case 34: {
                PanguFolder = input.ReadString();
                break;
              }
              case 42: {
                Name = input.ReadString();
                break;
              }
              case 48: {
                IconId = input.ReadInt32();
                break;
              }
              case 58: {
                IconName = input.ReadString();
                break;
              }
              // Both forms of field 8 are accepted: 66 reads a packed run of integers, 64 reads a
              // single unpacked integer, and AddEntriesFrom appends either way.
              case 66:
              case 64: {
                robotsId_.AddEntriesFrom(input, _repeated_robotsId_codec);
                break;
              }
              case 72: {
                MaxRobot = input.ReadInt32();
                break;
              }
              case 80: {
                // Unlike MergeFrom(Item), a TaskId of 0 read here does overwrite the current
                // value, because the setter runs for every tag that shows up.
                TaskId = input.ReadInt32();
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
