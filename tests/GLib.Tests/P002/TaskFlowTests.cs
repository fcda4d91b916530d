using GLib.Common;
using Xunit;

namespace GLib.Tests.P002
{
    /// <summary>
    /// TaskManager and Task: a started task announces itself (qk_TaskBegin_Sender), a finished
    /// task hands over to its TaskFollowUp, and a parent task with Branchline starts its TaskFaID
    /// sub-tasks and finishes when they are done.
    /// </summary>
    [Collection("GlobalGame")]
    public class TaskFlowTests
    {
        const byte User = (byte)GameEngine.EventEngineTypes.SrcType_User;

        static int[] Begun(EventLog log)
        {
            return log.Of(GameEvent.qk_TaskBegin_Sender).ConvertAll(task => ((TaskInfo)task).Id).ToArray();
        }

        [Fact]
        public void FinishedTaskStartsItsFollowUpAndTheLastOneFinishesTheChain()
        {
            TestGame game = Tasks.Install(false);
            game.Tables.AddTasks(Tasks.Row(1, "a", "2"), Tasks.Row(2, "b"));
            EventLog log = new EventLog(User, GameEvent.qk_TaskBegin_Sender, GameEvent.Task_FinalyFinish);

            GHelp.FireExecute((ushort)GameEvent.Task_BeginAction, User, 0, null);
            Assert.Equal(new[] { 1 }, Begun(log));

            game.TaskMgr.ExcuteNextTask(2);
            Assert.Equal(new[] { 1 }, Begun(log));

            game.TaskMgr.ExcuteNextTask(1);
            Assert.Equal(new[] { 1, 2 }, Begun(log));
            Assert.Empty(log.Of(GameEvent.Task_FinalyFinish));

            game.TaskMgr.ExcuteNextTask(2);
            Assert.Single(log.Of(GameEvent.Task_FinalyFinish));
            Assert.False(game.TaskMgr.IsTaskBegin());
        }

        [Fact]
        public void BranchlineTaskStartsItsSubTasksAndFinishesWhenAllAreDone()
        {
            TestGame game = Tasks.Install(false);
            game.Tables.AddTasks(Tasks.Parent(10, "11;12"), Tasks.Row(11, "a"), Tasks.Row(12, "b"));
            EventLog log = new EventLog(User, GameEvent.qk_TaskBegin_Sender, GameEvent.Task_FinalyFinish);

            GHelp.FireExecute((ushort)GameEvent.Task_BeginAction, User, 0, null);
            Assert.Equal(new[] { 11, 12 }, Begun(log));

            game.TaskMgr.ExcuteNextTask(11);
            game.TaskMgr.ExcuteNextTask(11);
            Assert.Empty(log.Of(GameEvent.Task_FinalyFinish));

            game.TaskMgr.ExcuteNextTask(12);
            Assert.Single(log.Of(GameEvent.Task_FinalyFinish));
        }

        [Fact]
        public void FinishTypeEndsTheParentOnceTheListedSubTasksAreDone()
        {
            TestGame game = Tasks.Install(false);
            TaskInfo parent = Tasks.Parent(20, "21;22;23");
            parent.FinishType = "21;23";
            game.Tables.AddTasks(parent, Tasks.Row(21, "a"), Tasks.Row(22, "b"), Tasks.Row(23, "c"));
            EventLog log = new EventLog(User, GameEvent.Task_FinalyFinish);

            GHelp.FireExecute((ushort)GameEvent.Task_BeginAction, User, 0, null);
            game.TaskMgr.ExcuteNextTask(23);
            Assert.Empty(log.Of(GameEvent.Task_FinalyFinish));

            game.TaskMgr.ExcuteNextTask(21);
            Assert.Single(log.Of(GameEvent.Task_FinalyFinish));
        }
    }
}
