/*
 * Two serializable pairs that name a class by string, one paired with a GameObject and the other
 * with a string value.
 */
using System;

namespace GLib.Common
{
    [Serializable]
    public class SComponentEx
    {
        public string strClass;
        public UnityEngine.GameObject objCom;
    }

    [Serializable]
    public class SParamEx
    {
        public string strClass;
        public string valueCom;
    }
}
