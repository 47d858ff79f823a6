/*
 * Wraps a native raster catalog description record whose only exposed field is the raster dataset
 * count. A CatalogDescHandle owns the pointer from construction, passes it to each Module1 call
 * through its implicit conversion, and releases it through DeRef on disposal. When that pointer is
 * null, the count getter returns -1 and the setter does nothing.
 */
using RalteTec.Native;
using System;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 栅格数据集目录表集定义
    /// </summary>
    public unsafe class MDRCatalogDesc : IEntityDesc, IDisposable
    {
        private readonly CatalogDescHandle m_native;

        /// <summary>
        /// Creates an empty native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe MDRCatalogDesc()
        {
            m_native = new CatalogDescHandle();
            // If allocation yields null, Attach only detaches, leaving an empty handle, so
            // RDatasetCount reads -1.
            m_native.op_Assign((CMDRCatalogDesc*)Module1.@new((uint)sizeof(CMDRCatalogDesc)));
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
                    handle = new IntPtr((void*)(CMDRCatalogDesc*)m_native);
                }

                return handle;
            }
        }

        /// <summary>
        /// 克隆对象（深拷贝）
        /// </summary>
        public MDRCatalogDesc Clone()
        {
            MDRCatalogDesc desc = null;
            desc = new MDRCatalogDesc();
            unsafe
            {
                // Deep-copies this record into the clone's own block, so the two records are freed
                // independently.
                Module1.CopyMDRCatDesc((CMDRCatalogDesc*)desc.Handle.ToPointer(), m_native);
            }

            return desc;
        }


        /// <summary>
        /// 数据集个数
        /// </summary>
        public int RDatasetCount
        {
            get
            {
                // Example: after Dispose the handle has nulled its pointer, so this returns -1.
                if (null != (CMDRCatalogDesc*)m_native)
                    return Module1.GetRDatasetCount(m_native);
                else
                    return -1;
            }
            set
            {
                if (null != (CMDRCatalogDesc*)m_native)
                    Module1.PutRDatasetCount(m_native,value);
            }
        }
        #endregion

        #region 抽象实体只写属性

        /// <summary>
        /// 该接口已经过期，请重新使用指定MDRCatalogDesc实体类型的构造器创建对象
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
        public void ReleaseManagedCatalogDesc()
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
                    ReleaseManagedCatalogDesc();
                }
                finally
                {
                    // The handle nulls its pointer after releasing it, so a second Dispose finds
                    // nothing to release.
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
