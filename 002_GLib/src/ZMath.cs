/*
 * Geometry helpers for rectangles, circles, quadratics, bounds and spot lights. GetSpotLightAABB
 * estimates a spot light's ground footprint: TryGetExtremeAngleBounds answers directly when the
 * rounded pitch or yaw is a multiple of 90; otherwise GetOvalQuataion builds the footprint as a
 * conic, GetOval4TipPoint finds its extreme points through the derivative helpers and GetRoots,
 * and GetSpotLightOvalAABB turns them into a flat box. Conic coefficients travel as six-float
 * arrays A to F for A·x² + B·xy + C·y² + D·x + E·y + F = 0.
 */
using UnityEngine;

public static class ZMath
{
    #region 矩阵范围扩展
    /// <summary>
    /// 根据点重新计算矩形范围
    /// 约束：1.Rect右上被定义为最大边界 2.度量单位为最小一格
    /// </summary>
    /// <param name="rect">待计算引用类型</param>
    /// <param name="min">最小点</param>
    /// <param name="max">最大点</param>
    public static void ReComputeRectBound(ref Rect rect, Vector2 min, Vector2 max)
    {
        // Only grows the rect: for rect (0,0,2,2), min (-1,1) and max (3,1) give xMin -1, yMin 0,
        // xMax 3, yMax 2.
        rect.xMin = Mathf.Min(rect.xMin, min.x);
        rect.yMin = Mathf.Min(rect.yMin, min.y);
        rect.xMax = Mathf.Max(rect.xMax, max.x);
        rect.yMax = Mathf.Max(rect.yMax, max.y);
    }
    #endregion

    #region 图形求交
    /// <summary>
    /// 判定圆是否相交正方形相交
    /// </summary>
    /// <param name="radius">半径</param>
    /// <param name="halfLength">正方形边的一半长度</param>
    public static bool IsSquaredIntersectWithCircle(float circleCenterX, float circleCenterY, float radius,
        float squareCenterX, float squareCenterY, float halfLength)
    {
        // Works on absolute offsets from the square's center, folding the circle into one
        // quadrant: too far on either axis rejects, within halfLength on one axis accepts,
        // otherwise the corner decides. Example: circle at (3,3) radius 1.5, square at origin half
        // 2 gives corner offset (1,1), and 2 < 2.25 means true. Touching a corner exactly counts
        // as no intersection; touching an edge counts as one.
        float circleDistanceX = Mathf.Abs(circleCenterX - squareCenterX);
        float circleDistanceY = Mathf.Abs(circleCenterY - squareCenterY);
        if (circleDistanceX > (halfLength + radius) || circleDistanceY > (halfLength + radius))
            return false;
        else if (circleDistanceX <= halfLength || circleDistanceY <= halfLength)
            return true;
        else
        {
            Vector2 cornerPos = new Vector2(
                circleDistanceX - halfLength,
                circleDistanceY - halfLength);
            return cornerPos.sqrMagnitude < radius * radius;
        }
    }

    /// <summary>
    /// Real roots of a·x² + b·x + c: null for a negative discriminant, one element when it is
    /// exactly zero, else two, ascending when a is positive. Example: 1, -3, 2 give discriminant 1
    /// and roots [1, 2].
    /// </summary>
    public static float[] GetRoots(float a, float b, float c)
    {
        float[] result = null;
        float inRadicalNum = b * b - 4 * a * c;
        if (inRadicalNum > 0)
        {
            float sqrtNum = Mathf.Sqrt(inRadicalNum);
            result = new float[2];
            float denominator = 2 * a;
            result[0] = (-b - sqrtNum) / denominator;
            result[1] = (-b + sqrtNum) / denominator;
        }
        else if (inRadicalNum == 0)
        {
            result = new float[1];
            result[0] = -b / (2 * a);
        }
        return result;
    }

    public static float[] GetRoots(float[] abc)
    {
        // The array must hold exactly a, b and c; anything else logs an error and yields null.
        if (abc == null || abc.Length != 3)
        {
            Debug.LogError("abc==null||abc.Length!=3");
            return null;
        }
        return GetRoots(abc[0], abc[1], abc[2]);
    }

    public static bool IsPointInRect(Vector2 point, Vector2 center, float halfWidth, float halfHeight)
    {
        // Edges are inclusive: a point exactly on a side counts as inside.
        if (point.x < center.x - halfWidth || point.y < center.y - halfHeight || point.x > center.x + halfWidth || point.y > center.y + halfHeight)
            return false;
        return true;
    }

    #region 椭圆的扩展

    /// <summary>
    /// 获取椭圆某些角度的AABB包围盒，为了计算聚光灯最长射程的AABB盒
    /// </summary>
    private static Vector2[] GetOval4TipPoint(float[] oval)
    {
        // Finds where the ellipse reaches its extreme y and x. Each derivative quadratic yields
        // two coordinates on one axis, and the matching tangent line yields the other. Indexing
        // [1] relies on each quadratic having two real roots.
        Vector2[] rt = new Vector2[4];
        //求取y导数为0时，沿x轴方向的最大值所在的点
        float[] y0YrtQuataion = GetQuataionByDerivative(oval, DerivativeWay.Derivative_Y_0);

        //求取x导数为0时，沿y轴方向的最大值所在的点
        float[] x0YrtQuataion = GetQuataionByDerivative(oval, DerivativeWay.Derivative_X_0);

        // Roots of the first are x values of the top and bottom points; roots of the second are y
        // values of the left and right points.
        float[] x0YrtRoots = GetRoots(y0YrtQuataion);
        float[] y0XrtRoots = GetRoots(x0YrtQuataion);

        //此函数参数以椭圆上求得的x值带入，根据此函数，可知二次方程两解。返回指定点x处对应的椭圆曲线两个值中的一个；增根(指数大的项为正时解较大，否则较小)
        float maxY, minY, maxX, minX;

        //根据上面返回值可知minY<=maxY
        maxY = (-(2 * oval[0] * x0YrtRoots[0] + oval[3])) / oval[1];
        // Y values come from 2A·x + B·y + D = 0, where the x partial derivative vanishes; x values
        // below come from B·x + 2C·y + E = 0.
        minY = (-(2 * oval[0] * x0YrtRoots[1] + oval[3])) / oval[1];

        //根据上面返回值可知minX>=maxX
        maxX = (-(2 * oval[2] * y0XrtRoots[0] + oval[4])) / oval[1];
        minX = (-(2 * oval[2] * y0XrtRoots[1] + oval[4])) / oval[1];

        // Points are ordered by computed coordinate, since root order flips when a quadratic's
        // leading coefficient is negative: [0] larger y, [1] smaller y, [2] smaller x, [3] larger
        // x.
        if (maxY >= minY)
        {
            rt[0].Set(x0YrtRoots[0], maxY);
            rt[1].Set(x0YrtRoots[1], minY);
        }
        else
        {
            rt[1].Set(x0YrtRoots[0], maxY);
            rt[0].Set(x0YrtRoots[1], minY);
        }
        if (maxX <= minX)
        {
            rt[2].Set(maxX, y0XrtRoots[0]);
            rt[3].Set(minX, y0XrtRoots[1]);
        }
        else
        {
            rt[3].Set(maxX, y0XrtRoots[0]);
            rt[2].Set(minX, y0XrtRoots[1]);
        }
        return rt;
    }

    /// <summary>
    /// Substitutes y = -(2A·x + D)/B into the conic, leaving a quadratic in x returned as {x², x,
    /// constant}; B must be nonzero.
    /// </summary>
    private static float[] GetQuataionByDerivativeY_0(float A, float B, float C, float D, float E, float F)
    {
        float[] rt = new float[3];
        float bPow = B * B;
        float dPow = D * D;
        rt[0] = -A + 4 * C * A * A / bPow;
        rt[1] = 4 * C * A * D / bPow - 2 * A * E / B;
        rt[2] = C * dPow / bPow - E * D / B + F;
        return rt;
    }

    /// <summary>
    /// Mirror of the method above: substitutes x = -(2C·y + E)/B, giving a quadratic in y.
    /// </summary>
    private static float[] GetQuataionByDerivativeX_0(float A, float B, float C, float D, float E, float F)
    {
        float[] rt = new float[3];
        float bPow = B * B;
        float ePow = E * E;
        rt[0] = -C + 4 * A * C * C / bPow;
        rt[1] = 4 * A * C * E / bPow - 2 * C * D / B;
        rt[2] = A * ePow / bPow - D * E / B + F;
        return rt;
    }

    private static float[] GetQuataionByDerivative(float[] rtQuataion, DerivativeWay way)
    {
        if (rtQuataion == null || rtQuataion.Length != 6)
        {
            Debug.LogError("rtQuataion==null||rtQuataion.Length != 6 ");
            return null;
        }
        float[] rt = null;
        switch (way)
        {
            case DerivativeWay.Derivative_X_0:
                rt = GetQuataionByDerivativeX_0(rtQuataion[0], rtQuataion[1], rtQuataion[2], rtQuataion[3], rtQuataion[4], rtQuataion[5]);
                break;
            case DerivativeWay.Derivative_Y_0:
                rt = GetQuataionByDerivativeY_0(rtQuataion[0], rtQuataion[1], rtQuataion[2], rtQuataion[3], rtQuataion[4], rtQuataion[5]);
                break;
        }
        return rt;
    }

    private enum DerivativeWay
    {
        Derivative_X_0, Derivative_Y_0
    }

    /// <summary>
    /// 得到聚光灯射出的椭圆（射影平面上）的椭圆曲线方程,这个椭圆是沿世界空间Y轴方向看的，所以看到的长短轴长之比应该是sqrt(cot(angle/2))
    /// </summary>
    /// <param name="spotLight">聚光灯引用</param>
    /// <returns>返回椭圆标准方程转换成的一般方程形式的系数</returns>
    private static float[] GetOvalQuataion(Light spotLight)
    {
        //半径
        float radius = spotLight.range;

        //张角，这里用的角度制(Degree)
        float angle = spotLight.spotAngle;

        //用transform是因为light的transform的localEulerAngles总为0,y 轴最终为0
        Transform tran = spotLight.transform;

        //绕x轴旋转角（聚焦于y轴）
        float rt_X_Angle = tran.eulerAngles.x;

        //绕y轴旋转角（聚焦于x轴）
        float rt_Y_Angle = tran.eulerAngles.y;

        //半张角，弧度制
        float halfAngle = (angle / 2) * Mathf.Deg2Rad;

        //绕x轴的旋转角弧度
        float rt_X_AngleHuDu = rt_X_Angle * Mathf.Deg2Rad;

        //绕y轴的旋转角弧度
        float rt_Y_AngleHuDu = rt_Y_Angle * Mathf.Deg2Rad;

        //中间变量
        float middle = Mathf.Tan(halfAngle);

        //中间变量
        float middleCos = Mathf.Cos(rt_X_AngleHuDu);
        float middleSin = Mathf.Sin(rt_X_AngleHuDu);

        //中间变量
        float middleXcosYsin = Mathf.Cos(rt_Y_AngleHuDu);
        float middleXsinYsin = Mathf.Sin(rt_Y_AngleHuDu);

        // Product of sin and cos of yaw; the xy term vanishes when yaw is a multiple of 90.
        float middleXYMul = middleXcosYsin * middleXsinYsin;

        //方位底面圆的长半轴长
        float longRadius = middle * radius;

        //方位底面圆的短半轴长 =底面圆的半径*Sin（绕X轴旋转角）
        float shortRadius = longRadius * middleSin;

        //方位底面圆的长半轴长平方
        float longRadiusPow = longRadius * longRadius;

        //方位底面圆的短半轴长平方
        float shortRadiusPow = shortRadius * shortRadius;

        /*整理椭圆曲线方程为一般形式，得到x,y平方项，xy乘积项，Y项，X项，常数项 的系数声明相应常量*/

        float xyPow = (middleXcosYsin * middleXcosYsin) / longRadiusPow + (middleXsinYsin * middleXsinYsin) / shortRadiusPow;
        // These expand (p·u − d)²/s² + (p·v)²/l² = 1 with u = (sin yaw, cos yaw), v = (cos yaw,
        // −sin yaw), d = range·cos pitch: an ellipse centered d along the horizontal facing, short
        // radius s along it, long radius l across. Example: range 10, spot angle 60, pitch 30 give
        // l ≈ 5.77, s ≈ 2.89, d ≈ 8.66.
        float xyMul = 2 * middleXYMul * (1 / shortRadiusPow - 1 / longRadiusPow);
        float yPow = (middleXsinYsin * middleXsinYsin) / longRadiusPow + (middleXcosYsin * middleXcosYsin) / shortRadiusPow;
        float x = -2 * middleCos * radius / shortRadiusPow * middleXsinYsin;
        float y = -2 * middleCos * radius / shortRadiusPow * middleXcosYsin;
        float constNum = (middleCos * middleCos) * (radius * radius) / shortRadiusPow - 1;

        return new float[] { xyPow, xyMul, yPow, x, y, constNum };       
    }

    /// <summary>
    /// 获得聚光灯的XZ平面椭圆圆主任意方向上轴长的端点的带包围盒
    /// </summary>
    private static Bounds GetSpotLightOvalAABB(Light spotlight)
    {
        // Rotations with rounded angles at multiples of 90 take the closed form; the conic path
        // divides by B and the short radius, which are zero there.
        Bounds rt;
        if (TryGetExtremeAngleBounds(spotlight, out rt))
            return rt;
        float[] quataions = GetOvalQuataion(spotlight);
        Vector2[] tipPoints = GetOval4TipPoint(quataions);
        Vector3 center, size;
        // Tips [2] and [3] bound x; [0] and [1] bound the ellipse's second coordinate, which
        // becomes world z. Adding the light position places the flat box at the light's height.
        size.x = tipPoints[3].x - tipPoints[2].x;
        center.x = (tipPoints[3].x + tipPoints[2].x) / 2;
        size.y = 0;
        center.y = 0;
        size.z = tipPoints[0].y - tipPoints[1].y;
        center.z = (tipPoints[0].y + tipPoints[1].y) / 2;
        rt = new Bounds(center + spotlight.transform.position, size);
        rt.center = center + spotlight.transform.position;
        return rt;
    }

    /// <summary>
    /// 聚光灯旋转角为90度整数倍时直接求出XZ平面上的包围盒
    /// </summary>
    /// <param name="spotLight">聚光灯引用</param>
    /// <param name="rt">求得的包围盒</param>
    /// <returns>是否为可直接计算的角度</returns>
    private static bool TryGetExtremeAngleBounds(Light spotLight, out Bounds rt)
    {
        // eulerAngles lie in [0, 360), so a rounded multiple of 90 is one of 0, 90, 180, 270 or
        // 360.
        rt = new Bounds();
        Transform tran = spotLight.transform;
        int rtXAngle = Mathf.RoundToInt(tran.eulerAngles.x);
        int rtYAngle = Mathf.RoundToInt(tran.eulerAngles.y);
        Vector3 lightPos = spotLight.transform.position;
        if (rtXAngle % 90 == 0)
        {
            float radius = spotLight.range;
            float halfAngle = spotLight.spotAngle / 2 * Mathf.Deg2Rad;
            float bottomRadius = Mathf.Tan(halfAngle) * radius;
            // Pitch 90 or 270: a square of side 2·range·tan(half angle) centered under the light
            // at y 0.
            if ((rtXAngle / 90) % 2 == 1)
            {
                //垂直照射，底面为圆
                lightPos.y = 0;
                rt.center = lightPos;
                Vector3 size = Vector3.one * bottomRadius * 2;
                size.y = 0;
                rt.size = size;
            }
            else
            {
                // Level light: the bottom radius is split between x and z by yaw, and the center
                // lies range ahead along (sin yaw, 0, cos yaw) at the light's height.
                float rtYAngleHuDu = rtYAngle * Mathf.Deg2Rad;
                float yCos = Mathf.Cos(rtYAngleHuDu);
                float ySin = Mathf.Sin(rtYAngleHuDu);
                Vector3 extents = new Vector3(Mathf.Abs(yCos) * bottomRadius, 0, Mathf.Abs(ySin) * bottomRadius);
                Vector3 offset = new Vector3(ySin * radius, 0, yCos * radius);
                rt.center = lightPos + offset;
                rt.extents = extents;
            }
            return true;
        }
        if (rtYAngle % 90 == 0)
        {
            float radius = spotLight.range;
            float rtXAngleHuDu = rtXAngle * Mathf.Deg2Rad;
            float xSin = Mathf.Sin(rtXAngleHuDu);
            float xCos = Mathf.Cos(rtXAngleHuDu);
            float halfAngle = spotLight.spotAngle / 2 * Mathf.Deg2Rad;
            float longRadius = Mathf.Tan(halfAngle) * radius;
            float shortRadius = longRadius * xSin;
            Vector3 direction = Vector3.forward;
            float distance = xCos * radius;
            Vector3 extents = new Vector3(longRadius, 0, shortRadius);
            // Axis-aligned ellipse. Example: range 10, spot angle 60, pitch 30, yaw 0 give a
            // center 8.66 ahead on +z with extents (5.77, 0, 2.89); yaw 90 uses +x and swaps the x
            // and z extents.
            if ((rtYAngle / 90) % 2 == 1)
            {
                direction = Vector3.right;
                extents = new Vector3(shortRadius, 0, longRadius);
            }
            // Integer division already floors; yaw 180 or 270 gives an odd count and flips
            // direction, while 360 counts 2.
            int halfTurns = Mathf.FloorToInt(rtYAngle / 180);
            if (halfTurns % 2 == 1)
            {
                direction *= -1;
            }
            rt.center = direction * distance + lightPos;
            rt.extents = extents;
            return true;
        }
        return false;
    }

    #endregion

    /// <summary>
    /// 获得聚光灯的AABB圆盘
    /// </summary>
    /// <param name="spotlight">聚光灯引用</param>
    /// <returns>AABB圆盘</returns>
    public static Bounds GetSpotLightAABB(Light spotlight)
    {
        // Extends the footprint to the point under the light at y 0; with the example footprint
        // spanning z 5.77 to 11.55, a light at the origin pulls the minimum z to 0.
        Bounds rt = GetSpotLightOvalAABB(spotlight);
        Vector3 spotLightPos = spotlight.transform.position;
        spotLightPos.y = 0;
        rt.Encapsulate(spotLightPos);
        return rt;
    }
    #endregion

    /// <summary>
    /// 将局部空间包围盒按Transform变换为世界空间AABB
    /// </summary>
    /// <param name="localBounds">局部空间包围盒</param>
    /// <param name="transform">变换</param>
    /// <returns>世界空间AABB</returns>
    public static Bounds GetTransformedAABB(Bounds localBounds, Transform transform)
    {
        // Starts from the translation and, per world axis, adds each matrix entry times whichever
        // local bound gives the smaller or larger product, bounding all eight transformed corners.
        // Example: scale −2 on x maps local x bounds [1, 3] to [−6, −2] before translation.
        Matrix4x4 matrix = transform.localToWorldMatrix;
        Vector3 min = transform.position;
        Vector3 max = min;
        Vector3 localMin = localBounds.min;
        Vector3 localMax = localBounds.max;
        for (int row = 0; row < 3; row++)
        {
            for (int col = 0; col < 3; col++)
            {
                float element = matrix[row, col];
                if (element > 0)
                {
                    min[row] += element * localMin[col];
                    max[row] += element * localMax[col];
                }
                else
                {
                    min[row] += element * localMax[col];
                    max[row] += element * localMin[col];
                }
            }
        }
        localBounds.min = min;
        localBounds.max = max;
        return localBounds;
    }

}
