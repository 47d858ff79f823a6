/*
 * Owns one native legend-item record (tag_LEGEND_INFO) and exposes its fields as properties.
 * LegendBoard passes this record by pointer to its add, insert, set, get and index calls. The
 * record is allocated in the constructor and released by Free, on either Dispose or the finalizer.
 * Every property reads or writes the record directly, so it is usable only until Dispose nulls the
 * pointer.
 */
using System;
using GeoObjects = RalteTec.GeoObjects;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例图要素项信息类
    /// </summary>
    public class LegendBoardItemInfo : IDisposable
    {
        private unsafe tag_LEGEND_INFO* m_native;

        /// <summary>
        /// 构造函数：新对象拥有一块新建的、清零的本地记录，由Free释放
        /// </summary>
        public unsafe LegendBoardItemInfo()
        {
            // The allocation size is the native struct size, so the record matches what the
            // LegendBoard calls read and write.
            m_native = (tag_LEGEND_INFO*)Module1.@new((uint)sizeof(tag_LEGEND_INFO));
        }

        ~LegendBoardItemInfo()
        {
            Dispose(false);
        }

        /// <summary>
        /// 释放本机图例项信息
        /// </summary>
        private unsafe void Free()
        {
            // The pointer is nulled after freeing, so Dispose followed by the finalizer frees only
            // once.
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
        public unsafe int LegendCode
        {
            get
            {
                // Reads straight from the native record, with no null check. It relies on the
                // record not having been freed yet.
                return m_native->Code;
            }
            set
            {
                m_native->Code = value;
            }
        }

        /// <summary>
        /// 获取或设置要素项的图例类型
        /// </summary>
        public unsafe LegendBoardItemType LegendItemType
        {
            get
            {
                // The stored int is cast to the enum without validation.
                return (LegendBoardItemType)m_native->fType;
            }
            set
            {
                m_native->fType = (int)value;
            }
        }

        /// <summary>
        /// 获取或设置要素项所属的类别标识
        /// </summary>
        public unsafe int LegendClassID
        {
            get
            {
                return m_native->FClassID;
            }
            set
            {
                m_native->FClassID = value;
            }
        }

        /// <summary>
        /// 获取或设置图例名称
        /// </summary>
        public unsafe string LegendName
        {
            get
            {
                String str = Module1.UnManagedString2ManagedStringA(m_native->Name);
                return str;
            }
            set
            {
                // A null value is ignored and the previous name is kept.
                if (value == null)
                    return;
                sbyte* p = Module1.ManagedString2UnmanagedStringA(value);
                // lstrcpynA copies at most 127 characters plus a terminator into the 128-byte
                // field. A 200-character name is stored as its first 127 characters.
                Module1.lstrcpynA(m_native->Name, p, 128);
                Marshal.FreeCoTaskMem((IntPtr)p);
            }
        }

        /// <summary>
        /// 获取或设置图例描述
        /// </summary>
        public unsafe string LegendDescribe
        {
            get
            {
                String str = Module1.UnManagedString2ManagedStringA(m_native->Describe);
                return str;
            }
            set
            {
                if (value == null)
                    return;
                sbyte* p = Module1.ManagedString2UnmanagedStringA(value);
                // The same 128-byte limit applies here, so at most 127 characters are kept.
                Module1.lstrcpynA(m_native->Describe, p, 128);
                Marshal.FreeCoTaskMem((IntPtr)p);
            }
        }

        /// <summary>
        /// 获取或设置预留字符
        /// </summary>
        public unsafe string LegendUnUsed
        {
            get
            {
                String str = Module1.UnManagedString2ManagedStringA(m_native->UnUsed);
                return str;
            }
            set
            {
                if (value == null)
                    return;
                sbyte* p = Module1.ManagedString2UnmanagedStringA(value);
                // This field takes 64 bytes, so at most 63 characters are kept.
                Module1.lstrcpynA(m_native->UnUsed, p, 64);
                Marshal.FreeCoTaskMem((IntPtr)p);
            }
        }

        /// <summary>
        /// 获取或设置记录指针
        /// </summary>
        public unsafe GeoObjects.Att.Record LegendRecord
        {
            set
            {
                if (value == null)
                    return;
                // Copies the record's contents into the embedded Record field through
                // CRecord_Assign. The property has no getter, so it cannot be read back here.
                CRecord* pRecord = value == null ? (CRecord*)0 : (CRecord*)value.Handle.ToPointer();
                Module1.CRecord_Assign(&(m_native->Record), pRecord);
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
