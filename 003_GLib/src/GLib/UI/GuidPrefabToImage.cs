using System.IO;
using GLib.Common;
using UnityEngine;

namespace GLib.UI
{
    /// <summary>
    /// Takes a picture of an object: a camera placed at the offset from it looks at it, and the
    /// picture is saved as name.png under the persistent data path.
    /// </summary>
    public static class GuidPrefabToImage
    {
        public static void OnPrefabCutImage(string name, GameObject target, Vector3 cameraOffset)
        {
            GameObject cameraObject = new GameObject("PrefabToImageCamera");
            Camera camera = cameraObject.AddComponent<Camera>();
            cameraObject.transform.position = target.transform.position + cameraOffset;
            cameraObject.transform.LookAt(target.transform);
            Texture2D texture = GHelp.CaptureCameraToTexture(camera, new Rect(0, 0, Screen.width, Screen.height));
            GHelp.SaveTexture2D(texture, Path.Combine(Application.persistentDataPath, name + ".png"));
            Object.Destroy(cameraObject);
        }
    }
}
