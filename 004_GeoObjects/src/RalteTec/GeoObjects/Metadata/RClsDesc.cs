using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 区内容元数据描述
    /// </summary>
    ///  <seealso cref="IEntityDesc">IEntityDesc</seealso>
    public partial class MDRClsDesc : IEntityDesc, IDisposable
    {
        /// <summary>
        /// Every member below checks this wrapper's pointer for null first, so the count reads -1
        /// and writes are skipped while no record is attached.
        /// </summary>
        private readonly NativeRClsDesc m_native;

        /// <summary>
        /// 取得区内容元数据描述的句柄指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr handle;
                handle = new IntPtr((void*)(CMDRClsDesc*)m_native);
                return handle;
            }
        }

        /// <summary>
        /// Returns a new object whose native record receives a copy of this one, so the new object
        /// must already hold a record for the copy to land.
        /// </summary>
        public unsafe MDRClsDesc Clone()
        {
            MDRClsDesc desc = null;

            desc = new MDRClsDesc();

            CMDRClsDesc* pDes = (CMDRClsDesc*)desc.Handle.ToPointer();
            NetMDataMethod.R_CLS_DESC_Copy(pDes, m_native);

            MDRClsDesc pDesTmp = desc;
            return pDesTmp;
        }

        /// <summary>
        /// 取得区内容类对象个数
        /// </summary>
        /// <returns>区内容类对象个数</returns>
        public unsafe long Count
        {
            get
            {
                long nCount;
                if (null != (CMDRClsDesc*)m_native)
                {
                    nCount = NetMDataMethod.R_CLS_DESC_GetCount(m_native);
                }
                else
                {
                    // Minus one means no native record is attached; it is not a count.
                    nCount = -1;
                }
                return nCount;
            }
            set
            {
                if (null != (CMDRClsDesc*)m_native)
                {
                    NetMDataMethod.R_CLS_DESC_SetCount(m_native, value);
                }
            }
        }


        /// <summary>
        /// The setter is empty, so assigning a type changes nothing.
        /// </summary>
        public virtual MDEntityType Type
        {
            set
            {
            }
        }

        public void ReleaseManagedRClsDesc()
        {
        }
        /// <summary>
        /// 释放描述区内容元数据类信息的资源
        /// </summary>
        /// <param name="b">如果与<see cref="MDRClsDesc">MDRClsDesc</see>托管代码一起调用，则清理托管和非托管资源为<value>true</value>；
        /// 如果从终结器里被调用，则只释放非托管资源为<value>false</value>。</param>
        protected virtual void Dispose(bool b)
        {
            // Only the disposing path releases the native record; a call with false frees nothing.
            if (b)
            {
                try
                {
                    ReleaseManagedRClsDesc();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放描述区内容元数据类信息的所有资源。
        /// </summary>
        /// <seealso cref="IDisposable">IDisposable</seealso>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}

/// <summary>
/// Owns one native region class record pointer and deletes it on dispose only while the free flag
/// is true.
/// </summary>
internal unsafe class NativeRClsDesc : IDisposable
{
    private CMDRClsDesc* _ptr;
    private bool _bFree;

    public NativeRClsDesc()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            NetMDataMethod.R_CLS_DESC_Delete(_ptr);
            _ptr = null;
        }
    }

    private void Destroy()
    {
        ReleasePointer();
    }

    public NativeRClsDesc Assign(CMDRClsDesc* ptr)
    {
        Attach(ptr);
        return this;
    }

    public static CMDRClsDesc* GetPointer(NativeRClsDesc wrapper)
    {
        return wrapper._ptr;
    }

    public static implicit operator CMDRClsDesc*(NativeRClsDesc wrapper)
    {
        return wrapper._ptr;
    }

    public CMDRClsDesc* Detach()
    {
        CMDRClsDesc* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Attaching a new pointer deletes the old record even when the free flag is false; attaching
    /// null only detaches.
    /// </summary>
    public void Attach(CMDRClsDesc* ptr)
    {
        if (ptr != null)
        {
            if (_ptr != ptr)
            {
                if (_ptr != null)
                {
                    NetMDataMethod.R_CLS_DESC_Delete(_ptr);
                }
                _ptr = ptr;
            }
        }
        else
        {
            Detach();
        }
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            Destroy();
        }
        else
        {
            ReleasePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
