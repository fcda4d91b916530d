using System;
using System.IO;
using System.Text;

namespace GLib.Tests
{
    /// <summary>
    /// A fresh folder under the temp folder for the files a test writes, deleted on Dispose.
    /// </summary>
    public sealed class TempDir : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "glib-tests-" + Guid.NewGuid().ToString("N"));

        public TempDir()
        {
            Directory.CreateDirectory(Dir);
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// Writes a text file at a path under the folder, making its folders.
        /// </summary>
        public void Write(string path, string text)
        {
            string file = Path.Combine(Dir, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        /// <summary>
        /// Writes the config table Scp/&lt;name&gt;.csv as the tables are saved: UTF-8 with a byte
        /// order mark, one record a line after the header.
        /// </summary>
        public void Table(string name, params string[] lines)
        {
            string file = Path.Combine(Dir, "Scp/" + name + ".csv");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, lines, new UTF8Encoding(true));
        }

        /// <summary>
        /// Runs the call with the folder as the engine stand-in's persistentDataPath. The root is
        /// read when a path is built, so it is set only around that call.
        /// </summary>
        public T AsPersistentData<T>(Func<T> call)
        {
            string old = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA");
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", Dir);
            try
            {
                return call();
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", old);
            }
        }
    }
}
