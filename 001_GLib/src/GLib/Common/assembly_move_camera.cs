/*
 * Command deriving from cmd_Base that carries a model Transform and two flags, isAdd and
 * isBeforeSame.
 */
using UnityEngine;
namespace GLib.Common
{
    public class assembly_move_camera : cmd_Base
    {
        public bool isAdd;
        public Transform modelTf;

        public bool isBeforeSame;
    }
}
