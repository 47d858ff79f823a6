/*
 * Owns one native legend-class record (tag_LEGENDCLASS_INFO) and exposes its ID, name and symbol
 * record. LegendBoard passes this record by pointer to its class add, insert, set, get and index
 * calls. The record is allocated in the constructor and released by Free, on Dispose or the
 * finalizer. The properties touch the record directly, so they are valid only until Free nulls the
 * pointer.
 */
using System;
using GeoObjects = RalteTec.GeoObjects;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例图类别信息类
    /// </summary>
    public class LegendClassInfo : IDisposable
    {
        private unsafe tag_LEGENDCLASS_INFO* m_native;

        /// <summary>
        /// 构造函数：新对象拥有一块新建的、清零的本地记录，由Free释放
        /// </summary>
        public unsafe LegendClassInfo()
        {
            // The allocation is sized to the native struct so the LegendBoard class calls can fill
            // it in place.
            m_native = (tag_LEGENDCLASS_INFO*)Module1.@new((uint)sizeof(tag_LEGENDCLASS_INFO));
        }

        ~LegendClassInfo()
        {
            Dispose(false);
        }

        /// <summary>
        /// 释放本机类别信息
        /// </summary>
        private unsafe void Free()
        {
            // Nulling after freeing keeps a later Dispose or the finalizer from freeing twice.
            if (m_native != null)
            {
                Module1.Free(m_native, true);
                m_native = null;
            }
        }

        /// <summary>
        /// 获取或设置本机句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr(m_native);
            }
        }

        /// <summary>
        /// 获取或设置图元的标识号
        /// </summary>
        public unsafe int LegendClassID
        {
            get
            {
                return m_native->FclassID;
            }
            set
            {
                m_native->FclassID = value;
            }
        }

        /// <summary>
        /// 获取或设置图元的类别名称
        /// </summary>
        public unsafe string LegendClassName
        {
            get
            {
                String str = Module1.UnManagedString2ManagedStringA(m_native->FcName);
                return str;
            }
            set
            {
                // A null value is ignored and the old name is kept.
                if (value == null)
                    return;
                sbyte* p = Module1.ManagedString2UnmanagedStringA(value);
                // The class name field takes 33 bytes, so at most 32 characters survive. A
                // 40-character name keeps its first 32.
                Module1.lstrcpynA(m_native->FcName, p, 33);
                Marshal.FreeCoTaskMem((IntPtr)p);
            }
        }

        /// <summary>
        /// 获取或设置图符属性
        /// </summary>
        public unsafe GeoObjects.Att.Record LegendRecord
        {
            set
            {
                // Unlike LegendBoardItemInfo, a null record is not ignored here. A null pointer is
                // passed on to CRecord_Assign.
                CRecord* pRecord = value == null ? (CRecord*)0 : (CRecord*)value.Handle.ToPointer();
                Module1.CRecord_Assign(&(m_native->FcRecord), pRecord);
            }
        }

        #region IDisposable 成员

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            if (a)
                DisposeUnmanagedResources();
            else
                Free();
        }

        /// <summary>
        /// 实现本机指针资源的释放
        /// </summary>
        private void DisposeUnmanagedResources()
        {
            Free();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
