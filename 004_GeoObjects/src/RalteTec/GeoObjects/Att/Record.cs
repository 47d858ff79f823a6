/*
 * Wraps a native attribute record that the object either allocates and owns, or borrows through
 * the IntPtr constructor without taking ownership. Each method checks the native pointer, converts
 * string arguments to unmanaged ANSI buffers, calls the matching Module1 record function and frees
 * the buffers. A positive native result is mapped to true. Fields can be reached by name or by
 * index, and indexes are narrowed to Int16. ReleaseBuffer frees unmanaged buffers whose addresses
 * are kept in a list of Int32.
 */
using System;
using System.Collections.Generic;
using RalteTec.GeoObjects.Att;

namespace RalteTec.GeoObjects.Att
{
    public unsafe partial class Record : IDisposable
    {
        /// <summary>
        /// Entries are addresses stored as Int32. ReleaseBuffer frees each nonzero entry and then
        /// empties the list.
        /// </summary>
        private List<Int32> m_ptrBlobArray;

        #region Members

        /// <summary>
        /// 对象句柄，该方法仅供GAPI自身使用
        /// </summary>
        public IntPtr Handle
        {
            get { return new IntPtr((CRecord*)m_native); }
        }

        /// <summary>
        /// 设定记录的结构
        /// </summary>
        public Fields Fields
        {
            set
            {
                Fields fields = null;
                if ((CRecord*)m_native == null || value == null)
                    return;
                fields = value;
                // The Fields object's handle is passed as the native field-definition structure. A
                // null value or a missing record makes the setter do nothing.
                IntPtr hfdlDefPtr = fields.Handle;

                Module1.RecordSetFields((CRecord*)m_native, (CATT_STRU*)hfdlDefPtr.ToPointer());
            }
        }

        /// <summary>
        /// 判断字段是否为NULL
        /// </summary>
        public bool get_IsFldNULL(string name)
        {
            // A false result means either that the field is not NULL or that the call could not be
            // made, for example because the name is empty.
            if ((CRecord*)m_native == null || string.IsNullOrEmpty(name))
                return false;
            sbyte* bytName = Module1.ManagedString2UnmanagedStringA(name);
            int ret = 0;
            ret = Module1.RecordIsFldNULL((CRecord*)m_native, bytName);

            if (null != bytName)
            {
                Module1.FreeUnmanagedBuffer(bytName);
            }

            if (ret > 0)
                return true;

            return false;

        }

        /// <summary>
        /// 判断字段是否为NULL
        /// </summary>
        public bool get_IsFldNULL(Int32 index)
        {
            if ((CRecord*)m_native == null)
                return false;
            int ret = 0;
            // The index is narrowed to Int16 without a check, so 40000 becomes 40000 − 65536 =
            // −25536 before it reaches native code.
            ret = Module1.RecordIsFldNULL((CRecord*)m_native, (Int16)index);
            if (ret > 0)
                return true;

            return false;

        }

        /// <summary>
        /// 设置字段为NULL
        /// </summary>
        public void set_IsFldNULL(string name, bool newVal)
        {

            // Passing false does nothing: these setters can mark a field NULL but never clear that
            // state.
            if ((CRecord*)m_native == null || newVal == false || string.IsNullOrEmpty(name))
                return;
            sbyte* bytName = Module1.ManagedString2UnmanagedStringA(name);
            Module1.RecordSetFldNULL((CRecord*)m_native, bytName);
            if (null != bytName)
            {
                Module1.FreeUnmanagedBuffer(bytName);
            }
        }

        /// <summary>
        /// 设置字段为NULL
        /// </summary>
        public void set_IsFldNULL(Int32 index, bool newVal)
        {
            if ((CRecord*)m_native == null || newVal == false)
                return;
            // The same Int16 narrowing as in the getter applies to this index.
            Module1.RecordSetFldNULL((CRecord*)m_native, (Int16)index);

        }

        /// <summary>
        /// 将记录所有的字段置为NULL
        /// </summary>
        public bool SetAllFldNULL()
        {
            if ((CRecord*)m_native == null)
                return false;
            int ret = 0;
            ret = Module1.RecordSetAllFldNULL((CRecord*)m_native);

            if (ret > 0)
                return true;

            return false;

        }
        /// <summary>
        /// 将字符串值放入到记录对应的字段中
        /// </summary>
        /// <param name="index">字段的索引</param>
        /// <param name="newVal">字符串值</param>
        public bool SetFldFromStr(Int32 index, string newVal)
        {
            // A null or empty string is rejected before any native call, so this overload cannot
            // store an empty value.
            if ((CRecord*)m_native == null || string.IsNullOrEmpty(newVal))
                return false;

            sbyte* bytVal = Module1.ManagedString2UnmanagedStringA(newVal);
            int ret = 0;
            ret = Module1.RecordSetFldFromStr((CRecord*)m_native, (Int16)index, bytVal);

            if (null != bytVal)
            {
                Module1.FreeUnmanagedBuffer(bytVal);
            }

            if (ret > 0)
                return true;

            return false;

        }
        /// <summary>
        /// 将字符串值放入到记录对应的字段中
        /// </summary>
        /// <param name="name">字段的名称</param>
        /// <param name="newVal">字符串值</param>
        public bool SetFldFromStr(string name, string newVal)
        {

            if ((CRecord*)m_native == null)
                return false;

            // Unlike the index overload, this one checks neither string; both conversion results
            // go straight to the native call.
            sbyte* bytName = Module1.ManagedString2UnmanagedStringA(name);
            sbyte* bytVal = Module1.ManagedString2UnmanagedStringA(newVal);
            int ret = 0;
            ret = Module1.RecordSetFldFromStr((CRecord*)m_native, bytName, bytVal);

            if (null != bytName)
            {
                Module1.FreeUnmanagedBuffer(bytName);
            }
            if (null != bytVal)
            {
                Module1.FreeUnmanagedBuffer(bytVal);
            }

            if (ret > 0)
                return true;

            return false;
        }
        /// <summary>
        /// 用指定的记录属性创建记录
        /// </summary>
        /// <returns>成功则返回新创建的记录，失败则返回null</returns>
        public Record Clone()
        {
            Record rd = null;
            if ((CRecord*)m_native == null)
                return null;
            // The new record owns its own native allocation, and the copy fills it from this
            // record.
            rd = new Record();
            if (null == rd)
            {
                return null;
            }
            IntPtr ptrRd = rd.Handle;
            Module1.CopyRecord((CRecord*)ptrRd.ToPointer(), (CRecord*)m_native);

            return rd;

        }
        /// <summary>
        /// 释放记录所拥有的内存缓冲区
        /// </summary>
        public void ReleaseBuffer()
        {
            if ((CRecord*)m_native == null || m_ptrBlobArray == null)
                return;

            Int32 nCount = m_ptrBlobArray.Count;
            for (Int32 i = 0; i < nCount; ++i)
            {
                if (m_ptrBlobArray[i] != 0)
                {
                    // Each stored address is widened through UInt32 to a pointer, freed, and set
                    // to zero before the list is cleared.
                    Module1.FreeUnmanagedBuffer((void*)(UInt32)m_ptrBlobArray[i]);
                    m_ptrBlobArray[i] = 0;
                }
            }
            m_ptrBlobArray.Clear();
        }
        #endregion
        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Dispose frees the native record only when this object owns it. A record made from an
            // IntPtr handle is left alone because its free flag is false.
            if (disposing)
            {
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseManagedState() { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion


        readonly NativeRecordHandle m_native;

        /// <summary>
        /// Creates a new native record without fields that this object owns and frees on dispose.
        /// </summary>
        public unsafe Record()
        {
            m_native = new NativeRecordHandle();
            // Raw memory of CRecord size comes from Module1.@new, and the default free flag makes
            // this object its owner.
            m_native.op_Assign((CRecord*)Module1.@new((uint)sizeof(CRecord)));
        }

        /// <summary>
        /// Wraps an existing native record without taking ownership: the caller keeps it alive and
        /// frees it.
        /// </summary>
        public unsafe Record(IntPtr handle)
        {
            m_native = new NativeRecordHandle();
            m_native.op_Assign((CRecord*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }
    }


}
