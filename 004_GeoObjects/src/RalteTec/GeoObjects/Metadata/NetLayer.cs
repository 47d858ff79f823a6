/*
 * Wraps one native layer record holding a NetPolicy string, a Name string and a list of
 * CMDSFClsDesc records. MDNetLayer either allocates and owns a CMDNetLayer, or borrows one through
 * the IntPtr constructor that MDNetClsDesc.GetLayer uses. A borrowed record belongs to its
 * containing record and is never deleted from here, and NativeNetLayer's free flag records which
 * case applies. String properties convert between managed strings and native char buffers through
 * Module1 helpers. The list members call MD_NET_LYR_DESC_* functions and map a positive result to
 * true. Once the pointer is null, reads give null or -1 and writes do nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 网络类层数据描述
    /// </summary>
    /// <remarks>
    /// <para>类层数据描述结构，包含以下信息:</para>
    /// <para>1. 类层名</para>
    /// <para>2. 寻径策略，该类层网络和本类层内的寻径策略</para>
    /// <para>3. 空间内文件类个数及空间文件类描述信息</para>
    /// </remarks>
    public partial class MDNetLayer : IDisposable
    {
        /// <summary>
        /// Readonly and never null; only the pointer it carries can become null.
        /// </summary>
        private readonly NativeNetLayer m_native;

        /// <summary>
        /// Creates an empty native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe MDNetLayer()
        {
            m_native = new NativeNetLayer();
            // Allocated with the free flag true, so this object deletes the block with
            // MD_NET_LYR_DESC_Delete on Dispose.
            m_native.Assign((CMDNetLayer*)Module1.@new((uint)sizeof(CMDNetLayer)));
        }

        /// <summary>
        /// Wraps a native record owned elsewhere (by the record that holds it); disposing this
        /// object leaves that record alone.
        /// </summary>
        public unsafe MDNetLayer(System.IntPtr handle)
        {
            m_native = new NativeNetLayer();
            m_native.Assign((CMDNetLayer*)handle.ToPointer());
            // The order matters. Assign runs while the flag is still true, which is harmless
            // because the fresh wrapper holds no old pointer to delete. SetFreeFlag(false) then
            // stops Dispose from deleting the borrowed record. A zero handle leaves the pointer
            // null, so every property takes its null branch.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// 获取本地对象
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr handle;
                // For a borrowed record this is the pointer inside the parent. It stays non-zero
                // after Dispose, because a non-owning wrapper does not clear it.
                handle = new IntPtr((void*)(CMDNetLayer*)m_native);
                return handle;
            }
        }

        /// <summary>
        /// 克隆一个当前对象的拷贝
        /// </summary>
        /// <returns>克隆的目标对象</returns>
        public unsafe MDNetLayer Clone()
        {
            MDNetLayer netLyr = null;

            netLyr = new MDNetLayer();

            // The clone always gets a newly allocated, owned record, even when this object only
            // borrows its own.
            CMDNetLayer* pNetLyr = (CMDNetLayer*)netLyr.Handle.ToPointer();
            Module1.MD_NET_LYR_DESC_Copy(pNetLyr, m_native);

            MDNetLayer pNetLyrTmp = netLyr;
            return pNetLyrTmp;
        }

        /// <summary>
        /// 获取寻径策略名
        /// </summary>
        public unsafe string NetPolicy
        {
            get
            {
                string strResult;
                if (null != (CMDNetLayer*)m_native)
                {
                    // The native getter's char pointer is converted to a managed string. A
                    // released record returns null instead.
                    strResult = Module1.UnManagedString2ManagedStringA(Module1.MD_NET_LYR_DESC_GetNetPolicy(m_native));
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
                if (null != (CMDNetLayer*)m_native)
                {
                    // Conversion to an unmanaged buffer happens before the try. The
                    // UnmanagedString holding it is disposed after MD_NET_LYR_DESC_SetNetPolicy
                    // has run. A null record skips the whole setter.
                    UnmanagedString tmpStr = new UnmanagedString(Module1.ManagedString2UnmanagedStringA(value));
                    bool succeeded = false;

                    try
                    {
                        str = tmpStr;
                        Module1.MD_NET_LYR_DESC_SetNetPolicy(m_native, (sbyte*)str);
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
        /// 获取类层的名字
        /// </summary>
        public unsafe string Name
        {
            get
            {
                string strResult;
                if (null != (CMDNetLayer*)m_native)
                {
                    // Read through MD_NET_LYR_DESC_GetLayerName; null when the pointer is null.
                    strResult = Module1.UnManagedString2ManagedStringA(Module1.MD_NET_LYR_DESC_GetLayerName(m_native));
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
                if (null != (CMDNetLayer*)m_native)
                {
                    // Same pattern as NetPolicy: convert, pass to MD_NET_LYR_DESC_SetLayerName,
                    // then dispose the holder.
                    UnmanagedString tmpStr = new UnmanagedString(Module1.ManagedString2UnmanagedStringA(value));
                    bool succeeded = false;

                    try
                    {
                        str = tmpStr;
                        Module1.MD_NET_LYR_DESC_SetLayerName(m_native, (sbyte*)str);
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
        /// 获取本层中的空间文件类数目
        /// </summary>
        public unsafe long SFClsCount
        {
            get
            {
                long nCount;
                if (null != (CMDNetLayer*)m_native)
                {
                    nCount = Module1.MD_NET_LYR_DESC_GetSFClsCount(m_native);
                }
                else
                {
                    // -1 is returned only for a null pointer. A live record returns the native
                    // count.
                    nCount = -1;
                }
                return nCount;
            }
        }

        /// <summary>
        /// 获取本层中的某个空间文件类的描述信息
        /// </summary>
        /// <param name="index">该类在类层中的序数，取值范围是0到本层空间文件类数-1</param>
        /// <returns>空间文件类描述信息，返回为NULL则出错</returns>
        public unsafe MDSFClsDesc GetSFClsInfo(int index)
        {
            CMDSFClsDesc* ptr;
            MDSFClsDesc result;
            MDSFClsDesc pMDSFClsDesc = null;

            // Returns null only when this layer's own pointer is null. Otherwise it returns a new
            // MDSFClsDesc built from whatever pointer MD_NET_LYR_DESC_GetSFClsDesc gives for
            // index, which is not range-checked here.
            if (null == (CMDNetLayer*)m_native)
            {
                result = null;
            }
            else
            {
                ptr = null;
                ptr = Module1.MD_NET_LYR_DESC_GetSFClsDesc(m_native, index);
                IntPtr handle;
                handle = new IntPtr(ptr);
                pMDSFClsDesc = new MDSFClsDesc(handle);
                result = pMDSFClsDesc;
            }
            return result;
        }
        /// <summary>
        /// 增加一个空间文件类描述信息
        /// </summary>
        /// <param name="mdsfcls">增加的空间文件类描述信息</param>
        /// <returns>true增加成功，false添加失败</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddSFClsInfo(MDSFClsDesc mdsfcls)
        {
            bool result;
            // A null description returns false before the native call.
            if (null != (CMDNetLayer*)m_native && mdsfcls != null)
            {
                CMDSFClsDesc* pMDSFClsDesc;
                if (mdsfcls == null)
                {
                    pMDSFClsDesc = null;
                }
                else
                {
                    IntPtr handle = mdsfcls.Handle;
                    pMDSFClsDesc = (CMDSFClsDesc*)handle.ToPointer();
                }
                int num;
                // The native adder's result must be above zero for true. For example, 0 or -1 both
                // give false.
                if (Module1.MD_NET_LYR_DESC_AddSFClsDesc(m_native, pMDSFClsDesc) > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                result = (num != 0);
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 设置某个空间文件类所有的类描述信息
        /// </summary>
        /// <param name="index">该类在类层中的序数，取值范围是0到本层空间文件类数-1</param>
        /// <param name="mdsfcls">新类描述</param>
        /// <returns>true成功，false失败</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetSFClsInfo(int index, MDSFClsDesc mdsfcls)
        {
            bool result;
            if (null != (CMDNetLayer*)m_native)
            {
                CMDSFClsDesc* pMDSFClsDesc;
                // Unlike AddSFClsInfo, a null mdsfcls is not refused here. It becomes a null
                // pointer passed to MD_NET_LYR_DESC_SetSFClsDesc, and the native result alone
                // decides the return value.
                if (mdsfcls == null)
                {
                    pMDSFClsDesc = null;
                }
                else
                {
                    IntPtr handle = mdsfcls.Handle;
                    pMDSFClsDesc = (CMDSFClsDesc*)handle.ToPointer();
                }
                int num;
                if (Module1.MD_NET_LYR_DESC_SetSFClsDesc(m_native, index, pMDSFClsDesc) > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                result = (num != 0);
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 删除本对象中的某个空间类描述信息
        /// </summary>
        /// <param name="index">该类在类层中的序数，取值范围是0到本层空间文件类数-1</param>
        /// <returns>true成功，false失败</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DeleteSFClsInfo(int index)
        {
            bool result;
            if (null != (CMDNetLayer*)m_native)
            {
                int num;
                // index reaches MD_NET_LYR_DESC_DelSFClsDesc unchecked; only a positive result
                // means true.
                if (Module1.MD_NET_LYR_DESC_DelSFClsDesc(m_native, index) > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                result = (num != 0);
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 释放对象
        /// </summary>
        public void ReleaseManagedNetLayer()
        {
        }

        /// <summary>
        /// 释放描述网络类层元数据类信息的资源
        /// </summary>
        /// <param name="b">如果与<see cref="MDNetLayer">MDNetLayer</see>托管代码一起调用，则清理托管和非托管资源为<value>true</value>；
        /// 如果从终结器里被调用，则只释放非托管资源为<value>false</value>。</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
			bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManagedNetLayer();
                }
                finally
                {
                    // In finally so the wrapper is disposed even if ReleaseManagedNetLayer throws.
                    // For a borrowed record that disposal deletes nothing.
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放描述网络类层元数据类信息的所有资源。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}

/// <summary>
/// Ownership wrapper for CMDNetLayer. Records obtained from a parent descriptor run with the free
/// flag false, and freshly allocated ones with it true.
/// </summary>
internal unsafe class NativeNetLayer : IDisposable
{
    private CMDNetLayer* _ptr;
    private bool _bFree;

    public NativeNetLayer()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            // Only owned records are deleted and nulled. A borrowed pointer survives Dispose
            // unchanged.
            Module1.MD_NET_LYR_DESC_Delete(_ptr);
            _ptr = null;
        }
    }

    private void Destroy()
    {
        ReleasePointer();
    }

    public NativeNetLayer Assign(CMDNetLayer* ptr)
    {
        Attach(ptr);
        return this;
    }

    public static CMDNetLayer* GetPointer(NativeNetLayer wrapper)
    {
        return wrapper._ptr;
    }

    public static implicit operator CMDNetLayer*(NativeNetLayer wrapper)
    {
        return wrapper._ptr;
    }

    /// <summary>
    /// Hands back the pointer without deleting it, even when the wrapper owns it.
    /// </summary>
    public CMDNetLayer* Detach()
    {
        CMDNetLayer* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Attaching a new pointer deletes the old record only when the free flag is true; attaching
    /// the same pointer again changes nothing; attaching null only detaches.
    /// </summary>
    public void Attach(CMDNetLayer* ptr)
    {
        if (ptr != null)
        {
            if (_ptr != ptr)
            {
                if (_bFree && _ptr != null)
                {
                    Module1.MD_NET_LYR_DESC_Delete(_ptr);
                }
                // The free flag is left as is. A borrowed wrapper therefore never deletes either
                // the old or the new pointer.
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
        // Set to false by MDNetLayer(IntPtr) right after attaching a borrowed pointer.
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        // Either branch goes through ReleasePointer, so the argument has no effect on what is
        // freed.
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
