using System;
using System.Collections.Generic;
using GLib.Common;
using GLib.Render;
using GLib.Tests.P002;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace GLib.Tests.P004
{
    /// <summary>
    /// The PC/VR rig's parts: AreaHelp, set up by the rig, hands the combination manager to the
    /// steps and takes the scene scripts' view events; the controller's select reaches the step
    /// through the combination manager; PcClient orbits the main camera on a drag.
    /// </summary>
    [Collection("GlobalGame")]
    public class RigTests : IDisposable
    {
        /// <summary>
        /// A VR controller: the platform input whose keys go to the combination manager.
        /// </summary>
        class Controller : G_H_Input
        {
            public void Press(EventType key)
            {
                SendPressEvent(key, KeyState.PressDown);
            }

            public void Release(EventType key)
            {
                SendPressEvent(key, KeyState.PressUp);
            }
        }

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

        const EventType Select = (EventType)BasicOperation_Event_Type.Right_Select;

        readonly List<GameObject> m_Objects = new List<GameObject>();
        Camera m_Camera;
        Controller m_Controller;

        GameObject Add(string name)
        {
            GameObject go = new GameObject(name);
            m_Objects.Add(go);
            return go;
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

        /// <summary>
        /// The rig as the platform prefab sets it up: its camera, the controller, and AreaHelp
        /// initialised with a new combination manager.
        /// </summary>
        void Rig()
        {
            GameObject rig = Add("Rig");
            if (MonoBehaviourEX<GlobalQualitySetting>.Instance == null)
            {
                rig.AddComponent<GlobalQualitySetting>();
            }
            m_Camera = rig.AddComponent<Camera>();
            m_Camera.fieldOfView = 60;
            m_Controller = rig.AddComponent<Controller>();
            AreaHelp area = rig.AddComponent<AreaHelp>();
            area.MianCamera = m_Camera;
            area.Init(new G_CombinactionManager(), m_Controller);
        }

        /// <summary>
        /// A model of the scene, as an entity, whose part is the step with this operate id.
        /// </summary>
        PressOperate Step(string operateId)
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
            entities.Add((uint)(entities.Count + 2000), new Entity(model));
            return step;
        }

        [Fact]
        public void ControllerSelectFinishesTheStartedStepOnly()
        {
            TestGame game = Tasks.Install(true);
            Rig();
            PressOperate started = Step("30");
            PressOperate idle = Step("40");
            EngineLoop.RunFrame();
            game.Tables.AddTasks(Tasks.Row(3, "30", "", "4.5"));
            GHelp.FireExecute((ushort)GameEvent.Task_BeginAction, (byte)GameEngine.EventEngineTypes.SrcType_User, 0, null);

            m_Controller.Press(Select);

            Assert.True(started.m_isFinish);
            Assert.False(idle.m_isFinish);
            Assert.Equal(new Dictionary<int, float> { { 3, 4.5f } }, GHelp.GetTaskScores());
        }

        /// <summary>
        /// A select on the part before its step begins must not use up the select that finishes
        /// it.
        /// </summary>
        [Fact]
        public void SelectBeforeTheStepBeginsLeavesTheNextSelectToFinishIt()
        {
            TestGame game = Tasks.Install(true);
            Rig();
            PressOperate step = Step("30");
            EngineLoop.RunFrame();
            m_Controller.Press(Select);
            m_Controller.Release(Select);
            game.Tables.AddTasks(Tasks.Row(3, "30", "", "4.5"));
            GHelp.FireExecute((ushort)GameEvent.Task_BeginAction, (byte)GameEngine.EventEngineTypes.SrcType_User, 0, null);

            m_Controller.Press(Select);

            Assert.True(step.m_isFinish);
        }

        /// <summary>
        /// The scene scripts' events 73, 74 and 76 (reset view, scene begins, scene changes).
        /// </summary>
        [Fact]
        public void SceneScriptEventsSetTheViewOfTheRigCamera()
        {
            TestGame.Install();
            Rig();
            byte script = (byte)EventEngine.EEventSourceType.ESET_SCRIPT;

            GHelp.FireExecute(76, script, 0, 12);
            Assert.Equal(55f, m_Camera.fieldOfView);
            GHelp.FireExecute(73, script, 0, null);
            Assert.Equal(60f, m_Camera.fieldOfView);
            GHelp.FireExecute(74, script, 0, null);
            Assert.Equal(35f, m_Camera.fieldOfView);
            Assert.Same(m_Camera, MonoBehaviourEX<GlobalQualitySetting>.Instance.MainCamera);
        }

        [Fact]
        public void DragOnTheViewOrbitsTheMainCameraAroundTheWork()
        {
            TestGame.Install();
            GameObject eye = Add("Main Camera");
            eye.tag = "MainCamera";
            eye.AddComponent<Camera>();
            PcClient view = Add("View").AddComponent<PcClient>();

            view.OnDrag(new PointerEventData(EventSystem.current) { delta = new Vector2(100, 50) });

            // 0.1 degree a pixel: elevation 35 - 5, azimuth 135 - 10, at 10 from (5000, 0, 0).
            float up = 30 * Mathf.Deg2Rad, round = 125 * Mathf.Deg2Rad;
            Vector3 work = new Vector3(5000, 0, 0);
            Vector3 expected = work + 10 * new Vector3(Mathf.Cos(up) * Mathf.Cos(round), Mathf.Sin(up), Mathf.Cos(up) * Mathf.Sin(round));
            Assert.True(Vector3.Distance(expected, eye.transform.position) < 0.001f);
            Assert.True(Vector3.Angle(work - eye.transform.position, eye.transform.forward) < 0.1f);
        }
    }
}
