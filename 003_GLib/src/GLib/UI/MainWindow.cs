/*
 * Main menu that routes the user to the introduction, tools, exam and question windows for the
 * current technique. Start wires two parallel button sets, the O-prefixed ones and the unprefixed
 * ones, to the same handlers, so either set behaves identically. Show fades the window in and
 * activates the technique's panel. Each handler then asks GHelp to open the next window and calls
 * Hide(false) on this one. OpenStartMake only swaps the visible buttons, turning the main buttons
 * off and the exam buttons on.
 */
using UnityEngine;
using GLib.Common;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace GLib.UI
{
    public class MainWindow : UIWindow
    {
        public GameObject m_Ornaments;
        public GameObject m_OMainBut;
        public GameObject m_OExamBut;

        public GameObject m_MakiE;
        public GameObject m_EMainBut;
        public GameObject m_EExamBut;


        public Button m_OIntroduceBtn;
        public Button m_OToolBtn;
        public Button m_OStartMakeBtn;
        public Button m_OQuestionBtn;
        public Button m_OStartExamBtn;
        public Button m_OExamQuestionBtn;

        public Button m_IntroduceBtn;
        public Button m_ToolBtn;
        public Button m_StartMakeBtn;
        public Button m_QuestionBtn;
        public GameObject m_ExamBut;
        public Button m_StartExamBtn;
        public Button m_ExamQuestionBtn;

        public float m_HideTime;
        public Button m_ExitBtn;


        public Vector3 EndAngle;

        public void Start()
        {
            m_IntroduceBtn.onClick.AddListener(OpenIntroduce);
            m_ToolBtn.onClick.AddListener(OpenTool);
            m_StartMakeBtn.onClick.AddListener(OpenStartMake);
            m_QuestionBtn.onClick.AddListener(OpenQuetion);
            m_StartExamBtn.onClick.AddListener(OpenStartExam);
            m_ExamQuestionBtn.onClick.AddListener(OpenQuetion);

            m_OIntroduceBtn.onClick.AddListener(OpenIntroduce);
            m_OToolBtn.onClick.AddListener(OpenTool);
            m_OStartMakeBtn.onClick.AddListener(OpenStartMake);
            m_OQuestionBtn.onClick.AddListener(OpenQuetion);
            m_OStartExamBtn.onClick.AddListener(OpenStartExam);
            m_OExamQuestionBtn.onClick.AddListener(OpenQuetion);
            // The exit button is optional, because Unity's object truth test is false when the
            // field is unassigned. Every other button above must be assigned, or Start throws a
            // NullReferenceException.
            if (m_ExitBtn)
            {
                m_ExitBtn.onClick.AddListener(ExitGame);
            }
           

        }
        public override void Show()
        {
            base.Show();
            gWindowSorting = Window_Sorting.LOW_LEVEL; 
            // Fades this object's CanvasGroup alpha from 0 to 1 over m_HideTime seconds each time
            // the menu is shown.
            PropertyTween<float>.Tween<TweenCanvasGroupAlpha>(this.gameObject, 0, 1, m_HideTime, 0);
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.MakingEntanta:
                    m_MakiE.SetActive(true);
                    break;
                case ArtsCrafts.RuanTuoLuo:
                    m_Ornaments.SetActive(true);
                    break;
            }  
        }

        public void OpenIntroduce()
        {
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.MakingEntanta:
                    {
						// The callback ignores both of its arguments and only hides this window
						// again.
						GHelp.IntroduceWindowCreate (1004, (parentObj,currentObj)=>Hide(false));
                    }
                    break;
                case ArtsCrafts.RuanTuoLuo:
                    {
                        GHelp.IntroduceWindowCreate(2004, (parentObj, currentObj) => Hide(false));
                    }
                    break;
            }
            // Hide is also called right away, not only from the callback passed above.
            Hide(false);

            
        }

        public void OpenTool()
        {
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.MakingEntanta:
                    {
                        // The command is built first but fired only from the SetCamera callback,
                        // so CREATE_TOOL is raised after the switch to BroomCamera rather than
                        // immediately. The lambda captures temp.
                        cmd_ToolWindow temp = new cmd_ToolWindow();
                        temp.wModel = WindowModel.ToolWindow;
                        temp.aCommandState = AsyncCommandState.CreateCommmand;
                        temp.parent3DUI = true;
                        GHelp.XingQingCreate();
                        // Both techniques set ToolShowStatue.Making and CameraPosStatues.MakingE
                        // before the camera call.
                        Singleton<ToolShowStatues>.Instance.SetToolShowState(ToolShowStatue.Making);
                        Singleton<ShiHuiStatue>.Instance.SetCameraStatue(CameraPosStatues.MakingE);
                        GHelp.SetCamera(GlobalConst.BroomCamera, 1, true, ()=>                      
                        {
                            GHelp.FireExecute(WindowAsyncCmdID.CREATE_TOOL, (byte)EM_NotifySourceType.NSTUI, 0, temp);
                        }, 5);
                        Hide(false);
                    }
                    break;
                case ArtsCrafts.RuanTuoLuo:
                    {
                        cmd_ToolWindow temp = new cmd_ToolWindow();
                        temp.wModel = WindowModel.ToolWindow;
                        temp.aCommandState = AsyncCommandState.CreateCommmand;
                        temp.parent3DUI = true;
                        // RuanTuoLuo additionally fires WIRE_JUQING with true before the shared
                        // setup, and targets OrnamentsCamera instead.
                        GHelp.FireExecute(WindowAsyncCmdID.WIRE_JUQING, (byte)EM_NotifySourceType.NSTUI, 0, true);
                        GHelp.XingQingCreate();
                        Singleton<ToolShowStatues>.Instance.SetToolShowState(ToolShowStatue.Making);
                        Singleton<ShiHuiStatue>.Instance.SetCameraStatue(CameraPosStatues.MakingE);
                        GHelp.SetCamera(GlobalConst.OrnamentsCamera, 1, true, () =>
                        {
                            GHelp.FireExecute(WindowAsyncCmdID.CREATE_TOOL, (byte)EM_NotifySourceType.NSTUI, 0, temp);
                        }, 5);
                        Hide(false);
                    }
                    break;
            }  
        }

        public void OpenStartExam()
        {
            // An existing task type is kept; Exam is set only when none has been chosen yet.
            if(GHelp.GetTaskType() == ISTaskType.None)
            {
                GHelp.SetTaskType(ISTaskType.Exam);
            }
            GHelp.SetRed(true);
            GHelp.AddQiBanAligned(1);
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.MakingEntanta:
                    {
                        
                        // Only MakingEntanta switches the tool show state to Exam. Both branches
                        // hide the exam buttons and this window before HelpCreate.
                        Singleton<ToolShowStatues>.Instance.SetToolShowState(ToolShowStatue.Exam);
                        m_ExamBut.SetActive(false);
                        Hide(false);
                        GHelp.HelpCreate();
                    }
                    break;
                case ArtsCrafts.RuanTuoLuo:
                    {
                        m_ExamBut.SetActive(false);
                        Hide(false);
                        GHelp.HelpCreate(); 
                    }
                    break;
            }   
        }

        public void OpenStartMake()
        {
            switch (GHelp.GetTechnology())
            {
                case ArtsCrafts.MakingEntanta:
                    {
                        m_EMainBut.SetActive(false);
                        m_EExamBut.SetActive(true);
                    }
                    break;
                case ArtsCrafts.RuanTuoLuo:
                    {
                        m_OMainBut.SetActive(false);
                        m_OExamBut.SetActive(true);
                    }
                    break;
            }  
        }

        /// <summary>
        /// Shared by the question buttons in both button sets, including the exam-question buttons.
        /// </summary>
        private void OpenQuetion()
        {
            GHelp.QuestionWindow(); 
            Hide(false);
        }

        public void Update()
        {
        }
        /// <summary>
        /// Fires a create command for the NPC dialogue window straight away, with no camera step as
        /// in OpenTool.
        /// </summary>
        public void OpenNPCDialogue()
        {
            cmd_NPCDialogueWindow temp = new cmd_NPCDialogueWindow();
            temp.wModel = WindowModel.NPCDialogueWindow;
            temp.aCommandState = AsyncCommandState.CreateCommmand;
            GHelp.FireExecute(WindowAsyncCmdID.CREATE_NPCDIALOG, (byte)EM_NotifySourceType.NSTUI, 0, temp);
        }

        public void ExitGame()
        {
            // Application.Quit has no effect inside the Unity editor, only in a built player.
            Application.Quit();
        }

    }
}
