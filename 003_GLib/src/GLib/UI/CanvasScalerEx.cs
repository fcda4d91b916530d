using UnityEngine.UI;

namespace GLib.UI
{
    /// <summary>
    /// A CanvasScaler whose scaling can be run on demand, after its reference resolution changes.
    /// </summary>
    public class CanvasScalerEx : CanvasScaler
    {
        public void Calculate()
        {
            Handle();
        }
    }
}
