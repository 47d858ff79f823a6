/*
 * Wraps one native GmlStrStru record holding two texts, gmlStr and gmlXsdStr, and exposes them as
 * the managed properties GmlStr and GmlXsdStr. The constructor allocates the record and Dispose
 * releases it through the wrapper, so the properties and Handle are meaningful only between those
 * two calls. Each get turns the native text into a new managed string, and each set converts the
 * managed value into a temporary unmanaged buffer that is freed right after the assign.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RalteTec.GeoDataBase.Convert
{
    /// <summary>
    /// 类名：GmlStrInfo
    /// 属性：用于描述将要转换的要素的GML格式的数据
    /// </summary>
    public unsafe class GmlStrInfo : IDisposable    
    {
        /// <summary>
        /// Holds the native record; every property checks it against null before use, and
        /// Dispose(true) is where it is released.
        /// </summary>
        private readonly GmlStrStruPtr m_native;

        /// <summary>
        /// Creates a new native record with both texts empty, owned by this object.
        /// </summary>
        public GmlStrInfo()
        {
            m_native = new GmlStrStruPtr();
            // The block is sized with sizeof(GmlStrStru) and handed to the wrapper, and this
            // wrapper is what Dispose later releases.
            m_native.op_Assign((GmlStrStru*)Module1.@new((uint)sizeof(GmlStrStru)));
        }

        #region 属性
        /// <summary>
        /// 获取对象的句柄指针
        /// </summary>
        unsafe public IntPtr Handle
        {
            get
            {
                return (IntPtr)(GmlStrStru*)m_native;
            }
        }

        /// <summary>
        /// 属性对象的GML格式的数据
        /// </summary>
        public string GmlStr
        {
            get
            {
                string gmlStr = null;
                // With no native record the getter returns null rather than an empty string;
                // GmlXsdStr follows the same rule.
                if ((GmlStrStru*)m_native != null)
                {
                    sbyte* pStr = Module1.StdString_CStr(&((GmlStrStru*)m_native)->gmlStr);
                    gmlStr = Module1.UnManagedString2ManagedStringA(pStr);
                }
                return gmlStr;
            }
            set
            {
                if ((GmlStrStru*)m_native != null)
                {
                    sbyte* pStr = Module1.ManagedString2UnmanagedStringA(value);
                    // If the conversion yields null the stored text is left unchanged, so the
                    // setter fails without any sign to the caller.
                    if (pStr != null)
                    {
                        Module1.StdString_Assign(&((GmlStrStru*)m_native)->gmlStr, pStr);
                        Module1.X_Free((void*)pStr);
                        pStr = null;
                    }
                }
            }
        }
        /// <summary>
        /// 属性对象的GML格式的数据
        /// </summary>
        public string GmlXsdStr
        {
            get
            {
                string gmlXsdStr = null;
                if ((GmlStrStru*)m_native != null)
                {
                    sbyte* pStr = Module1.StdString_CStr(&((GmlStrStru*)m_native)->gmlXsdStr);
                    gmlXsdStr = Module1.UnManagedString2ManagedStringA(pStr);
                }
                return gmlXsdStr;
            }
            set
            {
                if ((GmlStrStru*)m_native != null)
                {
                    sbyte* pStr = Module1.ManagedString2UnmanagedStringA(value);
                    if (pStr != null)
                    {
                        Module1.StdString_Assign(&((GmlStrStru*)m_native)->gmlXsdStr, pStr);
                        Module1.X_Free((void*)pStr);
                        pStr = null;
                    }
                }
            }
        }
        #endregion 属性

        public void PrimaryFree()
        {
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">True:由Dispose调用 False:由终结器调用</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // Only the explicit Dispose path releases the record; with disposing false nothing is
            // freed.
            if (disposing)
            {
                try
                {
                    PrimaryFree();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }
        /// <summary>
        /// 接口IDisposable的公开函数定义，Dispose内部调用上一个函数
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            ///完成调用对象析构函数
            GC.SuppressFinalize(this);
        }
    }
}
