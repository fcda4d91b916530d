/*
 * Carries one int, one string and one object per event, defaulting to 0 and null, and exposes one
 * dispatcher for that payload through a static instance created when the type initializes.
 */
using UnityEngine;

public class BroadEventArgs : GLib.ZEventArgs
{
    public int nArg;
    public string strArg;
    public object objArg;
    public BroadEventArgs(int nArg = 0, string strArg = null, object objArg = null)
    {
        this.nArg = nArg;
        this.strArg = strArg;
        this.objArg = objArg;
    }
}

public class BroadEventDispatch : GLib.EventDispatch<BroadEventArgs>
{
    private static BroadEventDispatch instance = new BroadEventDispatch();

    public static BroadEventDispatch Instance
    {
        get
        {
            return instance;
        }
    }
}
