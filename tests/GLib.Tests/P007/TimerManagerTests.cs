/*
 * Checks CTimerManager through a Handler that records each fired timer id. The tests add timers,
 * let real time pass with Thread.Sleep, and call Dispatch, since timers fire only inside a
 * Dispatch call.
 */
using System.Collections.Generic;
using System.Threading;
using GLib;
using Xunit;

namespace GLib.Tests.P007
{
    /// <summary>
    /// CTimerManager fires a timer on the first Dispatch at least its interval after the last
    /// firing, as many times as its call count.
    /// </summary>
    public class TimerManagerTests
    {
        class Handler : ITimerHandler
        {
            public readonly List<int> Fired = new List<int>();
            public void OnTimer(TimerInfo ti) { Fired.Add(ti.timerId); }
        }

        static CTimerManager NewManager()
        {
            Api.Init();
            CTimerManager timers = new CTimerManager();
            timers.Create();
            return timers;
        }

        static void Pass(CTimerManager timers, int milliseconds)
        {
            Thread.Sleep(milliseconds);
            timers.Dispatch();
        }

        [Fact]
        public void TimersFireAfterTheirIntervalForTheirCallCount()
        {
            CTimerManager timers = NewManager();
            Handler handler = new Handler();
            Assert.True(timers.AddTimer(handler, 1, 200, 2, "twice"));
            timers.AddTimer(handler, 2, 5000, "later");

            timers.Dispatch();
            Assert.Empty(handler.Fired);
            // Dispatches come at about 300, 600 and 900 ms. Timer 1 (200 ms, count 2) fires on the
            // first two and not the third, and timer 2 (5000 ms) never comes due, which gives [1,
            // 1].
            Pass(timers, 300);
            Pass(timers, 300);
            Pass(timers, 300);

            Assert.Equal(new[] { 1, 1 }, handler.Fired);
        }

        [Fact]
        public void RemovedTimersStopAndSameIdCannotBeAddedTwice()
        {
            CTimerManager timers = NewManager();
            Handler handler = new Handler();
            timers.AddTimer(handler, 1, 20, "repeat");
            // Id 1 is already held by this handler, so this add returns false; the next add, with
            // a zero interval, also returns false.
            Assert.False(timers.AddTimer(handler, 1, 20, -1, "again"));
            Assert.False(timers.AddTimer(handler, 3, 0, -1, "no interval"));

            Pass(timers, 40);
            timers.RemoveTimer(handler, 1);
            Pass(timers, 40);

            Assert.Equal(new[] { 1 }, handler.Fired);
            // RemoveTimer freed id 1 for this handler, so the add that failed earlier now
            // succeeds.
            Assert.True(timers.AddTimer(handler, 1, 20, -1, "re-added"));
        }
    }
}
