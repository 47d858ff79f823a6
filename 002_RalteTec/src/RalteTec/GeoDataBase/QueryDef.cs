/*
 * QueryDef holds a native CGisQueryDef in a QueryDefHandle and exposes the query conditions as
 * properties. String setters turn the managed value into an unmanaged ANSI buffer and hand it to a
 * Module1 setter. Each buffer is kept in its own field until the next assignment frees it through
 * Module1.dyb. Getters read back from the QueryDefIn record that Module1.GetQueryDefIn returns, so
 * they show what the native side stores. Boolean options are bits of lSetOption: 0x1 spatial, 0x4
 * order by FID, 0x8 ascending. Dispose releases the native query and the polygon handle.
 */
using System;

using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;
namespace RalteTec.GeoDataBase
{
    /// <summary>
    /// QueryDef  对查询条件的封装
    /// </summary>
    public partial class QueryDef : IDisposable
    {
        /// <summary>
        /// m_ptAtt, m_ptSubFlds, m_ptGrpFld, m_ptOrder, m_ptOFld and m_ptInfo hold the last buffers
        /// made for Filter, SubFields2, GroupField, SearchOrder, OrderField and InfoFilter, in that
        /// order.
        /// </summary>
        unsafe private SByte* m_ptAtt;
        unsafe private SByte* m_ptSubFlds;
        unsafe private SByte* m_ptGrpFld;
        unsafe private SByte* m_ptOrder;
        unsafe private SByte* m_ptOFld;
        unsafe private SByte* m_ptInfo;
        /// <summary>
        /// Released together with m_native on both dispose paths.
        /// </summary>
        private readonly PolygonHandle m_poly;
        private readonly QueryDefHandle m_native;
        unsafe private CPoints* m_pnts;
        /// <summary>
        /// This pointer is borrowed from the Fields object last given to SubFields, or is null.
        /// Nothing in this class frees it.
        /// </summary>
        unsafe private CATT_STRU* m_ptAttStru;
        /// <summary>
        /// Mirrors the last WithSpatial value and starts false. SubFields and SubFields2 pass it to
        /// the native setter, so set WithSpatial before them when the spatial flag should go along.
        /// </summary>
        private bool m_withspa;

        #region public unsafe property
        /// <summary>
        /// 返回Handle
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                CGisQueryDef* ptr2;
                // The casts only change the pointer type. The value returned is the address that
                // m_native holds.
                IntPtr ptr3 = new IntPtr((void*)((CGisQueryDef*)m_native));
                ptr2 = (CGisQueryDef*)ptr3.ToPointer();
                IntPtr ptr4 = new IntPtr((void*)ptr2);
                return ptr4;
            }
        }

        /// <summary>
        /// 获取或设置属性过滤条件
        /// </summary>
        public unsafe string Filter
        {
            set
            {
                if ((CGisQueryDef*)m_native == null)
                    return;

                // The previous buffer is freed before a new one is made, so repeated assignments
                // do not pile up unmanaged strings.
                if (m_ptAtt != null)
                    Module1.dyb((void*)m_ptAtt);

                // The new buffer is kept in m_ptAtt rather than freed after esw. It stays alive
                // until the next assignment.
                m_ptAtt = Module1.ManagedString2UnmanagedStringA(value);

                Module1.esw(m_native, m_ptAtt);
            }
            get
            {
                if ((CGisQueryDef*)m_native == null)
                {
                    return string.Empty;
                }

                // The result is read from the native record, so it reflects what esw stored and
                // not necessarily the exact string last assigned.
                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);

                if (pQueryDefIn == null)
                {
                    return string.Empty;
                }
                return new string(pQueryDefIn->chfilter);
            }
        }

        /// <summary>
        /// 获取或设置返回的属性字段
        /// </summary>
        public unsafe Fields SubFields
        {

            set
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return;

                // A null value sends a null field list. Otherwise the CATT_STRU address is taken
                // from value.Handle and passed as it is.
                if (value == null)
                    m_ptAttStru = null;
                else
                {
                    m_ptAttStru = (CATT_STRU*)value.Handle.ToPointer();
                }

                //set to native component
                Module1.esv(m_native, m_withspa, m_ptAttStru);
            }

            get
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return null;

                // Each call wraps the native attstru address in a new Fields object.
                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);
                if (pQueryDefIn != null)
                {
                    IntPtr attPtr = new IntPtr(pQueryDefIn->attstru);
                    Fields @field = new Fields(attPtr);
                    return @field;
                }
                return null;
            }


        }

        /// <summary>
        /// 返回或设置返回的属性字段
        /// </summary>
        public unsafe string SubFields2
        {
            set
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return;


                // The previous field-list buffer is freed first, the same way Filter does it.
                if (m_ptSubFlds != null)
                    Module1.dyb((void*)m_ptSubFlds);

                m_ptSubFlds = Module1.ManagedString2UnmanagedStringA(value);
                // The field list is sent with the current m_withspa, so the order of WithSpatial
                // and SubFields2 assignments matters.
                Module1.esu(m_native, m_withspa, m_ptSubFlds);
            }
            get
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return string.Empty;

                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);

                if (pQueryDefIn == null)
                    return string.Empty;

                return new string(pQueryDefIn->chattstru);
            }

        }

        /// <summary>
        /// 获取或设置是否支持空间查询
        /// </summary>
        public unsafe bool WithSpatial
        {
            set
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return;

                // Bit 0x1 is changed in place in the native record. For example, lSetOption 0x8
                // becomes 0x9 when value is true, and 0x9 goes back to 0x8 when it is false.
                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);
                if (value)
                {
                    pQueryDefIn->lSetOption |= 0x1;
                }
                else
                {
                    pQueryDefIn->lSetOption &= ~0x1;
                }

                // Kept so that later SubFields and SubFields2 calls send the same flag.
                m_withspa = value;
            }
            get
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return false;

                // Without a native record this reports false. Otherwise it tests bit 0x1, so 0x9
                // gives true and 0x8 gives false.
                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);

                if (pQueryDefIn != null)
                    return (pQueryDefIn->lSetOption & 0x1) != 0;

                return false;
            }

        }

        /// <summary>
        /// 获取或设置排序字段
        /// </summary>
        public unsafe string OrderField
        {
            set
            {
                // The previous order-field buffer is freed before the new one is made.
                if (m_ptOFld != null)
                    Module1.dyb((void*)m_ptOFld);

                m_ptOFld = Module1.ManagedString2UnmanagedStringA(value);

                // IsAsc is read here, from bit 0x8, and sent with the field name, so set IsAsc
                // first when the direction should go along with this field.
                Module1.est(m_native, m_ptOFld, IsAsc);
            }

            get
            {
                if ((CGisQueryDef*)m_native == null)
                    return string.Empty;

                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);

                if (pQueryDefIn != null)
                    return new string(pQueryDefIn->chcorder);

                return string.Empty;
            }
        }

        /// <summary>
        /// 设置属性查询时是否升序
        /// </summary>
        public unsafe bool IsAsc
        {
            set
            {
                if ((CGisQueryDef*)m_native == null)
                    return;

                // Bit 0x8 of lSetOption is set or cleared directly; no Module1 setter is called.
                // Setting IsAsc after OrderField changes only this bit.
                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);
                if (pQueryDefIn != null)
                {
                    if (value)
                        pQueryDefIn->lSetOption |= 0x8;
                    else
                        pQueryDefIn->lSetOption &= ~0x8;
                }
            }


            get
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return false;

                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);

                // Reports true when no native record is available. Otherwise it tests bit 0x8, so
                // lSetOption 0x9 gives true and 0x1 gives false.
                return pQueryDefIn == null || (pQueryDefIn->lSetOption & 0x8) != 0;
            }


        }

        /// <summary>
        /// 获取或设置分组字段
        /// </summary>
        public unsafe string GroupField
        {
            set
            {
                // The previous group-field buffer is freed before the replacement is made.
                if (m_ptGrpFld != null)
                    Module1.dyb((void*)m_ptGrpFld);

                m_ptGrpFld = Module1.ManagedString2UnmanagedStringA(value);


                // The buffer stays in m_ptGrpFld for the native query until the next assignment.
                Module1.ess(m_native, m_ptGrpFld);
            }


            get
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return string.Empty;

                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);
                if (pQueryDefIn != null)
                {
                    return new string(pQueryDefIn->chgorder);
                }
                return string.Empty;
            }


        }

        /// <summary>
        /// 设置查询范围和查询模式
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public unsafe bool SetRect(Rect rc, SpaQueryMode mode)
        {
            // The result is true only when euu returns a positive value.
            int nret = 0;

            //Param check
            if (rc == null || (CGisQueryDef*)m_native == null)
                return false;



            // The rectangle's own D_RECT is passed by address. A Rect whose handle is null fails
            // without calling euu.
            D_RECT* d_rect = (D_RECT*)rc.Handle.ToPointer();

            if (d_rect == null)
                return false;


            //set to native component

            nret = Module1.euu(m_native, d_rect, (uint)mode);

            return nret > 0 ? true : false;
        }

        /// <summary>
        /// 获取查询的最大区域和查询模式
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public unsafe Rect GetRect(out SpaQueryMode mode)
        {
            D_RECT* pd = null;

            // mode stays DisJoint when there is no native query or record, or when lQueryMode
            // matches none of the four cases below.
            mode = SpaQueryMode.DisJoint;
            //Param check
            if ((CGisQueryDef*)m_native == null)
                return null;


            //get from native component
            QueryDefIn* pQueryDefIn = null;

            Rect rc = null;

            pQueryDefIn = Module1.GetQueryDefIn(m_native);
            if (pQueryDefIn == null)
                return null;

            // pd points into the native record; no copy has been made yet.
            pd = pQueryDefIn->drc;

            switch (pQueryDefIn->lQueryMode)
            {
                case (uint)SpaQueryMode.Intersect:
                    mode = SpaQueryMode.Intersect;
                    break;
                case (uint)SpaQueryMode.MBRIntersect:
                    mode = SpaQueryMode.MBRIntersect;
                    break;
                case (uint)SpaQueryMode.Contain:
                    mode = SpaQueryMode.Contain;
                    break;
                case (uint)SpaQueryMode.DisJoint:
                    mode = SpaQueryMode.DisJoint;
                    break;
                default:
                    break;
            }
            // A record without a rectangle gives null, while mode still reports the stored query
            // mode.
            if (pd != null)
            {
                // A new Rect is built from the four bounds read at this moment.
                rc = new Rect(pd->xmin, pd->ymin, pd->xmax, pd->ymax);
            }

            return rc;
        }

        /// <summary>
        /// 获取或设置查询的搜索距离
        /// </summary>
        /// <param name="geom"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public unsafe bool SetDistance(IGeometry geom, double distance)
        {
            int nret = 0;
            //Param check
            if (geom == null || (CGisQueryDef*)m_native == null)
                return false;


            // The concrete class is chosen by geom.Type, and its native pointer is taken from
            // Handle and passed to eur as a CGeomBase together with the distance. For example,
            // GeometryType.Lines goes through GeoLines and CMultiLine. A type not listed below
            // leaves nret at 0, so the method returns false.
            GeoPoint pt = null;
            GeoPoints pts = null;
            GeoCir cr2 = null;
            GeoCir3 cr3 = null;
            GeoEllipse elp = null;
            GeoArc sgarc = null;
            GeoArc3 sgarc3 = null;
            GeoRect rec = null;
            GeoRect1 rec1 = null;
            GeoSpline spl = null;
            GeoBezier bez = null;
            GeoVarLine vl = null;
            GeoLines lns = null;
            GeoPolygon pg = null;
            GeoPolygons pgs = null;
            //Handle parse
            if (geom.Type == GeometryType.Point)
            {
                // Point and Points both reach eur as CPoints, the line-like types as CAnyLine,
                // Lines as CMultiLine, and the polygon types as CAnyPolygon or CMultiPolygon.
                pt = geom as GeoPoint;

                CPoints* t = (CPoints*)pt.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.Points)
            {
                pts = geom as GeoPoints;

                CPoints* t = (CPoints*)pts.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.Cir)
            {
                cr2 = geom as GeoCir;

                CAnyLine* t = (CAnyLine*)cr2.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);

            }

            else if (geom.Type == GeometryType.Cir3)
            {
                cr3 = geom as GeoCir3;

                CAnyLine* t = (CAnyLine*)cr3.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.Ellipse)
            {
                elp = geom as GeoEllipse;

                CAnyLine* t = (CAnyLine*)elp.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.Arc)
            {
                sgarc = geom as GeoArc;

                CAnyLine* t = (CAnyLine*)sgarc.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.Arc3)
            {
                sgarc3 = geom as GeoArc3;

                CAnyLine* t = (CAnyLine*)sgarc3.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);

            }

            else if (geom.Type == GeometryType.Rect)
            {
                rec = geom as GeoRect;

                CAnyLine* t = (CAnyLine*)rec.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.Rect1)
            {
                rec1 = geom as GeoRect1;

                CAnyLine* t = (CAnyLine*)rec1.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.Spline)
            {
                spl = geom as GeoSpline;

                CAnyLine* t = (CAnyLine*)spl.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.Bezier)
            {
                bez = geom as GeoBezier;

                CAnyLine* t = (CAnyLine*)bez.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.VarLine)
            {
                vl = geom as GeoVarLine;

                CAnyLine* t = (CAnyLine*)vl.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.Lines)
            {
                lns = geom as GeoLines;

                CMultiLine* t = (CMultiLine*)lns.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }

            else if (geom.Type == GeometryType.Polygon)
            {
                pg = geom as GeoPolygon;

                CAnyPolygon* t = (CAnyPolygon*)pg.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);

            }

            else if (geom.Type == GeometryType.Polygons)
            {
                pgs = geom as GeoPolygons;

                CMultiPolygon* t = (CMultiPolygon*)pgs.Handle.ToPointer();

                nret = Module1.eur(m_native, (CGeomBase*)t, distance);
            }
            //set to native component
            return nret > 0 ? true : false;
        }

        /// <summary>
        /// 获取或设置查询的搜索距离
        /// </summary>
        public unsafe double Tolerance
        {
            // The value is sent to esr only when a native query exists; otherwise the assignment
            // is ignored.
            set
            {
                //Param check
                if ((CGisQueryDef*)m_native != null)
                    Module1.esr(m_native, value);
            }

            get
            {
                QueryDefIn* pQueryDefIn = null;


                // Returns 0 when no native record is available. Otherwise it returns the ExtenLong
                // field.
                pQueryDefIn = Module1.GetQueryDefIn(m_native);
                if (pQueryDefIn == null)
                    return 0;

                return pQueryDefIn->ExtenLong;
            }
        }

        /// <summary>
        /// 获取或设置查询的搜索顺序
        /// </summary>
        public unsafe String SearchOrder
        {
            set
            {
                // The previous search-order buffer is freed before the new one is made.
                if (m_ptOrder != null)
                    Module1.dyb((void*)m_ptOrder);

                m_ptOrder = Module1.ManagedString2UnmanagedStringA(value);

                // The buffer in m_ptOrder remains for the native query until the next assignment.
                Module1.esq(m_native, m_ptOrder);

            }

            get
            {
                //get from native component
                QueryDefIn* pQueryDefIn = null;


                pQueryDefIn = Module1.GetQueryDefIn(m_native);
                if (pQueryDefIn != null)
                    return new string(pQueryDefIn->chsorder);
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取或设置是否按照记录号排序
        /// </summary>
        public unsafe bool OrderByFID
        {
            set
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return;

                // Bit 0x4 is set or cleared in place. For example, 0x1 becomes 0x5 when value is
                // true, and 0x5 goes back to 0x1 when it is false.
                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);

                if (pQueryDefIn != null)
                {
                    if (value)
                        pQueryDefIn->lSetOption |= 0x4;
                    else
                        pQueryDefIn->lSetOption &= ~0x4;
                }
            }


            get
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return false;

                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);

                // This tests bit 0x4, so lSetOption 0x5 gives true and 0x1 gives false.
                return (pQueryDefIn->lSetOption & 0x4) != 0;
            }


        }

        /// <summary>
        /// 设置或获取游标类型
        /// </summary>
        public unsafe SetCursorType CursorType
        {
            set
            {
                // The enum value is sent to esp as its uint number.
                if ((CGisQueryDef*)m_native != null)
                    Module1.esp(m_native, (uint)value);
            }

            get
            {

                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);

                // lType is cast directly, so a native value that no SetCursorType member names
                // comes back as an unnamed enum number.
                return (SetCursorType)(pQueryDefIn->lType);

            }
        }

        /// <summary>
        /// 获取或设置附加内容约束条件
        /// </summary>
        public unsafe string InfoFilter
        {
            set
            {
                //Param check
                if ((CGisQueryDef*)m_native == null)
                    return;


                // The previous info-filter buffer is freed before the new one is made.
                if (m_ptInfo != null)
                    Module1.dyb((void*)m_ptInfo);

                m_ptInfo = Module1.ManagedString2UnmanagedStringA(value);

                // m_ptInfo keeps the buffer until InfoFilter is assigned again.
                Module1.eso(m_native, m_ptInfo);
            }

            get
            {

                QueryDefIn* pQueryDefIn = Module1.GetQueryDefIn(m_native);

                if (pQueryDefIn != null)
                    return new string(pQueryDefIn->chinfilter);

                return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// This hook is empty; Dispose(true) calls it before releasing the native objects.
        /// </summary>
        public void DisposeManaged()
        {
        }

        /// <summary>
        /// With true, DisposeManaged runs first, then m_native and then m_poly are disposed, each
        /// inside a finally, so an exception in one step does not skip the next. With false, fsz
        /// makes the same two dispose calls without the try blocks.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)m_native).Dispose();
                    }
                    finally
                    {
                        ((IDisposable)m_poly).Dispose();
                    }
                }
            }
            else
            {
                fsz();
            }
        }
    
        /// <summary>
        /// Dispose 方法
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new, empty query; its native object is created here and freed with this object.
        /// </summary>
        public unsafe QueryDef()
        {
            // The native query comes from gdb_New, and QueryDefHandle takes it over.
            m_native = new QueryDefHandle(Module1.gdb_New<CGisQueryDef>());
            m_poly = new PolygonHandle();
        }

        /// <summary>
        /// Release on the finalizer path: the native query and polygon are freed without the
        /// managed cleanup.
        /// </summary>
        private void fsz()
        {
            ((IDisposable)m_native).Dispose();
            ((IDisposable)m_poly).Dispose();
        }
    }

}
