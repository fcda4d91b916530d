using System;
using System.Collections.Generic;
using GLib.Common;

namespace GLib.Client
{
    /// <summary>
    /// Reads a config table by row key: the table is loaded through ScpReader (same files, same
    /// CSV format), and StartLine finds the record whose first column holds the key. The columns
    /// a FastLine reads start after the key column.
    /// </summary>
    public class FastReader
    {
        private ScpReader m_Reader;
        private Dictionary<int, int> m_RecordByKey = new Dictionary<int, int>();

        /// <summary>
        /// Loads the table into reader and calls onFinish with the file name. False when the
        /// table cannot be loaded.
        /// </summary>
        public static bool FastRead(string szFileName, ref FastReader reader, Func<string, bool> onFinish)
        {
            FastReader loaded = new FastReader();
            bool bRet = ScpReader.LoadScheme(szFileName, loaded.OnLoad, null);
            if (!bRet || loaded.m_Reader == null)
            {
                return false;
            }
            reader = loaded;
            if (onFinish != null)
            {
                return onFinish(szFileName);
            }
            return true;
        }

        private bool OnLoad(string szFileName, ScpReader pCSVReader, object pData)
        {
            m_Reader = pCSVReader;
            if (pCSVReader == null)
            {
                return false;
            }
            int nRecordCount = pCSVReader.GetRecordCount();
            for (int nRecord = 0; nRecord < nRecordCount; nRecord++)
            {
                int nKey = pCSVReader.GetInt(nRecord, 0, 0);
                if (!m_RecordByKey.ContainsKey(nKey))
                {
                    m_RecordByKey.Add(nKey, nRecord);
                }
            }
            return true;
        }

        /// <summary>
        /// The record keyed nKey, or null when the table has none.
        /// </summary>
        public FastLine StartLine(int nKey)
        {
            int nRecord;
            if (m_Reader == null || !m_RecordByKey.TryGetValue(nKey, out nRecord))
            {
                return null;
            }
            return new FastLine(m_Reader, nRecord);
        }
    }

    /// <summary>
    /// One record of a FastReader table. Row i counts from the started record; column j counts
    /// from the column after the key.
    /// </summary>
    public class FastLine
    {
        private ScpReader m_Reader;
        private int m_nRecord;

        public FastLine(ScpReader reader, int nRecord)
        {
            m_Reader = reader;
            m_nRecord = nRecord;
        }

        public int GetInt(int i, int j, int nDefault)
        {
            return m_Reader.GetInt(m_nRecord + i, j + 1, nDefault);
        }

        public float GetFloat(int i, int j, float fDefault)
        {
            return m_Reader.GetFloat(m_nRecord + i, j + 1, fDefault);
        }

        public string GetString(int i, int j, string strDefault, bool bTrim)
        {
            return m_Reader.GetString(m_nRecord + i, j + 1, strDefault, bTrim);
        }
    }
}
