/*
 * Keeps a native descriptor record alive behind a managed object. MDAClsDesc allocates the record
 * in its constructor and hands it to NativeAClsDesc, which holds the raw pointer together with an
 * ownership flag and deletes the record when it owns it. AnnType and Count pass the wrapper to
 * Module1 functions through its implicit pointer conversion, and fall back to null or -1 once that
 * pointer is null. Clone builds a second owned record and lets the native copy routine fill it.
 * Disposing the managed object is what releases the record, so each instance, clones included,
 * needs its own Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{

    /// <summary>
    /// 注记类元数据描述
    /// </summary>
    ///  <seealso cref="IEntityDesc">IEntityDesc</seealso>
    public partial class MDAClsDesc : IEntityDesc, IDisposable
    {
        /// <summary>
        /// Readonly and assigned in the only constructor, so this reference is never null. What can
        /// become null is the pointer it holds, after Dispose.
        /// </summary>
        private readonly NativeAClsDesc m_native;

        /// <summary>
        /// Creates an empty native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe MDAClsDesc()
        {
            m_native = new NativeAClsDesc();
            // The block comes from Module1.@new, sized by sizeof(CMDAClsDesc). It is attached
            // while the free flag is still true, so disposing this object deletes it through
            // ANNO_CLS_DESC_Delete.
            m_native.Assign((CMDAClsDesc*)Module1.@new((uint)sizeof(CMDAClsDesc)));
        }

        /// <summary>
        /// 取得注记类元数据描述的句柄指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr handle;
                // Hands out the current raw pointer without copying anything. After Dispose it is
                // IntPtr.Zero, because the owning wrapper nulls the pointer it deletes.
                handle = new IntPtr((void*)(CMDAClsDesc*)m_native);
                return handle;
            }
        }

        /// <summary>
        /// 克隆一个当前对象的拷贝
        /// </summary>
        /// <returns>克隆的目标对象</returns>
        public unsafe MDAClsDesc Clone()
        {
            MDAClsDesc desc = null;

            desc = new MDAClsDesc();

            // The clone's record is reached through its Handle, and ANNO_CLS_DESC_Copy then writes
            // this object's record into it. The two objects hold separate blocks and are disposed
            // separately.
            CMDAClsDesc* pDes = (CMDAClsDesc*)desc.Handle.ToPointer();
            Module1.ANNO_CLS_DESC_Copy(pDes, m_native);

            MDAClsDesc pDesTmp = desc;
            return pDesTmp;
        }

        /// <summary>
        /// 注记类型名字
        /// </summary>
        /// <value>注记类型名字</value>
        public unsafe string AnnType
        {
            get
            {
                string strResult;
                // A null pointer here means the record has been released, and the getter returns
                // null without calling the native reader.
                if (null != (CMDAClsDesc*)m_native)
                {
                    strResult = Module1.UnManagedString2ManagedStringA(Module1.ANNO_CLS_DESC_GetType(m_native));
                }
                else
                {
                    strResult = null;
                }
                return strResult;
            }
            set
            {
                UnmanagedString str = null;
                if (null != (CMDAClsDesc*)m_native)
                {
                    // The unmanaged copy of value is held by an UnmanagedString, which is disposed
                    // after ANNO_CLS_DESC_SetType has run. On a released record the whole setter
                    // is skipped.
                    UnmanagedString tmpStr = new UnmanagedString((sbyte*)null);
                    bool succeeded = false;

                    try
                    {
                        str = tmpStr;
                        str.Assign(Module1.ManagedString2UnmanagedStringA(value));
                        Module1.ANNO_CLS_DESC_SetType(m_native, (sbyte*)str);
                        succeeded = true;
                    }
                    finally
                    {
                        if (!succeeded)
                            str.Dispose();
                    }
                    str.Dispose();
                }
            }
        }
        /// <summary>
        /// 取得类对象个数
        /// </summary>
        /// <returns>类对象个数</returns>
        public unsafe long Count
        {
            get
            {
                long nCount;
                // -1 is returned only on the null branch, which marks a released record. A live
                // record reports whatever ANNO_CLS_DESC_GetCount gives.
                if (null != (CMDAClsDesc*)m_native)
                {
                    nCount = Module1.ANNO_CLS_DESC_GetCount(m_native);
                }
                else
                {
                    nCount = -1;
                }
                return nCount;
            }
            set
            {
                // On a released record the assignment is dropped without any error.
                if (null != (CMDAClsDesc*)m_native)
                {
                    Module1.ANNO_CLS_DESC_SetCount(m_native, value);
                }
            }
        }


        public virtual MDEntityType Type
        {
            set
            {
            }
        }
        /// <summary>
        /// 释放对象
        /// </summary>
        public void ReleaseManagedAClsDesc()
        {
        }

        /// <summary>
        /// 释放描述注记类元数据类信息的资源
        /// </summary>
        /// <param name="b">如果与<see cref="MDAClsDesc">MDAClsDesc</see>托管代码一起调用，则清理托管和非托管资源为<value>true</value>；
        /// 如果从终结器里被调用，则只释放非托管资源为<value>false</value>。</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
			bool b)
        {
            // Only the true path does any work. Because m_native.Dispose sits in finally, the
            // record is still deleted if ReleaseManagedAClsDesc throws.
            if (b)
            {
                try
                {
                    ReleaseManagedAClsDesc();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放描述注记类元数据类信息的所有资源。
        /// </summary>
        /// <example>下面这个例子演示了如何调用注记类元数据描述的释放方法。代码：
        /// <code>
        /// public void Easy7_10_1_17()
        /// {
        ///     m_pMDAClsDesc.Dispose();
        ///     m_pMDAClsDesc = null;
        /// }
        /// </code>
        /// </example>
        /// <seealso cref="IDisposable">IDisposable</seealso>
        public void Dispose()
        {
            this.Dispose(true);
            // Runs after the native record has been released, telling the runtime that no
            // finalizer pass is needed for this object.
            GC.SuppressFinalize(this);
        }
    }

}

/// <summary>
/// Holds one CMDAClsDesc pointer and a free flag. The flag decides whether Attach and Dispose
/// delete the record they drop, so the same wrapper can carry records allocated here or records
/// that belong to something else.
/// </summary>
internal unsafe class NativeAClsDesc : IDisposable
{
    private CMDAClsDesc* _ptr;
    private bool _bFree;

    public NativeAClsDesc()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleasePointer()
    {
        // Nulling after the delete makes a repeated Dispose harmless. With the flag false the
        // pointer is left in place, so Handle keeps returning it.
        if (_bFree && _ptr != null)
        {
            Module1.ANNO_CLS_DESC_Delete(_ptr);
            _ptr = null;
        }
    }

    private void Destroy()
    {
        ReleasePointer();
    }

    public NativeAClsDesc Assign(CMDAClsDesc* ptr)
    {
        Attach(ptr);
        return this;
    }

    public static CMDAClsDesc* GetPointer(NativeAClsDesc wrapper)
    {
        return wrapper._ptr;
    }

    /// <summary>
    /// Lets m_native be passed straight to Module1 functions and compared with null, as the
    /// properties above do.
    /// </summary>
    public static implicit operator CMDAClsDesc*(NativeAClsDesc wrapper)
    {
        return wrapper._ptr;
    }

    /// <summary>
    /// Returns the pointer and forgets it without deleting, whatever the free flag says.
    /// </summary>
    public CMDAClsDesc* Detach()
    {
        CMDAClsDesc* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Attaching a new pointer deletes the old record only when the free flag is true; attaching
    /// the same pointer again is a no-op; attaching null only detaches.
    /// </summary>
    public void Attach(CMDAClsDesc* ptr)
    {
        if (ptr != null)
        {
            if (_ptr != ptr)
            {
                if (_bFree && _ptr != null)
                {
                    Module1.ANNO_CLS_DESC_Delete(_ptr);
                }
                // The free flag is not changed here, so the new pointer is later deleted under the
                // same setting as the one it replaced.
                _ptr = ptr;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// False stops this wrapper from ever deleting its record.
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        // Both branches end in ReleasePointer, so the argument does not change what gets freed.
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
