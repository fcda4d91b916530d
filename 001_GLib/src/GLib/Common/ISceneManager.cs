/*
 * Loads a scene by name and map ID at a position, and by default reloads it if it is already
 * loaded.
 */
using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// Scene manager.
    /// </summary>
    public interface ISceneManager {
        bool LoadScene(string sceneName, uint mapID, Vector3 position, bool reloadIfAlreadyLoad = true);
    }
}
