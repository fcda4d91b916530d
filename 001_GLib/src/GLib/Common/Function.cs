/*
 * Computes signed angles between 2D vectors, and an angle from the positive x-axis, by giving
 * Unity's unsigned angle the sign of the cross product's z.
 */
using UnityEngine;

namespace GLib.Common
{
public static class Function
{
    public static float VectorAngle(Vector2 from, Vector2 to)
    {
        float angle;
        Vector3 cross = Vector3.Cross(from, to);
        angle = Vector2.Angle(from, to);
        // Example: from (1,0) to (0,1) gives cross.z = 1, so +90; to (0,-1) gives -90. Opposite
        // collinear vectors have z = 0 and give -180.
        return cross.z > 0 ? angle : -angle;
    }
    //以向量在x坐标轴正方向表示角度的辐角（原点相同）
    public static float Vector2AngleWithXAxis(float x, float y)
    {
        Vector2 point1 = new Vector2();
        point1.x = x;
        point1.y = y;
        Vector2 point2 = new Vector2();//x正方向的向量
        point2.x = 1;
        point2.y = 0;

        return VectorAngle(point2, point1);
    }

};
}
