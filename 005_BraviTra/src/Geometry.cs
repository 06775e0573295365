/*
 * Runs ray–triangle tests in double precision on OpenTK Vector3d. geo_TriangleLineIntersecPoint
 * gets the triangle's unit normal from geo_PlaneNormal and intersects the ray with that plane.
 * geo_PointInTriangle then decides whether a point in that plane lies strictly inside the
 * triangle. Scratch values live in instance fields that each call overwrites, so one instance
 * should not serve simultaneous calls. geo_VectorAngle gives the angle between two segments in
 * radians.
 */
using System;

using System.Windows.Forms;
using System.Drawing.Drawing2D;

using OpenTK;

namespace BraviTra
{
    class Geometry
    {
        /// <summary>
        /// Scratch storage shared by the intersection and normal methods; no value in it carries
        /// meaning between calls.
        /// </summary>
        private Vector3d v1Temp, v2Temp;
        private Vector3d triNormal;
        private double dotValue;
        private double factor;

        /// <summary>
        /// 三角網格與射線做相交測試
        /// </summary>
        public void geo_TriangleLineIntersecPoint(ref Vector3d lineV, /* 射線向量 */
                                                  ref Vector3d lineP, /* 射線起點 */
                                                   ref Vector3d triP1, /* 三角網格點一 */
                                                   ref Vector3d triP2, /* 三角網格點二 */
                                                   ref Vector3d triP3, /* 三角網格點三 */
                                                   out Vector3d intersectionP /* 交點 */)
        {
            // 先將射線向量單位化
            lineV.Normalize();

            // 取得三角網格的法向量
            geo_PlaneNormal(triP1, triP2, triP3, out triNormal);

            // 射線向量點乘三角網格法向量
            Vector3d.Dot(ref triNormal, ref lineV, out dotValue);

            // 射線與網格面平行、射線跟法向量夾角=90。
            if (dotValue == 0)
            {
                // 無交點
                intersectionP = new Vector3d(0, 0, 0);
                // Parallel rays return the origin. Note that lineV has already been normalised in
                // place, and the caller sees that change through ref.
                return;
            }

            // 求交點
            factor = (((triP1.X - lineP.X) * triNormal.X) +
                      ((triP1.Y - lineP.Y) * triNormal.Y) +
                      ((triP1.Z - lineP.Z) * triNormal.Z)) / dotValue;

            // factor is the signed distance along unit lineV. Example: lineP=(0,0,5),
            // lineV=(0,0,-1) and the triangle (0,0,0),(1,0,0),(0,1,0) give normal (0,0,1), dot −1,
            // factor 5 and point (0,0,0). Only the plane is hit here; whether the point lies
            // inside the triangle needs geo_PointInTriangle.
            intersectionP = new Vector3d(lineP + (lineV * factor));
        }

        /// <summary>
        /// 取得三角網格的法向量
        /// </summary>
        public void geo_PlaneNormal(Vector3d p1, Vector3d p2, Vector3d p3, out Vector3d n)
        {
            // 求得線段向量
            v1Temp = p1 - p2;
            // Vectors point away from p2. Crossing (p3−p2) × (p1−p2) gives the normal's side from
            // the winding order. Collinear points give a zero vector, and Normalize turns that
            // into NaN components.
            v2Temp = p3 - p2;
            // 叉積
            Vector3d.Cross(ref v2Temp, ref v1Temp, out n);
            // 單位化向量
            n.Normalize();
        }

        /// <summary>
        /// 判斷某一點是否在三角網格內
        /// </summary>
        public bool geo_PointInTriangle(Vector3d p1, Vector3d p2, Vector3d p3, Vector3d pI)
        {
            // 測試向量
            Vector3d ppCross1, ppCross2, ppCross3;
            // For each edge the cross product with the vector from its start to pI points one way
            // when pI lies to the left of that edge and the opposite way when it lies to the
            // right.
            Vector3d ppPoint12, ppPoint2I, ppPoint23, ppPoint3I, ppPoint31, ppPoint1I;
            ppPoint12 = p2 - p1;
            ppPoint2I = pI - p1;
            ppPoint23 = p3 - p2;
            ppPoint3I = pI - p2;
            ppPoint31 = p1 - p3;
            ppPoint1I = pI - p3;
            // 測試向量的叉積
            Vector3d.Cross(ref ppPoint2I, ref ppPoint12, out ppCross1);
            // Each pairwise dot is positive only when all three cross products face the same way,
            // meaning pI is on the same side of every edge.
            Vector3d.Cross(ref ppPoint3I, ref ppPoint23, out ppCross2);
            Vector3d.Cross(ref ppPoint1I, ref ppPoint31, out ppCross3);
            // 測試向量的點乘
            double ppCvalue1, ppCvalue2, ppCvalue3;
            Vector3d.Dot(ref ppCross1, ref ppCross2, out ppCvalue1);
            Vector3d.Dot(ref ppCross2, ref ppCross3, out ppCvalue2);
            Vector3d.Dot(ref ppCross3, ref ppCross1, out ppCvalue3);

            // 如果等於0則點在三角網格邊上
            // 否則點在三角網格內

            if (ppCvalue1 > 0 && ppCvalue2 > 0 && ppCvalue3 > 0)
            {
                // Strict inequality rejects points on an edge or vertex, where a cross product is
                // zero. Example: pI=(0.25,0.25,0) in the triangle above gives crosses with z of
                // -0.25, -0.5 and -0.25, so every dot is positive and the point is inside.
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 求兩個向量之間的夾角
        /// </summary>
        public double geo_VectorAngle(Vector3d v1P1, Vector3d v1P2, Vector3d v2P1, Vector3d v2P2)
        {
            // 取得向量
            Vector3d v1 = v1P2 - v1P1;
            // Each vector runs from its first point to its second, and the result lies between 0
            // and π. Segments along (1,0,0) and (0,1,0) give π/2.
            Vector3d v2 = v2P2 - v2P1;

            // 單位化
            v1.Normalize();
            v2.Normalize();

            // 點成
            double dot;
            // After normalising, the dot product equals the cosine of the angle, so Acos recovers
            // the angle directly.
            Vector3d.Dot(ref v1, ref v2, out dot);

            // 求夾角; rounding can put the dot of two parallel unit vectors just past 1 or -1
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, dot)));
        }

    }
}
