/*
 * Serializable wrapper around a single resource path string.
 */
using UnityEngine;
[System.Serializable]
public class ResourceRef
{
    public string path;
}
