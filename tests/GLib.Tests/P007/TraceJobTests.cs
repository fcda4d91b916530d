using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace GLib.Tests.P007
{
    /// <summary>
    /// The log: CTraceModule sends the program's trace to User/log.html, one line per message
    /// in its level's colour.
    /// </summary>
    public class TraceJobTests
    {
        static string Read(string file)
        {
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Eleven messages fill the listener's batch, which it then writes out: the error in red,
        /// the warning in orange, and nothing of the earlier log but its move to oldlog.html.
        /// </summary>
        [Fact]
        public void TracedMessagesReachTheHtmlLogInTheirLevelsColours()
        {
            using (TempDir dir = new TempDir())
            {
                dir.Write("User/log.html", "earlier run");
                string log = Path.Combine(dir.Dir, "User/log.html");
                CTraceModule trace = new CTraceModule();
                try
                {
                    Assert.True(dir.AsPersistentData(() => trace.Create()));
                    TRACE.ErrorLn("kiln too hot");
                    TRACE.WarningLn("glaze thin");
                    for (int i = 0; i < 9; i++)
                    {
                        TRACE.TraceLn("step " + i);
                    }
                    Stopwatch clock = Stopwatch.StartNew();
                    while (!Read(log).Contains("step 8") && clock.Elapsed.TotalSeconds < 20)
                    {
                        Thread.Sleep(20);
                    }
                }
                finally
                {
                    trace.Release();
                }

                string html = Read(log);
                Assert.Matches(new Regex("<font color=\"#FF0000\">[^<]* :kiln too hot</font><br>"), html);
                Assert.Matches(new Regex("<font color=\"#FF8000\">[^<]* :glaze thin</font><br>"), html);
                Assert.Matches(new Regex("<font color=\"#0000FF\">[^<]* :step 8</font><br>"), html);
                Assert.Equal("earlier run", File.ReadAllText(Path.Combine(dir.Dir, "User/oldlog.html")));
            }
        }
    }
}
