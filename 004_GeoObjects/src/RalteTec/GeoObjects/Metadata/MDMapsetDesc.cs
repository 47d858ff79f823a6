/*
 * Wraps a native map sheet description record holding a frame count, a frame layer count and a
 * layer combination string. A MapsetDescHandle holds the pointer obtained at construction,
 * converts implicitly to CMDMapsetDesc* for each Module1 call, and releases it through DeRef when
 * disposed. Each property tests the pointer for null first. Getters then return -1 or null and
 * setters return early, so a disposed or unallocated object reads as empty. Clone gives the copy a
 * separately allocated record, and Dispose releases the record through the handle.
 */
using RalteTec.Native;
using System;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 图幅定义
    /// </summary>
    public unsafe class MDMapsetDesc:IEntityDesc, IDisposable
    {
        private readonly MapsetDescHandle m_native;

        /// <summary>
        /// Creates an empty native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe MDMapsetDesc()
        {
            m_native = new MapsetDescHandle();
            // A null block leaves the handle empty, because Attach with null only detaches. The
            // free flag defaults to on, so the handle releases this block on dispose.
            m_native.op_Assign((CMDMapsetDesc*)Module1.@new((uint)sizeof(CMDMapsetDesc)));
        }

        #region 属性

        /// <summary>
        /// 非托管对象指针
        /// </summary>
         public IntPtr Handle
        {
            get
            {
                IntPtr handle;
                unsafe
                {
                    // No ownership moves with this pointer, so callers must not keep it past
                    // Dispose.
                    handle = new IntPtr((void*)(CMDMapsetDesc*)m_native);
                }

                return handle;
            }
        }

        /// <summary>
        /// 克隆对象（深拷贝）
        /// </summary>
        public MDMapsetDesc Clone()
        {
            MDMapsetDesc desc = null;
            desc = new MDMapsetDesc();
            unsafe
            {
                // The destination is the clone's freshly allocated record and the source is this
                // record; each keeps its own handle.
                Module1.CopyMapsetDesc((CMDMapsetDesc*)desc.Handle.ToPointer(), m_native);
            }

            return desc;
        }

        /// <summary>
        /// 获取或设置图幅框个数
        /// </summary>
        public int FrameCount
        {
            get
            {
                // -1 marks a missing native record; otherwise the stored count is returned as it
                // is.
                if (null == (CMDMapsetDesc*)m_native)
                {
                    return -1;
                }
                else
                {
                    return Module1.GetFrameCount(m_native);                                             
                }
            }
            set
            {
                if (null == (CMDMapsetDesc*)m_native)
                {
                    return;
                }
                else
                {
                    Module1.PutFrameCount(m_native, value);
                }
            }
        }

        /// <summary>
        /// 获取或设置图幅图层个数
        /// </summary>
        public int LayerCount
        {
            get
            {
                if (null == (CMDMapsetDesc*)m_native)
                {
                    return -1;
                }
                else
                {
                    return Module1.GetFrameLyrCount(m_native);                                             
                }
            }
            set
            {
                if (null == (CMDMapsetDesc*)m_native)
                {
                    return;
                }
                else
                {
                    Module1.PutFrameLyrCount(m_native, value);
                }
            }
        }

        /// <summary>
        /// 获取或设置图层组合
        /// </summary>
        public string Combine
        {
            get
            {
                if (null == (CMDMapsetDesc*)m_native)
                {
                    return null;
                }
                else
                {
                    // The native string returned by GetFrameLyrCombine is converted into a managed
                    // string on every read.
                    return Module1.UnManagedString2ManagedStringA(Module1.GetFrameLyrCombine(m_native));                                             
                }
            }
            set
            {
                if (null == (CMDMapsetDesc*)m_native)
                {
                    return;
                }
                else
                {
                    // The using block disposes the unmanaged string wrapper right after
                    // PutFrameLyrCombine, whether or not the call throws.
                    using (UnmanagedString str = new UnmanagedString())
                    {
                        str.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
                        Module1.PutFrameLyrCombine(m_native, (sbyte*)str);
                    }
                }
            }
        }
        #endregion

        #region 抽象实体只写属性

        /// <summary>
        /// 该接口已经过期，请重新使用指定MDMapsetDesc实体类型的构造器创建对象
        /// 设置实体类型,取值范围为mdNoneEntity,mdMDFDataset,mdMDFQCls,mdMDFACls,mdMDFOCls,mdMDFSFCls,mdMDFRCls,mdMDFNCls,
        /// 			    mdMDRDataset,mdMDRCls,mdMDRCat,mdMapset,mdMDRRCls
        /// </summary>
        public virtual MDEntityType Type
        {
            set
            { 
            }
        }
        #endregion

        /// <summary>
        /// 释放托管成员
        /// </summary>
        public void ReleaseManagedMapsetDesc()
        { 
        }

        /// <summary>
        /// 析构类
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
                try
                {
                    ReleaseManagedMapsetDesc();
                }
                finally
                {
                    // This runs in finally so the record is released even if the managed release
                    // step throws.
                    m_native.Dispose();
                }
        }

        /// <summary>
        /// 释放对象
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
