/*
 * Pairs MDOClsDesc with NativeOClsDesc. The managed class allocates a CMDOClsDesc block, the
 * wrapper keeps the pointer and an ownership flag, and GEO_CLS_DESC_* functions in Module1 do all
 * the reading, writing, copying and deleting. Count is the only record data the managed class
 * exposes, and it reads -1 once the pointer is null. Disposing the managed object deletes the
 * record when the wrapper owns it, as it does for instances built by the constructor shown here.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 图元数据类。
    /// </summary>
    public partial class MDOClsDesc : IEntityDesc, IDisposable
    {
        private readonly NativeOClsDesc m_native;

        /// <summary>
        /// Creates an empty native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe MDOClsDesc()
        {
            m_native = new NativeOClsDesc();
            // Attached while the free flag is still true, so Dispose deletes this block with
            // GEO_CLS_DESC_Delete.
            m_native.Assign((CMDOClsDesc*)Module1.@new((uint)sizeof(CMDOClsDesc)));
        }

        /// <summary>
        /// 获取图元元数据类
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr handle;
                // IntPtr.Zero after Dispose, since the owning wrapper nulls the pointer it
                // deletes.
                handle = new IntPtr((void*)(CMDOClsDesc*)m_native);
                return handle;
            }
        }

        /// <summary>
        /// 克隆一个当前对象的拷贝
        /// </summary>
        /// <returns>克隆的目标对象</returns>
        public unsafe MDOClsDesc Clone()
        {
            MDOClsDesc desc = null;

            desc = new MDOClsDesc();

            // GEO_CLS_DESC_Copy fills the clone's freshly allocated record from this one. Each
            // object keeps its own block and needs its own Dispose.
            CMDOClsDesc* pDes = (CMDOClsDesc*)desc.Handle.ToPointer();
            Module1.GEO_CLS_DESC_Copy(pDes, m_native);

            MDOClsDesc pDesTmp = desc;
            return pDesTmp;
        }

        /// <summary>
        /// 获取图元对象的总数量。
        /// </summary>
        public unsafe long Count
        {
            get
            {
                long nCount;
                if (null != (CMDOClsDesc*)m_native)
                {
                    nCount = Module1.GEO_CLS_DESC_GetCount(m_native);
                }
                else
                {
                    // -1 only arises on this null branch, which marks a released record rather
                    // than a real count.
                    nCount = -1;
                }
                return nCount;
            }
            set
            {
                // Ignored once the record is gone.
                if (null != (CMDOClsDesc*)m_native)
                {
                    Module1.GEO_CLS_DESC_SetCount(m_native, value);
                }
            }
        }


        /// <summary>
        /// 设置实体类型
        /// </summary>
        public virtual MDEntityType Type
        {
            set
            {
            }
        }
        /// <summary>
        /// 释放对象
        /// </summary>
        public void ReleaseManagedOClsDesc()
        {
        }
        /// <summary>
        /// 释放描述图元元数据类信息的资源
        /// </summary>
        /// <param name="b">如果与<see cref="MDOClsDesc">MDOClsDesc</see>托管代码一起调用，则清理托管和非托管资源为<value>true</value>；
        /// 如果从终结器里被调用，则只释放非托管资源为<value>false</value>。</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
			bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManagedOClsDesc();
                }
                finally
                {
                    // Placed in finally so the native record is released even if
                    // ReleaseManagedOClsDesc throws.
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放描述图元元数据类信息的所有资源。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}

/// <summary>
/// Owns its CMDOClsDesc pointer while the free flag is true. With the flag false it only carries
/// the pointer and never deletes it.
/// </summary>
internal unsafe class NativeOClsDesc : IDisposable
{
    private CMDOClsDesc* _ptr;
    private bool _bFree;

    public NativeOClsDesc()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            // Deleting and then nulling means a second Dispose finds nothing to free.
            Module1.GEO_CLS_DESC_Delete(_ptr);
            _ptr = null;
        }
    }

    private void Destroy()
    {
        ReleasePointer();
    }

    public NativeOClsDesc Assign(CMDOClsDesc* ptr)
    {
        Attach(ptr);
        return this;
    }

    public static CMDOClsDesc* GetPointer(NativeOClsDesc wrapper)
    {
        return wrapper._ptr;
    }

    public static implicit operator CMDOClsDesc*(NativeOClsDesc wrapper)
    {
        return wrapper._ptr;
    }

    /// <summary>
    /// Gives up the pointer without deleting it, regardless of the flag.
    /// </summary>
    public CMDOClsDesc* Detach()
    {
        CMDOClsDesc* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Attaching a new pointer deletes the old record only when the free flag is true; attaching
    /// the same pointer again changes nothing; attaching null only detaches.
    /// </summary>
    public void Attach(CMDOClsDesc* ptr)
    {
        if (ptr != null)
        {
            if (_ptr != ptr)
            {
                if (_bFree && _ptr != null)
                {
                    Module1.GEO_CLS_DESC_Delete(_ptr);
                }
                // The free flag stays as it was, so it applies to the new pointer too.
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
        // Both branches reach ReleasePointer, so disposal frees the same thing either way.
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
