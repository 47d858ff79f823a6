/*
 * Wraps a native cubic Bezier line object and exposes it through the IGeoLine, IGeometryExp and
 * IDisposable contracts. The only state is the m_native handle, which the constructor creates.
 * Each member converts that handle to a CAnyLine*, to a CGeomBase*, or at byte offset 8 to a
 * CVarLine*, and hands it to a Module1 routine. Methods that produce a geometry pass a null ref
 * slot and return whatever the native routine stores in it. Relation tests turn the native integer
 * into a bool, and Dispose ends the handle's use.
 */
using System;
using System.Linq;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// 三次Bezier曲线
    /// </summary>
    public class GeoSpline : IGeoLine, IGeometryExp, IDisposable
    {
        /// <summary>
        /// 获取引擎原生指针
        /// </summary>
        /// <value>原生几何对象指针</value>
        public virtual IntPtr Handle
        {
            // Returns the handle's address without any check. A handle that converts to a null
            // pointer therefore gives IntPtr.Zero rather than an exception. The caller does not
            // take ownership: the address belongs to this instance and is disposed with it.
            get
            {
                unsafe
                {
                    // Goes through void* because the IntPtr pointer constructor only accepts
                    // void*. The intermediate CAnyLine* cast uses the same conversion as every
                    // other member.
                    var ptr = new IntPtr((void*)(CAnyLine*)m_native);
                    return ptr;
                }
            }
        }

        /// <summary>
        /// 几何类型
        /// </summary>
        /// <value>几何类型</value>
        public virtual GeometryType Type
        {
            // A constant that never reads the native object. The same GeometryType.Spline value is
            // passed explicitly to each gml_* call in this class.
            get { return GeometryType.Spline; }
        }

        /// <summary>
        /// 转换空间参考系
        /// </summary>
        /// <param name="srsSref">原空间参考系对象</param>
        /// <param name="desSref">目标空间参考系对象</param>
        /// <param name="param">高斯投影椭球体变换参数</param>
        /// <returns>几何对象</returns>
        public virtual IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param)
        {
            unsafe
            {
                // Returns null instead of throwing when the native object or either reference
                // system is absent. The ellipsoid parameters are not checked here and go straight
                // to the native routine.
                if (null == (CAnyLine*)m_native || null == srsSref || null == desSref)
                    return null;
                IGeometry geom = null;
                // geom starts null and can only be set through the ref argument. If the native
                // transform stores nothing, the caller receives null, the same as when a guard
                // fails.
                Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, param, GeometryType.Spline, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 转换空间参考系
        /// </summary>
        /// <param name="srsSref">原空间参考系对象</param>
        /// <param name="desSref">目标空间参考系对象</param>
        /// <returns>几何对象</returns>
        public virtual IGeometry TransSRS(SRefData srsSref, SRefData desSref)
        {
            unsafe
            {
                // This overload has the same guards as the one above but sends no ellipsoid
                // transform parameters to gml_TransSRS.
                if (null == (CAnyLine*)m_native || null == srsSref || null == desSref)
                    return null;
                IGeometry geom = null;
                Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, GeometryType.Spline,ref geom);
                return geom;
            }
        }
        #region IGeometry 成员

        /// <summary>
        /// 生成边界
        /// </summary>
        /// <returns>边界</returns>
        public virtual IGeometry Boundary()
        {
            unsafe
            {
                if (null == (CAnyLine*)m_native)
                    return null;
                IGeometry geom = null;

                geom = null;
                // Widens the line pointer to CGeomBase* for the generic gm_ routine. The boundary
                // comes back through the ref slot, or stays null if the routine sets nothing.
                Module1.gm_GetBoundary((CGeomBase*)(CAnyLine*)m_native, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 生成缓冲区
        /// </summary>
        /// <param name="lDis">左侧缓冲宽度</param>
        /// <param name="rDis">右侧缓冲宽度</param>
        /// <param name="endCapStyle">线端点风格</param>
        /// <returns>多边形</returns>
        public virtual IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            unsafe
            {
                if (null == (CAnyLine*)m_native)
                    return null;
                GeoPolygon polygon = null;

                polygon = null;
                // endCapStyle is narrowed to Int16 by an explicit cast. In the default unchecked
                // context, out-of-range values wrap rather than throw, so for example 65536
                // arrives as 0.
                Module1.gm_Buffer((CGeomBase*)(CAnyLine*)m_native, lDis, rDis, (Int16)endCapStyle, ref polygon);
                // The ref slot is typed GeoPolygon, so the native routine can only hand back a
                // polygon or null. It is upcast to IGeometry for the return.
                IGeometry geom = polygon;
                return geom;
            }
        }

        /// <summary>
        /// 生成缓冲区
        /// </summary>
        /// <param name="lDis">左侧缓冲宽度</param>
        /// <param name="rDis">右侧缓冲宽度</param>
        /// <returns>多边形</returns>
        public virtual IGeometry Buffer(double lDis, double rDis)
        {
            unsafe
            {
                if (null == (CAnyLine*)m_native)
                    return null;
                GeoPolygon polygon = null;

                polygon = null;
                // Sends an end cap style of 0, so this overload gives the same result as
                // Buffer(lDis, rDis, 0).
                Module1.gm_Buffer((CGeomBase*)(CAnyLine*)m_native, lDis, rDis, 0, ref polygon);
                IGeometry geom = polygon;
                return geom;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否包含矢量对象2
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <param name="tolerance">精度</param>
        /// <returns>True:包含 False:不包含</returns>
        public virtual bool Contains(IGeometry geom, double tolerance)
        {
            unsafe
            {
                // false is also the answer when there is nothing to compare. A caller therefore
                // cannot tell "not contained" apart from a missing native object or a null
                // argument.
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                // Resolves the other geometry to its native base pointer, which becomes the second
                // operand. The receiver is always the first operand, so Contains asks whether this
                // spline contains geom.
                geom2 = Module1.gm_GetGeomBase(geom);

                r = Module1._IsContains2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

                // Only an exact native 1 maps to true. Any other integer, including negative
                // codes, gives false.
                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否包含矢量对象2
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <returns>True:包含 False:不包含</returns>
        public virtual bool Contains(IGeometry geom)
        {
            unsafe
            {
                // The overload without tolerance uses the same guards and the same mapping, but
                // calls _IsContains instead of _IsContains2.
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                r = Module1._IsContains((CGeomBase*)(CAnyLine*)m_native, geom2);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 生成凸包
        /// </summary>
        /// <returns>多边形，凸包面</returns>
        public virtual IGeometry ConvexHull()
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null)
                    return null;

                IGeometry geom;


                geom = null;
                GeoPolygon ppolygon = null;

                ppolygon = null;
                geom = null;
                // The hull arrives in a GeoPolygon slot and is then assigned to the IGeometry
                // result. If gm_ConvexHull stores nothing, null is returned.
                Module1.gm_ConvexHull((CGeomBase*)(CAnyLine*)m_native, ref ppolygon);

                geom = ppolygon;
                return geom;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否与矢量对象2交叉
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <param name="tolerance">精度</param>
        /// <returns>True:交叉 False:不交叉</returns>
        public virtual bool Crosses(IGeometry geom, double tolerance)
        {
            unsafe
            {
                // Same guard as the other relation tests: a missing native object or a null geom
                // gives false before any native call.
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // The tolerance goes to the native side unchanged. This class puts no range check
                // on it, so zero or negative values reach _IsCrosses2 as given.
                r = Module1._IsCrosses2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

                // r == 1 means crossing. For example, a native result of 0 or -1 both produce
                // false.
                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否与矢量对象2交叉
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <returns>True:交叉 False:不交叉</returns>
        public virtual bool Crosses(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // The tolerance-free variant of the crossing test, with the receiver as the first
                // operand.
                r = Module1._IsCrosses((CGeomBase*)(CAnyLine*)m_native, geom2);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 矢量对象做集合差
        /// </summary>
        /// <param name="geom">集合对象</param>
        /// <returns>矢量对象</returns>
        public virtual IGeometry Difference(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return null;
                IGeometry geom2 = null;

                geom2 = null;
                // Passes code 1 to the shared gm_SpaOprator routine, which receives the other
                // geometry as a managed object. The set operations below pass 2, 3 and 4 to the
                // same routine.
                Module1.gm_SpaOprator(1, (CGeomBase*)(CAnyLine*)m_native, geom, ref geom2);
                return geom2;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否与矢量对象2分离
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <param name="tolerance">精度</param>
        /// <returns>True:分离 False:不分离</returns>
        public virtual bool Disjoint(IGeometry geom, double tolerance)
        {
            unsafe
            {
                // Returns false when either side is missing. That is the same answer as "not
                // disjoint", so a false result here can mean the objects were never compared.
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // Intersects calls this same native routine and inverts the result, so a change to
                // how _IsDisjoint2 reports success affects both methods.
                r = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

                // Only 1 counts as disjoint. Any other value is treated as "not disjoint".
                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否与矢量对象2分离
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <returns>True:分离 False:不分离</returns>
        public virtual bool Disjoint(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // The tolerance-free disjoint test. Intersects(IGeometry) shares this native call.
                r = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)m_native, geom2);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 判断矢量对象与矢量对象2是否相等
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <param name="tolerance">精度</param>
        /// <returns>True:相等 False:不相等</returns>
        public virtual bool Equals(IGeometry geom, double tolerance)
        {
            // This is an overload taking IGeometry, not an override of object.Equals. A call whose
            // argument is typed object still uses reference equality, and GetHashCode is
            // unaffected.
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // Compares the geometries within the given tolerance. Only a native 1 gives true.
                r = Module1._IsEquals2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }


        /// <summary>
        /// 判断矢量对象与矢量对象2是否相等
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <returns>True:相等 False:不相等</returns>
        public virtual bool Equals(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // Exact comparison with no tolerance argument. The result maps to a bool in the
                // same way as the tolerance overload.
                r = Module1._IsEquals((CGeomBase*)(CAnyLine*)m_native, geom2);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 矢量对象做集合交
        /// </summary>
        /// <param name="geom">集合对象</param>
        /// <returns>矢量对象</returns>
        public virtual IGeometry Intersection(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return null;
                IGeometry geom2 =null ;

                geom2 = null;
                // Code 2 for the shared set-operation routine. As with the other set operations,
                // the result is whatever gm_SpaOprator stores in geom2, possibly null.
                Module1.gm_SpaOprator(2, (CGeomBase*)(CAnyLine*)m_native, geom, ref geom2);
                return geom2;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否与矢量对象2相交
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <param name="tolerance">精度</param>
        /// <returns>True:相交 False:不相交</returns>
        public virtual bool Intersects(IGeometry geom, double tolerance)
        {
            unsafe
            {
                // The guard returns false here as well. A missing operand therefore reads as "does
                // not intersect", not as "cannot tell".
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // Intersects negates the native disjoint test.
                r = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

                // Only 0 counts as intersecting. A disjoint result of 1, or any other value, gives
                // false. So Intersects is not always the opposite of Disjoint: with r = -1, both
                // methods return false.
                if (r == 0)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否与矢量对象2相交
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <returns>True:相交 False:不相交</returns>
        public virtual bool Intersects(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // The overload without tolerance likewise negates the native disjoint test.
                r = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)m_native, geom2);

                // The same inverted mapping on the tolerance-free disjoint result. r = 0 means
                // true, and every other value means false.
                if (r == 0)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 生成镜像几何
        /// </summary>
        /// <param name="dot1">镜像线的起点</param>
        /// <param name="dot2">镜像线的终点</param>
        /// <returns>几何对象</returns>
        public virtual IGeometry Mirror(Dot dot1, Dot dot2)
        {
            unsafe
            {
                // Both mirror points must be non-null. Otherwise null is returned before any point
                // list is built.
                if ((CAnyLine*)m_native == null || dot1 == null || dot2 == null)
                    return null;
                IGeometry geom = null;

                geom = null;
                Dots dots = null;

                dots = null;
                // The two points become a two-point line in the order given. For example, (0,0)
                // and (1,0) describe a horizontal axis, and gml_Mirror receives that axis as a
                // GeoVarLine rather than as two Dot values.
                dots = new Dots();
                dots.Append(dot1);
                dots.Append(dot2);
                GeoVarLine mirlin = null;

                mirlin = null;
                mirlin = new GeoVarLine(dots);
                // The axis line is the first argument and this spline the second. The spline type
                // tells the native routine what kind of geometry it is handling.
                Module1.gml_Mirror(mirlin, (CAnyLine*)m_native, GeometryType.Spline, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 平移几何
        /// </summary>
        /// <param name="offsetx">x轴向的平移量</param>
        /// <param name="offsety">y轴向的平移量</param>
        /// <returns>几何对象</returns>
        public virtual IGeometry Offset(double offsetx, double offsety)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null)
                    return null;
                IGeometry geom =null ;
                // Sends both offsets and the spline pointer in one call. For example, (10, -5)
                // asks for a copy moved 10 along x and -5 along y, and the result comes back
                // through geom.
                Module1.gml_Offset(offsetx, offsety, (CAnyLine*)m_native, GeometryType.Spline, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 判断矢量对象1与矢量对象2是否叠置
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <param name="tolerance">精度</param>
        /// <returns>True:叠置 False:不叠置</returns>
        public virtual bool Overlaps(IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // A native 1 means the two geometries overlap within the tolerance. Any other
                // value maps to false.
                r = Module1._IsOverlaps2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 判断矢量对象1与矢量对象2是否叠置
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <returns>True:叠置 False:不叠置</returns>
        public virtual bool Overlaps(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // The tolerance-free overlap test, with the same guard and the same mapping.
                r = Module1._IsOverlaps((CGeomBase*)(CAnyLine*)m_native, geom2);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否与矢量对象2满足指定的关系
        /// </summary>
        /// <param name="desc">关系描述串,由'T','F','1','0','*'组成的字符串</param>
        /// <param name="geom">矢量对象2</param>
        /// <param name="tolerance">精度</param>
        /// <returns>True:满足 False:不满足</returns>
        public virtual bool Relation(string desc, IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                // desc is copied into an unmanaged narrow-character buffer, because _IsRelation2
                // takes a native string pointer. That buffer must be released once the test is
                // done.
                sbyte* _desc = Module1.ManagedString2UnmanagedStringA(desc);

                geom2 = Module1.gm_GetGeomBase(geom);

                r = Module1._IsRelation2((CGeomBase*)(CAnyLine*)m_native, geom2, _desc, tolerance);

                // The buffer is freed only when the conversion returned a pointer. This happens
                // before r is read, so the free runs whether the result is true or false.
                if (_desc != null)
                {
                    Module1.FreeUnmanagedBuffer(_desc);
                }

                // Only a native 1 means the relation pattern matched.
                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否与矢量对象2满足指定的关系
        /// </summary>
        /// <param name="desc">关系描述串,由'T','F','1','0','*'组成的字符串</param>
        /// <param name="geom">矢量对象2</param>
        /// <returns>True:满足 False:不满足</returns>
        public virtual bool Relation(string desc, IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                // Same string conversion as the tolerance overload. Its buffer is released after
                // _IsRelation returns.
                sbyte* _desc = Module1.ManagedString2UnmanagedStringA(desc);

                geom2 = Module1.gm_GetGeomBase(geom);

                r = Module1._IsRelation((CGeomBase*)(CAnyLine*)m_native, geom2, _desc);

                if (_desc != null)
                {
                    Module1.FreeUnmanagedBuffer(_desc);
                }

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        ///  生成指定横纵比的几何沿指定方向调整大小后的几何
        /// </summary>
        /// <param name="rc">横纵比</param>
        /// <returns>几何对象</returns>
        public virtual IGeometry Resize(Rect rc)
        {
            unsafe
            {
                // A null rectangle is rejected before the native call. Resize then sends the
                // rectangle, the spline pointer and the spline type to gml_Resize.
                if ((CAnyLine*)m_native == null || rc == null)
                    return null;
                IGeometry geom = null;

                geom = null;
                Module1.gml_Resize(rc, (CAnyLine*)m_native, GeometryType.Spline, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 生成旋转几何
        /// </summary>
        /// <param name="dot">旋转中心</param>
        /// <param name="angle">旋转角度(0～360)</param>
        /// <returns>几何对象</returns>
        public virtual IGeometry Rotate(Dot dot, double angle)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || dot == null)
                    return null;

                IGeometry geom = null;

                geom = null;
                // The centre Dot and the angle go to the native routine unchanged. This class does
                // not normalise the angle, so a value such as 450 reaches gml_Rotate as 450.
                Module1.gml_Rotate(dot, angle, (CAnyLine*)m_native, GeometryType.Spline, ref geom);
                return geom;
            }
        }

        /// <summary>
        /// 简化几何
        /// </summary>
        /// <param name="tolerance">精度</param>
        /// <returns>几何对象</returns>
        public virtual IGeometry Simplify(double tolerance)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null)
                    return null;
                IGeometry geom = null;

                geom = null;
                // The tolerance goes straight to gm_Simplify. The simplified geometry, or null,
                // comes back through the ref slot.
                Module1.gm_Simplify((CGeomBase*)(CAnyLine*)m_native, tolerance, ref geom);
                return geom;
            }
        }
        /// <summary>
        /// 几何分割
        /// </summary>
        /// <param name="line">几何对象</param>
      /// <returns>几何对象</returns>
        public virtual IGeometry[] Split(IGeoLine line)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || line == null)
                    return null;
                IGeometry gm1 = null;
                IGeometry gm2 = null;
                IGeometry[] gms = null;

                gm1 = null;
                gm2 = null;
                // The splitter line is passed as a managed IGeoLine. The two pieces come back
                // through separate ref slots.
                Module1.gm_Split((CGeomBase*)(CAnyLine*)m_native, line, ref gm1, ref gm2);
                // Once the guards pass, the result is always a two-element array. Either element
                // stays null if the native split leaves that slot untouched, so each element needs
                // its own check.
                gms = new IGeometry[2];
                gms[0] = gm1;
                gms[1] = gm2;


                return gms;
            }
        }

        /// <summary>
        /// 矢量对象做集合对称差
        /// </summary>
        /// <param name="geom">集合对象</param>
        /// <returns>矢量对象</returns>
        public virtual IGeometry SymmetricDifference(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return null;
                IGeometry geom2 =null ;

                geom2 = null;
                // Code 4 for the shared set-operation routine. The result, or null, comes back in
                // geom2.
                Module1.gm_SpaOprator(4, (CGeomBase*)(CAnyLine*)m_native, geom, ref geom2);
                return geom2;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否与矢量对象2接触
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <param name="tolerance">精度</param>
        /// <returns>True:接触 False:不接触</returns>
        public virtual bool Touches(IGeometry geom, double tolerance)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // Only a native 1 means the geometries touch within the tolerance.
                r = Module1._IsTouches2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否与矢量对象2接触
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <returns>True:接触 False:不接触</returns>
        public virtual bool Touches(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // The tolerance-free touch test, mapped to a bool in the same way.
                r = Module1._IsTouches((CGeomBase*)(CAnyLine*)m_native, geom2);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 矢量对象做集合并
        /// </summary>
        /// <param name="geom">集合对象</param>
        /// <returns>矢量对象</returns>
        public virtual IGeometry Union(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return null;
                IGeometry geom2 = null;

                geom2 = null;
                // Code 3 for the shared set-operation routine. The argument geometry is passed as
                // a managed object, not as a CGeomBase*.
                Module1.gm_SpaOprator(3, (CGeomBase*)(CAnyLine*)m_native, geom, ref geom2);
                return geom2;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否在另矢量对象2内部
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <param name="tolerance">精度</param>
        /// <returns>True:在内部 False:不在内部</returns>
        public virtual bool Within(IGeometry geom, double tolerance)
        {
            unsafe
            {
                // Within tests this spline as the first operand against geom. That is the reverse
                // role of geom.Contains(this), which would make geom the first operand.
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // A native 1 means this spline lies inside geom within the tolerance. Anything
                // else means false.
                r = Module1._IsWithin2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }

        /// <summary>
        /// 判断矢量对象1是否在另矢量对象2内部
        /// </summary>
        /// <param name="geom">矢量对象2</param>
        /// <returns>True:在内部 False:不在内部</returns>
        public virtual bool Within(IGeometry geom)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || geom == null)
                    return false;

                bool ret;


                int r = 0;
                CGeomBase* geom2 = default(CGeomBase*);

                r = 0;
                geom2 = Module1.gm_GetGeomBase(geom);

                // The tolerance-free within test, with the same mapping.
                r = Module1._IsWithin((CGeomBase*)(CAnyLine*)m_native, geom2);

                if (r == 1)
                {
                    ret = true;
                }
                else
                {

                    ret = false;
                }

                return ret;
            }
        }
        #endregion

        #region IGeometryExp 成员
        /// <summary>
        /// 复制几何对象
        /// </summary>
        /// <returns>复制的几何对象</returns>
        public virtual IGeometry Clone()
        {
            GeoSpline newgeo = null;

            unsafe
            {
                // The null check comes before a GeoSpline is built, so no native allocation
                // happens for a missing source.
                if ((CAnyLine*)m_native == null)
                    return null;

                IGeometry geom = null;

                newgeo = null;
                // The new instance's constructor allocates its own CAnyLine. That gives
                // copy_anyline a destination separate from this object's struct. The clone has its
                // own handle and needs its own Dispose.
                newgeo = new GeoSpline();
                // The destination comes first and this object's struct is the source.
                Module1.copy_anyline((CAnyLine*)newgeo.m_native, (CAnyLine*)m_native);

                geom = newgeo;
                return geom;
            }
        }

        /// <summary>
        /// 几何对象的维数
        /// </summary>
        public virtual GeometryDimension Dimension
        {
            get
            {
                unsafe
                {
                    if ((CAnyLine*)m_native != null)
                    {
                        int iDim;

                        iDim = default(int);

                        // Reads the dimension from the CVarLine located 8 bytes into the native
                        // struct. Get2Dots and Get3Dots use the same offset.
                        iDim = Module1.ReadDimension((CVarLine*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 8));
                        // -1 maps to NoDim, 2 to Dim2 and 3 to Dim3. Any other value, for example
                        // 4, falls through to NoDim, as does a missing native object.
                        switch (iDim)
                        {
                            case -1:
                                return GeometryDimension.NoDim;
                            case 2:
                                return GeometryDimension.Dim2;
                            case 3:
                                return GeometryDimension.Dim3;
                        }

                    }
                    return GeometryDimension.NoDim;
                }
            }
        }

        /// <summary>
        /// 判断几何对象是否为空
        /// </summary>
        /// <returns>返回几何对象是否为空</returns>
        public virtual bool IsEmpty
        {
            get
            {
                unsafe
                {
                    if ((CAnyLine*)m_native != null)
                    {
                        bool ret;


                        // The -2 initial value is always replaced by the native result before it
                        // is tested.
                        int r = -2;
                        r = Module1.gm_IsEmpty((CGeomBase*)(CAnyLine*)m_native);

                        // Any positive result counts as empty, while zero or a negative value
                        // counts as non-empty. Separately, a missing native object always reports
                        // empty.
                        if (r > 0)
                        {
                            ret = true;
                        }
                        else
                        {

                            ret = false;
                        }

                        return ret;
                    }
                    else
                    {
                        return true;
                    }


                }
            }
        }

        /// <summary>
        /// 获取线几何对象的离散点之间的折线
        /// </summary>
        /// <returns>离散点对象</returns>
        public virtual Dots Get2Dots()
        {
            unsafe
            {
                if (null == (CAnyLine*)m_native)
                    return null;
                // Returns null unless the stored dimension is exactly 2. A line whose dimension
                // reads 3 or -1 therefore yields null, not a reduced copy.
                if (Module1.ReadDimension((CVarLine*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 8)) != 2)
                    return null;
                Dots dots = null;

                // The new Dots provides its own native point list. copyLT2D writes the embedded
                // line's points into it through the Dots handle, with the destination first and
                // the source second.
                dots = new Dots();
                IntPtr handle = dots.Handle;
                Module1.copyLT2D((CVarLine*)handle.ToPointer(), (CVarLine*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 8));

                return dots;
            }
        }

        /// <summary>
        /// 获取线几何对象的离散点之间的折线
        /// </summary>
        /// <returns>离散点对象</returns>
        public virtual Dots3D Get3Dots()
        {
            unsafe
            {
                if (null == (CAnyLine*)m_native)
                    return null;
                Dots3D dots = null;

                dots = new Dots3D();
                IntPtr handle = dots.Handle;
                // Has no dimension gate, so the copy is attempted for any stored dimension. It
                // uses the same copy routine as Get2Dots, with the Dots3D's native list as the
                // destination.
                Module1.copyLT2D((CVarLine*)handle.ToPointer(), (CVarLine*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 8));

                return dots;
            }
        }

        /// <summary>
        /// 获取三次Bezier曲线的始点
        /// </summary>
        /// <returns>点对象，始点</returns>
        public virtual Dot GetBegin()
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null)
                    return null;

                Dot dot;

                dot = null;
                // Reads the doubles at byte offsets 48 and 56 of the native struct as x and y. The
                // other point getters read the next pairs: 64/72, 80/88 and 96/104. So the four
                // points sit 16 bytes apart in the order begin, ctrl0, ctrl1, end. The Dot gets
                // copies of those values, so later changes to the curve do not alter it.
                dot = new Dot(*(double*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 48), *(double*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 56));

                return dot;
            }
        }

        /// <summary>
        /// 获取三次Bezier曲线始点控制点
        /// </summary>
        /// <returns>点对象，始点控制点</returns>
        public virtual Dot GetCtrl0()
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null)
                    return null;


                Dot dot;

                dot = null;
                // The pair at offsets 64 and 72 is the second point in the layout, right after the
                // start point.
                dot = new Dot(*(double*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 64), *(double*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 72));

                return dot;
            }
        }

        /// <summary>
        /// 获取三次Bezier曲线终点控制点
        /// </summary>
        /// <returns>点对象，终点控制点</returns>
        public virtual Dot GetCtrl1()
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null)
                    return null;


                Dot dot;

                dot = null;
                // The pair at offsets 80 and 88 is the third point, just before the end point.
                dot = new Dot(*(double*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 80), *(double*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 88));

                return dot;
            }
        }

        /// <summary>
        /// 获取三次Bezier曲线的终点
        /// </summary>
        /// <returns>点对象，终点</returns>
        public virtual Dot GetEnd()
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null)
                    return null;


                Dot dot;

                dot = null;
                // The pair at offsets 96 and 104 is the last of the four points read by these
                // getters.
                dot = new Dot(*(double*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 96), *(double*)((byte*)NativeLineHandle.op_MemberSelection(m_native) + 104));


                return dot;
            }
        }

        /// <summary>
        /// 从WKB 加载几何对象
        /// </summary>
        /// <param name="buff">WKB 数据</param>
        /// <returns>是否成功</returns>
        public virtual bool LoadWKB(byte[] buff)
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null || buff == null)
                    return false;
                bool ret;

                // Load_WKB reads from unmanaged memory, so the bytes are first copied into a
                // native buffer of the same length. An empty array gives a length of 0.
                int length = buff.Length;
                sbyte* mBuff = (sbyte*)Module1.AllocUnmanagedBuffer((uint)length);
                // A failed allocation reports false before anything is copied or loaded. The
                // native object is left as it was.
                if (mBuff == null)
                    return false;

                System.Runtime.InteropServices.Marshal.Copy(buff, 0, (System.IntPtr)mBuff, length);
                // The native load receives the same length that was copied. The buffer is freed
                // straight after this call, whatever r is.
                int r = Module1.Load_WKB((CGeomBase*)(CAnyLine*)m_native, mBuff, length);
                Module1.FreeUnmanagedBuffer(mBuff);

                mBuff = null;

                // Any positive native result means the WKB was accepted. Zero or a negative value
                // means failure.
                if (r > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }

                return ret;

            }
        }

        /// <summary>
        /// 将几何对象保存到WKB
        /// </summary>
        /// <returns>WKB数据</returns>
        public virtual byte[] SaveWKB()
        {
            unsafe
            {
                if ((CAnyLine*)m_native == null)
                    return null;

                // Asks for the serialised size before allocating. A size below 1, for example 0,
                // returns null without touching unmanaged memory.
                int length = Module1.GetWKBLength((CGeomBase*)(CAnyLine*)m_native);
                if (length < 1)
                    return null;

                sbyte* buff = (sbyte*)Module1.AllocUnmanagedBuffer((uint)length);

                if (buff == null)
                    return null;

                // Writes the WKB into the buffer, limited to the size queried just before.
                int r = Module1.Save_WKB((CGeomBase*)(CAnyLine*)m_native, buff, length);
                byte[] databuff = null;

                // Bytes are copied out only when the save reports a positive result. On failure
                // the method still frees the buffer and returns null.
                if (r > 0)
                {
                    databuff = new byte[length];
                    System.Runtime.InteropServices.Marshal.Copy((System.IntPtr)buff, databuff, 0, length);
                }

                // The buffer is released on both the success and failure paths. The returned array
                // is a managed copy made before this point.
                Module1.FreeUnmanagedBuffer(buff);
                buff = null;

                return databuff;
            }
        }

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// Hook that Dispose(true) calls before the native handle is disposed. It does nothing
        /// here.
        /// </summary>
        public void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Only the disposeManaged path releases anything; with false, nothing happens. The finally
        /// block disposes the handle even if ReleaseManagedResources throws.
        /// </summary>
        protected virtual void Dispose(bool disposeManaged)
        {
            if (disposeManaged)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Runs the managed disposal path and then tells the garbage collector not to finalise this
        /// instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region 内部使用

        /// <summary>
        /// The class's only field. It is set once in the constructor, and every member converts it
        /// to CAnyLine* or CGeomBase*, or offsets it by 8 bytes to reach a CVarLine*. A null result
        /// from that conversion means there is no native object.
        /// </summary>
        private readonly NativeLineHandle m_native;
        #endregion


        /// <summary>
        /// 构造函数：创建一个空的线，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoSpline()
        {
            // The handle object exists before any native memory is attached, so the next step can
            // assign to it.
            m_native = new NativeLineHandle();
            // Allocates sizeof(CAnyLine) bytes and attaches them to the handle. The point getters
            // read fixed byte offsets from this block, and Clone relies on this allocation to get
            // its copy destination.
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
    }
}
