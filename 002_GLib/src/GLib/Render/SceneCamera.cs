/*
 * Publishes its GameObject through static obj, deactivates it on Awake, clears obj on destroy.
 */
using UnityEngine;

namespace GLib.Render
{
public class SceneCamera : MonoBehaviour 
{
    public static GameObject obj;
    public void Awake()
    {
        obj = gameObject;
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        obj = null;
    }
}
}
