using System.Collections.Generic;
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

        [Fact]
        public void FinishedTaskStartsItsFollowUpAndTheLastOneFinishesTheChain()
        {
            P002Game game = P002Game.Install(false);
            game.Tasks.Add(P002Game.Row(1, "a", "2"), P002Game.Row(2, "b"));
            EventLog log = new EventLog(game.Events, User, GameEvent.qk_TaskBegin_Sender, GameEvent.Task_FinalyFinish);

            GHelp.FireExecute((ushort)GameEvent.Task_BeginAction, User, 0, null);
            Assert.Equal(new List<int> { 1 }, log.TaskIds(GameEvent.qk_TaskBegin_Sender));

            game.TaskMgr.ExcuteNextTask(2);
            Assert.Equal(new List<int> { 1 }, log.TaskIds(GameEvent.qk_TaskBegin_Sender));

            game.TaskMgr.ExcuteNextTask(1);
            Assert.Equal(new List<int> { 1, 2 }, log.TaskIds(GameEvent.qk_TaskBegin_Sender));
            Assert.Equal(0, log.Count(GameEvent.Task_FinalyFinish));

            game.TaskMgr.ExcuteNextTask(2);
            Assert.Equal(1, log.Count(GameEvent.Task_FinalyFinish));
            Assert.False(game.TaskMgr.IsTaskBegin());
        }

        [Fact]
        public void BranchlineTaskStartsItsSubTasksAndFinishesWhenAllAreDone()
        {
            P002Game game = P002Game.Install(false);
            TaskInfo parent = P002Game.Row(10);
            parent.Branchline = 1;
            parent.TaskFaID = "11;12";
            game.Tasks.Add(parent, P002Game.Row(11, "a"), P002Game.Row(12, "b"));
            EventLog log = new EventLog(game.Events, User, GameEvent.qk_TaskBegin_Sender, GameEvent.Task_FinalyFinish);

            GHelp.FireExecute((ushort)GameEvent.Task_BeginAction, User, 0, null);
            Assert.Equal(new List<int> { 11, 12 }, log.TaskIds(GameEvent.qk_TaskBegin_Sender));

            game.TaskMgr.ExcuteNextTask(11);
            game.TaskMgr.ExcuteNextTask(11);
            Assert.Equal(0, log.Count(GameEvent.Task_FinalyFinish));

            game.TaskMgr.ExcuteNextTask(12);
            Assert.Equal(1, log.Count(GameEvent.Task_FinalyFinish));
        }

        [Fact]
        public void FinishTypeEndsTheParentOnceTheListedSubTasksAreDone()
        {
            P002Game game = P002Game.Install(false);
            TaskInfo parent = P002Game.Row(20);
            parent.Branchline = 1;
            parent.TaskFaID = "21;22;23";
            parent.FinishType = "21;23";
            game.Tasks.Add(parent, P002Game.Row(21, "a"), P002Game.Row(22, "b"), P002Game.Row(23, "c"));
            EventLog log = new EventLog(game.Events, User, GameEvent.Task_FinalyFinish);

            GHelp.FireExecute((ushort)GameEvent.Task_BeginAction, User, 0, null);
            game.TaskMgr.ExcuteNextTask(23);
            Assert.Equal(0, log.Count(GameEvent.Task_FinalyFinish));

            game.TaskMgr.ExcuteNextTask(21);
            Assert.Equal(1, log.Count(GameEvent.Task_FinalyFinish));
        }
    }
}
