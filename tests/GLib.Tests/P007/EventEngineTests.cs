/*
 * Tests CEventEngine subscription and firing, using a Sink that records each call's context and
 * can run an action while it is being called. An execute subscriber is reached only when the event
 * id, source type and source id all match. A fire for a specific source id also reaches the
 * subscribers for id 0. Votes stop at the first false, and the tests also cover sinks being
 * unsubscribed in the middle of a fire.
 */
using System.Collections.Generic;
using GLib;
using Xunit;

namespace GLib.Tests.P007
{
    /// <summary>
    /// The event engine every module talks through: events meet their subscribers by (event id,
    /// source type, source id).
    /// </summary>
    public class EventEngineTests
    {
        const ushort EVENT = 100;
        /// <summary>
        /// The local source type is shared by every test; a source type of 0 is refused by
        /// Subscibe.
        /// </summary>
        static readonly byte SRC = (byte)EventSrcType.S_Local;

        /// <summary>
        /// Sink implements both interfaces, so each call casts it to choose the execute or the vote
        /// overload.
        /// </summary>
        class Sink : IEventExecuteSink, IEventVoteSink
        {
            public readonly List<object> Calls = new List<object>();
            public bool Vote = true;
            /// <summary>
            /// Runs inside OnExecute, which lets a test record the order of calls or unsubscribe
            /// sinks during a fire.
            /// </summary>
            public System.Action OnCall;

            public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
            {
                Calls.Add(pContext);
                if (OnCall != null) OnCall();
            }

            public bool OnVote(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
            {
                Calls.Add(pContext);
                return Vote;
            }
        }

        [Fact]
        public void FireReachesSubscribersUntilTheyUnsubscribe()
        {
            CEventEngine engine = new CEventEngine();
            Sink sink = new Sink();
            // Subscibe returns true when the subscription is taken; the last argument is a
            // description.
            Assert.True(engine.Subscibe((IEventExecuteSink)sink, EVENT, SRC, 0, "test"));

            engine.FireExecute(EVENT, SRC, 0, "first");
            // A different source type or a different event id reaches nobody.
            engine.FireExecute(EVENT, (byte)EventSrcType.EM_SRCTYPE_SCRIPT, 0, "other source");
            engine.FireExecute((ushort)(EVENT + 1), SRC, 0, "other event");
            engine.UnSubscibe((IEventExecuteSink)sink, EVENT, SRC, 0);
            engine.FireExecute(EVENT, SRC, 0, "after");

            Assert.Equal(new object[] { "first" }, sink.Calls);
        }

        [Fact]
        public void SourceTypeZeroIsRefused()
        {
            CEventEngine engine = new CEventEngine();
            Sink sink = new Sink();

            // Source type 0 is refused, so the later fire has no subscriber.
            Assert.False(engine.Subscibe((IEventExecuteSink)sink, EVENT, 0, 0, "test"));
            engine.FireExecute(EVENT, 0, 0, "x");

            Assert.Empty(sink.Calls);
        }

        [Fact]
        public void FireForASourceIdReachesItsSubscribersThenTheGeneralOnes()
        {
            CEventEngine engine = new CEventEngine();
            List<string> order = new List<string>();
            Sink forFour = new Sink { OnCall = () => order.Add("4") };
            Sink general = new Sink { OnCall = () => order.Add("0") };
            engine.Subscibe((IEventExecuteSink)general, EVENT, SRC, 0, "general");
            engine.Subscibe((IEventExecuteSink)forFour, EVENT, SRC, 4, "for 4");

            // A fire for id 4 calls forFour and then general, even though general subscribed
            // first. A fire for id 5 calls only general, giving "4", "0", "0".
            engine.FireExecute(EVENT, SRC, 4, null);
            engine.FireExecute(EVENT, SRC, 5, null);

            Assert.Equal(new[] { "4", "0", "0" }, order);
        }

        [Fact]
        public void AVetoEndsTheVote()
        {
            CEventEngine engine = new CEventEngine();
            Sink no = new Sink { Vote = false };
            Sink later = new Sink();
            engine.Subscibe((IEventVoteSink)no, EVENT, SRC, 0, "no");
            engine.Subscibe((IEventVoteSink)later, EVENT, SRC, 0, "later");

            // The first voter says no, so FireVote returns false and later is never asked.
            Assert.False(engine.FireVote(EVENT, SRC, 0, "ask"));
            Assert.Empty(later.Calls);

            no.Vote = true;
            // With both voting yes, later is asked once and FireVote returns true.
            Assert.True(engine.FireVote(EVENT, SRC, 0, "ask"));
            Assert.Single(later.Calls);
        }

        [Fact]
        public void ASinkThatUnsubscribesWhileCalledIsDroppedAndTheNextStillRuns()
        {
            CEventEngine engine = new CEventEngine();
            Sink once = new Sink();
            Sink next = new Sink();
            // The sink removes itself from inside its own call.
            once.OnCall = () => engine.UnSubscibe((IEventExecuteSink)once, EVENT, SRC, 0);
            engine.Subscibe((IEventExecuteSink)once, EVENT, SRC, 0, "once");
            engine.Subscibe((IEventExecuteSink)next, EVENT, SRC, 0, "next");

            engine.FireExecute(EVENT, SRC, 0, "a");
            engine.FireExecute(EVENT, SRC, 0, "b");

            Assert.Equal(new object[] { "a" }, once.Calls);
            Assert.Equal(new object[] { "a", "b" }, next.Calls);
        }

        [Fact]
        public void ASinkThatUnsubscribesAnEarlierSinkWhileCalledLeavesTheNextOneCalled()
        {
            CEventEngine engine = new CEventEngine();
            Sink first = new Sink();
            Sink second = new Sink();
            Sink third = new Sink();
            // The second sink removes the first, which has already run, and the third must still
            // be called in the same fire.
            second.OnCall = () => engine.UnSubscibe((IEventExecuteSink)first, EVENT, SRC, 0);
            engine.Subscibe((IEventExecuteSink)first, EVENT, SRC, 0, "first");
            engine.Subscibe((IEventExecuteSink)second, EVENT, SRC, 0, "second");
            engine.Subscibe((IEventExecuteSink)third, EVENT, SRC, 0, "third");

            engine.FireExecute(EVENT, SRC, 0, "a");
            engine.FireExecute(EVENT, SRC, 0, "b");

            // first is not called by the second fire, while third gets both.
            Assert.Equal(new object[] { "a" }, first.Calls);
            Assert.Equal(new object[] { "a", "b" }, third.Calls);
        }
    }
}
