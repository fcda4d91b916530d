using System;
using System.Collections.Generic;
using GLib.Common;
using GLib.Render;
using UnityEngine;

namespace GLib.Tests.P002
{
    /// <summary>
    /// The render-side modules on a test game: the real task manager, step manager and tool
    /// manager, over a task table the test fills.
    /// </summary>
    public static class Tasks
    {
        /// <summary>
        /// withSteps subscribes the step manager too, so started tasks are set up on step objects.
        /// </summary>
        public static TestGame Install(bool withSteps)
        {
            TestGame game = TestGame.Install();
            game.Tables = new TestTables();
            game.ToolMgr = new ToolManager();
            game.ToolMgr.Create();
            game.OperateManger = new GLib.Client.OperateManger();
            if (withSteps)
            {
                game.OperateManger.Create();
            }
            game.TaskMgr = new GLib.Render.TaskManager();
            game.TaskMgr.Create();
            GHelp.ClearTaskScores();
            return game;
        }

        public static TaskInfo Row(int id, string modelId = "", string followUp = "", string scores = "0")
        {
            return new TaskInfo
            {
                Id = id, TaskFaID = "", TaskDecribe = "", TaskModel = modelId, TaskModelId = modelId,
                TaskUseTool = "", TaskOperate = "0", TaskOperateDate = "", TaskAnim = "", TaskAnimTime = "",
                TaskFinishOpera = "", TaskFinishOperaDate = "", TaskFollowUp = followUp, FinishType = "",
                AssistantNPCID = "", RightAndWrongVoice = "", Scores = scores, TextureName = "", MaskTextureName = "",
            };
        }

        /// <summary>
        /// A parent task (Branchline) over its sub-tasks.
        /// </summary>
        public static TaskInfo Parent(int id, string subTasks)
        {
            TaskInfo row = Row(id);
            row.Branchline = 1;
            row.TaskFaID = subTasks;
            return row;
        }
    }

    /// <summary>
    /// The objects a test adds to the scene: destroyed on Dispose, with the entity factory's
    /// table cleared.
    /// </summary>
    public sealed class SceneObjects : IDisposable
    {
        readonly List<GameObject> m_Objects = new List<GameObject>();

        /// <summary>
        /// An entity of the entity factory, showing the given model.
        /// </summary>
        class Entity : EntityView
        {
            public Entity(GameObject model)
            {
                m_gameObject = model;
            }
        }

        public GameObject Add(string name)
        {
            GameObject go = new GameObject(name);
            m_Objects.Add(go);
            return go;
        }

        /// <summary>
        /// A model of the scene, as an entity, whose part is the step with this operate id.
        /// </summary>
        public PressOperate Step(string operateId)
        {
            if (MonoBehaviourEX<EntityFactory>.Instance == null)
            {
                Add("EntityFactory").AddComponent<EntityFactory>();
            }
            GameObject model = Add("Model" + operateId);
            PressOperate step = new GameObject("Part").AddComponent<PressOperate>();
            step.transform.SetParent(model.transform);
            step.m_OperateId = operateId;
            step.m_HuaGao = new GameObject("Mark");
            step.m_HuaGao.transform.SetParent(step.transform);
            Dictionary<uint, EntityView> entities = MonoBehaviourEX<EntityFactory>.Instance.GetEntityTable();
            entities.Add((uint)(entities.Count + 1000), new Entity(model));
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
                UnityEngine.Object.DestroyImmediate(go);
            }
        }
    }
}
