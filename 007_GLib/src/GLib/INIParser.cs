using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GLib
{
    /// <summary>
    /// Reads and writes an .ini file: "[Section]" lines, then "Key=Value" lines; lines starting
    /// with ';' or '#' are comments. Names match exactly and values are trimmed.
    /// </summary>
    public class INIParser
    {
        private string m_Path;
        private bool m_ReadOnly;
        private List<string> m_Lines = new List<string>();

        /// <summary>
        /// Loads the file; a missing file gives an empty one. Unless bReadOnly, every WriteValue
        /// saves the file.
        /// </summary>
        public void Open(string path, bool bReadOnly)
        {
            m_Path = path;
            m_ReadOnly = bReadOnly;
            m_Lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
        }

        public bool IsKeyExists(string section, string key)
        {
            return FindKey(section, key) >= 0;
        }

        public string ReadValue(string section, string key, string defaultValue)
        {
            int line = FindKey(section, key);
            if (line < 0)
                return defaultValue;
            string text = m_Lines[line];
            return text.Substring(text.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// A missing key or a value that is not an integer gives defaultValue.
        /// </summary>
        public int ReadValue(string section, string key, int defaultValue)
        {
            int value;
            return int.TryParse(ReadValue(section, key, string.Empty), out value) ? value : defaultValue;
        }

        /// <summary>
        /// Replaces the key's line, or adds the key at the end of its section, or adds the section
        /// at the end of the file.
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            string text = key + "=" + value;
            int line = FindKey(section, key);
            if (line >= 0)
            {
                m_Lines[line] = text;
            }
            else
            {
                int sectionLine = FindSection(section);
                if (sectionLine < 0)
                {
                    m_Lines.Add("[" + section + "]");
                    m_Lines.Add(text);
                }
                else
                {
                    int end = sectionLine + 1;
                    while (end < m_Lines.Count && !IsSectionLine(m_Lines[end]))
                        end++;
                    // Blank lines before the next section stay after the new key.
                    while (end > sectionLine + 1 && m_Lines[end - 1].Trim().Length == 0)
                        end--;
                    m_Lines.Insert(end, text);
                }
            }
            if (!m_ReadOnly && !string.IsNullOrEmpty(m_Path))
                File.WriteAllLines(m_Path, m_Lines.ToArray(), new UTF8Encoding(false));
        }

        private static bool IsSectionLine(string line)
        {
            string text = line.Trim();
            return text.StartsWith("[") && text.EndsWith("]");
        }

        private int FindSection(string section)
        {
            for (int i = 0; i < m_Lines.Count; i++)
            {
                if (IsSectionLine(m_Lines[i]) && m_Lines[i].Trim().Trim('[', ']').Trim() == section)
                    return i;
            }
            return -1;
        }

        private int FindKey(string section, string key)
        {
            int sectionLine = FindSection(section);
            if (sectionLine < 0)
                return -1;
            for (int i = sectionLine + 1; i < m_Lines.Count && !IsSectionLine(m_Lines[i]); i++)
            {
                string text = m_Lines[i].Trim();
                if (text.StartsWith(";") || text.StartsWith("#"))
                    continue;
                int eq = text.IndexOf('=');
                if (eq > 0 && text.Substring(0, eq).Trim() == key)
                    return i;
            }
            return -1;
        }
    }
}
