/*
 * Wraps a native GSQL block pointer so SQL-style statements can be prepared, executed and checked
 * for errors; SpatialAnalysisEx declares no members. GSQLBlock receives its pointer through the
 * constructor. Each public method first tests that pointer and returns a failure value when it is
 * null. Otherwise it converts any managed string to an ANSI buffer, calls the matching Module1
 * routine and frees the buffer. Prepare hands a statement to the block, Execute runs one by index,
 * ExecuteDirect does both at once, and Error and GetErrStr give the native error code and text.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Info;
namespace RalteTec.Analysis.SpatialAnalysis
{
    public class SpatialAnalysisEx
    {
    }

    /// <summary>
    /// GSQL块管理
    /// </summary>
    public partial class GSQLBlock : IDisposable
    {
        #region GSQL块管理
        /// <summary>
        /// Pointer to the native block as handed to the constructor; a zero handle leaves it null,
        /// and every method then returns its failure value (false, -1 or 0) without a native call.
        /// </summary>
        private unsafe CGSQLBlock* m_native;
        private Boolean m_bFree = false;
        /// <summary>
        /// GSQL块管理
        /// </summary>
        /// <param name="handle"></param>
        public unsafe GSQLBlock(IntPtr handle)
        {
            // The pointer is stored as given; nothing is allocated here.
            m_native = (CGSQLBlock*)handle.ToPointer();
            m_bFree = false;
        }



        /// <summary>
        /// 析构函数
        /// </summary>
        private void Destroy()
        {
            CloseEnv();
        }

        /// <summary>
        /// 图层句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Returns the same pointer the constructor received, or IntPtr.Zero when none was
                // given.
                IntPtr ptr = new IntPtr(m_native);
                return ptr;
            }
        }
        #endregion

        /// <summary>
        /// 释放GSQL块资源
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ReleaseEnv()
        {
            if (this.m_native == null)
                return false;
            // Any status above 0 counts as success, so 0 and negative codes both give false.
            Int32 sSel = Module1.ReleaseEnvironment(m_native);
            return sSel > 0 ? true : false;
        }

        /// <summary>
        /// 准备GSQL块
        /// </summary>
        /// <param name="sqlClause"></param>
        /// <returns></returns>
        public unsafe Int32 Prepare(String sqlClause)
        {
            if (this.m_native == null)
                return -1;
            Int32 sqlLen = 0;
            SByte* pSqlClsu = null;
            if (!String.IsNullOrEmpty(sqlClause))
            {
                pSqlClsu = Module1.ManagedString2UnmanagedStringA(sqlClause);
                // This is the byte length of the converted ANSI string, which can exceed the
                // managed character count. A null or empty
                // statement is sent as a null pointer with length 0.
                while (pSqlClsu != null && pSqlClsu[sqlLen] != 0) sqlLen++;
            }
            // Unlike Execute, the raw native status is returned here, and the converted buffer is
            // freed right after the call whatever that status is.
            Int32 sSel = Module1.PrepareStatement(m_native, pSqlClsu, sqlLen);

            if (pSqlClsu != null)
            {
                Module1.FreeUnmanagedString(pSqlClsu);
                pSqlClsu = null;
            }
            return sSel;
        }

        /// <summary>
        /// 执行Prepare中准备好的GSQL子句
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Execute(Int32 index)
        {
            unsafe
            {
                if (this.m_native == null)
                    return false;

                // index is passed through unchanged; a positive status maps to true.
                Int32 sSel = Module1.ExecuteStatement(m_native, index);
                return sSel > 0 ? true : false;
            }
        }

        /// <summary>
        /// 直接执行SQL语句
        /// </summary>
        /// <param name="sqlClause"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ExecuteDirect(String sqlClause) 
        {
            unsafe
            {
                Int32 sqlLen = 0;
                SByte* pSqlClsu = null;
                if (this.m_native == null)
                    return false;

                if (!String.IsNullOrEmpty(sqlClause))
                {
                    pSqlClsu = Module1.ManagedString2UnmanagedStringA(sqlClause);
                    while (pSqlClsu != null && pSqlClsu[sqlLen] != 0) sqlLen++;
                }

                // Uses the same conversion and byte-length rule as Prepare, but maps the status to
                // a bool.
                Int32 sSel = Module1.ExecuteSqlDirect(m_native, pSqlClsu, sqlLen);
                if (pSqlClsu != null)
                {
                    Module1.FreeUnmanagedString(pSqlClsu);
                    pSqlClsu = null;
                }
                return sSel > 0 ? true : false;
            }
        }

        /// <summary>
        /// BindParameter 绑定参数
        /// </summary>
        /// <param name="paramInd">绑定参数的位置指针，参数必须按照它在SQL中出现的顺序绑定</param>
        /// <param name="type">参数类型</param>
        /// <param name="val">绑定的值</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool BindParameter(Int32 paramInd,Type type,Object val)
        {
            unsafe
            {
                if (this.m_native == null)
                    return false;

                return false;
            }
        }

        /// <summary>
        /// 取错误信息
        /// </summary>
        /// <returns></returns>
        public unsafe Int32 Error()
        {
            if (this.m_native == null)
                return 0;
            // Gives 0 when there is no native block, otherwise the native error code.
            return Module1.GetLastError2(m_native);

        }



        /// <summary>
        /// 错误信息
        /// </summary>
        /// <param name="sqlClause"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetErrStr(ref String sqlClause)
        {
            unsafe
            {
                if (this.m_native == null)
                    return false;

                // A 256-byte buffer receives the native error text; if it cannot be allocated,
                // false is returned and sqlClause is left as it was.
                SByte* pErr = (SByte*)Module1.AllocUnmanagedString(256u);
                if (pErr == null)
                    return false;

                Int32 sSel = Module1.GetErrorString(m_native, pErr);

                // On a status of 0 or below, sqlClause is set to String.Empty, so once the buffer
                // exists the ref argument is always assigned.
                if (sSel > 0)
                {
                    sqlClause = Module1.UnManagedString2ManagedStringA(pErr);
                }
                else
                {
                    sqlClause = String.Empty;
                }

                // The buffer is freed on both branches, after its text has been copied into a
                // managed string.
                Module1.FreeUnmanagedString(pErr);
                return sSel > 0 ? true : false;
            }
        }




        #region 释放资源
        protected virtual void Dispose(Boolean isDisposing)
        {
            // Both branches call Destroy, so the isDisposing flag changes nothing here.
            if (isDisposing) Destroy();
            else
            {
                this.Destroy();
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
