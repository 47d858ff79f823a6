/*
 * Wraps a native relation class description record: relation type and mapping type strings, plus
 * source and destination related-object entries. Unlike the other descriptions here it holds a
 * NativeRClsDesc. That wrapper is filled at construction through Assign with a block sized for
 * CMDRClsDesc, and every property converts it to CMDRClsDesc* for its Module1 call. Getters return
 * null when that pointer is null, and setters then do nothing. The object getters wrap the native
 * pointer in a new MDRelObj on every read, and the object setters pass the pointer behind the
 * given MDRelObj's Handle to native code.
 */
using RalteTec.Native;
using System;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 关系表定义
    /// </summary>
    public unsafe partial class MDRClsDesc:IEntityDesc, IDisposable
    {
        /// <summary>
        /// Holds the native record. It is readonly and is converted to CMDRClsDesc* at each use
        /// below.
        /// </summary>
        private readonly NativeRClsDesc m_native;

        /// <summary>
        /// Creates an empty native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe MDRClsDesc()
        {
            m_native = new NativeRClsDesc();
            m_native.Assign((CMDRClsDesc*)Module1.@new((uint)sizeof(CMDRClsDesc)));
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
                    // Returns the raw pointer held by m_native; ownership stays with this object.
                    handle = new IntPtr((void*)(CMDRClsDesc*)m_native);
                }

                return handle;
            }
        }

        /// <summary>
        /// 克隆对象（深拷贝）
        /// </summary>
        public MDRClsDesc Clone()
        {
            MDRClsDesc desc = null;
            desc = new MDRClsDesc();
            unsafe
            {
                // The clone's own freshly allocated record is the first argument and this record
                // is the second.
                Module1.CopyMDRClsDesc((CMDRClsDesc*)desc.Handle.ToPointer(), m_native);
            }

            return desc;
        }

        /// <summary>
        /// 获取或设置关系类型
        /// </summary>
        public string RelType
        {
            get
            {
                if (null != (CMDRClsDesc*)m_native)              
                    return Module1.UnManagedString2ManagedStringA(Module1.GetRelType(m_native));
                else
                    return null;
            }
            set
            {
                if (null != (CMDRClsDesc*)m_native)
                {
                    // The wrapper starts empty and then takes the converted string through
                    // op_Assign. The using block disposes it after PutRelType, even if that call
                    // throws.
                    using (UnmanagedString bstrType = new UnmanagedString((sbyte*)null))
                    {
                        bstrType.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
                        Module1.PutRelType(m_native,(sbyte*)bstrType);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置映射类型
        /// </summary>
        public string MappingType
        {
            get
            {
                if (null != (CMDRClsDesc*)m_native)
                    return Module1.UnManagedString2ManagedStringA(Module1.GetMappingType(m_native));
                else
                    return null;
            }
            set
            {
                if (null != (CMDRClsDesc*)m_native)
                {
                    // Same two-step fill as RelType: empty wrapper first, then op_Assign, then
                    // disposal after PutMappingType.
                    using (UnmanagedString bstrType = new UnmanagedString((sbyte*)null))
                    {
                        bstrType.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
                        Module1.PutMappingType(m_native,(sbyte*)bstrType);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置源对象表
        /// </summary>
        public MDRelObj OriCls
        {
            get
            {
                if (null != (CMDRClsDesc*)m_native)
                {
                    MDRelObj obj = null;
                    unsafe
                    {
                        // A new MDRelObj is built around the returned native pointer on every
                        // read, so two reads give two distinct managed wrappers.
                        obj = new MDRelObj(new IntPtr(Module1.GetMDROriCls(m_native)));
                    }
                    return obj;
                }
                else
                    return null;
            }
            set
            {
                // A null value is ignored here, so this setter leaves the source entry unchanged
                // rather than clearing it.
                if (null != (CMDRClsDesc*)m_native && value!=null)
                {
                    unsafe
                    {
                        Module1.PutMDROriCls(m_native, value==null ? null : (CMDRelObj*)value.Handle.ToPointer());
                    }                    
                }
            }
        }

        /// <summary>
        /// 获取或设置目的对象表
        /// </summary>
        public MDRelObj DestCls
        {
            get
            {
                if (null != (CMDRClsDesc*)m_native)
                {
                    MDRelObj obj = null;
                    unsafe
                    {
                        // Wraps the destination entry in a new MDRelObj on each read, the same way
                        // OriCls does.
                        obj = new MDRelObj(new IntPtr(Module1.GetMDRDestCls(m_native)));
                    }
                    return obj;
                }
                else
                    return null;
            }
            set
            {
                // As with OriCls, a null value leaves the destination entry unchanged.
                if (null != (CMDRClsDesc*)m_native && value != null)
                {
                    unsafe
                    {
                        Module1.PutMDRDestCls(m_native, value==null ? null : (CMDRelObj*)value.Handle.ToPointer());
                    }
                }
            }
        }
        #endregion

        #region 抽象实体只写属性

        /// <summary>
        /// 该接口已经过期，请重新使用指定MDRClsDesc实体类型的构造器创建对象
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
        public void ReleaseManagedClsDesc()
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
                    ReleaseManagedClsDesc();
                }
                finally
                {
                    // Called in finally so the native record is released even if the managed
                    // release step throws.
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
