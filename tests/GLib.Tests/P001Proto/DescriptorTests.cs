/*
 * Checks the generated protobuf classes against their own reflection data. The first test reads
 * each reflection class's static Descriptor and compares its count of top-level messages with the
 * table. It then walks every message and nested message and requires a class of the same name
 * whose Descriptor returns that same object. The second test builds one message per listed type
 * with every field set through the descriptor accessors. It serializes and parses that message,
 * then compares sizes and equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Xunit;

namespace GLib.Tests.P001Proto
{
    /// <summary>
    /// The generated messages of part 001: each file descriptor loads (with CommonMessage under the
    /// three that import it), every message it names is bound to the class whose Descriptor points
    /// back at it, and one message of each generated file survives ToByteArray and ParseFrom.
    /// </summary>
    public class DescriptorTests
    {
        // Each file's reflection class and its number of top-level messages.
        static readonly object[][] Files =
        {
            new object[] { typeof(game.schemes.SchemesReflection), 50 },
            new object[] { typeof(game.scene.SceneMessageReflection), 18 },
            new object[] { typeof(game.scene.TaskMessageReflection), 21 },
            new object[] { typeof(Game.Entity.EntityMessageReflection), 34 },
            new object[] { typeof(ExecuteMessageReflection), 4 },
            new object[] { typeof(ClientSchemesReflection), 1 },
            new object[] { typeof(game.common.CommonMessageReflection), 1 },
            new object[] { typeof(game.scene.SkillMessageReflection), 4 },
            new object[] { typeof(Game.Messages.GatewayMessageReflection), 5 },
        };

        /// <summary>
        /// Each type here goes through Filled, ToByteArray and its own Parser, so it must be a
        /// generated message with a public static Descriptor and a parameterless constructor.
        /// </summary>
        static readonly Type[] OneMessageOfEachFile =
        {
            // the files added from protoc's output
            typeof(game.schemes.Buff), typeof(game.scene.Scene_UpdatePlayerNickName_SC), typeof(game.scene.TaskInfo),
            typeof(Game.Entity.Entity_CreateEntity), typeof(game.common.PBVec3), typeof(game.scene.Skill_UseSkill),
            typeof(Game.Messages.AuthenticateRequest),
            // the generated files that the tree held before protoc ran
            typeof(SExecuteAction_Move_SC), typeof(TipsInfo), typeof(Game.Entity.MCMoveTo_CS),
            typeof(Game.Entity.Entity_EndTreasureBox_SC), typeof(Game.Entity.Entity_Move), typeof(Game.Entity.Entity_AddBuff_SC),
            typeof(Game.Entity.Expend_CS), typeof(game.scene.Scene_CreateScene_CS_Reply), typeof(game.scene.Scene_EnterScene_CS),
            typeof(game.scene.Scene_GetScenes_SC), typeof(game.scene.Skill_SkillFinish_SC), typeof(game.scene.TaskGuidance),
            typeof(game.scene.TaskWindUpResult_SC), typeof(game.scene.Task_TriggerTask_CS), typeof(game.scene.Task_TaskInstanceListUpdate_SC),
            typeof(game.schemes.AnswerInfo), typeof(game.schemes.AssemblyPart), typeof(game.schemes.AssemblyRobot),
            typeof(game.schemes.GameLevel), typeof(game.schemes.HomeWork), typeof(game.schemes.Monster), typeof(game.schemes.PanGu),
            typeof(game.schemes.Pitfall), typeof(game.schemes.Prize), typeof(game.schemes.ReportLearn), typeof(game.schemes.Scene),
            typeof(game.schemes.Skill),
        };

        [Fact]
        public void EveryDescriptorLoadsAndNamesItsMessages()
        {
            foreach (object[] row in Files)
            {
                FileDescriptor file = (FileDescriptor)((Type)row[0]).GetProperty("Descriptor").GetValue(null);

                // Putting the type name on both sides makes a failing assertion show which file's
                // count differs.
                Assert.Equal(row[0] + " " + row[1], row[0] + " " + file.MessageTypes.Count);
                foreach (MessageDescriptor message in All(file.MessageTypes))
                {
                    Assert.Equal(message.Name, message.ClrType.Name);
                    // This uses Same, not Equal, because the class's Descriptor must be the very
                    // descriptor object that the file holds.
                    Assert.Same(message, Descriptor(message.ClrType));
                }
            }
        }

        [Fact]
        public void AMessageOfEachFileWithEveryFieldSetRoundTrips()
        {
            foreach (Type type in OneMessageOfEachFile)
            {
                IMessage message = Filled(type);

                byte[] bytes = message.ToByteArray();
                IMessage parsed = Descriptor(type).Parser.ParseFrom(bytes);

                // CalculateSize must match the number of bytes actually written, and the type name
                // in both strings names the failing message.
                Assert.Equal(type + " " + message.CalculateSize(), type + " " + bytes.Length);
                Assert.Equal(message, parsed);
                // The parsed message must differ from a fresh default one, so a message that came
                // back empty cannot pass just because both sides are empty.
                Assert.NotEqual((IMessage)Activator.CreateInstance(type), parsed);
            }
        }

        static IEnumerable<MessageDescriptor> All(IEnumerable<MessageDescriptor> messages)
        {
            foreach (MessageDescriptor message in messages)
            {
                if (message.ClrType == null) continue;   // a map's entry has no class
                yield return message;
                // The walk is depth first: a message comes before its nested types, and a skipped
                // map entry's nested types are skipped with it.
                foreach (MessageDescriptor nested in All(message.NestedTypes)) yield return nested;
            }
        }

        static MessageDescriptor Descriptor(Type type)
        {
            // Generated message classes carry this public static property, and GetValue(null)
            // reads it without an instance.
            return (MessageDescriptor)type.GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        // Sets every field, going through the descriptor's accessors: one element in each list and
        // map, and nested messages filled the same way.
        static IMessage Filled(Type type)
        {
            IMessage message = (IMessage)Activator.CreateInstance(type);
            foreach (FieldDescriptor field in Descriptor(type).Fields.InFieldNumberOrder())
            {
                // The accessor returns the message's own dictionary or list, so Add changes the
                // message itself. The map entry's Fields indexer takes field numbers, so field 1
                // is the key and field 2 the value. Members of a oneof replace each other as they
                // are set, so only the last one in number order stays set.
                if (field.IsMap)
                    ((IDictionary)field.Accessor.GetValue(message)).Add(Value(field.MessageType.Fields[1]), Value(field.MessageType.Fields[2]));
                else if (field.IsRepeated)
                    ((IList)field.Accessor.GetValue(message)).Add(Value(field));
                else
                    field.Accessor.SetValue(message, Value(field));
            }
            return message;
        }

        static object Value(FieldDescriptor field)
        {
            // Values are built from the field number, so fields of one type get different values
            // and none is zero or empty: field 3 gives 4 as an int32, 3.5 as a float and "v3" as a
            // string.
            int n = field.FieldNumber;
            switch (field.FieldType)
            {
                case FieldType.Bool: return true;
                case FieldType.String: return "v" + n;
                case FieldType.Bytes: return ByteString.CopyFromUtf8("v" + n);
                case FieldType.Float: return n + 0.5f;
                case FieldType.Double: return n + 0.5;
                case FieldType.Int32: case FieldType.SInt32: case FieldType.SFixed32: return n + 1;
                case FieldType.Int64: case FieldType.SInt64: case FieldType.SFixed64: return (long)n + 1;
                case FieldType.UInt32: case FieldType.Fixed32: return (uint)n + 1;
                case FieldType.UInt64: case FieldType.Fixed64: return (ulong)n + 1;
                // This takes the enum's last declared value: with values 0, 1 and 2 it gives 2,
                // and only an enum that declares just its zero value leaves the field at its
                // default.
                case FieldType.Enum: return Enum.ToObject(field.EnumType.ClrType, field.EnumType.Values.Last().Number);
                case FieldType.Message: return Filled(field.MessageType.ClrType);
                // Any other field type stops the test with the field's full name.
                default: throw new NotSupportedException(field.FullName);
            }
        }
    }
}
