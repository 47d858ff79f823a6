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
        /// -100 marks a cursor that has never been positioned and -1 a cursor at the end; both read
        /// as BOF and EOF.
        /// </summary>
        private int m_curpos = -100;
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
                // Returns the pointer that bwk reports for the owned set, not the stored handle
                // pointer itself.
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
                // IsBOF and IsEOF test the same two values, so they are always true or false
                // together.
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
        public Fields Fields
        {
            // The setter discards the value, so assigning Fields changes nothing here.
            set
            {
            }
        }

        /// <summary>
        /// 获取RecordSet中是否有属性字段
        /// </summary>
        public bool HasAtt
        {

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
        public bool Get(out IGeometry geom, out Record att, [Out] GeomInfo info)
        {
            // Reads the current row through the Geometry, Att and Info members; the result is
            // always true whether or not those return data.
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
            // Explicit disposal frees the native set; finalization goes through Free instead.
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

    }
}
