/*
 * Builds and sends HTTP requests through the CHttp singleton with the current user's token, either
 * to upload a file to the web file service or to fetch a file's download info. An upload first
 * checks that the name is non-empty and has a suffix. It then fills a pooled WWWForm with fixed
 * container fields, a folder path and the file bytes, and posts it. Both methods pass the response
 * to the caller's handler and return the request URL, or an empty string when the input is
 * rejected.
 */
using UnityEngine;
using GLib.Common;
using System.IO;
using UnityEngine.Networking;
namespace GLib.Client
{
    public class FileApi : Singleton<FileApi>
    {
        public FileApi()
        {
        }
        /// <summary>
		/// 发送上传文件请求
		/// </summary>
        /// <param name="strFileName">资源名称 包含后缀名(例如"S0001C0001_face_00001.pvr.ccz",不能有大写)</param>
        /// <param name="fileTypeDef">文件类型合集</param>
        /// <param name="data">字节流</param>
        /// <param name="hTTP_Response_Handler">上传成功回调</param>
        /// <param name="bOverride">是否覆盖</param>
		/// <returns>返回请求的api</returns>
        public string SendSaveFileRes(string strFileName, FileTypeDef fileTypeDef, byte[] data, HTTP_Response_Handler hTTP_Response_Handler,bool bOverride = false)
		{
            // The enum member's name becomes the folder name, so an enum value named X uploads
            // into the folder /X/.
            return SendSaveFileRes(strFileName, fileTypeDef.ToString(), data, hTTP_Response_Handler, bOverride);
        }

        public string SendSaveFileRes(string strFileName, string fileTypeDef, byte[] data, HTTP_Response_Handler hTTP_Response_Handler,bool bOverride = false)
        {
            // A rejected name returns an empty string and sends no request, so callers can tell
            // failure by the empty result.
            if (string.IsNullOrEmpty(strFileName))
            {
                TRACE.ErrorLn(string.Format("文件名不能为空：{0}", strFileName));
                return "";
            }
            // Requires a dot followed by at least one character: "icon.png" passes, while "icon"
            // and "icon." fail.
            bool bHaveSuffix = GetSuffixName(strFileName);
            if (!bHaveSuffix)
            {
                TRACE.ErrorLn(string.Format("您要上传的文件后缀不存在,您的文件名为：{0}", strFileName));
                return "";
            }
            string api = string.Format("{0}", WebURL.PostSaveFileUrl.Trim());
            // The form comes from the GSpawnPool object pool instead of being constructed here.
            WWWForm form = MonoBehaviourEX<GSpawnPool>.Instance.GetObjectItem<WWWForm>();
            form.AddField("Content-Type", "multipart/form-data");
            form.AddField("FileContainerName", "course_resources");
            form.AddField("FileType", 2);
            form.AddField("ParentId", "");
            form.AddField("OwnerUserId", "");
            // Files go into a folder named after the type string wrapped in slashes, e.g.
            // "/Audio/" for "Audio".
            form.AddField("ParentFolderPath", "/" + fileTypeDef + "/");
            form.AddField("GenerateUniqueFileName", "false");
            // bool.ToString() gives "True" or "False", so lowering yields the "true"/"false" text
            // that the GenerateUniqueFileName field also uses.
            form.AddField("OverrideExisting", bOverride.ToString().ToLower());
            // The bytes are attached under the field name File, with strFileName as the uploaded
            // file's name.
            form.AddBinaryData("File", data,strFileName);
            // The token is read from the SDK's user info at send time and passed along with the
            // request.
            string userToken = GlobalGame.Instance.GameSDK.GetUserInfo().token;
            // The request is started and the method returns at once; the result arrives later
            // through hTTP_Response_Handler.
            Singleton<CHttp>.Instance.Request(EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB_POST, api, hTTP_Response_Handler, form, userToken);
            return api;
        }

        /// <summary>
        /// 获取文件
        /// </summary>
        /// <param name="fileId"></param>
        /// <param name="hTTP_Response_Handler"></param>
        /// <returns></returns>
        public string SendGetFile(string fileId, HTTP_Response_Handler hTTP_Response_Handler)
        {
            if (string.IsNullOrEmpty(fileId))
            {
                TRACE.ErrorLn(string.Format("您要获取文件ID为空，请排查：{0}", fileId));
                return "";
            }

            TRACE.TraceLn(string.Format("File_获取文件ID为{0}", fileId));
            // The URL is the trimmed base URL, then the id, then a fixed suffix, e.g.
            // base/123/download-info for id 123.
            string api = string.Format("{0}/{1}/download-info", WebURL.GainFileUrl.Trim(), fileId);
            string userToken = GlobalGame.Instance.GameSDK.GetUserInfo().token;
            // No form is sent; only the URL and the token go with this request.
            Singleton<CHttp>.Instance.Request(EMHTTP_METHOD.EHHTTP_METHOD_UNITYWEB, api, hTTP_Response_Handler, null, userToken);
            return api;
        }

        /// <summary>
        /// 检测是否有文件后缀
        /// </summary>
        /// <param name="fullFileNmae"></param>
        /// <returns></returns>
        private bool GetSuffixName(string fullFileNmae)
        {
            // LastIndexOf finds the final dot, so for "a.b.png" only "png" is checked; ".png" also
            // counts as having a suffix because index 0 is before the last character.
            int fileSplitInt = fullFileNmae.LastIndexOf(".");
            //没找到.或者不是最后一个.都返回false;
            if (fileSplitInt != -1 && fileSplitInt < (fullFileNmae.Length - 1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
