using System.Collections.Generic;
using System.Linq;
using game.schemes;
using GLib.Client;
using GLib.Common;
using GLib.Render;
using GLib.Tests.P003;
using UnityEngine;
using Xunit;
using EventType = GLib.EventType;

namespace GLib.Tests.P002
{
    /// <summary>
    /// J6, the tool wall: a ToolWall in the scene has ToolManager load every Tool row's model
    /// under it, and the pick key on a loaded tool makes a clone of it the tool in hand.
    /// </summary>
    public class ToolJobTests
    {
        /// <summary>
        /// The Model table, filled by the test as the scheme loader would.
        /// </summary>
        class Models : ISchemeEntity
        {
            public readonly Model All = new Model();

            public Model.Types.Item GetEntityInfoByID(int sEntityID) { return All.Items.FirstOrDefault(i => i.Id == sEntityID); }
            public Model GetAllModel() { return All; }
        }

        /// <summary>
        /// Tool 3 (in use, model 30) and tool 4 (no model). The wall gets one tool, named after
        /// its prefab and carrying its row; the pick key through the combination manager makes a
        /// clone of it the held tool, and the wall's own tool stays where it was.
        /// </summary>
        [Fact]
        public void TheWallLoadsTheTableToolsAndThePickKeyHoldsACloneOfOne()
        {
            TestGame game = P003Ui.Install();
            GHelp.SetTechnology(ArtsCrafts.MakingEntanta);
            using (TempDir data = new TempDir())
            {
                data.Table((int)ArtsCrafts.MakingEntanta + "/Tool", "Id,ToolStep,ToolModelId,ToolName,ToolType,CollaborationID,ToolDecID,ToolImagePath,ToolPosID,ToolUIID,ChangePos,ChangeRot",
                    "3,1,30,Brush,6,,0,,0,0,,", "4,1,0,Hand,6,,0,,0,0,,");
                CTool tools = new CTool();
                Assert.True(data.AsPersistentData(() => tools.Create()));
                game.Tables.Tool = tools;
            }
            Models models = new Models();
            models.All.Items.Add(new Model.Types.Item { Id = 30, PrefabPath = "Prefab/Tool/Brush" });
            game.Tables.EntityInfo = models;
            P003Ui.Resource("Prefab/Tool/Brush.prefab",
                @"{ ""components"": [ { ""type"": ""GLib.Render.ToolBase"", ""fields"": { ""m_Texture"": [] } } ] }");
            GHelp.SetCombinactionManager(new G_CombinactionManager());
            if (GlobalQualitySetting.Instance == null)
            {
                new GameObject("Quality").AddComponent<GlobalQualitySetting>();
            }
            GlobalQualitySetting.Instance.SetMainCamera(new GameObject("Main Camera").AddComponent<Camera>());
            ToolManager toolMgr = new ToolManager();
            toolMgr.Create();
            game.ToolMgr = toolMgr;

            GameObject wall = new GameObject("ToolWall");
            wall.AddComponent<ToolWall>();
            EngineLoop.RunFrame();
            GHelp.GetCombinactionManager().SetEventTypeKeys(new List<EventType> { EventType.IMPressAll2 });
            GHelp.GetCombinactionManager().FirePressDownConbinationKey();

            Assert.Equal(1, wall.transform.childCount);
            ToolBase onWall = wall.transform.GetChild(0).GetComponent<ToolBase>();
            Assert.Equal("Brush", onWall.name);
            Assert.Equal(3, onWall.G_SelfTool.Id);
            GameObject held = toolMgr.GetTool();
            Assert.NotNull(held);
            Assert.NotSame(onWall.gameObject, held);
            Assert.True(held.GetComponent<ToolBase>().G_IsClone);
            Assert.Same(onWall.G_SelfTool, held.GetComponent<ToolBase>().G_SelfTool);
            Assert.Same(wall.transform, onWall.transform.parent);
        }
    }
}
