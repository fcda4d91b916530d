using System.IO;

namespace GLib
{
    /// <summary>
    /// A path relative to the external asset bundle root, where LoadBootManager copies
    /// ProductConfig.ini and the bundle lists. ToggleFullPath turns it into the full path.
    /// </summary>
    public struct CPath
    {
        public string str;

        public CPath(string path)
        {
            str = path;
        }

        /// <summary>
        /// A relative path gets the external bundle root in front; "" gives the root itself, with
        /// no trailing '/'. A rooted path is left as it is.
        /// </summary>
        public static void ToggleFullPath(ref CPath path)
        {
            string root = ResUtil.GetAssetBundleRootPathExternal();
            if (string.IsNullOrEmpty(path.str))
            {
                path.str = root;
            }
            else if (!Path.IsPathRooted(path.str))
            {
                path.str = root + "/" + path.str;
            }
        }

        /// <summary>
        /// The text of the XML file szFileName (relative to the root, ".xml" optional), or null
        /// when it does not exist.
        /// </summary>
        public static string GetXmlFile(string szFileName)
        {
            CPath path = new CPath(szFileName);
            ToggleFullPath(ref path);
            string szPath = path.str;
            if (!File.Exists(szPath))
            {
                szPath = szPath + ".xml";
            }
            return File.Exists(szPath) ? File.ReadAllText(szPath) : null;
        }

        /// <summary>
        /// The text of szPath + ".xml", or null when it does not exist.
        /// </summary>
        public static string GetXmlFileByPath(string szPath)
        {
            string szFile = szPath + ".xml";
            return File.Exists(szFile) ? File.ReadAllText(szFile) : null;
        }
    }
}
