/*
 * Exposes a fixed-layout native class-section block to managed code by reading and writing its
 * bytes at fixed offsets. ClassInfoPointer owns the CLASS_INFO pointer and deletes it through
 * Module1.delete when it is released, replaced or disposed while its free flag is set. ClassInfo
 * methods come in matching Set/Get pairs for DateTime, long, int, double and string values, and
 * each pair shares one layout inside the same block. The getters read whatever bytes are present
 * without checking which setter wrote them. The SetSectInfo overloads also write a tag byte at
 * offset 0, which Clone reads back as the Mode of the copy.
 */
using RalteTec.Analysis.SpatialAnalysis;
using System;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>
/// ClassInfo 句柄管理类
/// </summary>
internal class ClassInfoPointer : IDisposable
{
    /// <summary>
    /// Owned CLASS_INFO block; null until Attach or op_Assign supplies one, and freed through
    /// Module1.delete only while _bFree is true.
    /// </summary>
    private unsafe CLASS_INFO* _ptr;

    /// <summary>
    /// Starts true, so by default the holder deletes the block it holds.
    /// </summary>
    private bool _bFree;

    public unsafe ClassInfoPointer()
    {
        this._ptr = null;
        this._bFree = true;
    }
    /// <summary>
    /// Deletes only when the flag is set and a block is held, then clears the field, so a second
    /// call does nothing.
    /// </summary>
    private unsafe void Release()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    private void ReleaseManaged()
    {
        this.Release();
    }
    /// <summary>
    /// Routes through Attach, so assigning a new block deletes the old one when the free flag is
    /// set.
    /// </summary>
    public unsafe ClassInfoPointer op_Assign(CLASS_INFO* t)
    {
        this.Attach(t);
        return this;
    }

    /// <summary>
    /// Returns the raw pointer with no null check; every ClassInfo accessor tests the holder
    /// against null before offsetting from this value.
    /// </summary>
    public static unsafe CLASS_INFO* op_MemberSelection(ClassInfoPointer an)
    {
        return an._ptr;
    }

    public unsafe static implicit operator CLASS_INFO*(ClassInfoPointer an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Clears the field before returning the old pointer, so ownership leaves the holder and
    /// Release will not delete that block.
    /// </summary>
    public unsafe CLASS_INFO* Detach()
    {
        CLASS_INFO* result;
        CLASS_INFO* ptr = this._ptr;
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
    /// A new non-null pointer replaces the old block, which is deleted when _bFree is set; the
    /// same pointer again is a no-op so a block is never deleted while still held.
    /// </summary>
    public unsafe void Attach(CLASS_INFO* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                if (this._bFree)
                    Module1.delete((void*)this._ptr);
                this._ptr = t;
            }
        }
        else
        {
            // A null argument clears the held pointer through Detach, without deleting the block.
            this.Detach();
        }
    }

    /// <summary>
    /// Passing false hands the block to another owner: neither Release nor Attach will then delete
    /// it.
    /// </summary>
    public void SetFreeFlag([In] bool bfree)
    {
        this._bFree = bfree;
    }

    /// <summary>
    /// Both branches end in Release, so disposing by either path deletes the block at most once.
    /// </summary>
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
    /// 统计分级类.
    /// </summary>
    public partial class ClassInfo : IDisposable
    {
        /// <summary>
        /// Cached mode returned by Mode. Clone sets it on the copy from the tag byte of the source
        /// block, and none of the setters below update it.
        /// </summary>
        private StatClassMode m_mode;

        /// <summary>
        /// Holder of the native block; readonly, and every accessor below reads or writes through
        /// it.
        /// </summary>
        private readonly ClassInfoPointer m_native;

        /// <summary>
        /// 获取与此统计分级类关联的非托管内存
        /// </summary>
        public unsafe IntPtr Handle
        {
            // Wraps the raw block address, giving IntPtr.Zero when no block is held. The address
            // stays valid only until this object is disposed, because Dispose deletes the block
            // while the free flag is set.
            get
            {
                IntPtr result;
                IntPtr intPtr = new IntPtr((void*)(CLASS_INFO*)this.m_native);
                try
                {
                    result = intPtr;
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }

        /// <summary>
        /// Builds an instance through the mode constructor and copies the first 520 bytes of this
        /// block into the block behind the new instance's Handle. It then sets the copy's cached
        /// mode from byte 0 of this block.
        /// </summary>
        public unsafe ClassInfo Clone()
        {
            ClassInfo result = null;
            try
            {
                result = new ClassInfo(this.Mode);
                IntPtr handle = result.Handle;
                Module1.memcpy(handle.ToPointer(), (void*)(CLASS_INFO*)this.m_native, 520u);
                // The mode comes from the tag byte rather than from m_mode. A block last written
                // by a SetSectInfo overload therefore gives the copy that overload's tag (5, 3, 2
                // or 1) as its Mode.
                result.m_mode = (StatClassMode)(*(sbyte*)ClassInfoPointer.op_MemberSelection(this.m_native));
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// 统计分级模式
        /// </summary>
        public StatClassMode Mode
        {
            // Returns the cached value only; it does not read the native block.
            get
            {
                StatClassMode result;
                try
                {
                    result = this.m_mode;
                }
                catch
                {
                    throw;
                }
                return result;
            }
        }



        /// <summary>
        /// Writes start and end as six shorts each, in the order year, month, day, hour, minute,
        /// second: the start at offsets 8 to 18 and the end at 24 to 34. The two flags go at 40 and
        /// 41 and the mode at 42. Milliseconds and Kind are not stored, so a start with 250 ms
        /// reads back with 0 ms.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool SetSectInfo(DateTime sval, DateTime eval, [MarshalAs(UnmanagedType.I1), In] bool iscs, [In, MarshalAs(UnmanagedType.I1)] bool isce, DateStatClassMode mode)
        {
            bool result;
            try
            {
                // Modes below Class_D are refused, so only day-level or finer range modes
                // reach the engine.
                if ((CLASS_INFO*)this.m_native == null || mode < DateStatClassMode.Class_D)
                {
                    result = false;
                }
                else
                {
                    *(sbyte*)ClassInfoPointer.op_MemberSelection(this.m_native) = 5;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 12) = (short)sval.Day;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 10) = (short)sval.Month;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8) = (short)sval.Year;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 14) = (short)sval.Hour;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16) = (short)sval.Minute;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 18) = (short)sval.Second;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 28) = (short)eval.Day;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 26) = (short)eval.Month;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 24) = (short)eval.Year;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 30) = (short)eval.Hour;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 32) = (short)eval.Minute;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 34) = (short)eval.Second;
                    // Each flag is stored as a whole byte, 1 or 0; GetSectInfo treats any non-zero
                    // byte as true.
                    if (iscs)
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 40) = 1;
                    }
                    else
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 40) = 0;
                    }
                    if (isce)
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 41) = 1;
                    }
                    else
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 41) = 0;
                    }
                    *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 42) = (sbyte)mode;
                    result = true;
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Uses the 8-byte layout: tag byte 3 at offset 0, start at 8, end at 16, flags at 24 and
        /// 25. No range check is made, so a start greater than the end is stored as given.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool SetSectInfo(long sval, long eval, [MarshalAs(UnmanagedType.I1), In] bool iscs, [In, MarshalAs(UnmanagedType.I1)] bool isce)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    *(sbyte*)ClassInfoPointer.op_MemberSelection(this.m_native) = 3;
                    *(long*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8) = sval;
                    *(long*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16) = eval;
                    if (iscs)
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 24) = 1;
                    }
                    else
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 24) = 0;
                    }
                    if (isce)
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 25) = 1;
                    }
                    else
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 25) = 0;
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

        /// <summary>
        /// Packs tighter than the long and double overloads: tag byte 2, start at 8, end at 12,
        /// flags at 16 and 17. Reading this block with the long GetSectInfo would merge both ints
        /// into one value, so callers keep to the matching overload.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool SetSectInfo(int sval, int eval, [MarshalAs(UnmanagedType.I1), In] bool iscs, [In, MarshalAs(UnmanagedType.I1)] bool isce)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    *(sbyte*)ClassInfoPointer.op_MemberSelection(this.m_native) = 2;
                    *(int*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8) = sval;
                    *(int*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 12) = eval;
                    if (iscs)
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16) = 1;
                    }
                    else
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16) = 0;
                    }
                    if (isce)
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 17) = 1;
                    }
                    else
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 17) = 0;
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

        /// <summary>
        /// Same offsets as the long overload but with tag byte 1. The doubles are written bit for
        /// bit, so NaN or infinity pass through unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool SetSectInfo(double sval, double eval, [In, MarshalAs(UnmanagedType.I1)] bool iscs, [In, MarshalAs(UnmanagedType.I1)] bool isce)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    *(sbyte*)ClassInfoPointer.op_MemberSelection(this.m_native) = 1;
                    *(double*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8) = sval;
                    *(double*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16) = eval;
                    if (iscs)
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 24) = 1;
                    }
                    else
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 24) = 0;
                    }
                    if (isce)
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 25) = 1;
                    }
                    else
                    {
                        *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 25) = 0;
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



        /// <summary>
        /// Rebuilds both DateTimes from the shorts that the DateTime SetSectInfo wrote. When no
        /// block is held, every out value gets a default and false is returned; the outs are
        /// assigned on that path too, as C# requires.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool GetSectInfo(out DateTime sval, out DateTime eval, out bool iscs, out bool isce, out DateStatClassMode mode)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    sval = DateTime.MinValue;
                    eval = DateTime.MinValue;
                    iscs = false;
                    isce = false;
                    mode = default(DateStatClassMode);
                    result = false;
                }
                else
                {
                    // If the six shorts do not form a valid date, such as a month of 0, the
                    // DateTime constructor throws ArgumentOutOfRangeException and the catch
                    // rethrows it. This can happen when the block was last written by another
                    // overload.
                    DateTime startDate = new DateTime((int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 10)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 12)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 14)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 18)));
                    sval = startDate;
                    DateTime value = new DateTime((int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 24)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 26)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 28)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 30)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 32)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 34)));
                    eval = value;
                    // Any non-zero byte counts as true, not only the 1 the setter writes.
                    if (*(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 40) == 0)
                    {
                        iscs = false;
                    }
                    else
                    {
                        iscs = true;
                    }
                    if (*(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 41) == 0)
                    {
                        isce = false;
                    }
                    else
                    {
                        isce = true;
                    }
                    // The mode byte is cast without a range check, so a byte outside
                    // DateStatClassMode comes back as an undefined enum value.
                    mode = (DateStatClassMode)(*(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 42));
                    result = true;
                }
            }
            catch
            {
                throw;
            }
            return result;
        }



        /// <summary>
        /// Reads the long layout at offsets 8, 16, 24 and 25. It does not check the tag byte, so it
        /// returns whatever those bytes hold after any other setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool GetSectInfo(out long sval, out long eval, out bool iscs, out bool isce)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    sval = 0;
                    eval = 0;
                    iscs = false;
                    isce = false;
                    result = false;
                }
                else
                {
                    sval = *(long*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8);
                    eval = *(long*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16);
                    if (*(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 24) == 0)
                    {
                        iscs = false;
                    }
                    else
                    {
                        iscs = true;
                    }
                    if (*(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 25) == 0)
                    {
                        isce = false;
                    }
                    else
                    {
                        isce = true;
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

        /// <summary>
        /// Reads the int layout at offsets 8, 12, 16 and 17; when no block is held, the outs are 0
        /// and false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool GetSectInfo(out int sval, out int eval, out bool iscs, out bool isce)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    sval = 0;
                    eval = 0;
                    iscs = false;
                    isce = false;
                    result = false;
                }
                else
                {
                    sval = *(int*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8);
                    eval = *(int*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 12);
                    if (*(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16) == 0)
                    {
                        iscs = false;
                    }
                    else
                    {
                        iscs = true;
                    }
                    if (*(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 17) == 0)
                    {
                        isce = false;
                    }
                    else
                    {
                        isce = true;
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

        /// <summary>
        /// Shares its offsets with the long getter, so the same eight bytes at offset 8 read as a
        /// long there and as a double here. Only the overload matching the last setter gives the
        /// values that were stored.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool GetSectInfo(out double sval, out double eval, out bool iscs, out bool isce)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    sval = 0.0;
                    eval = 0.0;
                    iscs = false;
                    isce = false;
                    result = false;
                }
                else
                {
                    sval = *(double*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8);
                    eval = *(double*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16);
                    if (*(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 24) == 0)
                    {
                        iscs = false;
                    }
                    else
                    {
                        iscs = true;
                    }
                    if (*(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 25) == 0)
                    {
                        isce = false;
                    }
                    else
                    {
                        isce = true;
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

        /// <summary>
        /// Stores one DateTime in the same six-short layout as a range start, at offsets 8 to 18,
        /// but puts the mode at 24 instead of 42. It writes no tag byte at offset 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool SetSingleValue(DateTime val, DateStatClassMode mode)
        {
            bool result;
            try
            {
                // The same Class_D floor as the DateTime SetSectInfo applies, and a refused call
                // leaves the block untouched.
                if ((CLASS_INFO*)this.m_native == null || mode < DateStatClassMode.Class_D)
                {
                    result = false;
                }
                else
                {
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 12) = (short)val.Day;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 14) = (short)val.Hour;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16) = (short)val.Minute;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 10) = (short)val.Month;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 18) = (short)val.Second;
                    *(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8) = (short)val.Year;
                    *(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 24) = (sbyte)mode;
                    result = true;
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Writes eight bytes at offset 8, the place where the range overloads keep their start
        /// value, so it overwrites any stored range start.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool SetSingleValue(long val)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    *(long*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8) = val;
                    result = true;
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Writes four bytes at offset 8 while the next four keep their earlier contents, so
        /// reading afterward with GetSingleValue(out long) mixes the new int with old bytes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool SetSingleValue(int val)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    *(int*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8) = val;
                    result = true;
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Converts val to a temporary ANSI copy, copies that into the block at offset 8 and frees
        /// the temporary. A null val, no block, or a failed conversion returns false before
        /// anything is written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool SetSingleValue([MarshalAs(UnmanagedType.LPStr), In] string val)
        {
            sbyte* ptr = null;
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null || val == null)
                {
                    result = false;
                }
                else
                {
                    ptr = Module1.ManagedString2UnmanagedStringA(val);
                    if (ptr == null)
                    {
                        result = false;
                    }
                    else
                    {
                        // lstrcpynA copies at most count minus one bytes and always ends with a
                        // null byte. With count = min(strlen + 1, 512), "abc" gives 4 and copies
                        // all three bytes, while a 600-byte string gives 512 and keeps 511 bytes
                        // plus the terminator. Offset 8 plus 512 ends at 520, inside the span
                        // Clone copies.
                        Module1.lstrcpynA((sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 512));
                        // Freed only after the copy, so the block holds its own bytes and nothing
                        // refers to the temporary afterward.
                        Module1.FreeUnmanagedString(ptr);
                        result = true;
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Reads the single-value layout: six shorts from offset 8 and the mode byte at 24. An
        /// invalid set of shorts makes the DateTime constructor throw, as in GetSectInfo.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool GetSingleValue(out DateTime val, out DateStatClassMode mode)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    val = DateTime.MinValue;
                    mode = default(DateStatClassMode);
                    result = false;
                }
                else
                {
                    DateTime date = new DateTime((int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 10)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 12)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 14)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 16)), (int)(*(short*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 18)));
                    val = date;
                    mode = (DateStatClassMode)(*(sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 24));
                    result = true;
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns the eight bytes at offset 8 as stored; it gives 0 and false only when no block
        /// is held.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool GetSingleValue(out long val)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    val = 0;
                    result = false;
                }
                else
                {
                    val = *(long*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8);
                    result = true;
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Reads four bytes at offset 8; after SetSingleValue(long) it returns only four of that
        /// value's eight bytes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool GetSingleValue(out int val)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    val = 0;
                    result = false;
                }
                else
                {
                    val = *(int*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8);
                    result = true;
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Marshal.PtrToStringAnsi reads from offset 8 up to the first null byte, relying on the
        /// terminator that SetSingleValue(string) writes. After a numeric setter it decodes those
        /// bytes as text until a zero byte appears.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool GetSingleValue(out string val)
        {
            bool result;
            try
            {
                if ((CLASS_INFO*)this.m_native == null)
                {
                    val = null;
                    result = false;
                }
                else
                {
                    sbyte* value = (sbyte*)((long)ClassInfoPointer.op_MemberSelection(this.m_native) + 8);
                    IntPtr ptr = new IntPtr((void*)value);
                    val = Marshal.PtrToStringAnsi(ptr);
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
        /// DisposeHook runs first and m_native is disposed in finally, so the block is released
        /// even if the hook throws; p false releases nothing.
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
