/*
 * RecordSet wraps an XClsSet result set held in a ClsSetHandle and adds a cursor kept in m_curpos.
 * -100 means not yet positioned, -1 means the set is empty or the cursor has run past the end, and
 * 0 to Count-1 means the cursor is on a record. MoveFirst and MoveNext move the cursor. CurrentID,
 * Geometry, Att and Info read the row at the cursor through Module1.XClsSet functions and give 0
 * or null when the cursor is not on a row. Free and Dispose release the native set.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoDataBase
{
    /// <summary>
    ///数据库存取后的结果集
    /// </summary>
    public partial class RecordSet : IDisposable
    {
        #region private Var
        private unsafe void* m_xclset = (void*)null;

        private int m_type;

        /// <summary>
        /// Cursor index: -100 means unpositioned and -1 means past the end. Both make the row
        /// getters return 0 or null.
        /// </summary>
        private int m_curpos = -100;
        /// <summary>
        /// Holds the last Record returned by Att. Free clears it.
        /// </summary>
        private Record m_Record;
        private readonly ClsSetHandle m_native;
        #endregion

        #region private function

        void Dispose_cleanup()
        {
            Free();
        }
        #endregion

        #region public unsafe property


        /// <summary>
        /// 获取RecordSet句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                XClsSet* ptr2;
                // The address returned is what Module1.bwk gives for the held set, converted to
                // IntPtr.
                IntPtr ptr3 = new IntPtr((void*)Module1.bwk((XClsSet*)m_native));
                ptr2 = (XClsSet*)ptr3.ToPointer();
                IntPtr ptr4 = new IntPtr((void*)ptr2);
                return ptr4;
            }
        }

        /// <summary>
        /// 获取游标是否在记录前
        /// </summary>
        public bool IsBOF
        {
            get
            {
                // True for both -100 and -1, so after MoveNext runs past the end IsBOF is also
                // true. On a record, IsBOF and IsEOF are both false.
                if (m_curpos == -1 || m_curpos == -100)
                    return true;

                else
                    return false;
            }
        }

        /// <summary>
        /// 获取游标是否在记录后
        /// </summary>
        public bool IsEOF
        {
            get
            {
                // The same test as IsBOF. For example, MoveFirst on an empty set sets -1, and both
                // properties then report true.
                if (m_curpos == -100 || m_curpos == -1)
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// 设置列名
        /// </summary>
        public unsafe Fields Fields
        {
            get
            {
                if ((XClsSet*)m_native == null)
                {
                    return null;
                }
                // An empty Fields is built and the native set is asked to fill it. A non-positive
                // result disposes it and returns null; otherwise the caller receives the new
                // object.
                Fields flds = new Fields();
                if (Module1.XClsSet_GetAttStru((XClsSet*)m_native, (CATT_STRU*)flds.Handle.ToPointer()) <= 0)
                {
                    flds.Dispose();
                    return null;
                }
                return flds;
            }
            set
            {
            }
        }

        /// <summary>
        /// 获取RecordSet中是否有属性字段
        /// </summary>
        public bool HasAtt
        {

            // True when the Fields getter returns an object, that is, when the native set fills an
            // attribute structure.
            get
            {
                //Param check

                bool bret = (Fields != null) ? true : false;

                return bret;

            }
        }
        #endregion

        #region public function

        /// <summary>
        /// 获取当前行
        /// </summary>
        /// <param name="geom"> 几何对象</param>
        /// <param name="att"> 属性对象</param>
        /// <param name="info">附加信息</param>
        /// <returns></returns>
        public bool Get(out IGeometry geom, out Record att, out GeomInfo info)
        {
            // Each getter queries the native set separately for the current row. When the cursor
            // is not on a row all three outputs are null, yet the method still returns true.
            geom = Geometry;
            att = Att;
            info = Info;

            return true;
        }
        #endregion

        public void DisposeManaged()
        {
        }

        /// <summary>
        /// Dispose 方法
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // With true, DisposeManaged runs and the handle is then disposed in a finally. With
            // false, the path goes through Free, which also resets the cursor and drops m_Record.
            if (disposing)
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
            else
            {
                Dispose_cleanup();
            }
        }
        /// <summary>
        /// Dispose方法
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Wraps a result set the kernel returned for a class of the given type (XClsType); the set is
        /// freed with this object. The cursor starts unpositioned.
        /// </summary>
        internal unsafe RecordSet(XClsSet* set, int type)
        {
            m_native = new ClsSetHandle();
            // A null set leaves the handle empty: Attach calls Detach, so Count is 0 and MoveFirst
            // returns false.
            m_native.op_Assign(set);
            m_type = type;
            m_curpos = -100;
        }

        /// <summary>
        /// 获取结果集中的记录数
        /// </summary>
        public unsafe int Count
        {
            get
            {
                // With no held set, such as after Free or a null constructor argument, the count
                // is 0 and the native set is not queried.
                if ((XClsSet*)m_native == null)
                {
                    return 0;
                }
                return Module1.XClsSet_GetNum((XClsSet*)m_native);
            }
        }

        /// <summary>
        /// 移到第一条记录；结果集为空时游标停在末尾并返回false
        /// </summary>
        public bool MoveFirst()
        {
            // With Count 3 this sets 0 and returns true. With Count 0 it sets -1 and returns
            // false.
            m_curpos = (Count > 0) ? 0 : -1;
            return m_curpos >= 0;
        }

        /// <summary>
        /// 移到下一条记录；越过最后一条时游标停在末尾并返回false。未定位的游标先移到第一条
        /// </summary>
        public bool MoveNext()
        {
            // An unpositioned cursor starts at the first record, so while (rs.MoveNext()) visits
            // every row.
            if (m_curpos == -100)
            {
                return MoveFirst();
            }
            if (m_curpos < 0)
            {
                return false;
            }
            // With Count 2 the cursor goes -100 → 0 → 1, then reaches 2 ≥ Count and becomes -1.
            // Once at -1, MoveNext keeps returning false until MoveFirst is called.
            m_curpos++;
            if (m_curpos >= Count)
            {
                m_curpos = -1;
            }
            return m_curpos >= 0;
        }

        /// <summary>
        /// 获取当前记录的OID；游标不在记录上时为0
        /// </summary>
        public unsafe long CurrentID
        {
            get
            {
                if ((XClsSet*)m_native == null || m_curpos < 0)
                {
                    return 0L;
                }
                // m_curpos is used as the row index into the native set.
                return Module1.XClsSet_GetOID((XClsSet*)m_native, m_curpos);
            }
        }

        /// <summary>
        /// 获取当前记录的几何对象；游标不在记录上或记录无几何时为null
        /// </summary>
        public unsafe IGeometry Geometry
        {
            get
            {
                if ((XClsSet*)m_native == null || m_curpos < 0)
                {
                    return null;
                }
                // An empty geometry of the type the native set reports for this row is created. An
                // unknown type yields null.
                IGeometry geom = Module1.gdb_NewGeometry((GeometryType)Module1.XClsSet_GetGeometryType((XClsSet*)m_native, m_curpos));
                if ((object)geom == null)
                {
                    return null;
                }
                // The geometry is filled from the row; a non-positive result returns null instead
                // of a partly filled object.
                if (Module1.XClsSet_GetGeometry((XClsSet*)m_native, m_curpos, Module1.gdb_GeomHandle(geom)) <= 0)
                {
                    return null;
                }
                return geom;
            }
        }

        /// <summary>
        /// 获取当前记录的属性；游标不在记录上时为null
        /// </summary>
        public unsafe Record Att
        {
            get
            {
                if ((XClsSet*)m_native == null || m_curpos < 0)
                {
                    return null;
                }
                // A new Record is filled from the row. On failure it is disposed and null is
                // returned.
                Record rcd = new Record();
                if (Module1.XClsSet_GetAtt((XClsSet*)m_native, m_curpos, (CRecord*)rcd.Handle.ToPointer()) <= 0)
                {
                    rcd.Dispose();
                    return null;
                }
                // The last record read is kept, so it stays alive as long as this set.
                m_Record = rcd;
                return rcd;
            }
        }

        /// <summary>
        /// 获取当前记录的图形参数；游标不在记录上时为null
        /// </summary>
        public unsafe GeomInfo Info
        {
            get
            {
                if ((XClsSet*)m_native == null || m_curpos < 0)
                {
                    return null;
                }
                // Same pattern as Geometry: an info object of the row's reported type is created
                // and then filled, and null is returned if either step fails.
                GeomInfo info = Module1.gdb_NewGeomInfo((GeomType)Module1.XClsSet_GetInfoType((XClsSet*)m_native, m_curpos));
                if ((object)info == null)
                {
                    return null;
                }
                if (Module1.XClsSet_GetInfo((XClsSet*)m_native, m_curpos, Module1.gdb_InfoHandle(info)) <= 0)
                {
                    return null;
                }
                return info;
            }
        }

        /// <summary>
        /// 释放结果集，游标回到未定位状态
        /// </summary>
        public void Free()
        {
            ((IDisposable)m_native).Dispose();
            // The handle clears its pointer when it releases the set. Afterwards Count is 0,
            // MoveFirst returns false, and the cursor is back at -100.
            m_curpos = -100;
            m_Record = null;
        }
    }
}
