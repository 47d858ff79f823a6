/*
 * Wraps one native schema (CSchema), created and owned by the constructor, plus a catalog wrapper
 * that starts from its default constructor with its free flag cleared. The schema can be given an
 * identifier, have its node position reset, and receive a schema document as raw bytes, which are
 * copied into a null-terminated unmanaged buffer for the native call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RalteTec.GeoDataBase.Meta
{
    /// <summary>
    /// 类名称：MetaSchema
    /// 类说明：元数据模式
    /// </summary>
    public unsafe class MetaSchema : IDisposable
    {
        #region 构造函数和析构函数

        private readonly SchemaPtr m_native;
        private readonly MetaDataBasePtr m_metaDB;
        #endregion

        /// <summary>
        /// 获取句柄指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return (IntPtr)(CSchema*)m_native;
            }
        }
        /// <summary>
        /// 设置模式的标识
        /// </summary>
        public unsafe int ID
        {
            set
            {
                // Write-only; the identifier is forwarded to the native schema as given.
                Module1.X_Schema_SetID((CSchema*)m_native, value);
            }
        }
        /// <summary>
        /// 重置模式的节点指针
        /// </summary>
        public unsafe bool ResetPos()
        {
            if ((CSchema*)m_native == null)
            {
                return false;
            }
            // A positive result means the node pointer was reset.
            int nResetState = Module1.X_Schema_ResetPos((CSchema*)m_native);
            if (nResetState > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 设置模式文档
        /// </summary>
        public unsafe bool SetSchemaDoc(byte[] doc)
        {
            // A null document fails at once; an empty one becomes a one-byte buffer holding only
            // the terminator.
            if ((CSchema*)m_native == null || doc == null)
                return false;
            int nLength = doc.Length;
            // The copy gets a terminating null after the doc.Length bytes.
            sbyte* pBuf = (sbyte*)Module1.X_Malloc((uint)(nLength + 1));
            if (pBuf == null)
            {
                return false;
            }
            IntPtr ptr = (IntPtr)pBuf;
            // For a 3-byte doc, bytes 0 to 2 are copied into a 4-byte buffer and pBuf[3] is set to
            // 0.
            Marshal.Copy(doc, 0, ptr, nLength);
            pBuf[nLength] = 0;
            // nLength is reused for the native result; the buffer is freed before the result is
            // tested, and a positive value means success.
            nLength = Module1.X_Schema_SetSchemaDoc((CSchema*)m_native, pBuf);
            Module1.X_Free((void*)pBuf);
            if (nLength > 0)
            {
                return true;
            }
            return false;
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
                    // Nested finally blocks dispose m_native even if disposing m_metaDB throws.
                    try
                    {
                        this.m_metaDB.Dispose();
                    }
                    finally
                    {
                        this.m_native.Dispose();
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
        /// 构造一个新的元数据模式对象，原生对象在此创建并随本对象释放
        /// </summary>
        public unsafe MetaSchema()
        {
            m_native = new SchemaPtr(Module1.gdb_New<CSchema>());
            m_metaDB = new MetaDataBasePtr();
            m_metaDB.SetFreeFlag(false);
        }
    }
}
