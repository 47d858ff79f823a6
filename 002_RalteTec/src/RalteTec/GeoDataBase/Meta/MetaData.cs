/*
 * Wraps one native metadata record (CMetaData) together with a pointer to the metadata set it
 * belongs to. The record is created in the constructor and owned, while the set wrapper starts
 * from its default constructor with its free flag cleared. Content moves in and out of the record
 * as XML: Import and Export go through files, Update replaces it from a string, and GetXMLStr
 * reads it back after asking GetXMLStrSize for the buffer length. Each call checks the native
 * record for null and maps a positive native result to true.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RalteTec.GeoDataBase.Meta
{
    /// <summary>
    /// 类名称：MetaData
    /// 类说明：元数据基类
    /// </summary>
    public unsafe partial class MetaData : IDisposable
    {
        #region 构造函数和析构函数

        private readonly MetaDataPtr m_native;
        /// <summary>
        /// Set this record belongs to, read by MetaDS; its free flag is cleared in the constructor.
        /// </summary>
        private readonly MetaDataSetPtr m_mds;
        #endregion

        /// <summary>
        /// 获取句柄指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return (IntPtr)(CMetaData*)m_native;
            }
        }
        /// <summary>
        /// 获取所在的元数据集
        /// </summary>
        public unsafe MetaDataSet MetaDS
        {
            get
            {
                MetaDataSet mds = null;
                // Each read wraps the set pointer in a new MetaDataSet through the internal
                // constructor, which is documented not to free the set or its catalog.
                CMetaDataSet* pMds = (CMetaDataSet*)this.m_mds;
                mds = new MetaDataSet(pMds);
                return mds;
            }
        }
        /// <summary>
        /// 获取元数据的模式信息
        /// </summary>
        public MetaSchema Schema
        {
            get
            {
                MetaSchema schema = null;
                return schema;
            }
        }
        /// <summary>
        /// 给元数据赋值 
        /// </summary>
        /// <param name="fname"></param>
        /// <returns></returns>
        public unsafe bool Import(string fname)
        {
            if ((CMetaData*)m_native == null)
            {
                return false;
            }
            sbyte* pFileName = Module1.ManagedString2UnmanagedStringA(fname);
            if (pFileName == null)
            {
                // A failed conversion of the file name returns false before the native import.
                return false;
            }
            int nUpdateState = Module1.X_MetaData_Import((CMetaData*)m_native, pFileName);
            Module1.X_Free((void*)pFileName);
            if (nUpdateState > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 将元数据本身导出到XML文件中
        /// </summary>
        /// <param name="fname">文件名</param>
        /// <returns></returns>
        public unsafe bool Export(string fname)
        {
            if ((CMetaData*)m_native == null)
            {
                return false;
            }
            sbyte* pFileName = Module1.ManagedString2UnmanagedStringA(fname);
            int nUpdateState = Module1.X_MetaData_Export((CMetaData*)m_native, pFileName);
            Module1.X_Free((void*)pFileName);
            if (nUpdateState > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取元数据本身字符串
        /// </summary>
        /// <returns></returns>
        public unsafe string GetXMLStr()
        {
            if ((CMetaData*)m_native == null)
            {
                return string.Empty;
            }
            // The size includes the terminator; for a size of 120 a 120-byte buffer is allocated
            // and 120 is passed to the native call as its capacity.
            int len = (int)this.GetXMLStrSize(); // 获取元数据本生字符串的大小
            sbyte* pXmlStr = (sbyte*)Module1.X_Malloc((uint)len);// 申请临时的缓冲区
            if (pXmlStr == null)
            {
                return string.Empty;
            }
            Module1.X_MetaData_GetMetaXmlStr((CMetaData*)m_native, pXmlStr, len);
            // The string constructor reads the buffer up to its first null byte, after which the
            // buffer is freed.
            string metaXmling = new string(pXmlStr);
            Module1.X_Free((void*)pXmlStr);// 释放内存
            return metaXmling;
        }
        /// <summary>
        /// 更新元数据
        /// </summary>
        /// <param name="xmlStr">XML文件字符串</param>
        /// <returns></returns>
        public unsafe bool Update(string xmlStr)
        {
            if ((CMetaData*)m_native == null)
            {
                return false;
            }
            sbyte* pXmlStr = Module1.ManagedString2UnmanagedStringA(xmlStr);
            if (pXmlStr == null)
            {
                return false;
            }
            // The XML text is passed as a converted unmanaged buffer that is freed right after the
            // update returns.
            int nUpdateState = Module1.X_MetaData_Update((CMetaData*)m_native, pXmlStr);
            Module1.X_Free((void*)pXmlStr);
            if (nUpdateState > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取元数据字段域信息
        /// </summary>
        /// <param name="path">对象元素路径</param>
        /// <returns>字段域信息，当前返回空字符串</returns>
        public string GetValue(string path)
        {
            string name = string.Empty;
            return name;
        }

        #region 析构函数
        public void PrimaryFree()
        {
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                try
                {
                    PrimaryFree();
                }
                finally
                {
                    // Nested finally blocks dispose m_mds even if disposing m_native throws.
                    try
                    {
                        this.m_native.Dispose();
                    }
                    finally
                    {
                        this.m_mds.Dispose();
                    }
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            ///完成调用对象析构函数
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// 构造一个新的元数据对象，原生对象在此创建并随本对象释放
        /// </summary>
        public unsafe MetaData()
        {
            m_native = new MetaDataPtr(Module1.gdb_New<CMetaData>());
            m_mds = new MetaDataSetPtr();
            m_mds.SetFreeFlag(false);
        }

        /// <summary>
        /// 获取元数据本身字符串的大小（含结束符）
        /// </summary>
        /// <returns></returns>
        public unsafe int GetXMLStrSize()
        {
            if ((CMetaData*)m_native == null)
            {
                return 0;
            }
            // Returns the native size directly; GetXMLStr uses it both as the allocation length
            // and as the capacity it passes on.
            return Module1.X_MetaData_GetMetaXmlStrSize((CMetaData*)m_native);
        }
    }
}
