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
