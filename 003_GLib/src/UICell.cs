/*
 * Base cell component with virtual hooks for data, loading, recycling and removal; only SetData
 * does anything, storing the index in m_Index for subclasses.
 */
using UnityEngine;
using UnityEngine.UI;
using GLib.Common;
using GLib;

public class UICell : MonoBehaviour
{

    protected int m_Index;

    //默认Position
    private int position = 0;
    public int Position
    {
        set { position = value; }
        get { return position; }
    }

    public virtual void setData<T>(T data)
    {
    }

    public virtual void SetData<T>(int index,T Data)
    {
        m_Index = index;
    }

    public virtual void load()
    {
    }

    public virtual void recycle()
    {
    }

    public virtual void OnRemove()
    {

    }
}
