/*
 * Step record holding an index and a tip string. The only constructor takes both, so neither can
 * be skipped at creation.
 */
namespace GLib.Common
{
    public class ComputerPutOnStepData
    {
        public int sendStepIndex;

        public string tipsStr;

        public ComputerPutOnStepData(int _sendStepIndex, string _tipsStr)
        {
            this.sendStepIndex = _sendStepIndex;
            this.tipsStr = _tipsStr;
        }
    }
}
