/*
 * Resource loading by path, either sync or async, with caching on by default, plus release by path
 * with an optional immediate unload.
 */
using GLib.Common;
using UnityEngine;

namespace GLib.Common
{
    public interface IResManager : IModule
    {
        T LoadResource<T>(string path, bool isCache = true) where T : Object;

        /// <summary>
        /// Returns success as a bool and writes the loaded asset through ref data.
        /// </summary>
        bool LoadResource<T>(string path, ref T data, bool isCache = true) where T : Object;

        /// <summary>
        /// Async loads can be cancelled by default; the overload below reports through a finish
        /// callback instead of a request.
        /// </summary>
        ZAsyncRequest<T> LoadResourceAsync<T>(string path, bool canCancel = true, bool isCache = true) where T : Object;

        void LoadResourceAsync<T>(string path, ZAsyncRequest<T>.OnAsyncLoadFinish callback, bool canCancel = true, bool isCache = true) where T : Object;

        void ReleaseRes(string path);

        void ReleaseRes(string path, bool unloadImmediately);
    }
}
