/*
 * Enums for a GIF player: the storage location a file is read from, and its playback lifecycle
 * states.
 */
using UnityEngine.Events;
using UnityEngine.Networking;
namespace GLib.UI
{
    public enum GifPath
    {
        StreamingAssetsPath,
        PersistentDataPath,
        TemporaryCachePath
    }
    public enum GifPlayerState
    {
        PreProcessing,
        Loading,
        Stopped,
        Playing,
        Error,
        Disabled
    }
}
