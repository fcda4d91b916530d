/*
 * Holds a config.ini path under the working directory, while its getters and setters store values
 * in Unity PlayerPrefs rather than in that file.
 */
using UnityEngine;
namespace GLib
{
    public class UpdateIni : Singleton<UpdateIni>
    {
        /// <summary>
        /// The field is static, so GetConfigPath returns the path most recently set by any
        /// instance.
        /// </summary>
        static string m_ConfigFile;
        public UpdateIni()
        {
            string filename = string.Empty;
            string path = GetGamePath();

            filename = string.Format("{0}//config.ini", path);
            SetPath(filename);
        }
        public string GetGamePath()
        {
            return Api.GetWorkDir();
        }
        public string GetConfigPath()
        {
            return m_ConfigFile;
        }
        public void SetPath(string szValue)
        {
            m_ConfigFile = szValue;
        }

        //设置
        public void SetInt(string szStr ,string szName, int nValue)
        {
            // The key is the two strings joined with no separator; for example, "Audio" and
            // "Volume" give "AudioVolume", so ("A","BC") and ("AB","C") share one value.
            PlayerPrefs.SetInt(szStr+szName, nValue);
        }
        //设置
        public void SetString(string szStr, string szName, string szValue)
        {
            PlayerPrefs.SetString(szStr+szName, szValue);
        }
        //获取
        public int GetInt(string szStr, string szName, int nDefault)
        {
            // HasKey is checked so that a missing key returns nDefault instead of the 0 that
            // PlayerPrefs.GetInt would give.
            if (!PlayerPrefs.HasKey(szStr+szName))
            {
                return nDefault;
            }
            return PlayerPrefs.GetInt(szStr+szName);
        }
        //获取
        public string GetString(string szStr, string szName, string def)
        {
            if (!PlayerPrefs.HasKey(szStr + szName))
            {
                return def;
            }
            return PlayerPrefs.GetString(szStr + szName, def);
        }
    }
}
