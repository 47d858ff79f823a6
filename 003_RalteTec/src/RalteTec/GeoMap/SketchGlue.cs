/*
 * Adds node creation and removal to the sketch list wrapper, plus plane geometry helpers that fit
 * a circle to three points. CreateNode wraps the native node, finds its index and raises the
 * creation event with it. DeleteNode turns a node into its index and hands off to the index
 * overload. CalArcParam finds the circle through three points and the arc's angles and turn
 * direction using Angle2PI. CalInscribeCircleParam finds the incircle from side lengths got from
 * DistanceOf2Dots. Both geometry methods return false for null or collinear points.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    public unsafe partial class GisSketchList
    {
        /// <summary>
        /// 在序列中新建一个指定类型的节点
        /// </summary>
        /// <param name="type">节点类型</param>
        /// <returns>新节点；没有序列时为null</returns>
        public SketchNode CreateNode(NodeType type)
        {
            // With no native list, nothing is created and no event is raised.
            if ((CGGisSketchList*)m_native == null)
                return null;
            CGSketchNode* pNode = Module1.CGGisSketchList_CreateNode(m_native, (global::NodeType)type);
            if (pNode == null)
                return null;
            SketchNode node = new SketchNode(new IntPtr(pNode));
            // Raised after the node exists, with its index in the list.
            SketchEventArgs args = new SketchEventArgs(GetNodeIndex(node), true);
            raise_CreateSketchNode(this, args);
            return node;
        }

        /// <summary>
        /// 从序列中删除一个节点（节点本身不会从内存中删掉）
        /// </summary>
        /// <param name="node">要删除的节点</param>
        /// <returns>删除结果</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool DeleteNode(SketchNode node)
        {
            if (node == null || node.Handle == IntPtr.Zero)
                return false;
            // The node is turned into its position, and the index overload does the removal.
            return DeleteNode(GetNodeIndex(node));
        }
    }
}

namespace RalteTec.GeoMap.EditUtility
{
    public partial class GisMath
    {
        /// <summary>
        /// 求过三点的圆弧参数：圆心、起始角、终止角（弧度，0..2PI）、半径和方向
        /// </summary>
        /// <returns>三点共线或重合时为false</returns>
        public static bool CalArcParam(Dot begin, Dot mid, Dot end, out Dot center, out double beginAng, out double endAng, out double radius, out bool clockwise)
        {
            // Outputs are reset first, so every false return leaves center null and the numbers
            // zero.
            center = null;
            beginAng = endAng = radius = 0;
            clockwise = false;
            if (begin == null || mid == null || end == null)
                return false;
            double ax = begin.X, ay = begin.Y, bx = mid.X, by = mid.Y, cx = end.X, cy = end.Y;
            // d is twice the signed triangle area; for (0,0),(1,1),(2,0) it is -4, so that arc
            // turns clockwise.
            double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
            // A d near zero means the points are collinear or coincident, so no finite circle
            // exists.
            if (Math.Abs(d) < 1e-12)
                return false;
            double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by, c2 = cx * cx + cy * cy;
            // For the same points: a2=0, b2=2, c2=4, ux=-4/-4=1 and uy=0, so the centre is (1,0)
            // and the radius is 1.
            double ux = (a2 * (by - cy) + b2 * (cy - ay) + c2 * (ay - by)) / d;
            double uy = (a2 * (cx - bx) + b2 * (ax - cx) + c2 * (bx - ax)) / d;
            center = new Dot(ux, uy);
            radius = Math.Sqrt((ax - ux) * (ax - ux) + (ay - uy) * (ay - uy));
            // Angles are measured from the centre; in the example the begin angle is PI and the
            // end angle is 0.
            beginAng = Angle2PI(ux, uy, ax, ay);
            endAng = Angle2PI(ux, uy, cx, cy);
            // d has the sign of the turn begin -> mid -> end: negative turns clockwise.
            clockwise = d < 0;
            return true;
        }

        /// <summary>
        /// 求三点所成三角形的内切圆圆心和半径
        /// </summary>
        /// <returns>三点共线或重合时为false</returns>
        public static bool CalInscribeCircleParam(Dot dot1, Dot dot2, Dot dot3, out Dot center, out double radius)
        {
            center = null;
            radius = 0;
            if (dot1 == null || dot2 == null || dot3 == null)
                return false;
            // Each vertex is weighted by the length of the side facing it.
            double a = DistanceOf2Dots(dot2, dot3), b = DistanceOf2Dots(dot1, dot3), c = DistanceOf2Dots(dot1, dot2);
            double perimeter = a + b + c;
            // Twice the area, from a cross product; the inradius is then 2A/P. For
            // (0,0),(4,0),(0,3): a=5, b=3, c=4, P=12, area2=12, so r=1 and the centre is (1,1).
            double area2 = Math.Abs((dot2.X - dot1.X) * (dot3.Y - dot1.Y) - (dot3.X - dot1.X) * (dot2.Y - dot1.Y));
            if (perimeter <= 0 || area2 < 1e-12)
                return false;
            center = new Dot((a * dot1.X + b * dot2.X + c * dot3.X) / perimeter, (a * dot1.Y + b * dot2.Y + c * dot3.Y) / perimeter);
            radius = area2 / perimeter;
            return true;
        }

        private static double DistanceOf2Dots(Dot d1, Dot d2)
        {
            return Math.Sqrt((d1.X - d2.X) * (d1.X - d2.X) + (d1.Y - d2.Y) * (d1.Y - d2.Y));
        }

        private static double Angle2PI(double x0, double y0, double x1, double y1)
        {
            double ang = Math.Atan2(y1 - y0, x1 - x0);
            // Atan2 gives -PI..PI; negative angles are shifted by 2PI, so -PI/2 becomes 3PI/2.
            return ang < 0 ? ang + 2 * Math.PI : ang;
        }
    }
}
