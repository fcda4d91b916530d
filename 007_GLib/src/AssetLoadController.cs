/*
 * Hands out one token per frame: only the first RequestToken call in a given Time.frameCount
 * returns true.
 */
using UnityEngine;
using GLib;

public class AssetLoadController : MonoBehaviourEX<AssetLoadController>
{
    int lastFrame = 0;

    public bool RequestToken()
    {
        if (lastFrame != Time.frameCount)
        {
            lastFrame = Time.frameCount;
            return true;
        }
        else
        {
            return false;
        }
    }
}
