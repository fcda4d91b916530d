using System.Collections.Generic;
using System.Reflection;
using GLib.Common;
using GLib.Render;
using UnityEngine;
using Xunit;

namespace GLib.Tests.P002
{
    /// <summary>
    /// OperateManger and the craft steps: a started task is set up on the step object whose
    /// m_OperateId holds its TaskModelId, and a step that ends adds its Scores and finishes the
    /// task.
    /// </summary>
    [Collection("GlobalGame")]
    public class StepTests : System.IDisposable
    {
        readonly List<GameObject> m_Objects = new List<GameObject>();

        /// <summary>
        /// An entity of the entity factory whose model carries a PressOperate with operateId.
        /// </summary>
        PressOperate AddStep(string operateId)
        {
            if (MonoBehaviourEX<EntityFactory>.Instance == null)
            {
                GameObject factory = new GameObject("EntityFactory");
                m_Objects.Add(factory);
                factory.AddComponent<EntityFactory>();
            }
            GameObject model = new GameObject("model");
            m_Objects.Add(model);
            GameObject part = new GameObject("part");
            part.transform.SetParent(model.transform);
            GameObject mark = new GameObject("mark");
            mark.transform.SetParent(part.transform);
            PressOperate step = part.AddComponent<PressOperate>();
            step.m_OperateId = operateId;
            step.m_HuaGao = mark;

            EntityView view = new EntityView();
            typeof(EntityView).GetField("m_gameObject", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, model);
            Dictionary<uint, EntityView> table = MonoBehaviourEX<EntityFactory>.Instance.GetEntityTable();
            table.Add((uint)(table.Count + 1000), view);
            return step;
        }

        public void Dispose()
        {
            if (MonoBehaviourEX<EntityFactory>.Instance != null)
            {
                MonoBehaviourEX<EntityFactory>.Instance.GetEntityTable().Clear();
            }
            foreach (GameObject go in m_Objects)
            {
                Object.DestroyImmediate(go);
            }
        }

        [Fact]
        public void StepIsFoundByAnyIdOfItsOperateId()
        {
            Tasks.Install(false);
            PressOperate first = AddStep("7");
            PressOperate second = AddStep("8;9");
            GLib.Client.OperateManger steps = new GLib.Client.OperateManger();

            Assert.Same(second, steps.GetGameobject("9"));
            Assert.Same(first, steps.GetGameobject("7"));
            Assert.Null(steps.GetGameobject("5"));
        }

        [Fact]
        public void PressedStepAddsItsScoresAndFinishesTheTask()
        {
            TestGame game = Tasks.Install(true);
            PressOperate step = AddStep("30");
            game.Tables.AddTasks(Tasks.Row(3, "30", "", "4.5"));
            byte user = (byte)GameEngine.EventEngineTypes.SrcType_User;
            EventLog log = new EventLog(user, GameEvent.Task_FinalyFinish);

            GHelp.FireExecute((ushort)GameEvent.Task_BeginAction, user, 0, null);
            Assert.Equal(3, step.G_operateInfo.Id);
            Assert.True(step.m_operateEnable);

            step.OnPress();

            Assert.Equal(4.5f, GHelp.GetTaskScores()[3]);
            Assert.False(step.m_operateEnable);
            Assert.Single(log.Of(GameEvent.Task_FinalyFinish));
        }
    }
}
