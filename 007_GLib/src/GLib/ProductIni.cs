/*
 * Reads and writes settings in a ProductConfig.ini file through INIParser, as one shared instance.
 * The constructor only builds the path and an unopened parser, so Open must succeed before reads
 * see values from the file. The two-argument getters and setters all use the ProductIni section.
 */
using System.IO;
using UnityEngine;

namespace GLib
{
    public class ProductIni : Singleton<ProductIni>
    {
        private static readonly string GameIni_GameIni_NAME = "ProductIni";
        private static readonly string strFileName = "ProductConfig";
        private INIParser m_IniFile = null;
        private string m_szPath;
        public ProductIni()
        {
            // The folder comes from CPath.ToggleFullPath applied to an empty CPath, and
            // ProductConfig.ini is appended to it.
            CPath path = new CPath("");
            CPath.ToggleFullPath(ref path);
            m_szPath = path.str;
            m_szPath = string.Format("{0}/{1}.ini", m_szPath, strFileName);
            m_IniFile = new INIParser();
        }

        public void Open()
        {
            // A missing file is only logged; the parser is left unopened and later calls still go
            // to it.
            if (!File.Exists(m_szPath))
            {
                TRACE.ErrorLn("GameIni Open:File Not Exists,szPath=" + m_szPath);
                return;
            }
            m_IniFile.Open(m_szPath, false);
        }
        /// <summary>
        /// The section-qualified setters write text, so SetInt stores nValue.ToString().
        /// </summary>
        public void SetString(string szSection, string szName, string szValue)
        {
            if (m_IniFile == null)
                return;
            m_IniFile.WriteValue(szSection, szName, szValue);
        }
        public void SetInt(string szSection, string szName, int nValue)
        {
            if (m_IniFile == null)
                return;
            m_IniFile.WriteValue(szSection, szName, nValue.ToString());
        }
        public void SetString(string szName, string szValue)
        {
            if (m_IniFile == null)
                return;
            m_IniFile.WriteValue(GameIni_GameIni_NAME, szName, szValue);
        }
        public void SetInt(string szName, int nValue)
        {
            if (m_IniFile == null)
                return;
            m_IniFile.WriteValue(GameIni_GameIni_NAME, szName, nValue.ToString());
        }
        public int GetInt(string szName, int nDefault)
        {
            if (m_IniFile == null)
                return nDefault;
            // The key is checked first, so a missing entry returns nDefault without calling
            // ReadValue.
            if (!m_IniFile.IsKeyExists(GameIni_GameIni_NAME, szName))
            {
                return nDefault;
            }
            return m_IniFile.ReadValue(GameIni_GameIni_NAME, szName, nDefault);
        }
        public string GetString(string szName, string szDefaultVal)
        {
            if (m_IniFile == null)
                return szDefaultVal;
            if (!m_IniFile.IsKeyExists(GameIni_GameIni_NAME, szName))
            {
                return szDefaultVal;
            }
            return m_IniFile.ReadValue(GameIni_GameIni_NAME, szName, szDefaultVal);
        }
    }
}
