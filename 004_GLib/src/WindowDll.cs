using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class WindowDll
{
    /// <summary>
    /// Marshalled in and out so the dialog can write the chosen file back into ofn.
    /// </summary>
    [DllImport("Comdlg32.dll", SetLastError = true, ThrowOnUnmappableChar = true, CharSet = CharSet.Auto)]
    public static extern bool GetOpenFileName([In, Out] OpenFileName ofn);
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
