/*
 * Asset that stores the list of window definitions for UIManager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class UIConfig : ScriptableObject
{
    public List<UIManager.Window> windows; 
}
