using System;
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
        readonly TempDir m_Root = new TempDir();

        public void Dispose()
        {
            m_Root.Dispose();
        }

        bool Load(ISchemeNode table)
        {
            return m_Root.AsPersistentData(() => table.Create());
        }

        /// <summary>
        /// Fields are split at commas outside quotes and trimmed; a record that ends early leaves
        /// its later columns at their defaults, and an empty score reads as "0".
        /// </summary>
        [Fact]
        public void TaskTableFillsOneTaskInfoPerRecord()
        {
            m_Root.Table((int)GHelp.GetTechnology() + "/TaskInfo",
                "Id,Branchline,TaskFaID,TaskDecribe,TaskModel,TaskModelId,TaskUseTool,TaskOperate,TaskOperateDate,TaskAnim,TaskAnimTime,TaskFinishOpera,TaskFinishOperaDate,TaskFollowUp,IsOrder,FinishType,AssistantNPCID,RightAndWrongVoice,Scores,TextureName,TaskNextTime,MaskTextureName",
                "1,0,,\"draw, then dry\", m1 ,101,7,2,a,,,,,2,0,,,,10,t1,3,mask",
                "2,1,3;4,fill,m2,102");
            CTaskInfo tasks = new CTaskInfo();

            Assert.True(Load(tasks));

            Assert.Equal(2, tasks.GetAllTask().Count);
            TaskInfo first = tasks.GetTaskInfoByID(1);
            Assert.Equal("draw, then dry", first.TaskDecribe);
            Assert.Equal("m1", first.TaskModel);
            Assert.Equal("101", first.TaskModelId);
            Assert.Equal("2", first.TaskFollowUp);
            Assert.Equal("10", first.Scores);
            Assert.Equal(3, first.TaskNextTime);
            Assert.Equal("mask", first.MaskTextureName);
            TaskInfo second = tasks.GetTaskInfoByID(2);
            Assert.Equal(1, second.Branchline);
            Assert.Equal("3;4", second.TaskFaID);
            Assert.Equal("102", second.TaskModelId);
            Assert.Equal("0", second.Scores);
            Assert.Equal("", second.MaskTextureName);
        }

        [Fact]
        public void MissingTaskTableFailsTheLoad()
        {
            Assert.False(Load(new CTaskInfo()));
        }

        [Fact]
        public void EffectRowIsFoundByTheKeyInItsFirstColumn()
        {
            m_Root.Table("BuffEffect",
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

        /// <summary>
        /// The tool table's positions are written with a dot, whatever the system's locale.
        /// </summary>
        [Fact]
        public void ToolPositionIsReadWithADotUnderACommaLocale()
        {
            m_Root.Table((int)GHelp.GetTechnology() + "/Tool",
                "Id,ToolStep,ToolModelId,ToolName,ToolType,CollaborationID,ToolDecID,ToolImagePath,ToolPosID,ToolUIID,ChangePos,ChangeRot",
                "2,1,202,brush,6,,5011,,0,5021,(0.5;1;-2.25),(0;90.5;0)");
            CTool tools = new CTool();
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.True(Load(tools));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal(new UnityEngine.Vector3(0.5f, 1f, -2.25f), tools.GetToolInfoByID(2).ChangePos);
            Assert.Equal(new UnityEngine.Vector3(0f, 90.5f, 0f), tools.GetToolInfoByID(2).ChangeRot);
        }
    }
}
