/*
 * Wraps a native statistic table held in a TablePointer and forwards sub-table, field, cell and
 * record edits to native calls. Each member first checks that the native table exists and that its
 * arguments are non-null or non-negative. When a check fails it returns 0 or false without calling
 * native code. Strings are copied into unmanaged buffers that are freed right after the native
 * call. Handle exposes the raw pointer that StatAnalysis.SaveAsCls passes on, and Dispose releases
 * the TablePointer.
 */
namespace RalteTec.Analysis.StatAnalysis
{
    using RalteTec.GeoDataBase;
    using RalteTec.GeoObjects.Att;
    using System;
    using System.Runtime.InteropServices;

    public partial class StatTable : IDisposable
    {
        /// <summary>
        /// Owned native table, cast to CMPStatTable* for every native call and disposed in
        /// Dispose(true).
        /// </summary>
        private readonly TablePointer m_native;

        /// <summary>
        /// Returns the native call's result cast to int, or 0 when there is no native table or the
        /// name cannot be converted.
        /// </summary>
        public unsafe int AppendSubTable(String name)
        {
            int result = 0;
            if ((CMPStatTable*)m_native != null)
            {
                sbyte* str = null;
                // A null name is passed to native code as a null pointer rather than being
                // rejected.
                if (name != null)
                {
                    str = Module1.ManagedString2UnmanagedStringA(name);
                    // If conversion fails for a non-null name, the method returns 0 without
                    // touching the table.
                    if (str == null)
                    {
                        return result;
                    }
                }
                result = (int)Module1.statTable_AppendSubTable((CMPStatTable*)this.m_native, str);
                // The unmanaged copy is freed only after the native call has used it. A null
                // pointer from a null name is skipped.
                if (str != null)
                {
                    Module1.FreeUnmanagedString((void*)str);
                }
            }
            return result;

        }

        /// <summary>
        /// A true result only means that the record was handed to native code. No native outcome is
        /// checked.
        /// </summary>
        public unsafe bool AppendRecordToTable(Record rcd)
        {
            if ((CMPStatTable*)m_native != null && rcd != null)
            {
                IntPtr ptr2;
                ptr2 = rcd.Handle;
                Module1.statTable_AppendRecordToTable((CMPStatTable*)this.m_native, (CRecord*)ptr2.ToPointer());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when there is no native table or name is null. Otherwise it calls the
        /// native clear on the whole table, which receives no name, and returns true.
        /// </summary>
        public unsafe bool Clear(String name)
        {
            if ((CMPStatTable*)this.m_native != null && name != null)
            {
                Module1.statTable_ClearWithName((CMPStatTable*)this.m_native);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 or 0 rather than the native result. A negative subTable is rejected before the
        /// cast to uint, where it would otherwise become a very large index.
        /// </summary>
        public unsafe int AppendFieldToSubTalbe(int subTable, string fldName)
        {
            if ((CMPStatTable*)this.m_native == null || subTable < 0 || fldName == null)
            {
                return 0;
            }
            sbyte* str = Module1.ManagedString2UnmanagedStringA(fldName);
            if (str == null)
            {
                return 0;
            }
            int iRet = (int)Module1.statTable_AppendFieldToSubTalbe((CMPStatTable*)this.m_native, (uint)subTable, str);
            Module1.FreeUnmanagedString((void*)str);
            // Any native result of 0 or more maps to 1, and a negative one maps to 0. For example,
            // 3 gives 1 and -1 gives 0.
            return iRet > -1 ? 1 : 0;
        }

        /// <summary>
        /// Only negative indices are rejected here. Upper bounds of subTable, fld and row are not
        /// checked before the native call.
        /// </summary>
        public unsafe bool SetCellValue(int subTable, object fld, int row, double val)
        {
            if (!((CMPStatTable*)this.m_native == null || subTable < 0 || fld == null || row < 0))
            {
                // fld is unboxed with (int), so it must hold a boxed int. A boxed long or a string
                // throws InvalidCastException.
                Module1.statTable_SetCellValue((CMPStatTable*)this.m_native, (uint)subTable, (uint)(int)fld, (uint)row, val);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends an object class to the table through AppendToTable and reports whether the
        /// result was positive.
        /// </summary>
        public unsafe bool SetOCls(ObjectCls ocls, Fields flds)
        {
            int iAppendResult = 0;
            if ((CMPStatTable*)m_native != null && ocls != null)
            {
                iAppendResult = 0;
                // A null field list is replaced by an empty Fields, so the native call always
                // receives a valid field structure.
                if (flds == null)
                    flds = new Fields();
                IntPtr ptr;
                IntPtr ptr2;
                ptr2 = flds.Handle;
                ptr = ocls.Handle;
                iAppendResult = AppendToTable((CObjectCls*)ptr.ToPointer(), (CATT_STRU*)ptr2.ToPointer());
            }
            // Only a positive append result counts as success. It stays 0 when the native table or
            // ocls is missing.
            return (iAppendResult > 0) ? true : false;

        }

        /// <summary>
        /// Same steps as SetOCls but for a record set: a null field list becomes an empty Fields,
        /// and success means an AppendToTable result greater than 0.
        /// </summary>
        public unsafe bool SetOSet(RecordSet oset, Fields flds)
        {
            int iAppendResult = 0;
            if ((CMPStatTable*)m_native != null && oset != null)
            {
                iAppendResult = 0;
                if (flds == null)
                    flds = new Fields();
                IntPtr ptr;
                IntPtr ptr2;
                ptr2 = flds.Handle;
                ptr = oset.Handle;
                iAppendResult = AppendToTable((CObjectSet*)ptr.ToPointer(), (CATT_STRU*)ptr2.ToPointer());

            }
            return (iAppendResult > 0) ? true : false;
        }

        /// <summary>
        /// Raw native table pointer, which is IntPtr.Zero when the TablePointer holds null.
        /// StatAnalysis.SaveAsCls reads it.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    IntPtr ptr;
                    IntPtr ptr2 = new IntPtr((void*)(CMPStatTable*)this.m_native);
                    ptr = ptr2;
                    return ptr;
                }
            }
        }

        /// <summary>
        /// Count of sub-tables from native code, or 0 when there is no native table.
        /// </summary>
        public unsafe int TableCount
        {
            get
            {
                int iRet = 0;
                if ((CMPStatTable*)m_native != null)
                    iRet = (int)Module1.statTable_GetTableCount((CMPStatTable*)m_native);
                return iRet;

            }
        }

        /// <summary>
        /// Record count from native code, or 0 when there is no native table.
        /// </summary>
        public unsafe int RecordCount
        {
            get
            {
                int iRet = 0;
                if ((CMPStatTable*)m_native != null)
                    iRet = (int)Module1.statTable_GetRecordCount((CMPStatTable*)m_native);
                return iRet;
            }
        }

        /// <summary>
        /// Empty, so Dispose(true) in effect only disposes m_native.
        /// </summary>
        public void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// The finally block disposes m_native even if ReleaseManagedResources throws. A call with
        /// disposing false does nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManagedResources();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes the native table and then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
