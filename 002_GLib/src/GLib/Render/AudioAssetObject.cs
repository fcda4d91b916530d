/*
 * Holds a designer-editable audio asset: a clip with description, ID, priority and pitch.
 */
using UnityEngine;

namespace GLib.Render
{
    public class AudioAssetObject : ScriptableObject
    {
        public AudioClip audioClip;
        public string Desc;
        public int ID = 0;
        [Range(0, 255)]
        public int priority = 128;
        public float pitch = 1f;
    }
}
