/*
 * Lookup contract for video config items, one by VideoID or all as a list.
 */
using game.schemes;
using System.Collections.Generic;
namespace GLib.Common
{
    public interface IVideoCenter
    {
        VideoConfig.Types.Item GetVideoInfoByID(int VideoID);
        List<VideoConfig.Types.Item> GetAllVideo();
    }
}
