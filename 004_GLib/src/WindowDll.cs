using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class WindowDll
{
    /// <summary>
    /// The open-file dialog (comdlg32's on Windows) is the host's: here the engine stand-in's
    /// OpenFileDialog answers, and the chosen file's path and name are written back into ofn.
    /// </summary>
    public static bool GetOpenFileName([In, Out] OpenFileName ofn)
    {
        string file = OpenFileDialog.Show();
        if (file == null)
            return false;
        ofn.file = file;
        ofn.fileTitle = System.IO.Path.GetFileName(file);
        return true;
    }
    public static bool GetOpenFileName1([In, Out] OpenFileName ofn)
    {
        return GetOpenFileName(ofn);
    }
}

/// <summary>
/// The comdlg32 OPENFILENAME structure, field for field in the Win32 order, so that
/// Marshal.SizeOf gives the size the dialog checks. The dialog itself exists on Windows only.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public class OpenFileName
{
    public int structSize;
    public System.IntPtr dlgOwner;
    public System.IntPtr instance;
    public string filter;
    public string customFilter;
    public int maxCustFilter;
    public int filterIndex;
    public string file;
    public int maxFile;
    public string fileTitle;
    public int maxFileTitle;
    public string initialDir;
    public string title;
    public int flags;
    public short fileOffset;
    public short fileExtension;
    public string defExt;
    public System.IntPtr custData;
    public System.IntPtr hook;
    public string templateName;
    public System.IntPtr reservedPtr;
    public int reservedInt;
    public int flagsEx;
}
