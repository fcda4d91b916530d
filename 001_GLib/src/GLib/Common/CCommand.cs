/*
 * Small input-event and scene-data classes with no behaviour. InputEvent holds an InputEventType
 * that starts at its zero value. Each subclass adds one payload: a GameObject, a joystick
 * direction with a reset flag, a Vector3 ground point or a Vector2 UI point. The last three
 * classes describe a map, an entity prefab and an effect view.
 */
using System.Collections.Generic;

using UnityEngine;

namespace GLib.Common
{
    #region 事件

    public class InputEvent
    {
        public InputEventType m_EventMode = 0;
    }

    public class ObjectEvent : InputEvent
    {
        public GameObject m_Object;
    }

    public class JoyStickEvent : InputEvent
    {
        public Vector3 m_Direct;
        public bool m_Reset;
    }

    public class TouchGroundEvent : InputEvent
    {
        public Vector3 m_pos;
    }

    public class TouchUIEvent : InputEvent
    {
        public Vector2 m_pos;
    }

    #endregion

    public class SMapInfo
    {
        public uint nMapID;
        public string strSceneName;
        public string sSceneDesc;
    }

    public class SEntityInfo
    {
        public int sEntityID;
        public string sPrefabPath;
        public float fScale;
        public string sEntityName;
    }

    public class EffectViewScheme
    {
        public int nId;
        public string doActionId;
        /// <summary>
        /// doEffectList and soundList start null, so callers must assign lists before adding to or
        /// iterating them.
        /// </summary>
        public List<int> doEffectList;
        public List<int> soundList;
        public int skinID;
    }
}
