using GLib.Common;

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
    }
}
