using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GLib.Common
{
    /// <summary>
    /// Reads a config table. A table is the CSV file Scp/&lt;name&gt;.csv under the data root (the
    /// external bundle root CPath resolves, where ProductConfig.ini lives; else the internal root
    /// the program ships): UTF-8, a first row of
    /// column names, then one record per line with the fields separated by commas. A field that
    /// holds a comma is written in double quotes ("" inside stands for one quote). Records and
    /// columns count from 0, the header not included; a missing or empty field gives the default.
    /// </summary>
    public class ScpReader
    {
        public const string SCHEME_FOLDER = "Scp";

        private List<string[]> m_Records = new List<string[]>();

        /// <summary>
        /// Reads the table strFileName (a name like "Icon" or "1/TaskInfo", no extension) and hands
        /// it to callback with userdata. False when the file is missing; otherwise what callback
        /// returns.
        /// </summary>
        public static bool LoadScheme(string strFileName, Func<string, ScpReader, object, bool> callback, object userdata)
        {
            CPath path = new CPath(SCHEME_FOLDER + "/" + strFileName + ".csv");
            CPath.ToggleFullPath(ref path);
            if (!File.Exists(path.str))
            {
                // Not updated into the external root: the tables shipped in the internal one.
                path.str = ResUtil.GetAssetBundleRootPathInternal() + "/" + SCHEME_FOLDER + "/" + strFileName + ".csv";
            }
            if (!File.Exists(path.str))
            {
                TRACE.ErrorLn("ScpReader: file not found, " + path.str);
                return false;
            }
            TRACE.TraceLn("ScpReader: read " + path.str);
            ScpReader reader = new ScpReader();
            string[] lines = File.ReadAllLines(path.str, Encoding.UTF8);
            // The first line holds the column names.
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                {
                    continue;
                }
                reader.m_Records.Add(SplitLine(lines[i]));
            }
            if (callback == null)
            {
                return true;
            }
            return callback(strFileName, reader, userdata);
        }

        public int GetRecordCount()
        {
            return m_Records.Count;
        }

        public int GetInt(int nRecord, int nColumn, int nDefault)
        {
            string field = GetField(nRecord, nColumn);
            int value;
            if (field == null || !int.TryParse(field.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return nDefault;
            }
            return value;
        }

        public float GetFloat(int nRecord, int nColumn, float fDefault)
        {
            string field = GetField(nRecord, nColumn);
            float value;
            if (field == null || !float.TryParse(field.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return fDefault;
            }
            return value;
        }

        /// <summary>
        /// bTrim strips the spaces around the field.
        /// </summary>
        public string GetString(int nRecord, int nColumn, string strDefault, bool bTrim)
        {
            string field = GetField(nRecord, nColumn);
            if (field == null)
            {
                return strDefault;
            }
            return bTrim ? field.Trim() : field;
        }

        private string GetField(int nRecord, int nColumn)
        {
            if (nRecord < 0 || nRecord >= m_Records.Count)
            {
                return null;
            }
            string[] record = m_Records[nRecord];
            if (nColumn < 0 || nColumn >= record.Length || record[nColumn].Length == 0)
            {
                return null;
            }
            return record[nColumn];
        }

        private static string[] SplitLine(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else
                {
                    field.Append(c);
                }
            }
            fields.Add(field.ToString());
            return fields.ToArray();
        }
    }
}
