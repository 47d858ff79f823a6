/*
 * Gives managed access to a native statistics sub-table. SubTablePointer owns the MPStatSubTable
 * pointer and releases it through Module1.ReleaseSubTable when disposed or replaced, unless its
 * free flag is cleared. StatSubTable allocates the table and reads its name from the start of the
 * block. It reads the fields from a field vector at byte offset 28, copying each field's doubles
 * into a new managed list so the results stay usable after the native table is released.
 */
using System;
using System.Collections.Generic;

using std;
using System.Runtime.InteropServices;
using RalteTec.Analysis.SpatialAnalysis;

/// <summary>
/// MPStatSubTable 句柄管理类
/// </summary>
internal class SubTablePointer : IDisposable
{
    /// <summary>
    /// The held table, or null once it has been released or detached.
    /// </summary>
    private unsafe MPStatSubTable* _ptr;

    private bool _bFree;

    /// <summary>
    /// Takes ownership of t at once with the free flag on, so disposing this holder releases t.
    /// </summary>
    public unsafe SubTablePointer(MPStatSubTable* t)
    {
        this._ptr = t;
        this._bFree = true;
    }
    public unsafe SubTablePointer()
    {
        this._ptr = null;
        this._bFree = true;
    }
    /// <summary>
    /// Releases through ReleaseSubTable rather than plain delete, then clears the field, so
    /// disposing twice releases only once; the call's return value is not used.
    /// </summary>
    private unsafe void Release()
    {
        if (this._bFree && this._ptr != null)
        {
            MPStatSubTable* ptr = this._ptr;
            void* freed;
            if (ptr != null)
            {
                freed = Module1.ReleaseSubTable(ptr, 1u);
            }
            else
            {
                freed = null;
            }
            this._ptr = null;
        }
    }
    private void ReleaseManaged()
    {
        this.Release();
    }

    public unsafe SubTablePointer op_Assign(MPStatSubTable* t)
    {
        this.Attach(t);
        return this;
    }

    public static unsafe MPStatSubTable* op_MemberSelection(SubTablePointer an)
    {
        return an._ptr;
    }

    public unsafe static implicit operator MPStatSubTable*(SubTablePointer an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Clears the field before returning, so the caller becomes responsible for releasing the
    /// table.
    /// </summary>
    public unsafe MPStatSubTable* Detach()
    {
        MPStatSubTable* result;
        MPStatSubTable* ptr = this._ptr;
        this._ptr = null;
        try
        {
            result = ptr;
        }
        catch
        {
            throw;
        }
        return result;
    }

    /// <summary>
    /// Attaching a new table frees the old one if _bFree is set; attaching null only detaches,
    /// without freeing.
    /// </summary>
    public unsafe void Attach(MPStatSubTable* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                MPStatSubTable* ptr = this._ptr;
                void* freed;
                if (this._bFree && ptr != null)
                {
                    freed = Module1.ReleaseSubTable(ptr, 1u);
                }
                else
                {
                    freed = null;
                }
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }

    /// <summary>
    /// With false, neither Release nor Attach calls ReleaseSubTable on the held table.
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.I1), In] bool bfree)
    {
        this._bFree = bfree;
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool p)
    {
        if (p)
        {
            this.ReleaseManaged();
            return;
        }
        this.Release();
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// 统计结果子表
    /// </summary>
    public class StatSubTable : IDisposable
    {
        private readonly SubTablePointer m_native;

        /// <summary>
        /// Creates an empty native sub-table that this object owns and frees on dispose.
        /// </summary>
        public unsafe StatSubTable()
        {
            m_native = new SubTablePointer((MPStatSubTable*)Module1.@new((uint)sizeof(MPStatSubTable)));
        }

        /// <summary>
        /// 获取统计结果子表名
        /// </summary>

        public unsafe string Name
        {
            get
            {
                string result;
                string text = null;
                // Returns an empty string rather than null when no table is held.
                if ((MPStatSubTable*)this.m_native == null)
                {
                    result = System.String.Empty;
                }
                else
                {
                    // The table is read as an ElementItem from its start. new string(sbyte*) turns
                    // dal's result into a managed string, stopping at the first null byte.
                    text = new string(Module1.dal((ElementItem*)SubTablePointer.op_MemberSelection(this.m_native)));
                    result = text;
                }
                return result;
            }
        }

        /// <summary>
        /// 获取统计结果表的字段数量
        /// </summary>

        public unsafe int FieldCount
        {
            get
            {
                int result = 0;
                // Counts the FieldVector stored at byte 28 of the table; the result stays 0 when
                // no table is held.
                if ((MPStatSubTable*)this.m_native != null)
                {
                    result = (int)Module1.GetFieldVectorCount((FieldVector*)((long)SubTablePointer.op_MemberSelection(this.m_native) + 28));
                }
                int result2;
                try
                {
                    result2 = result;
                }
                catch
                {
                    throw;
                }
                return result2;
            }
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool GetField(int index, out string name, out List<double> fldval)
        {
            bool result;
            try
            {
                // Only negative indexes are rejected here; the upper bound is not checked, so
                // callers keep index below FieldCount.
                if ((MPStatSubTable*)this.m_native == null || index < 0)
                {
                    name = null;
                    fldval = null;
                    result = false;
                }
                else
                {
                    // The field at index is read as an ElementItem for its name, the same way Name
                    // reads the table.
                    name = new string(Module1.dal((ElementItem*)Module1.GetMPStatFieldAt((FieldVector*)((long)SubTablePointer.op_MemberSelection(this.m_native) + 28), (uint)index)));
                    fldval = new List<double>();
                    uint num = 0u;
                    // Each pass looks the field up again and reads its DoubleVector at byte 28 of
                    // the field. A field with three values runs num through 0, 1 and 2 and yields
                    // a list of three; an empty vector yields an empty list and still returns
                    // true.
                    while ((ulong)num < (ulong)((long)Module1.GetDoubleVectorCount((DoubleVector*)((long)Module1.GetMPStatFieldAt((FieldVector*)((long)SubTablePointer.op_MemberSelection(this.m_native) + 28), (uint)index) + 28))))
                    {
                        fldval.Add(*Module1.GetDoubleAt((DoubleVector*)((long)Module1.GetMPStatFieldAt((FieldVector*)((long)SubTablePointer.op_MemberSelection(this.m_native) + 28), (uint)index) + 28), num));
                        num += 1u;
                    }
                    result = true;
                }
            }
            catch
            {
                throw;
            }
            return result;
        }


        public void DisposeHook()
        {
        }

        /// <summary>
        /// m_native is disposed in finally even if DisposeHook throws; p false releases nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool p)
        {
            if (p)
            {
                try
                {
                    this.DisposeHook();
                }
                finally
                {
                    this.m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
