/*
 * Wraps a native raster dataset description record: data, cell and compression type strings; band,
 * row, column and pyramid counts; and x and y resolution. A DatasetDescHandle owns the pointer
 * created in the constructor, converts implicitly to CMDRDatasetDesc* for every Module1 getter and
 * setter, and releases it through DeRef on disposal. Each property checks that pointer first. When
 * it is null, numeric getters return -1, string getters return null and setters return without
 * effect. String setters convert the managed value to an unmanaged string held in an
 * UnmanagedString only for the length of the native put call.
 */
using System;
using RalteTec.Native;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 栅格数据集属性
    /// </summary>
    public unsafe class MDRDatasetDesc:IEntityDesc, IDisposable
    {
        /// <summary>
        /// The handle's free flag starts on, so disposing the handle releases the record.
        /// </summary>
        private readonly DatasetDescHandle m_native;

        /// <summary>
        /// Creates an empty native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe MDRDatasetDesc()
        {
            m_native = new DatasetDescHandle();
            // Attach keeps a non-null block and treats null as a detach, so a failed allocation
            // leaves every getter on its -1 or null fallback.
            m_native.op_Assign((CMDRDatasetDesc*)Module1.@new((uint)sizeof(CMDRDatasetDesc)));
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
                    // The pointer is handed out without ownership. It becomes IntPtr.Zero once
                    // Dispose has run, because the handle nulls it on release.
                    handle = new IntPtr((void*)(CMDRDatasetDesc*)m_native);
                }

                return handle;
            }
        }

        /// <summary>
        /// 克隆对象（深拷贝）
        /// </summary>
        public MDRDatasetDesc Clone()
        {
            MDRDatasetDesc desc = null;
            desc = new MDRDatasetDesc();
            unsafe
            {
                // The destination comes first and this record second; the clone's record is
                // allocated separately and released by its own handle.
                Module1.CopyMDRDatasetDesc((CMDRDatasetDesc*)desc.Handle.ToPointer(), m_native);
            }

            return desc;
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        public string DataType
        {
            get
            {
                if (null != (CMDRDatasetDesc*)m_native)              
                    return Module1.UnManagedString2ManagedStringA(Module1.GetDataType(m_native));
                else
                    return null;
            }
            set
            {
                if (null != (CMDRDatasetDesc*)m_native)
                {
                    // Here the converted string goes straight into the UnmanagedString constructor
                    // rather than through op_Assign. The using block disposes it after PutDataType
                    // returns or throws.
                    using (UnmanagedString bstrType = new UnmanagedString(Module1.ManagedString2UnmanagedStringA(value)))
                    {
                        Module1.PutDataType(m_native,(sbyte*)bstrType);
                    }
                }
            }
        }
       
        /// <summary>
        /// 波段数
        /// </summary>
        public Int16 BandCount
        {
            get
            {
                // The sentinel -1 is an Int16 constant here, the same as for PyramidCount.
                if (null != (CMDRDatasetDesc*)m_native)
                    return Module1.GetBandCount(m_native);
                else
                    return -1;
            }
            set
            {
                if (null != (CMDRDatasetDesc*)m_native)
                    Module1.PutBandCount(m_native,value);
            }
        }
       
        /// <summary>
        /// 行数
        /// </summary>
        public int RowCount
        {
            get
            {
                // Example: on a disposed object the handle pointer is null, so RowCount reads -1
                // and a write of 512 is dropped.
                if (null != (CMDRDatasetDesc*)m_native)
                    return Module1.GetRowCount(m_native);
                else
                    return -1;
            }
            set
            {
                if (null != (CMDRDatasetDesc*)m_native)
                    Module1.PutRowCount(m_native,value);
            }
        }
      
        /// <summary>
        /// 列数
        /// </summary>
        public int ColumnCount
        {
            get
            {
                // Uses the same null fallback as RowCount: -1 on read, and no effect on write.
                if (null != (CMDRDatasetDesc*)m_native)
                    return Module1.GetColumnCount(m_native);
                else
                    return -1;
            }
            set
            {
                if (null != (CMDRDatasetDesc*)m_native)
                    Module1.PutColumnCount(m_native,value);
            }
        }
       
        /// <summary>
        /// 栅格金字塔层数
        /// </summary>
        public Int16 PyramidCount
        {
            get
            {
                // Returns an Int16 -1 when the record is missing, like BandCount.
                if (null != (CMDRDatasetDesc*)m_native)
                    return Module1.GetPyramidCount(m_native);
                else
                    return -1;
            }
            set
            {
                if (null != (CMDRDatasetDesc*)m_native)
                    Module1.PutPyramidCount(m_native,value);
            }
        }
        
        /// <summary>
        /// 栅格像元类型
        /// </summary>
        public string CellType
        {
            get
            {
                if (null != (CMDRDatasetDesc*)m_native)
                    return Module1.UnManagedString2ManagedStringA(Module1.GetCellType(m_native));
                else
                    return null;
            }
            set
            {
                if (null != (CMDRDatasetDesc*)m_native)
                {
                    // The converted cell type string lives in the wrapper only until PutCellType
                    // finishes, then the using block disposes it.
                    using (UnmanagedString bstrType = new UnmanagedString(Module1.ManagedString2UnmanagedStringA(value)))
                    {
                        Module1.PutCellType(m_native,(sbyte*)bstrType);
                    }
                }
            }
        }
      
        /// <summary>
        /// x分辨率
        /// </summary>
        public double XResolution
        {
            get
            {
                // The double getter falls back to -1.0 as its sentinel, so a missing record reads
                // as a negative resolution.
                if (null != (CMDRDatasetDesc*)m_native)
                    return Module1.GetXResolution(m_native);
                else
                    return -1;
            }
            set
            {
                if (null != (CMDRDatasetDesc*)m_native)
                    Module1.PutXResolution(m_native,value);
            }
        }
       
        /// <summary>
        /// y分辨率
        /// </summary>
        public double YResolution
        {
            get
            {
                // Falls back to -1.0 in the same way as XResolution.
                if (null != (CMDRDatasetDesc*)m_native)
                    return Module1.GetYResolution(m_native);
                else
                    return -1;
            }
            set
            {
                if (null != (CMDRDatasetDesc*)m_native)
                    Module1.PutYResolution(m_native,value);
            }
        }

       
        /// <summary>
        /// 栅格压缩方式
        /// </summary>
        public string CompressType
        {
            get
            {
                if (null != (CMDRDatasetDesc*)m_native)
                    return Module1.UnManagedString2ManagedStringA(Module1.GetCompressType(m_native));
                else
                    return null;
            }
            set
            {
                if (null != (CMDRDatasetDesc*)m_native)
                {
                    // Uses the same conversion as DataType; the wrapper is disposed once
                    // PutCompressType returns or throws.
                    using (UnmanagedString bstrType = new UnmanagedString(Module1.ManagedString2UnmanagedStringA(value)))
                    {
                        Module1.PutCompressType(m_native,(sbyte*)bstrType);
                    }
                }
            }
        }

        #endregion

        #region 抽象实体只写属性

        /// <summary>
        /// 该接口已经过期，请重新使用指定MDRDatasetDesc实体类型的构造器创建对象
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
        public void ReleaseManagedDatasetDesc()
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
                    ReleaseManagedDatasetDesc();
                }
                finally
                {
                    // This runs in finally so the native record is released even when the managed
                    // release step throws. A repeat Dispose finds a null pointer and does nothing.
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
