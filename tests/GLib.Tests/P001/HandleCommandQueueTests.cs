/*
 * Pins down how the handle-command queue and its manager order, run and release commands. A fake
 * command writes "name.method" into a shared list, so each test compares the exact call sequence.
 * The queue tests push commands to both ends, then call update or clearAfter and read the log. The
 * manager test adds commands through appendCommandTail and insertCommandFront, then closes the
 * manager. The class sits in the GlobalGame collection because it uses the shared global game.
 */
using System.Collections.Generic;
using GLib.Common;
using Xunit;

namespace GLib.Tests.P001
{
    /// <summary>
    /// The handle-command queue runs only its head; a command leaves it when run() reports it done.
    /// </summary>
    [Collection("GlobalGame")]
    public class HandleCommandQueueTests
    {
        /// <summary>
        /// Done sets both what run() returns and what finish() reports, so this one flag decides
        /// whether the queue keeps or drops the command.
        /// </summary>
        class Cmd : IHandleCommand
        {
            readonly string m_Name;
            readonly List<string> m_Log;
            public bool Done;

            public Cmd(string name, List<string> log, bool done)
            {
                m_Name = name;
                m_Log = log;
                Done = done;
            }

            public EHandleCommandType GetTypeEX() { return EHandleCommandType.Max; }
            public CommandsType GetCommandType() { return CommandsType.Default; }
            public void release() { m_Log.Add(m_Name + ".release"); }
            public bool run() { m_Log.Add(m_Name + ".run"); return Done; }
            public void update() { m_Log.Add(m_Name + ".update"); }
            public bool finish() { return Done; }
            public void OnPause() { }
        }

        [Fact]
        public void OnlyTheHeadRunsAndLeavesWhenDone()
        {
            List<string> log = new List<string>();
            Cmd a = new Cmd("A", log, false);
            Cmd b = new Cmd("B", log, true);
            CHandleCommandQueue queue = new CHandleCommandQueue();
            queue.pushBack(a);
            // pushFront puts B ahead of A, so the first update runs B. B's run() returns true, so
            // B is released and A becomes the head. The second update runs A, whose run() returns
            // false, so A stays and gets update().
            queue.pushFront(b);

            queue.update();
            queue.update();

            Assert.Equal(new[] { "B.run", "B.release", "A.run", "A.update" }, log);
            Assert.Same(a, queue.GetHead());
        }

        [Fact]
        public void ClearAfterReleasesEveryCommandBehindIt()
        {
            List<string> log = new List<string>();
            Cmd a = new Cmd("A", log, false);
            CHandleCommandQueue queue = new CHandleCommandQueue();
            queue.pushBack(a);
            queue.pushBack(new Cmd("B", log, false));
            queue.pushBack(new Cmd("C", log, false));

            // This releases B and C, last first as the expected log shows, while A stays and is
            // the command the next update runs.
            queue.clearAfter(a);
            queue.update();

            Assert.Equal(new[] { "C.release", "B.release", "A.run", "A.update" }, log);
        }

        [Fact]
        public void CloseReleasesEveryQueuedCommandInOrder()
        {
            CTimerManager timers = new CTimerManager();
            timers.Create();
            TestGame.Install().TimerManager = timers;
            List<string> log = new List<string>();
            CHandleCommandManager manager = new CHandleCommandManager();
            Assert.True(manager.Create());
            manager.appendCommandTail(new Cmd("A", log, false));
            // After these three calls the queue order is B, A, C, and close releases them in that
            // order and leaves no head.
            manager.insertCommandFront(new Cmd("B", log, false));
            manager.appendCommandTail(new Cmd("C", log, false));

            manager.close();

            Assert.Equal(new[] { "B.release", "A.release", "C.release" }, log);
            Assert.Null(manager.GetHead());
        }
    }
}
