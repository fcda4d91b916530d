/*
 * Image whose IsRaycastLocationValid always returns true, so every point inside it passes the
 * location check; SetOrigin and SetSize only store values that this class never reads.
 */
using GLib;
using GLib.UI;
using UnityEngine;
using UnityEngine.UI;

public class RaycastImage : Image
{
    private float m_x0;
    private float m_y0;
    private float m_Width;
    private float m_Hight;

    //override功能:取消射线检测
    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        return true;
    }

    public void SetOrigin(float x, float y)
    {
        m_x0 = x;
        m_y0 = y;
    }

    public void SetSize(float fWidth, float fHight)
    {
        m_Width = fWidth;
        m_Hight = fHight;
    }
}
