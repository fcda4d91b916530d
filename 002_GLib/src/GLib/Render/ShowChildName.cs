/*
 * Holds a part's display name and whether it shows a label.
 */
using UnityEngine;
namespace GLib.Render
{
    public class ShowChildName : MonoBehaviour
    {
        [Header("当前部件名字")]
        public string Name;
        [Header("是否需要展示标注")]
        public bool IsHaveLabel;
    }
}
