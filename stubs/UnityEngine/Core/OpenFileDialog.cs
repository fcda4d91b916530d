// Stand-in for the player's open-file dialog (the Win32 common dialog, comdlg32 GetOpenFileName, that the
// program's WindowDll calls). Nobody sits at the dialog: it answers with the file that the setting
// UNITY_OPEN_FILE names, and is cancelled when that is unset.
using System;
using System.IO;

namespace UnityEngine
{
	public static class OpenFileDialog
	{
		// The chosen file's full path, or null when the dialog is cancelled.
		public static string Show()
		{
			string file = Environment.GetEnvironmentVariable("UNITY_OPEN_FILE");
			if (string.IsNullOrEmpty(file))
				return null;
			return Path.GetFullPath(file).Replace('\\', '/');
		}
	}
}
