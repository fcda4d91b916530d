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
        [Theory]
        [InlineData(typeof(game.schemes.SchemesReflection), 50)]
        [InlineData(typeof(game.scene.SceneMessageReflection), 18)]
        [InlineData(typeof(game.scene.TaskMessageReflection), 21)]
        [InlineData(typeof(Game.Entity.EntityMessageReflection), 34)]
        [InlineData(typeof(ExecuteMessageReflection), 4)]
        [InlineData(typeof(ClientSchemesReflection), 1)]
        [InlineData(typeof(game.common.CommonMessageReflection), 1)]
        [InlineData(typeof(game.scene.SkillMessageReflection), 4)]
        [InlineData(typeof(Game.Messages.GatewayMessageReflection), 5)]
        public void DescriptorLoadsAndNamesItsMessages(Type reflection, int messages)
        {
            FileDescriptor file = (FileDescriptor)reflection.GetProperty("Descriptor").GetValue(null);

            Assert.Equal(messages, file.MessageTypes.Count);
            foreach (MessageDescriptor message in All(file.MessageTypes))
            {
                Assert.Equal(message.Name, message.ClrType.Name);
                Assert.Same(message, message.ClrType.GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static).GetValue(null));
            }
        }

        public static IEnumerable<object[]> OneMessageOfEachFile()
        {
            Type[] types =
            {
                // the files added from protoc's output
                typeof(game.schemes.Buff), typeof(game.scene.Scene_UpdatePlayerNickName_SC), typeof(game.scene.TaskInfo),
                typeof(Game.Entity.Entity_CreateEntity), typeof(game.common.PBVec3), typeof(game.scene.Skill_UseSkill),
                typeof(Game.Messages.AuthenticateRequest),
                // the generated files of the first commit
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
            return types.Select(t => new object[] { t });
        }

        [Theory]
        [MemberData(nameof(OneMessageOfEachFile))]
        public void MessageWithEveryFieldSetRoundTrips(Type type)
        {
            IMessage message = Filled(type);

            byte[] bytes = message.ToByteArray();
            IMessage parsed = Descriptor(type).Parser.ParseFrom(bytes);

            Assert.Equal(message.CalculateSize(), bytes.Length);
            Assert.Equal(message, parsed);
            Assert.NotEqual((IMessage)Activator.CreateInstance(type), parsed);
        }

        static IEnumerable<MessageDescriptor> All(IEnumerable<MessageDescriptor> messages)
        {
            foreach (MessageDescriptor message in messages)
            {
                if (message.ClrType == null) continue;   // a map's entry has no class
                yield return message;
                foreach (MessageDescriptor nested in All(message.NestedTypes)) yield return nested;
            }
        }

        static MessageDescriptor Descriptor(Type type)
        {
            return (MessageDescriptor)type.GetProperty("Descriptor", BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        // Sets every field, going through the descriptor's accessors: one element in each list and
        // map, and nested messages filled the same way.
        static IMessage Filled(Type type)
        {
            IMessage message = (IMessage)Activator.CreateInstance(type);
            foreach (FieldDescriptor field in Descriptor(type).Fields.InFieldNumberOrder())
            {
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
                case FieldType.Enum: return Enum.ToObject(field.EnumType.ClrType, field.EnumType.Values.Last().Number);
                case FieldType.Message: return Filled(field.MessageType.ClrType);
                default: throw new NotSupportedException(field.FullName);
            }
        }
    }
}
