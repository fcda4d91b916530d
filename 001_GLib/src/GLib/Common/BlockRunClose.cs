/*
 * Wraps one System.Action delegate, which stays null until a caller assigns it.
 */
using UnityEngine;
using System;

namespace GLib.Common
{
    public class BlockRunClose
    {
        public Action action;
    }
}
