/*
 * Wraps a native vector dataset description record behind managed count properties. The
 * constructor gets a block sized for CMDFDatasetDesc from Module1.@new and hands it to an
 * FDatasetDescHandle. The handle holds the raw pointer, converts implicitly to the pointer that
 * each Module1 getter and setter receives, and releases it through DeRef when disposed. Each of
 * the five count properties tests that pointer first: when it is null, the getter returns -1 and
 * the setter does nothing. Dispose runs the managed release step and then, in a finally, disposes
 * the handle, which nulls the pointer so later reads fall back to -1.
 */
using RalteTec.Native;
using System;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 矢量数据集定义
    /// </summary>
    public unsafe class MDFDatasetDesc : IEntityDesc, IDisposable
    {
        /// <summary>
        /// Owns the native record for this object's whole life. Being readonly, the same handle
        /// serves until disposal, and every native call below goes through its implicit pointer
        /// conversion.
        /// </summary>
        private readonly FDatasetDescHandle m_native;

        /// <summary>
        /// Creates an empty native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe MDFDatasetDesc()
        {
            m_native = new FDatasetDescHandle();
            // op_Assign calls Attach, which stores the block only when it is non-null. A null
            // result leaves the handle empty, so every count getter then returns -1 without
            // calling native code. The handle's free flag starts on, so this block is released
            // when the handle is disposed.
            m_native.op_Assign((CMDFDatasetDesc*)Module1.@new((uint)sizeof(CMDFDatasetDesc)));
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
                    // The implicit operator yields the stored pointer without handing over
                    // ownership. After disposal that pointer is null, so this becomes IntPtr.Zero.
                    handle = new IntPtr((void*)(CMDFDatasetDesc*)m_native);
                }

                return handle;
            }
        }

        /// <summary>
        /// 克隆对象（深拷贝）
        /// </summary>
        public MDFDatasetDesc Clone()
        {
            MDFDatasetDesc desc = null;
            desc = new MDFDatasetDesc();
            unsafe
            {
                // The new object already owns its own block from its constructor. Its pointer goes
                // first and this object's pointer, converted from m_native, goes second, so the
                // two records stay separate and each is released by its own handle.
                Module1.CopyMDFDatasetDesc((CMDFDatasetDesc*)desc.Handle.ToPointer(), m_native);
            }

            return desc;
        }

        /// <summary>
        /// 获取或设置简单要素类的数量
        /// </summary>
        public int SFClsCount
        {
            get
            {
                // Example: after Dispose the handle's pointer is null, so this returns -1 instead
                // of calling native code.
                if (null != (CMDFDatasetDesc*)m_native)
                {
                    return Module1.GetSFClsCount(m_native);                   
                }
                else
                    return -1;
            }
            set
            {
                // The value is passed through unchecked; a write on a disposed object is silently
                // dropped.
                if (null != (CMDFDatasetDesc*)m_native)
                    Module1.PutSFClsCount(m_native, value);
            }
        }

        /// <summary>
        /// 获取或设置注记类的数量
        /// </summary>
        public int AClsCount
        {
            get
            {
                if (null != (CMDFDatasetDesc*)m_native)
                {
                    return Module1.GetACount(m_native);  
                }
                else
                    return -1;
            }
            set
            {
                if (null != (CMDFDatasetDesc*)m_native)
                {
                    Module1.PutACount(m_native, value);                
                }
            }
        }

        /// <summary>
        /// 获取或设置对象类的数量
        /// </summary>
        public int OClsCount
        {
            get
            {
                if (null != (CMDFDatasetDesc*)m_native)
                {
                    return Module1.GetOCount(m_native);                
                }
                else
                    return -1;
            }
            set
            {
                if (null != (CMDFDatasetDesc*)m_native)
                {
                    Module1.PutOCount(m_native, value);                
                }
            }
        }

        /// <summary>
        /// 获取或设置网络类的数量
        /// </summary>
        public int NClsCount
        {
            get
            {
                if (null != (CMDFDatasetDesc*)m_native)
                {
                    return Module1.GetNCount(m_native);                
                }
                else
                    return -1;
            }
            set
            {
                if (null != (CMDFDatasetDesc*)m_native)
                {
                    Module1.PutNCount(m_native, value);                
                }
            }
        }

        /// <summary>
        /// 获取或设置关系类的数量
        /// </summary>
        public int RClsCount
        {
            get
            {
                if (null != (CMDFDatasetDesc*)m_native)
                {
                    return Module1.GetRCount(m_native);                
                }
                else
                    return -1;
            }
            set
            {
                if (null != (CMDFDatasetDesc*)m_native)
                {
                    Module1.PutRCount(m_native, value);                
                }
            }
        }
        #endregion

        #region 抽象实体只写属性

        /// <summary>
        /// 该接口已经过期，请重新使用指定MDFDatasetDesc实体类型的构造器创建对象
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
        public void ReleaseManagedFDatasetDesc()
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
                    ReleaseManagedFDatasetDesc();
                }
                finally
                {
                    // This sits in finally so the native record is released even if the managed
                    // release step throws. A second Dispose does nothing, because the handle's
                    // release step skips a null pointer.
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
