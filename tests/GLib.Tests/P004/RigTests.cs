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

        const EventType Select = (EventType)BasicOperation_Event_Type.Right_Select;

        readonly SceneObjects m_Scene = new SceneObjects();
        Camera m_Camera;
        Controller m_Controller;

        public void Dispose()
        {
            m_Scene.Dispose();
        }

        /// <summary>
        /// The rig as the platform prefab sets it up: its camera, the controller, and AreaHelp
        /// initialised with a new combination manager.
        /// </summary>
        void Rig()
        {
            GameObject rig = m_Scene.Add("Rig");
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
        /// The started step (set up by OperateManger for the task whose TaskModelId is its
        /// operate id) adds its Scores and finishes the task; the other step stays.
        /// </summary>
        [Fact]
        public void ControllerSelectFinishesTheStartedStepOnly()
        {
            TestGame game = Tasks.Install(true);
            Rig();
            PressOperate started = m_Scene.Step("30");
            PressOperate idle = m_Scene.Step("40");
            EngineLoop.RunFrame();
            game.Tables.AddTasks(Tasks.Row(3, "30", "", "4.5"));
            byte user = (byte)GameEngine.EventEngineTypes.SrcType_User;
            EventLog log = new EventLog(user, GameEvent.Task_FinalyFinish);
            GHelp.FireExecute((ushort)GameEvent.Task_BeginAction, user, 0, null);
            Assert.True(started.m_operateEnable);

            m_Controller.Press(Select);

            Assert.True(started.m_isFinish);
            Assert.False(started.m_operateEnable);
            Assert.False(idle.m_isFinish);
            Assert.Equal(new Dictionary<int, float> { { 3, 4.5f } }, GHelp.GetTaskScores());
            Assert.Single(log.Of(GameEvent.Task_FinalyFinish));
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
            PressOperate step = m_Scene.Step("30");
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
            GameObject eye = m_Scene.Add("Main Camera");
            eye.tag = "MainCamera";
            eye.AddComponent<Camera>();
            PcClient view = m_Scene.Add("View").AddComponent<PcClient>();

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
