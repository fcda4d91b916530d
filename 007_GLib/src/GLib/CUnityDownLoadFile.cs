/*
 * Downloads a URL with one GET and, once the whole body is in memory, writes it to a local file.
 * DownFile only starts the DownLoadFile coroutine on the shared holder fetched in the constructor,
 * then returns at once. Results arrive through the two callbacks, each given the total byte count,
 * the bytes written so far and the fraction written. Writing goes in 1 MiB chunks, one chunk per
 * frame, so the progress callback fires once per chunk and the finished callback once after the
 * file is closed. A failed request is logged and neither callback runs.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace GLib
{
    public class CUnityDownLoadFile :Singleton<CUnityDownLoadFile>
    {
        private CoroutineHolder m_holder;
        public CUnityDownLoadFile()
        {
            m_holder = MonoBehaviourEX<CoroutineHolderManager>.Instance.GetGlobalCoroutineHolder("downLoadFile");
        }

        /// <param name="savePath">包含文件后缀</param>
        /// <param name="url">文件网络地址</param>
        public void DownFile(string savePath, string url,Action<long,long,decimal> DownLoadingBack, Action<long, long, decimal> DownLoadOverBack)
        {
            m_holder.StartCoroutine(DownLoadFile(savePath, url, DownLoadingBack,DownLoadOverBack));
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="savePath">包含文件后缀</param>
        /// <param name="url">文件网络地址</param>
        private IEnumerator DownLoadFile(string savePath, string url, Action<long, long, decimal> DownLoadingBack, Action<long, long, decimal> DownLoadOverBack)
        {
            string downloadFileName = savePath;//文件夹已存在
            using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
            {
                yield return webRequest.SendWebRequest();
                if (webRequest.isNetworkError || webRequest.isHttpError)
                {
                    Debug.LogError(webRequest.error);
                    // Network errors and HTTP error statuses both stop here, so nothing is
                    // saved as the file.
                    yield break;
                }
                else
                {
                    DownloadHandler fileHandler = webRequest.downloadHandler;

                    using (MemoryStream memory = new MemoryStream(fileHandler.data))
                    {
                        int bufferSize = 1024 * 1024;
                        byte[] buffer = new byte[bufferSize];
                        int readBytes = 0;
                        // FileMode.Create overwrites any file already at savePath, and the folder
                        // must already exist or File.Open throws.
                        FileStream file = File.Open(downloadFileName, FileMode.Create);
                        long length = fileHandler.data.Length;
                        long currentNum = 0;
                        decimal currentProgress = 0;
                        // Example: a 2.5 MiB body takes three passes of 1 MiB, 1 MiB and 0.5 MiB,
                        // reporting 0.4, 0.8 and 1.0. An empty body skips the loop and leaves an
                        // empty file. The finished callback then gets (0, 0, 0) once, and the
                        // division is never reached with a zero length.
                        while ((readBytes = memory.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            file.Write(buffer, 0, readBytes);
                            currentNum += readBytes;
                            currentProgress = (decimal)currentNum / length;
                            if(DownLoadingBack != null)
                            {
                                // currentNum and currentProgress are advanced after each chunk
                                // is written.
                                DownLoadingBack(length, currentNum, currentProgress);
                            }
                            yield return null;
                        }
                        file.Close();
                        if (DownLoadOverBack != null)
                        {
                            DownLoadOverBack(length, currentNum, currentProgress);
                        }
                    }
                    
                    
                }
            }
        }
    }
}
