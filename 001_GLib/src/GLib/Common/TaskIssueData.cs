/*
 * Task-issue display data: voice id, title, target, tips, confirm text and two integer settings.
 */
namespace GLib.Common
{
    public class TaskIssueData
    {
        public int VoiceId;

        public string IssueTitle;

        public string taskTarget;

        public string tipsContent;

        public string ConfirmText;

        public int IsSendInfo;

        public int StartIssueModule;

        /// <summary>
        /// Sets the four strings to empty strings rather than null, and sets VoiceId and IsSendInfo
        /// to zero.
        /// </summary>
        public void Rest()
        {
            this.VoiceId = 0;
            this.IssueTitle = "";
            this.taskTarget = "";
            this.tipsContent = "";
            this.ConfirmText = "";
            this.IsSendInfo = 0;
        }
    }
}
