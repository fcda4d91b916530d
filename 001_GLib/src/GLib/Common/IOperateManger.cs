/*
 * Module that steps through operation tasks by ID, by count, or to the last or next task, and
 * releases operations and orders.
 */
using UnityEngine;
namespace GLib.Common
{
	public interface IOperateManger : IModule
    {
        void ExcuteNextTask(int taskID);
        void GoNext(int num);
        void LastTask();
        void NextTask();
        void ReleaseOperate();
        void ReleaseOrder();
        void OpenGameobject(string ModelId);
    }
}
