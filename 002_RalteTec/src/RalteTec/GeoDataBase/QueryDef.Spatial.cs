/*
 * Sets a query's spatial condition: SetNear turns a point into a rectangle and passes it to
 * SetRect in intersect mode, while SetSpatial hands any geometry to the native query definition.
 */
using System;

using RalteTec.GeoObjects.Geometry;
namespace RalteTec.GeoDataBase
{
    public partial class QueryDef
    {
        /// <summary>
        /// 设置点附近的查询范围：以点为中心、X方向和Y方向各延伸给定距离的矩形（相交）
        /// </summary>
        /// <param name="dot">中心点</param>
        /// <param name="dx">X方向距离</param>
        /// <param name="dy">Y方向距离</param>
        /// <returns></returns>
        public bool SetNear(Dot dot, double dx, double dy)
        {
            if (dot == null)
                return false;
            // Math.Abs makes a negative distance act as positive, so dot (10,5) with dx=-2, dy=3
            // gives corners (8,2) and (12,8).
            Rect rc = new Rect(dot.X - Math.Abs(dx), dot.Y - Math.Abs(dy), dot.X + Math.Abs(dx), dot.Y + Math.Abs(dy));
            return SetRect(rc, SpaQueryMode.Intersect);
        }

        /// <summary>
        /// 设置查询的空间几何条件和查询模式
        /// </summary>
        /// <param name="geom">空间几何</param>
        /// <param name="mode">查询模式</param>
        /// <returns></returns>
        public unsafe bool SetSpatial(IGeometry geom, SpaQueryMode mode)
        {
            if (geom == null || (CGisQueryDef*)m_native == null)
                return false;
            // A native result above zero counts as success.
            return Module1.QueryDef_SetSpatial(m_native, (CGeomBase*)geom.Handle.ToPointer(), (uint)mode) > 0;
        }
    }
}
