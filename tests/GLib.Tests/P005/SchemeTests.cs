using System;
using System.IO;
using System.Text;
using GLib.Client;
using GLib.Common;
using Xunit;

namespace GLib.Tests.P005
{
    /// <summary>
    /// Scheme tables are read from Scp/&lt;name&gt;.csv under the data root (the stand-in's
    /// persistentDataPath, pointed at a fresh folder while a table loads): the task table by
    /// record and column, the buff-effect table by the row key in its first column.
    /// </summary>
    public class SchemeTests : IDisposable
    {
        readonly string m_Dir = Path.Combine(Path.GetTempPath(), "p005-" + Guid.NewGuid().ToString("N"));

        public SchemeTests()
        {
            Directory.CreateDirectory(Path.Combine(m_Dir, "Scp/" + (int)GHelp.GetTechnology()));
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        bool Load(ISchemeNode table)
        {
            string old = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA");
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", m_Dir);
            try
            {
                return table.Create();
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", old);
            }
        }

        void Table(string name, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(m_Dir, "Scp/" + name + ".csv"), lines, new UTF8Encoding(true));
        }

        [Fact]
        public void TaskTableFillsOneTaskInfoPerRecord()
        {
            Table((int)GHelp.GetTechnology() + "/TaskInfo",
                "Id,Branchline,TaskFaID,TaskDecribe,TaskModel,TaskModelId,TaskUseTool,TaskOperate,TaskOperateDate,TaskAnim,TaskAnimTime,TaskFinishOpera,TaskFinishOperaDate,TaskFollowUp,IsOrder,FinishType,AssistantNPCID,RightAndWrongVoice,Scores,TextureName,TaskNextTime,MaskTextureName",
                "1,0,,draw,m1,101,7,2,a,,,,,2,0,,,,10,t1,3,",
                "2,1,3;4,fill,m2,102,,0,,,,,,,1,3,,,,,0,mask");
            CTaskInfo tasks = new CTaskInfo();

            Assert.True(Load(tasks));

            Assert.Equal(2, tasks.GetAllTask().Count);
            TaskInfo first = tasks.GetTaskInfoByID(1);
            Assert.Equal("101", first.TaskModelId);
            Assert.Equal("2", first.TaskFollowUp);
            Assert.Equal("10", first.Scores);
            Assert.Equal(3, first.TaskNextTime);
            TaskInfo second = tasks.GetTaskInfoByID(2);
            Assert.Equal(1, second.Branchline);
            Assert.Equal("3;4", second.TaskFaID);
            Assert.Equal("0", second.Scores);
            Assert.Equal("mask", second.MaskTextureName);
        }

        [Fact]
        public void MissingTaskTableFailsTheLoad()
        {
            Assert.False(Load(new CTaskInfo()));
        }

        [Fact]
        public void EffectRowIsFoundByTheKeyInItsFirstColumn()
        {
            Table("BuffEffect",
                "Id,BuffEffectType,Description,Percentage,Added,Animation,SpecialEffect,ModelColor,ModelScale,Restore",
                "5,3,slow,20,0,walk,9,red,1.5,1");
            CSchemeEffect effects = new CSchemeEffect();
            Assert.True(Load(effects));

            game.schemes.BuffEffect.Types.Item item = effects.GetEffectSchemeInfo(5);

            Assert.Equal(3, item.BuffEffectType);
            Assert.Equal("slow", item.Description);
            Assert.Equal(9, item.SpecialEffect);
            Assert.Equal(1.5f, item.ModelScale);
            Assert.Null(effects.GetEffectSchemeInfo(6));
        }
    }
}
