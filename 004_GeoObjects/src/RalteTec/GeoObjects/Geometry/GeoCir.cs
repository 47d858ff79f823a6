/*
 * Wraps a circle whose data lives in a native CAnyLine block owned through m_native, and exposes
 * it as a line geometry. Nearly every member casts m_native to CAnyLine* or CGeomBase*, returns
 * null, false or a default when that pointer is null, and otherwise forwards to a Module1 routine.
 * The spatial predicates turn the other geometry into a CGeomBase* with gm_GetGeomBase and report
 * true only when the native result is exactly 1. The transforms (TransSRS, Mirror, Offset, Resize,
 * Rotate) pass GeometryType.Cir so the native side builds a circle result. Circle values are read
 * and written directly at fixed byte offsets in the native block: the embedded point line starts
 * at 8, the center X and Y sit at 48 and 56, and the radius at 64. The constructor allocates the
 * block and Dispose releases it, so the instance owns that memory for its whole life.
 */
using RalteTec.GeoObjects.SpatialRef;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry
{
    #region GeoCir

    /// <summary>
    /// 圆的几何类。
    /// </summary>
    public partial class GeoCir : IGeoLine, IGeometryExp, IDisposable
    {
        /// <summary>
        ///  作用空间：底层空间 
        /// GeoCir 的非托管句柄。
        /// </summary>
        private readonly NativeLineHandle m_native;

        #region 释放资源
        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseResources()
        {
        }
        /// <summary>
        ///  释放非托管资源，可由其父对象释放。
        /// </summary>
        protected virtual void Dispose(Boolean bInvoke)
        {
            // Only the public Dispose() passes true; with false nothing at all is released,
            // because both the managed and the native steps sit inside this branch.
            if (bInvoke)
            {
                // The finally block makes the native handle's Dispose run even if ReleaseResources
                // throws, so the unmanaged block is freed on either path.
                try
                {
                    //释放托管资源
                    ReleaseResources();
                }
                finally
                {
                    // 释放非托管资源
                    ((IDisposable)m_native).Dispose();
                }
            }
        }
        #endregion 释放资源

        #region IGeometry 成员
        /// <summary>
        /// 空间：底层空间
        /// 获取 GeoCir 的非托管句柄。
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            // Clone relies on this getter: it reads the Handle of a freshly built GeoCir to get
            // the destination pointer for CopyAnyLine.
            get
            {
                // Converts the handle to a raw CAnyLine* and wraps it in an IntPtr; the pointer
                // refers to memory this instance frees in Dispose, so it should not be kept past
                // the owner's disposal.
                return new IntPtr((void*)(CAnyLine*)m_native);
            }
        }

        /// <summary>
        /// 空间：托管空间
        /// 返回此几何对象的类型
        /// </summary>
        public virtual GeometryType Type
        {
            get
            {

                // The same GeometryType.Cir value is passed to gml_TransSRS, gml_Mirror,
                // gml_Offset, gml_Resize and gml_Rotate so they produce a circle result.
                GeometryType type = GeometryType.Cir;
                return type;
            }
        }

        /// <summary>
        /// 空间：托管空间
        /// 坐标转换（除当前被转换的Cir外，其他都是0）
        /// </summary>
        /// <param name="srsSref">源空间坐标系统</param>
        /// <param name="desSref">目标空间坐标系统</param>
        /// <param name="param">空间坐标转换参数</param>
        /// <returns>投影过后的Cir（除当前被转换的Cir外，其他都是0）</returns>
        public virtual unsafe IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param)
        {
            //获取当前对象的内部指针，如果为null那么返回null
            if ((CAnyLine*)m_native == null || srsSref == null || desSref == null)
                return null;
            //申明返回的几何对象
            IGeometry geoCir0 = null;
            //调用方法，传入坐标系转换参数ElpTransParam
            Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, param, GeometryType.Cir, ref geoCir0);
            //返回transSRS值
            return geoCir0;
        }

        /// <summary>
        /// 空间：托管空间
        /// 坐标转换（除当前被转换的Cir外，其他都是0）
        /// </summary>
        /// <param name="srsSref">源空间坐标系统</param>
        /// <param name="desSref">目标空间坐标系统</param>
        /// <returns>投影过后的Cir（除当前被转换的Cir外，其他都是0）</returns>
        public virtual unsafe IGeometry TransSRS(SRefData srsSref, SRefData desSref)
        {
            //获取当前对象的内部指针，如果为null那么返回null
            if ((CAnyLine*)m_native == null || srsSref == null || desSref == null)
                return null;
            //申明返回的几何对象
            IGeometry geoCir0 = null;
            //调用方法，不用带转换参数
            Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, GeometryType.Cir, ref geoCir0);
            //返回transSRS值
            return geoCir0;
        }

        /// <summary>
        /// 空间：底层空间
        /// 求边界。
        /// </summary>
        /// <returns>返回边界几何图形</returns>
        public virtual unsafe IGeometry Boundary()
        {
            //获取当前对象的内部指针，如果为null那么返回null
            if ((CAnyLine*)m_native == null)
                return null;
            //申明返回的几何对象
            IGeometry geo = null;
            //调用方法求边界gm_GetBoundary
            //参数:m_native本身，图形边界
            Module1.gm_GetBoundary((CGeomBase*)(CAnyLine*)m_native, ref geo);
            //返回Boundary值
            return geo;
        }
        /// <summary>
        /// 空间：托管空间
        /// 缓冲区分析拷贝返回
        /// </summary>
        /// <param name="lDis">左偏移</param>
        /// <param name="rDis">右偏移</param>
        /// <param name="endCapStyle">端点样式</param>
        /// <returns></returns>
        public virtual unsafe IGeometry Buffer
            (double lDis, double rDis, int endCapStyle)
        {
            //获取当前对象的内部指针，如果为null那么返回null
            if ((CAnyLine*)m_native == null)
                return null;
            //申明返回的几何对象
            IGeometry geo = null;
            // gm_Buffer writes its result into a GeoPolygon by reference; that polygon is then
            // widened to IGeometry, so a null from the native call comes back as null.
            GeoPolygon geoPol = null;
            //调用方法求Buffer值gm_Buffer，同下
            Module1.gm_Buffer((CGeomBase*)(CAnyLine*)m_native, lDis, rDis, (short)endCapStyle, ref geoPol);
            // The cast is only a widening to the interface and adds no conversion; the returned
            // object is the polygon built by gm_Buffer.
            geo = (IGeometry)geoPol;
            //返回Buffer值
            return geo;
        }
        /// <summary>
        /// 空间：托管空间
        /// 缓冲区分析拷贝返回
        /// </summary>
        /// <param name="lDis">左偏移</param>
        /// <param name="rDis">右偏移</param>
        /// <returns></returns>
        public virtual unsafe IGeometry Buffer(double lDis, double rDis)
        {
            //获取当前对象的内部指针，如果为null那么返回null
            if ((CAnyLine*)m_native == null)
                return null;
            //申明返回的几何对象
            IGeometry geo = null;
            // Same flow as the three-argument overload, with the end-cap style fixed at 0; in the
            // other overload the int style is cast to short, so values outside the short range are
            // truncated before reaching gm_Buffer.
            GeoPolygon geoPol = null;
            //调用方法求Buffer值gm_Buffer，同下
            Module1.gm_Buffer((CGeomBase*)(CAnyLine*)m_native, lDis, rDis, 0, ref geoPol);
            geo = (IGeometry)geoPol;
            //返回Buffer值
            return geo;
        }

        /// <summary>
        /// 空间：底层空间
        /// 确定此几何对象是否和指定的几何对象在空间上相交，
        /// 并且几何对象内部是否与指定几何对象内部相交
        /// （这里左边指几何对象内部，右边指指定的几何对象内部）。
        /// </summary>
        /// <param name="geom">指定的几何对象</param>
        /// <param name="tolerance">容限</param>
        /// <returns>如果此几何对象包含指定的几何对象，
        /// 则返回 true，否则返回 false</returns>
        public virtual unsafe bool Contains(IGeometry geom, double tolerance)
        {
            //获取当前对象的内部指针，如果为null那么返回false
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            //整型用来接收_IsContains2函数的返回值
            int ret = 0;
            //传入指定的几何对象获取其CGeomBase指针
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            //调用_IsContains2函数传入自身几何对象和转换后的几何对象和容限来进行判断
            ret = Module1._IsContains2((CGeomBase*)(CAnyLine*)m_native, geomBase, tolerance);
            //等于1返回真否则返回假
            if (ret == 1)
            {
                // Only a result of exactly 1 counts as containment; 0 and any other value the
                // native call returns fall to false.
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 空间：底层空间
        /// 确定此几何对象是否和指定的几何对象在空间上相交，
        /// 并且几何对象内部是否与指定几何对象内部相交
        /// （这里左边指几何对象内部，右边指指定的几何对象内部）。
        /// </summary>
        /// <param name="geom">指定的几何对象</param>
        /// <returns>如果此几何对象包含指定的几何对象，
        /// 则返回 true，否则返回 false</returns>
        public virtual unsafe bool Contains(IGeometry geom)
        {
            // Same flow as the tolerance overload but calls _IsContains, which takes no tolerance
            // argument.
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // The current circle is passed as the first operand, so the question asked is whether
            // this circle contains geom, not the reverse.
            ret = Module1._IsContains((CGeomBase*)(CAnyLine*)m_native, geomBase);
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：底层空间
        /// 获取此几何对象的凸包。
        /// </summary>
        /// <returns>此几何对象的凸包</returns>
        public virtual unsafe IGeometry ConvexHull()
        {
            //获取当前对象的内部指针，如果为null那么返回null
            if ((CAnyLine*)m_native == null)
                return null;
            // gm_ConvexHull fills a GeoPolygon by reference; if it leaves it null, null is
            // returned through the IGeometry result.
            GeoPolygon retGeoPolygon = null;
            IGeometry geo = null;
            Module1.gm_ConvexHull((CGeomBase*)(CAnyLine*)m_native, ref retGeoPolygon);
            geo = retGeoPolygon;
            return geo;
        }

        /// <summary>
        /// 空间：底层空间
        /// 确定此几何体内部是否与指定的几何体内部相交
        /// </summary>
        /// <param name="geom">指定的几何体</param>
        /// <param name="tolerance">容限</param>
        /// <returns>如果此几何体内部与指定的几何体内部相交，
        /// 则返回 true，否则返回 false。</returns>
        public virtual unsafe bool Crosses(IGeometry geom, double tolerance)
        {
            // A null geom or null native pointer returns false before gm_GetGeomBase is reached,
            // so the native predicate is never called with a missing operand.
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // The tolerance is forwarded unchanged to _IsCrosses2; only a result of 1 yields true.
            ret = Module1._IsCrosses2((CGeomBase*)(CAnyLine*)m_native, geomBase, tolerance);
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：底层空间
        /// 确定此几何体内部是否与指定的几何体内部相交
        /// </summary>
        /// <param name="geom">指定的几何体</param>
        /// <returns>如果此几何体内部与指定的几何体内部相交，
        /// 则返回 true，否则返回 false。</returns>
        public virtual unsafe bool Crosses(IGeometry geom)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // Tolerance-free variant; otherwise identical to the overload above.
            ret = Module1._IsCrosses((CGeomBase*)(CAnyLine*)m_native, geomBase);
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：托管空间
        /// 求解两几何对象的差值
        /// </summary>
        /// <param name="geom">指定的几何对象</param>
        /// <returns>表示两几何对象的差值的几何对象</returns>
        public virtual unsafe IGeometry Difference(IGeometry geom)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return null;
            // gm_SpaOprator takes the other geometry as IGeometry rather than as a CGeomBase*, and
            // picks the operation by its first argument: this method passes 1, Intersection passes
            // 2, Union 3 and SymmetricDifference 4.
            IGeometry returngeom = null;
            //差运算
            Module1.gm_SpaOprator(1, (CGeomBase*)(CAnyLine*)m_native, geom, ref returngeom);
            return returngeom;
        }
        /// <summary>
        /// 空间：底层空间
        /// 获取此几何对象与指定的几何对象是否是无关的。
        /// </summary>
        /// <param name="geom">接收检查的 Geometry 类</param>
        /// <param name="tolerance">容限</param>
        /// <returns>如果两个几何对象是无关的，则返回 true;否则返回 false</returns>
        public virtual unsafe bool Disjoint(IGeometry geom, double tolerance)
        {
            // A null geom returns false here, and Intersects also returns false for null, so
            // neither predicate holds for a missing argument.
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // _IsDisjoint2 is the same native test that Intersects(geom, tolerance) inverts; here
            // a result of 1 means disjoint.
            ret = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)m_native, geomBase, tolerance);
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：底层空间
        /// 获取此几何对象与指定的几何对象是否是无关的。
        /// </summary>
        /// <param name="geom">接收检查的 Geometry 类</param>
        /// <returns>如果两个几何对象是无关的，则返回 true;否则返回 false</returns>
        public virtual unsafe bool Disjoint(IGeometry geom)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // The tolerance-free disjoint test; Intersects(geom) reuses this same call and reads
            // its result the other way round.
            ret = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)m_native, geomBase);
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：底层空间
        /// 判定指定的几何对象在指定的偏差容差范围内是否和此几何对象完全相等。
        /// </summary>
        /// <param name="geom">指定的几何对象</param>
        /// <param name="tolerance">容限</param>
        /// <returns>如果 tolerance 参数为 0.0，则在几何对象的一个或多个部分不同的情况下
        /// 该方法返回 false（即样本 Z 值之间的差异将会导致方法返回 false）。
        /// 否则，可以容忍；若在指定的偏差容差范围内指定的几何对象和此几何对象完全相等，
        /// 则该方法返回 true；否则，返回 false。</returns>
        public virtual unsafe bool Equals(IGeometry geom, double tolerance)
        {
            //获取当前对象的内部指针，如果为null那么返回false
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            //整型用来接收_IsEquals2函数的返回值
            int ret = 0;
            //传入指定的几何对象获取其CGeomBase指针
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            //调用_IsEquals2函数传入自身几何对象和转换后的几何对象和容限来进行判断
            ret = Module1._IsEquals2((CGeomBase*)(CAnyLine*)m_native, geomBase, tolerance);
            //等于1返回真否则返回假
            if (ret == 1)
            {
                // Only a result of exactly 1 from _IsEquals2 counts as equal within the tolerance;
                // every other value returns false.
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 空间：托管空间
        /// 判定指定的几何对象是否和此几何对象完全相等。
        /// </summary>
        /// <param name="geom">指定的几何对象</param>
        /// <returns>若指定的几何对象和此几何对象完全相等，
        /// 则该方法返回 true；否则，返回 false。</returns>
        public virtual unsafe bool Equals(IGeometry geom)
        {
            //获取当前对象的内部指针，如果为null那么返回false
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            //整型用来接收_IsEquals函数的返回值
            int ret = 0;
            //传入指定的几何对象获取其CGeomBase指针
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            //调用_IsEquals函数传入自身几何对象和转换后的几何对象来进行判断
            ret = Module1._IsEquals((CGeomBase*)(CAnyLine*)m_native, geomBase);
            //等于1返回真否则返回假
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：底层空间
        /// 交运算，以两个被操作的空间对象的空间共同部分参与计算。
        /// </summary>
        /// <param name="geom">与此几何对象相交的指定的几何对象</param>
        /// <returns>返回两个几何对象的交集，否则返回null</returns>
        public virtual unsafe IGeometry Intersection(IGeometry geom)
        {
            //获取当前对象的内部指针，如果为null或者指定几何对象为null那么返回null
            if ((CAnyLine*)m_native == null || geom == null)
                return null;
            //申明返回的几何对象
            IGeometry geo = null;
            //调用方法gm_SpaOprator求两几何对象的交集
            Module1.gm_SpaOprator(2, (CGeomBase*)(CAnyLine*)m_native, geom, ref geo);
            //返回交集
            return geo;
        }
        /// <summary>
        /// 空间：底层空间
        /// 返回一个布尔值，该值指示此几何对象是否和第二个几何对象相交（包括「第一个几何对象位于第二个几何对象内部」的情况）。
        /// </summary>
        /// <param name="geom">指定的几何对象</param>
        /// <param name="tolerance">容限</param>
        /// <returns>如果如果第一个几何对象位于第二个几何对象内部或第一个几何对象和第二个几何对象相交，
        /// 则返回 true；否则，返回 false。</returns>
        public virtual unsafe bool Intersects(IGeometry geom, double tolerance)
        {
            // A null argument gives false here, the same as Disjoint, so for null input the two
            // methods are not opposites.
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // This uses the disjoint test, _IsDisjoint2, and reports true when the two
            // geometries are not disjoint within that tolerance.
            ret = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)m_native, geomBase, tolerance);
            // The test is inverted: exactly 0 from the disjoint test means the geometries meet, so
            // true; 1 or any other nonzero value gives false.
            if (ret == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：底层空间
        /// 返回一个布尔值，该值指示此几何对象是否和第二个几何对象相交（包括「第一个几何对象位于第二个几何对象内部」的情况）。
        /// </summary>
        /// <param name="geom">指定的几何对象</param>
        /// <returns>如果如果第一个几何对象位于第二个几何对象内部或第一个几何对象和第二个几何对象相交，
        /// 则返回 true；否则，返回 false。</returns>
        public virtual unsafe bool Intersects(IGeometry geom)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // This also calls the disjoint test, _IsDisjoint, and reports true when the two
            // geometries are not disjoint.
            ret = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)m_native, geomBase);
            // As in the tolerance overload, only 0 from _IsDisjoint yields true.
            if (ret == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：托管空间
        /// 镜像，坐标相反
        /// </summary>
        /// <param name="dot1">基线在几何对象上的坐标点1</param>
        /// <param name="dot2">基线在几何对象上的坐标点2</param>
        /// <returns></returns>
        public virtual unsafe IGeometry Mirror( Dot dot1, Dot dot2)
        {
            // Both axis points must be non-null; a missing point returns null before any native
            // call.
            if ((CAnyLine*)m_native == null || dot1 == null || dot2 == null)
                return null;
            Dots aDots = null;
            IGeometry geom = null;
            //添加两点集合
            aDots = new Dots();
            // The two dots are appended in the order dot1 then dot2, forming a two-point line that
            // is wrapped in a GeoVarLine and passed to gml_Mirror as the mirror axis.
            aDots.Append(dot1);
            aDots.Append(dot2);
            GeoVarLine varLine = new GeoVarLine(aDots);
            //求镜像
            Module1.gml_Mirror(varLine, (CAnyLine*)m_native, GeometryType.Cir, ref geom);
            return geom;
        }
        /// <summary>
        /// 空间：托管空间
        /// 偏移，按照原来的坐标比例进行偏移
        /// </summary>
        /// <param name="offsetx">偏移x坐标</param>
        /// <param name="offsety">偏移y坐标</param>
        /// <returns></returns>
        public unsafe virtual IGeometry Offset(double offsetx, double offsety)
        {
            if ((CAnyLine*)m_native == null)
                return null;
            IGeometry geom = null;
            // The x and y offsets are passed as given; gml_Offset builds a new geometry through
            // geom rather than returning a value.
            Module1.gml_Offset(offsetx, offsety, (CAnyLine*)m_native, GeometryType.Cir, ref geom);
            return geom;
        }
        /// <summary>
        ///空间：底层空间
        ///判定指定的几何体是否重叠。
        /// </summary>
        /// <param name="geom">指定的几何体</param>
        /// <param name="tolerance">容限</param>
        /// <returns>如果如果几何对象重叠，则返回 true；否则，返回 false。</returns>
        public virtual unsafe bool Overlaps(IGeometry geom, double tolerance)
        {
            //获取当前对象的内部指针，如果为null那么返回false
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            //整型用来接收_IsOverlaps2函数的返回值
            int ret = 0;
            //传入指定的几何对象获取其CGeomBase指针
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // 调用_IsOverlaps2函数传入自身几何对象和转换后的几何对象和容限来进行判断
            ret = Module1._IsOverlaps2((CGeomBase*)(CAnyLine*)m_native, geomBase, tolerance);
            //等于1返回真否则返回假
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }


        }
        /// <summary>
        /// 空间：底层空间
        ///判定指定的几何体是否重叠。
        /// </summary>
        /// <param name="geom">指定的几何体</param>
        /// <returns>如果如果几何对象重叠，则返回 true；否则，返回 false。</returns>
        public virtual unsafe bool Overlaps(IGeometry geom)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // Tolerance-free overlap test; only 1 from _IsOverlaps gives true.
            ret = Module1._IsOverlaps((CGeomBase*)(CAnyLine*)m_native, geomBase);
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }


        }

        /// <summary>
        /// 空间：底层空间
        /// 检测此几何和相关几何对象之间是否按指定的模式相关。
        /// </summary>
        /// <param name="desc">指定的模式</param>
        /// <param name="geom">指定的几何对象</param>
        /// <param name="tolerance">容限</param>
        /// <returns>如果指定的模式是与此几何和指定的相关几何之间的矩阵相同，
        /// 则返回 true，否则返回 false。</returns>
        public virtual unsafe bool Relation(string desc, IGeometry geom, double tolerance)
        {
            //获取当前对象的内部指针，如果为null那么返回false
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            //整型用来接收_IsRelation2函数的返回值
            int ret = 0;
            //把string类型的desc字符串内容转换成非托管字符串
            sbyte* sbDesc = Module1.ManagedString2UnmanagedStringA(desc);
            //传入指定的几何对象获取其CGeomBase指针
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            //调用_IsRelation2函数传入当前对象，geomBase，模式，容限来进行判断
            ret = Module1._IsRelation2((CGeomBase*)(CAnyLine*)m_native, geomBase, sbDesc, tolerance);
            // The ANSI copy of desc is freed only after _IsRelation2 has used it; the null check
            // skips freeing when the conversion returned no buffer.
            if (sbDesc != null)
                Module1.FreeUnmanagedBuffer(sbDesc);
            //等于1返回真否则返回假
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：底层空间
        /// 检测此几何和相关几何对象之间是否按指定的模式相关。
        /// </summary>
        /// <param name="desc">指定的模式</param>
        /// <param name="geom">指定的几何对象</param>
        /// <returns>如果指定的模式是与此几何和指定的相关几何之间的矩阵相同，
        /// 则返回 true，否则返回 false。</returns>
        public virtual unsafe bool Relation(string desc, IGeometry geom)
        {
            //获取当前对象的内部指针，如果为null那么返回false
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            //整型用来接收_IsRelation函数的返回值
            int ret = 0;
            //把string类型的desc字符串内容转换成非托管字符串
            sbyte* sbDesc = Module1.ManagedString2UnmanagedStringA(desc);
            //传入指定的几何对象获取其CGeomBase指针
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            //调用_IsRelation函数传入当前对象，geomBase，模式来进行判断
            ret = Module1._IsRelation((CGeomBase*)(CAnyLine*)m_native, geomBase, sbDesc);
            // Same release step as the tolerance overload: the unmanaged pattern string is freed
            // after _IsRelation returns and before the result is interpreted.
            if (sbDesc != null)
                Module1.FreeUnmanagedBuffer(sbDesc);
            //等于1返回真否则返回假
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：托管空间
        /// 缩小或放大到新的矩形范围。
        /// </summary>
        /// <param name="rc">目标矩形</param>
        /// <returns>返回调整后的几何对象</returns>
        public virtual unsafe IGeometry Resize(Rect rc)
        {
            // A null target rectangle returns null; otherwise gml_Resize receives rc and the
            // circle type and writes the resized geometry into geom.
            if ((CAnyLine*)m_native == null || rc == null)
                return null;
            IGeometry geom = null;
            Module1.gml_Resize(rc, (CAnyLine*)m_native, GeometryType.Cir, ref geom);
            return geom;
        }
        /// <summary>
        /// 空间：托管空间
        /// 根据衡点和角度旋转
        /// </summary>
        /// <param name="dot">指定的以衡为中心的点</param>
        /// <param name="angle">角度</param>
        /// <returns></returns>
        public unsafe virtual IGeometry Rotate(Dot dot, double angle)
        {
            if ((CAnyLine*)m_native == null || dot == null)
                return null;
            IGeometry pVar = null;
            // The pivot dot and angle are forwarded unchanged to gml_Rotate; no unit conversion of
            // the angle happens here.
            Module1.gml_Rotate(dot, angle, (CAnyLine*)m_native, GeometryType.Cir, ref pVar);
            return pVar;
        }

        /// <summary>
        /// 空间：底层空间
        /// 返回此几何对象的简化版本。
        /// </summary>
        /// <param name="tolerance">容限</param>
        /// <returns></returns>
        public virtual unsafe IGeometry Simplify(double tolerance)
        {
            //获取当前对象的内部指针，如果为null那么返回null
            if ((CAnyLine*)m_native == null)
                return null;
            //申明返回的几何对象
            IGeometry geom = null;
            //调用方法求概况gm_Simplify，参数：m_native，容限:tolerance，结果几何对象geom
            Module1.gm_Simplify((CGeomBase*)(CAnyLine*)m_native, tolerance, ref geom);
            //返回Simplify值
            return geom;
        }
        /// <summary>
        /// 空间：底层空间
        ///使用此几何对象图层类的声明的边缘类型分割这（线图层类或其它线性类）直线
        /// </summary>
        /// <param name="line">接收切割的 Line 类</param>
        /// <returns>一个两个元素的数组，切割后，
        /// 数组的两个分量分别为切割线左侧的Line 类和右侧的 Line 类；
        /// 若传入的指针为空，返回空</returns>
        public virtual unsafe IGeometry[] Split(IGeoLine line)
        {
            // Returns null only when the native pointer or the splitting line is null.
            if ((CAnyLine*)m_native == null || line == null)
                return null;
            IGeometry ret0 = null, ret1 = null;
            //分割时里面的第二个空间对象的任意线几何图形
            Module1.gm_Split((CGeomBase*)(CAnyLine*)m_native, line, ref ret0, ref ret1);
            // Both results are always packed into a two-element array, even when the native split
            // leaves one or both of them null, so callers should check the elements as well as the
            // array.
            IGeometry[] retIGeomtry = new IGeometry[] { ret0, ret1 };
            return retIGeomtry;
        }

        /// <summary>
        /// 空间：底层空间
        /// 返回此几何对象和第二个几何对象做的对称不同
        /// </summary>
        /// <param name="geom">接收操作的 Geometry 类</param>
        /// <returns>一个几何对象的对称不同。</returns>
        public virtual unsafe IGeometry SymmetricDifference(IGeometry geom)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return null;
            // Operation code 4 is the symmetric-difference case of gm_SpaOprator as used in this
            // class.
            IGeometry returngeom = null;
            //对称差运算
            Module1.gm_SpaOprator(4, (CGeomBase*)(CAnyLine*)m_native, geom, ref returngeom);
            return returngeom;
        }

        /// <summary>
        /// 空间：底层空间
        /// 确定此几何体是否与指定的几何体内部相接触
        /// </summary>
        /// <param name="geom">指定的几何体</param>
        /// <param name="tolerance">容限</param>
        /// <returns>如果几何体内部相接触，则返回 true；否则返回 false</returns>
        public virtual unsafe bool Touches(IGeometry geom, double tolerance)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // Tolerance variant; only 1 from _IsTouches2 counts as touching.
            ret = Module1._IsTouches2((CGeomBase*)(CAnyLine*)m_native, geomBase, tolerance);
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：底层空间
        /// 确定此几何体内部是否与指定的几何体内部相接触
        /// </summary>
        /// <param name="geom">指定的几何体</param>
        /// <returns>如果此几何体与指定的几何体相接触，
        /// 则返回 true，否则返回 false。</returns>
        public virtual unsafe bool Touches(IGeometry geom)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // Tolerance-free touch test, read the same way: 1 is true, anything else false.
            ret = Module1._IsTouches((CGeomBase*)(CAnyLine*)m_native, geomBase);
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：底层空间
        /// 返回此几何体与其它几何体的集合并集
        /// </summary>
        /// <param name="geom">与此几何体合并的指定的几何体</param>
        /// <returns>一个返回此几何体与其它几何体中的一个点集的所有点作点集</returns>
        public virtual unsafe IGeometry Union(IGeometry geom)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return null;
            // Operation code 3 is the union case of gm_SpaOprator as used in this class; the
            // result is written into geo by reference.
            IGeometry geo = null;
            //并运算
            Module1.gm_SpaOprator(3, (CGeomBase*)(CAnyLine*)m_native, geom, ref geo);
            return geo;
        }
        /// <summary>
        /// 空间：底层空间
        ///当且仅当此几何体完全位于第二个几何体内部时返回 true。
        /// </summary>
        /// <param name="geom">预期包含的指定的几何体</param>
        /// <param name="tolerance">容限</param>
        /// <returns></returns>
        public virtual unsafe bool Within(IGeometry geom, double tolerance)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // This circle is the first operand, so the test asks whether the circle lies inside
            // geom, the reverse of Contains.
            ret = Module1._IsWithin2((CGeomBase*)(CAnyLine*)m_native, geomBase, tolerance);
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 空间：底层空间
        ///当且仅当此几何体完全位于第二个几何体内部时返回 true。
        /// </summary>
        /// <param name="geom">预期包含的指定的几何体</param>
        /// <returns></returns>
        public virtual unsafe bool Within(IGeometry geom)
        {
            if ((CAnyLine*)m_native == null || geom == null)
                return false;
            int ret = 0;
            CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
            // Tolerance-free variant of Within; only a result of 1 yields true.
            ret = Module1._IsWithin((CGeomBase*)(CAnyLine*)m_native, geomBase);
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 深度克隆对象,与原对象没有任何引用关系
        /// </summary>
        /// <returns></returns>
        public virtual unsafe IGeometry Clone()
        {
            GeoCir geoCir0 = null;
            IGeometry returngeoCir0 = null;
            // The null check comes before the new GeoCir is built, so no native block is allocated
            // when there is nothing to copy.
            if ((CAnyLine*)m_native == null)
                return null;
            returngeoCir0 = null;
            // The new GeoCir's constructor allocates its own CAnyLine block, which becomes the
            // destination of the copy below.
            geoCir0 = new GeoCir();
            IntPtr p_ap = geoCir0.Handle;
            // CopyAnyLine is given the clone's block as destination and this object's block as
            // source; the clone is returned only as IGeometry.
            Module1.CopyAnyLine((CAnyLine*)p_ap.ToPointer(), (CAnyLine*)m_native);
            returngeoCir0 = geoCir0;
            return returngeoCir0;
        }

        /// <summary>
        /// 空间：添加
        /// 获取几何对象维度
        /// </summary>
        public virtual unsafe GeometryDimension Dimension
        {
            get
            {
                GeometryDimension dimension;
                if ((CAnyLine*)m_native != null)
                {
                    int dimNum;
                    int ret = 0;
                    // The embedded CVarLine starts 8 bytes into the native CAnyLine, and
                    // ReadDimension reports its coordinate dimension; Get2Dots and Get3Dots use
                    // the same offset.
                    ret = Module1.ReadDimension((CVarLine*)((byte*)(CAnyLine*)m_native + 8));
                    dimNum = ret;
                    // Only 2 and 3 map to real dimensions. Example: a result of 3 gives Dim3,
                    // while 0, 1 or 4 all give NoDim, as does a null native pointer.
                    switch (dimNum)
                    {
                        case 2:
                            dimension = GeometryDimension.Dim2;
                            break;
                        case 3:
                            dimension = GeometryDimension.Dim3;
                            break;
                        default:
                            dimension = GeometryDimension.NoDim;
                            break;
                    }
                }
                else
                    dimension = GeometryDimension.NoDim;
                return dimension;
            }
        }

        /// <summary>
        ///空间：添加
        ///如果几何对象为空，则返回 true；否则返回 false。
        /// </summary>
        public virtual unsafe bool IsEmpty
        {
            get
            {
                if ((CAnyLine*)m_native != null)
                {
                    bool isEmpty;
                    // The -2 start value is overwritten by the call at once, so it never reaches
                    // the test below.
                    int ret = -2;
                    ret = Module1.gm_IsEmpty((CGeomBase*)(CAnyLine*)m_native);
                    // Any positive result means empty, so 1 and 2 both give true; 0 and negatives
                    // give false. A null native pointer is reported as empty as well.
                    if (ret > 0)
                        isEmpty = true;
                    else
                        isEmpty = false;
                    return isEmpty;
                }
                return true;
            }
        }

        #endregion

        #region 公有方法
        /// <summary>
        /// 获取当前对象2维坐标点集
        /// </summary>
        /// <returns></returns>
        public virtual unsafe Dots Get2Dots()
        {
            Dots dots = null;
            //判断内部指针是否为null,否这返回null
            if ((CAnyLine*)m_native == null) return null;
            //判断点集属性的维度2维，否则返回null
            if (Module1.ReadDimension((CVarLine*)((byte*)(CAnyLine*)m_native + 8)) != 2)
                return null;
            //实例化2维点集对象
            dots = new Dots();
            // The returned Dots supplies the destination line through its Handle; CopyVarLine then
            // copies from this circle's point line at offset 8. Points are read only when the
            // dimension is exactly 2, so a 3D circle returns null.
            IntPtr dots0 = dots.Handle;
            //调用拷贝函数将当前坐标点集赋给返回点集
            Module1.CopyVarLine((CVarLine*)dots0.ToPointer(), (CVarLine*)((byte*)(CAnyLine*)m_native + 8));
            return dots;
        }
        /// <summary>
        /// 获取当前对象3维坐标点集
        /// </summary>
        /// <returns></returns>
        public virtual unsafe Dots3D Get3Dots()
        {
            Dots3D dots3D = null;
            // Unlike Get2Dots there is no dimension check, so the point line is copied into a
            // Dots3D whatever dimension it has.
            if ((CAnyLine*)m_native == null) return null;
            dots3D = new Dots3D();
            IntPtr dots0 = dots3D.Handle;
            Module1.CopyVarLine((CVarLine*)dots0.ToPointer(), (CVarLine*)((byte*)(CAnyLine*)m_native + 8));
            return dots3D;
        }

        /// <summary>
        /// 返回圆心坐标
        /// </summary>
        /// <returns></returns>
        public virtual unsafe Dot GetCenter()
        {
            Dot pnt = null;
            if ((CAnyLine*)m_native != null)
            {
                // Reads X from byte offset 48 and Y from offset 56 of the native block, the same
                // slots Set writes; only a 2D Dot is built, no Z value is read.
                pnt = new Dot(*(double*)((byte*)(CAnyLine*)m_native + 48), *(double*)((byte*)(CAnyLine*)m_native + 56));
                return pnt;
            }
            return null;
        }
        /// <summary>
        /// 圆半径
        /// </summary>
        public unsafe double Radius
        {
            get
            {
                // The radius is the double at byte offset 64, the same slot Set writes; with no
                // native block the getter returns 0.0.
                if ((CAnyLine*)m_native != null)
                    return *(double*)((byte*)(CAnyLine*)m_native + 64);
                return 0.0;
            }
            set
            {
                // With a null native pointer the assignment is silently dropped, so a later read
                // returns 0.0 rather than the value set.
                if ((CAnyLine*)m_native != null)
                    *(double*)((byte*)(CAnyLine*)m_native + 64) = value;
            }
        }

        /// <summary>
        /// 空间：底层空间
        /// 读取字节信息，将其转换成几何图形
        /// </summary>
        /// <param name="b">字节数组</param>
        /// <returns></returns>
        public virtual unsafe bool LoadWKB(byte[] b)
        {
            sbyte* pBuffer = null;
            if ((CAnyLine*)m_native == null || b == null)
                return false;
            // The managed bytes are copied into an unmanaged buffer of exactly b.Length bytes
            // because Load_WKB reads from a native pointer together with an explicit size.
            int size = b.Length;
            pBuffer = (sbyte*)Module1.AllocUnmanagedBuffer((uint)size);
            // A failed allocation returns false before anything is copied or loaded.
            if (pBuffer == null) return false;
            //将字节数组复制到指针pBuffer开始位置，参数:源，开始索引，指针，长度
            Marshal.Copy(b, 0, (IntPtr)pBuffer, size);
            int ret = Module1.Load_WKB((CGeomBase*)(CAnyLine*)m_native, pBuffer, size);
            // The buffer is freed before the result is examined, so it is released whether loading
            // succeeded or not.
            Module1.FreeUnmanagedBuffer(pBuffer); pBuffer = null;
            // Only a positive Load_WKB result counts as success; 0 or a negative value returns
            // false.
            if (ret > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 空间：底层空间
        /// 在指定的缓冲区中写入几何对象的二进制结构。
        /// </summary>
        /// <returns></returns>
        public virtual unsafe byte[] SaveWKB()
        {
            sbyte* pBuffer = null; int size = 0; byte[] b = null;
            if ((CAnyLine*)m_native == null) return null;
            // GetWKBLength gives the exact byte count to allocate; a result below 1 returns null
            // without allocating.
            size = Module1.GetWKBLength((CGeomBase*)(CAnyLine*)m_native);
            //不为0分配空间，否则返回null
            if (size < 1) return null;
            pBuffer = (sbyte*)Module1.AllocUnmanagedBuffer((uint)size);
            if (pBuffer == null) return null;
            // Save_WKB writes into the unmanaged buffer, which is sized by GetWKBLength.
            int ret = Module1.Save_WKB((CGeomBase*)(CAnyLine*)m_native, pBuffer, size);
            b = null;
            // Bytes are copied out only when Save_WKB returns a positive value; otherwise b stays
            // null and null is returned.
            if (ret > 0)
            {
                b = new byte[size];
                //将指针指向的字节数据复制到目标数组中
                //参数:对象来源，目标数组，起始位置，复制长度
                Marshal.Copy((IntPtr)pBuffer, b, 0, size);
            }
            // The unmanaged buffer is freed on both the success and the failure path, after any
            // copy into the managed array.
            Module1.FreeUnmanagedBuffer(pBuffer); pBuffer = null;
            return b;
        }
        #endregion;
        public void Dispose()
        {
            // Runs the managed release and then the native release through Dispose(true).
            Dispose(true);
            // Tells the runtime that no finalization is needed once the native block has been
            // released here.
            GC.SuppressFinalize(this);               
        }

        /// <summary>
        /// 构造函数：创建一个空的线，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoCir()
        {
            // The handle object is created first and then given the raw block; m_native is
            // readonly, so this is the only place it is assigned.
            m_native = new NativeLineHandle();
            // Allocates sizeof(CAnyLine) bytes through Module1.@new and hands the pointer to the
            // handle, which Dispose later releases; Clone depends on this block existing in every
            // new instance.
            m_native.op_Assign((CAnyLine*)Module1.@new((uint)sizeof(CAnyLine)));
        }

        /// <summary>
        /// 获取实体字节长度，本地对象为空时返回0
        /// </summary>
        public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CAnyLine*)m_native);

        /// <summary>
        /// 装载实体
        /// </summary>
        public virtual unsafe bool Load(byte[] b) => Module1.gm_LoadBytes((CGeomBase*)(CAnyLine*)m_native, b);

        /// <summary>
        /// 保存实体
        /// </summary>
        public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CAnyLine*)m_native);

        /// <summary>
        /// 将实体置为空
        /// </summary>
        public virtual unsafe bool Empty() => Module1.gm_SetEmpty((CGeomBase*)(CAnyLine*)m_native);

        /// <summary>
        /// 获取实体最小外接矩形，本地对象为空时返回null
        /// </summary>
        public virtual unsafe Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CAnyLine*)m_native, false);

        /// <summary>
        /// 判断实体是否包含于指定矩形
        /// </summary>
        public virtual unsafe bool IsInRect(Rect rc, Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CAnyLine*)m_native, rc, rc1);

        /// <summary>
        /// 判断实体是否与指定矩形相交
        /// </summary>
        public virtual unsafe bool IsInterRect(Rect rc, Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CAnyLine*)m_native, rc, rc1);

        /// <summary>
        /// 按照指定方式求最小或最大距离
        /// </summary>
        public virtual unsafe double Distance(DistanceType type, IGeometry geom) => Module1.gm_DistanceTo((CGeomBase*)(CAnyLine*)m_native, type, geom);

        /// <summary>
        /// 计算长度，本地对象为空时返回0
        /// </summary>
        public virtual unsafe double CalLength() => Module1.gm_CalLengthOf((CGeomBase*)(CAnyLine*)m_native, null);

        /// <summary>
        /// 计算长度
        /// </summary>
        public virtual unsafe double CalLength(RalteTec.GeoObjects.SpatialRef.SRefData srsdate) => Module1.gm_CalLengthOf((CGeomBase*)(CAnyLine*)m_native, srsdate);

        /// <summary>
        /// 打散为点串，结果存入当前对象的点串
        /// </summary>
        public virtual unsafe bool DisperseToDots(double dStep) => Module1.gml_DisperseDots((CAnyLine*)m_native, dStep);

        /// <summary>
        /// 设置圆的圆心和半径，可由GetCenter和Radius读回
        /// </summary>
        public virtual unsafe void Set(Dot center, double radius)
        {
            // A null center leaves the circle unchanged. Example: Set(new Dot(1, 2), 5) writes 1
            // at offset 48, 2 at 56 and 5 at 64, so GetCenter returns (1, 2) and Radius returns 5.
            // The radius is written as given, with no range check, and only the X and Y of the
            // center are stored.
            if ((CAnyLine*)m_native == null || center == null)
                return;
            *(double*)((byte*)(CAnyLine*)m_native + 48) = center.X;
            *(double*)((byte*)(CAnyLine*)m_native + 56) = center.Y;
            *(double*)((byte*)(CAnyLine*)m_native + 64) = radius;
        }
    }
    #endregion GeoCir
}
