/*
 * Exposes a native descriptor record and the list of layer records it holds. MDNetClsDesc
 * allocates and owns a CMDNetClsDesc through NativeNetClsDesc, and its layer members each call one
 * NET_CLS_DESC_* function in Module1 on that pointer. Layers cross the boundary as MDNetLayer
 * objects: outgoing ones are wrapped with the MDNetLayer(IntPtr) constructor, which does not own
 * its record, and incoming ones are passed by their Handle. A native integer result above zero
 * becomes true and anything else false. Once the descriptor's pointer is null, the layer members
 * return null, -1 or false.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{

    /// <summary>
    /// 网络类元数据类
    /// </summary>
    /// <remarks>
    /// 网络类元数据的结构包含以下信息：
    /// 1. 网络类元数据的类型
    /// 2. 网络图层个数及网络图层的描述信息
    /// </remarks>
    public partial class MDNetClsDesc : IEntityDesc, IDisposable
    {
        /// <summary>
        /// Readonly and never null; Dispose only clears the pointer inside it.
        /// </summary>
        private readonly NativeNetClsDesc m_native;

        /// <summary>
        /// Creates an empty native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe MDNetClsDesc()
        {
            m_native = new NativeNetClsDesc();
            // Attached with the free flag true, so disposing this object deletes the block through
            // NET_CLS_DESC_Delete.
            m_native.Assign((CMDNetClsDesc*)Module1.@new((uint)sizeof(CMDNetClsDesc)));
        }

        /// <summary>
        /// 获取网络对象元数据
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr handle;
                // Raw pointer, not a copy. It becomes IntPtr.Zero after Dispose.
                handle = new IntPtr((void*)(CMDNetClsDesc*)m_native);
                return handle;
            }
        }

        /// <summary>
        /// 克隆一个当前对象的拷贝
        /// </summary>
        /// <returns>克隆的目标对象</returns>
        public unsafe MDNetClsDesc Clone()
        {
            MDNetClsDesc netClsDesc = null;

            netClsDesc = new MDNetClsDesc();

            // NET_CLS_DESC_Copy writes this record into the clone's own freshly allocated block.
            // The clone is disposed independently of this object.
            CMDNetClsDesc* pNetClsDesc = (CMDNetClsDesc*)netClsDesc.Handle.ToPointer();
            Module1.NET_CLS_DESC_Copy(pNetClsDesc, m_native);

            MDNetClsDesc pNetClsDescTmp = netClsDesc;
            return pNetClsDescTmp;
        }

        /// <summary>
        /// 获取网络对象元数据中网络图层的总量
        /// </summary>
        public unsafe int LayerCount
        {
            get
            {
                int num;
                if (null != (CMDNetClsDesc*)m_native)
                {
                    num = Module1.NET_CLS_DESC_GetLayerCount(m_native);
                }
                else
                {
                    // -1 appears only when the pointer is null. A live record returns
                    // NET_CLS_DESC_GetLayerCount.
                    num = -1;
                }
                return num;
            }
        }

        /// <summary>
        /// 获取网络对象元数据中某个网络图层的描述信息
        /// </summary>
        /// <param name="index">取得的网络图层的序号
        /// 取值范围为0到图层数目-1</param>
        /// <returns>网络图层描述信息，返回为NULL则出错</returns>
        public unsafe MDNetLayer GetLayer(int index)
        {
            MDNetLayer result;
            if (null != (CMDNetClsDesc*)m_native)
            {
                IntPtr handle;
                // The layer record returned here stays inside this descriptor. MDNetLayer(IntPtr)
                // clears the free flag, so disposing the returned object does not delete it.
                CMDNetLayer* pNetTmp = Module1.NET_CLS_DESC_GetLayer(m_native, index);
                handle = new IntPtr(pNetTmp);
                // If the native call yields a null pointer, Attach(null) leaves the new object's
                // pointer null. The result is then a non-null MDNetLayer whose Name reads null and
                // whose SFClsCount reads -1.
                MDNetLayer pTmpLyr = new MDNetLayer(handle);
                result = pTmpLyr;
            }
            else
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// 增加一个网络图层描述信息
        /// </summary>
        /// <param name="layer">图层描述信息</param>
        /// <returns>TRUE成功，FALSE失败</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddLayer(MDNetLayer layer)
        {
            bool result;
            // A null layer returns false before any native call, so this method never hands the
            // native adder a null layer pointer.
            if (null != (CMDNetClsDesc*)m_native && layer != null)
            {
                CMDNetLayer* pNetLayer;
                if (layer == null)
                {
                    pNetLayer = null;
                }
                else
                {
                    IntPtr handle = layer.Handle;
                    pNetLayer = (CMDNetLayer*)handle.ToPointer();
                }
                int num;
                // Only a positive native result counts as success. For example, 1 gives true,
                // while 0 and -1 both give false.
                if (Module1.NET_CLS_DESC_AddLayer(m_native, pNetLayer) > 0)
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
        /// 设置某个网络图层的描述信息
        /// </summary>
        /// <param name="index">网络图层的序号,取值范围为0到图层数目-1</param>
        /// <param name="layer">图层描述信息</param>
        /// <returns>TRUE成功，FALSE失败</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetLayer(int index, MDNetLayer layer)
        {
            bool result;
            // As in AddLayer, a null layer returns false without reaching the native setter. index
            // is passed on unchecked.
            if (null != (CMDNetClsDesc*)m_native && layer != null)
            {
                CMDNetLayer* pNetLayer;
                if (layer == null)
                {
                    pNetLayer = null;
                }
                else
                {
                    IntPtr handle = layer.Handle;
                    pNetLayer = (CMDNetLayer*)handle.ToPointer();
                }
                int num;
                // A positive result from NET_CLS_DESC_SetLayer is the only case that yields true.
                if (Module1.NET_CLS_DESC_SetLayer(m_native, index, pNetLayer) > 0)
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
        /// 删除本对象中某个网络图层的描述信息
        /// </summary>
        /// <param name="index">网络图层的序号,取值范围为0到图层数目-1</param>
        /// <returns>TRUE成功，FALSE失败</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DeleteLayer(int index)
        {
            bool result;
            if (null != (CMDNetClsDesc*)m_native)
            {
                int num;
                // index goes to NET_CLS_DESC_DelLayer unchecked, and only a positive result from
                // it yields true.
                if (Module1.NET_CLS_DESC_DelLayer(m_native, index) > 0)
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
        /// 设置实体类型
        /// </summary>
        public virtual MDEntityType Type
        {
            set
            { }
        }
        /// <summary>
        /// 释放对象
        /// </summary>
        public void ReleaseManagedNetClsDesc()
        {
        }
        /// <summary>
        /// 释放描述网络类元数据类信息的资源
        /// </summary>
        /// <param name="b">如果与<see cref="MDNetClsDesc">MDNetClsDesc</see>托管代码一起调用，则清理托管和非托管资源为<value>true</value>；
        /// 如果从终结器里被调用，则只释放非托管资源为<value>false</value>。</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
			bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManagedNetClsDesc();
                }
                finally
                {
                    // In finally so the record is released even if ReleaseManagedNetClsDesc
                    // throws.
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放描述网络类元数据类信息的所有资源。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}

/// <summary>
/// Same ownership wrapper as the other Native* classes, here for CMDNetClsDesc. It deletes the
/// record only while the free flag is true.
/// </summary>
internal unsafe class NativeNetClsDesc : IDisposable
{
    private CMDNetClsDesc* _ptr;
    private bool _bFree;

    public NativeNetClsDesc()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            // Clearing the pointer after the delete makes a second Dispose free nothing.
            Module1.NET_CLS_DESC_Delete(_ptr);
            _ptr = null;
        }
    }

    private void Destroy()
    {
        ReleasePointer();
    }

    public NativeNetClsDesc Assign(CMDNetClsDesc* ptr)
    {
        Attach(ptr);
        return this;
    }

    public static CMDNetClsDesc* GetPointer(NativeNetClsDesc wrapper)
    {
        return wrapper._ptr;
    }

    public static implicit operator CMDNetClsDesc*(NativeNetClsDesc wrapper)
    {
        return wrapper._ptr;
    }

    /// <summary>
    /// Returns the pointer and stops tracking it without deleting it.
    /// </summary>
    public CMDNetClsDesc* Detach()
    {
        CMDNetClsDesc* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Attaching a new pointer deletes the old record only when the free flag is true; attaching
    /// the same pointer again changes nothing; attaching null only detaches.
    /// </summary>
    public void Attach(CMDNetClsDesc* ptr)
    {
        if (ptr != null)
        {
            if (_ptr != ptr)
            {
                if (_bFree && _ptr != null)
                {
                    Module1.NET_CLS_DESC_Delete(_ptr);
                }
                // The free flag carries over unchanged to the newly attached pointer.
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
        // False means neither Attach nor Dispose will delete the record held here.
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
