/*
 * Wraps a native polygon object for managed callers and forwards almost every geometric query, set
 * operation, transformation and serialization call to native helper functions on Module1. Each
 * member views the readonly handle m_native as a CAnyPolygon pointer, usually widening it to
 * CGeomBase for the shared geometry routines, and most members check that pointer for null before
 * calling into native code. Relation predicates turn the native integer result into a bool, and
 * set operations pass an operation code to a single native dispatcher. WKB loading and saving
 * stage the bytes in a temporarily allocated unmanaged buffer. Whether the native object is
 * released on Dispose depends on which constructor created the instance.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// Both constructors create a fresh NativePolygonHandle and assign a pointer to it. The
    /// parameterless constructor allocates the native object itself, while the IntPtr constructor
    /// adopts a caller's pointer and clears the free flag.
    /// </summary>
    public class GeoPolygon : IGeometryExp, IDisposable
    {
        #region ----------------属性定义-----------------

        /// <summary>
        /// 私有对象
        /// </summary>
        private readonly NativePolygonHandle m_native;

        /// <summary>
        /// 对象本地句柄
        /// </summary>
        public virtual unsafe IntPtr Handle => new IntPtr((void*)(CAnyPolygon*)m_native);
        #endregion

        #region ----------------CGeomBase-------------------
        
        /// <summary>
        /// 获取几何图形类型
        /// </summary>
        public virtual GeometryType Type => GeometryType.Polygon;

        /// <summary>
        /// 得到当前几何图形的边界
        /// </summary>
        /// <returns></returns>
        public virtual unsafe IGeometry Boundary()
        {
            // A null native pointer yields null without calling the native routine; every
            // result-producing method below starts with the same guard.
            if ((CAnyPolygon*)m_native == null)
                return null;

            // geom starts as null and is filled through the ref argument, so it stays null if the
            // native routine produces no boundary.
            IGeometry geom = null;

            // The polygon pointer is widened to CGeomBase* so that one generic native boundary
            // routine serves every geometry kind.
            Module1.gm_GetBoundary((CGeomBase*)(CAnyPolygon*)m_native, ref geom);

            return geom;
        }

        /// <summary>
        /// 根据当前几何图形返回一个缓冲区多边形
        /// </summary>
        /// <param name="lDis"></param>
        /// <param name="rDis"></param>
        /// <param name="endCapStyle"></param>
        /// <returns></returns>
        public virtual unsafe IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            if ((CAnyPolygon*)m_native == null)
                return null;

            // The result variable is typed GeoPolygon, so the ref argument only accepts a polygon
            // result; it stays null if none is produced.
            GeoPolygon geom = null;

            geom = null;
            // endCapStyle is narrowed to short, and in C#'s default unchecked context only the low
            // 16 bits survive. For example, 65536 arrives as 0 and 32768 arrives as -32768.
            Module1.gm_Buffer((CGeomBase*)(CAnyPolygon*)m_native, lDis, rDis, (short)endCapStyle, ref geom);

            return geom;
        }

        /// <summary>
        /// 计算当前几何图形的缓冲区多边形
        /// </summary>
        /// <param name="lDis"></param>
        /// <param name="rDis"></param>
        /// <returns></returns>
        public virtual unsafe IGeometry Buffer(double lDis, double rDis)
        {
            if ((CAnyPolygon*)m_native == null)
                return null;

            GeoPolygon geom = null;
            geom = null;
            // This overload passes 0 as the end cap style, so it behaves exactly like the
            // three-argument overload called with endCapStyle 0.
            Module1.gm_Buffer((CGeomBase*)(CAnyPolygon*)m_native, lDis, rDis, 0, ref geom);


            return geom;
        }

        /// <summary>
        /// 检查几何图形是否包含另一几何图形，指定了缩放因子。
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual unsafe bool Contains(IGeometry geom, double tolerance)
        {
            // A missing native object or a null argument makes the predicate false without any
            // native call.
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            // The managed argument is resolved to its native geometry base pointer, which the
            // native test compares against this polygon.
            pTarGeo = Module1.gm_GetGeomBase(geom);
            // The tolerance overloads call the native test whose name ends in 2 and pass tolerance
            // through unchanged.
            nRet = Module1._IsContains2((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo, tolerance);
            // Only a native result of exactly 1 counts as true; 0, negative values or any other
            // value all give false.
            if (nRet == 1)
                return true;
            else
                return false;

        }

        /// <summary>
        /// 检查几何图形是否包含另一几何图形
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe bool Contains(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // This overload follows the same flow as the tolerance overload but uses the native
            // test that takes no tolerance argument.
            nRet = Module1._IsContains((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo);
            if (nRet == 1)
                return true;
            else
                return false;

        }

        /// <summary>
        /// 得到当前几何图形的构造包（凸多边形）
        /// </summary>
        /// <returns></returns>
        public virtual unsafe IGeometry ConvexHull()
        {
            // outArc is declared before the null guard, and its GeoPolygon type restricts the hull
            // result to a polygon.
            GeoPolygon outArc = null;

            if ((CAnyPolygon*)m_native == null)
                return null;

            outArc = null;
            // The hull is written into outArc by ref, which leaves null if the native routine
            // produces nothing.
            Module1.gm_ConvexHull((CGeomBase*)(CAnyPolygon*)m_native, ref outArc);

            return outArc;
        }


        /// <summary>
        /// 检查几何图形是否交叉于当前几何图形之上，指定了缩放因子。
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual unsafe bool Crosses(IGeometry geom, double tolerance)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // The result is true only if the native crossing test returns 1 under the given
            // tolerance.
            nRet = Module1._IsCrosses2((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo, tolerance);
            if (nRet == 1)
                return true;
            else
                return false;

        }

        /// <summary>
        /// 检查几何图形是否交叉于当前几何图形之上
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe bool Crosses(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // The crossing test without tolerance also maps only a result of 1 to true.
            nRet = Module1._IsCrosses((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo);
            if (nRet == 1)
                return true;
            else
                return false;

        }

        /// <summary>
        /// 当前多边形与传入的几何图形进行差运算
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe IGeometry Difference(IGeometry geom)
        {
            // Set operations return null, not an empty geometry, when either operand is missing.
            if ((CAnyPolygon*)m_native == null || geom == null)
                return null;

            IGeometry geoPolygon = null;

            // Difference passes operation code 1 to the shared native dispatcher gm_SpaOprator;
            // Intersection, Union and SymmetricDifference pass 2, 3 and 4. The argument is handed
            // over as the managed IGeometry rather than as a native pointer.
            Module1.gm_SpaOprator(1, (CGeomBase*)(CAnyPolygon*)m_native, geom, ref geoPolygon);

            return geoPolygon;
        }


        /// <summary>
        /// 检查几何图形是否离开当前几何图形之上，指定了缩放因子。
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual unsafe bool Disjoint(IGeometry geom, double tolerance)
        {
            // Because a null argument returns false here, Disjoint and Intersects both report
            // false for a null geometry, so in that case neither one is the negation of the other.
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // With tolerance, the disjoint test maps only a native result of 1 to true.
            nRet = Module1._IsDisjoint2((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo, tolerance);
            if (nRet == 1)
                return true;
            else
                return false;

        }

        /// <summary>
        /// 检查几何图形是否离开当前几何图形之上
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe bool Disjoint(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            nRet = Module1._IsDisjoint((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo);
            if (nRet == 1)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 检查当前的几何图形是否等同于指定的几何图形，指定了缩放因子。
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual unsafe bool Equals(IGeometry geom, double tolerance)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // This overload takes an IGeometry and a tolerance, so it does not override
            // object.Equals; only the native test decides the result.
            nRet = Module1._IsEquals2((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo, tolerance);
            if (nRet == 1)
                return true;
            else
                return false;

        }

        /// <summary>
        /// 检查当前几何图形是否等同于指定的几何图形。
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe bool Equals(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // The one-argument overload takes IGeometry, so a call whose argument is statically
            // typed object binds to object.Equals instead of this method.
            nRet = Module1._IsEquals((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo);
            if (nRet == 1)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 返回当前几何图形与指定几何图形的交集
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe IGeometry Intersection(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return null;

            // The result is filled through ref by the dispatcher using operation code 2.
            IGeometry geoPolygon = null;

            Module1.gm_SpaOprator(2, (CGeomBase*)(CAnyPolygon*)m_native, geom, ref geoPolygon); //交集运算（简化公式：G1∩G2）

            return geoPolygon;
        }

        /// <summary>
        /// 判断当前几何图形是否重叠于指定的几何图形之上，指定了缩放因子。
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual unsafe bool Overlaps(IGeometry geom, double tolerance)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // The tolerance overlap test maps only a native result of 1 to true.
            nRet = Module1._IsOverlaps2((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo, tolerance);
            if (nRet == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断当前几何图形是否重叠于指定的几何图形之上。
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe bool Overlaps(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // The native overlap test without tolerance follows the same rule: only 1 gives true.
            nRet = Module1._IsOverlaps((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo);
            if (nRet == 1)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 检查当前几何图形与指定的几何图形是否满足指定的逻辑关系描述（包含缩放因子）。
        /// </summary>
        /// <param name="desc"></param>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual unsafe bool Relation(string desc, IGeometry geom, double tolerance)
        {
            // Like the other predicates, the relation check is false when there is no native
            // object or the geometry is null; desc itself is not checked here.
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            sbyte* pDesc = null;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            // desc is converted into a narrow character buffer in unmanaged memory, which the
            // native relation test reads as the relation description.
            pDesc = Module1.ManagedString2UnmanagedStringA(desc);

            pTarGeo = Module1.gm_GetGeomBase(geom);
            nRet = Module1._IsRelation2((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo, pDesc, tolerance);

            // The description buffer is freed right after the native call and before the result is
            // checked, so both return paths leave it released; a null conversion result skips the
            // free.
            if (pDesc != null)
                Module1.FreeUnmanagedBuffer((void*)pDesc);

            if (nRet == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 检查当前几何图形与指定的几何图形是否满足指定的逻辑关系描述。
        /// </summary>
        /// <param name="desc"></param>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe bool Relation(string desc, IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            sbyte* pDesc = null;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            // The conversion happens before the target geometry is resolved, and its buffer must
            // outlive the native call on the next lines.
            pDesc = Module1.ManagedString2UnmanagedStringA(desc);
            pTarGeo = Module1.gm_GetGeomBase(geom);
            nRet = Module1._IsRelation((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo, pDesc);

            // The buffer is released before the result is mapped, using the same rule as the
            // tolerance overload.
            if (pDesc != null)
                Module1.FreeUnmanagedBuffer((void*)pDesc);

            if (nRet == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 按指定容差简化当前几何图形
        /// </summary>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual unsafe IGeometry Simplify(double tolerance)
        {
            if ((CAnyPolygon*)m_native == null)
                return null;

            IGeometry geom = null;

            geom = null;

            // The simplified geometry comes back through ref, and tolerance is passed unchanged.
            Module1.gm_Simplify((CGeomBase*)(CAnyPolygon*)m_native, tolerance, ref geom);

            return geom;
        }

        /// <summary>
        /// 用指定的线分割当前多边形
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public virtual unsafe IGeometry[] Split(IGeoLine line)
        {
            // Split requires a non-null splitting line; otherwise it returns null, not an empty
            // array.
            if ((CAnyPolygon*)m_native == null || line == null)
                return null;

            IGeometry geom1 = null;
            IGeometry geom2 = null;

            geom1 = null;
            geom2 = null;


            // The native split fills two separate slots, each receiving one resulting piece.
            Module1.gm_Split((CGeomBase*)(CAnyPolygon*)m_native, line, ref geom1, ref geom2);

            // The result always has two elements in the order geom1, geom2, even if one or both
            // are null, so callers must check each entry.
            IGeometry[] cRetGeoms = { geom1, geom2 };

            return cRetGeoms;

        }

        /// <summary>
        /// 获取对称差集几何图形对象。
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe IGeometry SymmetricDifference(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return null;

            IGeometry geoPolygon = null;

            // The symmetric difference uses operation code 4 in the same dispatcher.
            Module1.gm_SpaOprator(4, (CGeomBase*)(CAnyPolygon*)m_native, geom, ref geoPolygon);

            return geoPolygon;
        }


        /// <summary>
        /// 检查几何图形是否同所给出的几何图形相触，而不是其他形式的相交，指定了缩放因子。
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual unsafe bool Touches(IGeometry geom, double tolerance)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // The tolerance touch test maps only a native result of 1 to true.
            nRet = Module1._IsTouches2((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo, tolerance);
            if (nRet == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 检查几何图形是否同所给出的几何图形相触，而不是其他形式的相交。
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe bool Touches(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            nRet = Module1._IsTouches((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo);
            if (nRet == 1)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 返回当前几何图形与指定几何图形的并集
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe IGeometry Union(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return null;

            IGeometry geoPolygon = null;

            // Union uses operation code 3, and its result is null if the dispatcher leaves
            // geoPolygon unset.
            Module1.gm_SpaOprator(3, (CGeomBase*)(CAnyPolygon*)m_native, geom, ref geoPolygon);

            return geoPolygon;
        }

        /// <summary>
        /// 检查当前几何图形是否在指定的几何图形内部，指定了缩放因子。
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual unsafe bool Within(IGeometry geom, double tolerance)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // The tolerance within test maps only a native result of 1 to true.
            nRet = Module1._IsWithin2((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo, tolerance);
            if (nRet == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 检查当前几何图形是否在指定的几何图形内部
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe bool Within(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;

            CGeomBase* pTarGeo = null;
            int nRet = 0;

            pTarGeo = Module1.gm_GetGeomBase(geom);
            // The within test without tolerance applies the same rule to its result.
            nRet = Module1._IsWithin((CGeomBase*)(CAnyPolygon*)m_native, pTarGeo);
            if (nRet == 1)
                return true;
            else
                return false;
        }



        /// <summary>
        /// 复制当前几何图形并生成一个新几何图形对象。
        /// </summary>
        /// <returns></returns>
        public virtual unsafe IGeometry Clone()
        {
            // A polygon without a native object clones to null, not to an empty polygon.
            if ((CAnyPolygon*)m_native == null)
                return null;

            GeoPolygon cloneObj = null;

            IGeometry geom = null;

            geom = null;
            // The clone is built with the parameterless constructor, so it allocates its own
            // native polygon regardless of this instance's free flag.
            cloneObj = new GeoPolygon();
            // CopyGeometry takes the destination first and the source second, so the clone's
            // native polygon receives this polygon's contents.
            Module1.CopyGeometry((CAnyPolygon*)cloneObj.m_native, (CAnyPolygon*)m_native);
            geom = cloneObj;

            return geom;
        }



        //----------------------------------GeoRegion------------------------------------

        /// <summary>
        /// 列出地理区域的尺寸维度属性。
        /// </summary>
        public virtual unsafe GeometryDimension Dimension
        {
            get
            {
                GeometryDimension geometryDim;
                // No native object means NoDim.
                if ((CAnyPolygon*)m_native == null)
                {
                    geometryDim = GeometryDimension.NoDim;
                }
                else
                {
                    CAnyLine** pLn = null;
                    int nDim = 0;
                    // GetGeometryLine returns the array of ring pointers; a null array leaves no
                    // ring to inspect, so NoDim is returned early.
                    pLn = (CAnyLine**)Module1.GetGeometryLine(NativePolygonHandle.op_MemberSelection(m_native));
                    if (pLn == null)
                    {
                        geometryDim = GeometryDimension.NoDim;
                        return geometryDim;
                    }

                    // The dot list 8 bytes into the first ring, whose address is stored at pLn,
                    // is passed to ReadDimension; only 2 and 3 map to a dimension and everything
                    // else becomes NoDim.
                    nDim = Module1.ReadDimension((CVarLine*)((byte*)*pLn + 8));
                    // Only the first ring decides the dimension. For example, a read value of 3
                    // gives Dim3, while 0 or 4 give NoDim.
                    switch (nDim)
                    {
                        case 2:
                            geometryDim = GeometryDimension.Dim2;
                            return geometryDim;
                        case 3:
                            geometryDim = GeometryDimension.Dim3;
                            return geometryDim;
                        default:
                            geometryDim = GeometryDimension.NoDim;
                            return geometryDim;
                    }
                    

                }
                // This return is reached only from the null-native branch, because every path
                // through the else branch returns inside the switch.
                return geometryDim;
            }
        }

        /// <summary>
        /// 列出该多边形此时是否是空的属性。
        /// </summary>
        public virtual unsafe bool IsEmpty
        {
            get
            {
                if ((CAnyPolygon*)m_native != null)
                {
                    // The -2 is overwritten by the native call before it is read.
                    int nRet = -2;
                    nRet = Module1.gm_IsEmpty((CGeomBase*)(CAnyPolygon*)m_native);
                    // Any positive native result means empty; 0 and negative results mean not
                    // empty.
                    if (nRet > 0)
                        return true;
                    else
                        return false;
                }
                else
                {
                    // A polygon without a native object counts as empty, unlike the relation
                    // predicates, which report false in that case.
                    return true;
                }

            }
        }


        /// <summary>
        /// 列出多边形圆环或孔（内圆环）的数量属性。
        /// </summary>
        public virtual unsafe int CircleNum
        {
            get
            {
                if ((CAnyPolygon*)m_native == null)
                    return 0;

                int nNum = 0;

                // The count comes straight from the native call; only the null case is handled in
                // managed code.
                nNum = Module1.GetCircleCount(NativePolygonHandle.op_MemberSelection(m_native));

                return nNum;
            }

        }

        /// <summary>
        /// 载入WKB格式数据。
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public virtual unsafe bool LoadWKB(byte[] bytes)
        {
            // A missing native object or a null array yields false before any allocation.
            if ((CAnyPolygon*)m_native == null || bytes == null)
                return false;

            sbyte* pBuffer = null;
            int nLen = 0;

            // The unmanaged buffer is sized exactly to the array. For example, a 93-byte WKB array
            // gets a 93-byte buffer, and nLen 93 is later passed on to Load_WKB.
            nLen = bytes.Length;
            pBuffer = (sbyte*)Module1.AllocUnmanagedBuffer((uint)nLen);
            // If allocation fails, false is returned; nothing has been copied or loaded yet.
            if (pBuffer == null)
                return false;


            IntPtr pTarget;
            pTarget = (IntPtr)pBuffer;

            // Marshal.Copy moves all nLen bytes from the managed array into the unmanaged buffer,
            // which is what the native loader reads from.
            Marshal.Copy(bytes, 0, pTarget, nLen);


            int nRet = 0;

            nRet = Module1.Load_WKB((CGeomBase*)(CAnyPolygon*)m_native, pBuffer, nLen);
            // The staging buffer is freed right after loading, whatever the result, and the local
            // pointer is nulled.
            Module1.FreeUnmanagedBuffer((void*)pBuffer);
            pBuffer = null;

            // Only a positive loader result is reported as success.
            if (nRet > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 保存为WKB数据。（保存后可以写入数据库中，成为图形字段）
        /// </summary>
        /// <returns></returns>
        public virtual unsafe byte[] SaveWKB()
        {
            if ((CAnyPolygon*)m_native == null)
                return null;

            sbyte* pBuffer = null;
            int nLen = 0;
            byte[] bytes;

            // The native side reports the encoded size first, so the buffer can be allocated to
            // match.
            nLen = Module1.GetWKBLength((CGeomBase*)(CAnyPolygon*)m_native);

            // A length below 1 means there is nothing to encode, so null is returned without
            // allocating.
            if (nLen < 1)
                return null;


            pBuffer = (sbyte*)Module1.AllocUnmanagedBuffer((uint)nLen);
            if (pBuffer == null)
                return null;


            int nRet = 0;
            // Save_WKB is given the buffer and its size nLen, and its return value decides whether
            // anything is copied out.
            nRet = Module1.Save_WKB((CGeomBase*)(CAnyPolygon*)m_native, pBuffer, nLen);

            bytes = null;
            // Only a positive result produces an array. For example, nLen 93 with nRet 1 gives a
            // new 93-byte array, while nRet 0 leaves bytes null.
            if (nRet > 0)
            {
                bytes = new byte[nLen];
                Marshal.Copy((IntPtr)pBuffer, bytes, 0, nLen);
            }

            // The buffer is released on both the success and the failure path before returning.
            Module1.FreeUnmanagedBuffer((void*)pBuffer);
            pBuffer = null;

            return bytes;
        }
        #endregion


        #region Dispose
        //清理成员
        public void ReleaseManaged()
        {
        }
        /// <summary>
        /// 资源释放函数
        /// </summary>
        /// <param name="disposing">释放标志</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose does any work here; with disposing false nothing is
            // released.
            if (disposing)
            {
                // The try/finally ensures the native handle is disposed even if ReleaseManaged
                // throws.
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// 释放所有使用资源
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) releases the handle, and SuppressFinalize then tells the runtime not
            // to finalize this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion


        /// <summary>
        /// 构造函数：创建一个空的多边形，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoPolygon()
        {
            m_native = new NativePolygonHandle();
            // Module1.@new reserves sizeof(CAnyPolygon) bytes, and op_Assign hands the pointer to
            // the handle. Unlike the IntPtr constructor, this one never changes the free flag.
            m_native.op_Assign((CAnyPolygon*)Module1.@new((uint)sizeof(CAnyPolygon)));
        }

        /// <summary>
        /// 用非托管对象构造托管对象，不分配新内存；handle的数据清理由上层托管对象处理。
        /// </summary>
        public unsafe GeoPolygon(IntPtr handle)
        {
            m_native = new NativePolygonHandle();
            // The caller's pointer is stored as is; no new native memory is allocated.
            m_native.op_Assign((CAnyPolygon*)handle.ToPointer());
            // The free flag is cleared only after op_Assign, and the pointer stays owned by
            // whoever supplied it.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// 获取实体字节长度，本地对象为空时返回0
        /// </summary>
        public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CAnyPolygon*)m_native);

        /// <summary>
        /// 装载实体
        /// </summary>
        public virtual unsafe bool Load(byte[] b) => Module1.gm_LoadBytes((CGeomBase*)(CAnyPolygon*)m_native, b);

        /// <summary>
        /// 保存实体
        /// </summary>
        public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CAnyPolygon*)m_native);

        /// <summary>
        /// 将实体置为空
        /// </summary>
        public virtual unsafe bool Empty() => Module1.gm_SetEmpty((CGeomBase*)(CAnyPolygon*)m_native);

        /// <summary>
        /// 获取实体最小外接矩形，本地对象为空时返回null
        /// </summary>
        public virtual unsafe Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CAnyPolygon*)m_native, false);

        /// <summary>
        /// 判断实体是否包含于指定矩形
        /// </summary>
        public virtual unsafe bool IsInRect(Rect rc, Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CAnyPolygon*)m_native, rc, rc1);

        /// <summary>
        /// 判断实体是否与指定矩形相交
        /// </summary>
        public virtual unsafe bool IsInterRect(Rect rc, Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CAnyPolygon*)m_native, rc, rc1);

        /// <summary>
        /// 按照指定方式求最小或最大距离
        /// </summary>
        public virtual unsafe double Distance(DistanceType type, IGeometry geom) => Module1.gm_DistanceTo((CGeomBase*)(CAnyPolygon*)m_native, type, geom);

        /// <summary>
        /// 将几何实体转换到指定投影坐标系
        /// </summary>
        /// <param name="srsSref">待转换几何实体的投影坐标系结构，不可为空</param>
        /// <param name="desSref">目标投影坐标系结构，不可为空</param>
        /// <param name="param">椭球参数</param>
        /// <returns>返回副本，参数或本地对象为空时返回null</returns>
        public virtual unsafe IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param) => Module1.gm_TransSRSTo((CGeomBase*)(CAnyPolygon*)m_native, srsSref, desSref, param, GeometryType.Polygon);

        /// <summary>
        /// 将几何实体转换到指定投影坐标系
        /// </summary>
        /// <param name="srsSref">待转换几何实体的投影坐标系结构，不可为空</param>
        /// <param name="desSref">目标投影坐标系结构，不可为空</param>
        /// <returns>返回副本，参数或本地对象为空时返回null</returns>
        public virtual unsafe IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref) => Module1.gm_TransSRSTo((CGeomBase*)(CAnyPolygon*)m_native, srsSref, desSref, null, GeometryType.Polygon);

        /// <summary>
        /// 镜像
        /// </summary>
        /// <param name="dot1">点1</param>
        /// <param name="dot2">点2</param>
        /// <returns>返回一个新实体，是当前实体的镜像</returns>
        public virtual unsafe IGeometry Mirror(Dot dot1, Dot dot2) => Module1.gm_MirrorBy((CGeomBase*)(CAnyPolygon*)m_native, dot1, dot2, GeometryType.Polygon);

        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="offsetx">x方向平移距离</param>
        /// <param name="offsety">y方向平移距离</param>
        /// <returns>平移后的实体副本</returns>
        public virtual unsafe IGeometry Offset(double offsetx, double offsety) => Module1.gm_OffsetBy((CGeomBase*)(CAnyPolygon*)m_native, offsetx, offsety, GeometryType.Polygon);

        /// <summary>
        /// 对实体进行缩放到指定矩形范围
        /// </summary>
        /// <param name="rc">指定矩形范围</param>
        /// <returns>缩放后的图元实体</returns>
        public virtual unsafe IGeometry Resize(Rect rc) => Module1.gm_ResizeTo((CGeomBase*)(CAnyPolygon*)m_native, rc, GeometryType.Polygon);

        /// <summary>
        /// 对实体进行旋转
        /// </summary>
        /// <param name="dot">旋转轴</param>
        /// <param name="angle">旋转角度</param>
        /// <returns>旋转后的图元实体</returns>
        public virtual unsafe IGeometry Rotate(Dot dot, double angle) => Module1.gm_RotateBy((CGeomBase*)(CAnyPolygon*)m_native, dot, angle, GeometryType.Polygon);

        /// <summary>
        /// 判断与其相交，指定了限制度
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public virtual unsafe bool Intersects(IGeometry geom, double tolerance)
        {
            // A missing native object or a null argument gives false, matching the other
            // predicates.
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;
            // Intersects negates the native disjoint test.
            return Module1._IsDisjoint2((CGeomBase*)(CAnyPolygon*)m_native, Module1.gm_GetGeomBase(geom), tolerance) == 0;
        }

        /// <summary>
        /// 判断与其相交
        /// </summary>
        /// <param name="geom"></param>
        /// <returns></returns>
        public virtual unsafe bool Intersects(IGeometry geom)
        {
            if ((CAnyPolygon*)m_native == null || geom == null)
                return false;
            // Intersects is true only when the native disjoint test returns exactly 0; a result of
            // 1 or any other value, such as a negative one, gives false.
            return Module1._IsDisjoint((CGeomBase*)(CAnyPolygon*)m_native, Module1.gm_GetGeomBase(geom)) == 0;
        }

        /// <summary>
        /// 追加线集合中的每一条线作为多边形的一个圈，多边形得到线的副本。
        /// </summary>
        /// <param name="lines">构成圈的线集合</param>
        /// <returns>追加后的圈数，参数或本地对象为空时返回0</returns>
        public virtual unsafe int Append(GeoLines lines)
        {
            // Appending returns 0 when either the native object or the line collection is missing.
            if ((CAnyPolygon*)m_native == null || lines == null)
                return 0;
            // The GeoLines instance is passed by its native handle reinterpreted as CMultiLine*,
            // and the native return value is handed back unchanged.
            return Module1.AppendPolygonLines((CAnyPolygon*)m_native, (CMultiLine*)lines.Handle.ToPointer());
        }

        /// <summary>
        /// 计算多边形面积，本地对象为空时返回0
        /// </summary>
        public virtual unsafe double CalArea()
        {
            // Area is 0 without a native object; otherwise it comes straight from the native
            // routine.
            if ((CAnyPolygon*)m_native == null)
                return 0;
            return Module1.gm_CalArea((CGeomBase*)(CAnyPolygon*)m_native);
        }

        /// <summary>
        /// 获取或设置多边形各圈的三维点串，每个点串为一个圈；设置时替换原有的圈。
        /// </summary>
        public virtual unsafe Dots3D[] Dots
        {
            get
            {
                if ((CAnyPolygon*)m_native == null)
                    return null;
                // The ring count and the ring pointer array are both read from the native polygon
                // and used together: entry i of lines is read for each i below count.
                int count = Module1.GetCircleCount((CAnyPolygon*)m_native);
                CAnyLine** lines = Module1.GetGeometryLine((CAnyPolygon*)m_native);
                Dots3D[] rings = new Dots3D[count];
                for (int i = 0; i < count; i++)
                {
                    rings[i] = new Dots3D();
                    // Each ring gets a new Dots3D, which CopyDots fills from the radata field of
                    // that ring's native line object.
                    Module1.CopyDots((CVarLine*)rings[i].Handle.ToPointer(), &lines[i]->radata);
                }
                return rings;
            }
            set
            {
                // Without a native object the assignment is silently ignored.
                if ((CAnyPolygon*)m_native == null)
                    return;
                // The existing rings are cleared before the null check, so assigning null leaves
                // the polygon with no rings at all.
                Module1.ClearAnyPolygon((CAnyPolygon*)m_native);
                if (value == null)
                    return;
                // Rings are appended in array order and null entries are skipped. For example, a
                // three-element array whose middle entry is null yields a two-ring polygon.
                foreach (Dots3D ring in value)
                {
                    if (ring != null)
                        Module1.AppendPolygonRing((CAnyPolygon*)m_native, (CVarLine*)ring.Handle.ToPointer());
                }
            }
        }
    }
}
