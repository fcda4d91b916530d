using System;
using System.IO;
using GLib.Common;
using Xunit;

namespace GLib.Tests.P001
{
    /// <summary>
    /// Config tables are CSV files under Scp/ in the data root (the stand-in's persistentDataPath,
    /// pointed at a fresh folder here).
    /// </summary>
    public class ScpReaderTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "p001-" + Guid.NewGuid().ToString("N"));

        public ScpReaderTests()
        {
            Directory.CreateDirectory(Path.Combine(m_Dir, "Scp/1"));
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        private bool Load(string name, Func<string, ScpReader, object, bool> callback)
        {
            string old = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA");
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", m_Dir);
            try
            {
                return ScpReader.LoadScheme(name, callback, "data");
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", old);
            }
        }

        [Fact]
        public void ReadsRecordsByRowAndColumnAfterTheHeader()
        {
            File.WriteAllText(Path.Combine(m_Dir, "Scp/1/Tool.csv"),
                "Id,Name,Scale,Pos\n7, 刷子 ,1.5,\"(1;2;3)\"\n8,\"a,b\",x\n", new System.Text.UTF8Encoding(true));
            ScpReader table = null;
            object data = null;

            Assert.True(Load("1/Tool", (name, reader, userdata) => { table = reader; data = userdata; return true; }));

            Assert.Equal("data", data);
            Assert.Equal(2, table.GetRecordCount());
            Assert.Equal(7, table.GetInt(0, 0, 0));
            Assert.Equal("刷子", table.GetString(0, 1, "", true));
            Assert.Equal(1.5f, table.GetFloat(0, 2, 0f));
            Assert.Equal("(1;2;3)", table.GetString(0, 3, "", true));
            Assert.Equal("a,b", table.GetString(1, 1, "", true));
            Assert.Equal(9f, table.GetFloat(1, 2, 9f));
            Assert.Equal("none", table.GetString(1, 3, "none", true));
        }

        [Fact]
        public void AMissingTableFailsWithoutCallingBack()
        {
            bool called = false;

            Assert.False(Load("1/Nothing", (name, reader, userdata) => called = true));
            Assert.False(called);
        }
    }
}
