/*
 * Wraps one System.Action delegate, which stays null until a caller assigns it.
 */
using System;

namespace GLib.Common
{
    public class BlockRunBack
    {
        public Action action;
    }
}
