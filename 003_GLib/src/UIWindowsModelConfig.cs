/*
 * Serializable asset holding the list of UIManager.WindowModelConfig entries, each describing a
 * window and its sub-windows.
 */
using UnityEngine;
using System.Collections.Generic;
using GLib.Common;
using GLib;

[System.Serializable]
public class UIWindowsModelConfig : ScriptableObject
{
    public List<UIManager.WindowModelConfig> WindowsModelConfig;
}
