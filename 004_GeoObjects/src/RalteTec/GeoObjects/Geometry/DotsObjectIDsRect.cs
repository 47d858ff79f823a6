/*
 * Wraps native memory blocks in managed classes: lists of 2D and 3D dots, a single 64-bit object
 * ID, a list of object IDs and a rectangle. Each public class holds exactly one handle object,
 * which owns a native pointer, and every member first checks that the pointer is non-null before
 * calling into Module1 or reading the memory directly. The handle classes keep the ownership
 * rules: a free flag decides whether the pointer is deleted, Attach replaces it, and Detach hands
 * it over without freeing it. Disposing a public class runs an empty release hook and then
 * disposes its handle in a finally block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry
{
    public partial class Dots : IDisposable
    {
        /// <summary>
        /// Owns the native CVarLine that holds every dot of this list; the list's members reach the
        /// native line through this handle.
        /// </summary>
        private readonly VarLineHandle m_native;

        /// <summary>
        /// A new, empty list of two-coordinate dots, owned by this object.
        /// </summary>
        public Dots()
        {
            unsafe
            {
                m_native = new VarLineHandle();
                // The raw block is sized to one CVarLine by Module1.@new and passed to the handle,
                // which then owns it.
                m_native.Assign((CVarLine*)Module1.@new((uint)sizeof(CVarLine)));
                // Sets the line's dimension to 2; the 2 passed to AppendVarDataLine and
                // SetVarDataLineXY later matches this value.
                Module1.InitVarLine(VarLineHandle.op_MemberSelection(m_native), 2);
            }
        }

        /// <summary>
        /// Returns a copy of the dot at index, or null when the index is out of range.
        /// </summary>
        /// <summary>
        /// Removes every dot; the list keeps its dimension.
        /// </summary>
        public void Clear()
        {
            unsafe
            {
                // With no native line there is nothing to clear, so the call is skipped without
                // error.
                if (((CVarLine*)m_native) != null)
                {
                    Module1.ClearVarLine(VarLineHandle.op_MemberSelection(m_native));
                }
            }
        }

        /// <summary>
        /// Reads x and y from the native line separately and builds a new Dot from them, so
        /// changing the returned Dot does not change the list.
        /// </summary>
        public Dot GetItem(int index)
        {
            unsafe
            {
                // Short-circuit order means the count is only queried once the pointer is known to
                // be non-null; with 3 dots, indices 0 to 2 are read and -1 or 3 return null.
                if (((CVarLine*)m_native) == null || index < 0 || index >= Module1.GetVarLineCount(VarLineHandle.op_MemberSelection(m_native)))
                {
                    return null;
                }
                return new Dot(Module1.GetDotX(VarLineHandle.op_MemberSelection(m_native), index), Module1.GetDotY(VarLineHandle.op_MemberSelection(m_native), index));
            }
        }
        /// <summary>
        /// Browsable(false) hides this raw pointer from designer property grids; the pointer still
        /// belongs to this object, and callers must not free it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IntPtr Handle
        {
            get
            {
                IntPtr nInt = IntPtr.Zero;
                IntPtr val;
                unsafe
                {
                    val = (IntPtr)((CVarLine*)m_native);
                }
                nInt = val;
                return nInt;
            }
        }
        /// <summary>
        /// Reports 0 when no native line exists, which is the same result as an empty list.
        /// </summary>
        public int Count
        {
            get
            {
                int nRet = 0;
                unsafe
                {
                    if (((CVarLine*)m_native) != null)
                    {
                        nRet = Module1.GetVarLineCount(VarLineHandle.op_MemberSelection(m_native));
                    }
                }
                return nRet;
            }
        }

        /// <summary>
        /// Adds every dot of another list in one native call and returns that call's result, or 0
        /// when either list is missing.
        /// </summary>
        public int Append(Dots dots)
        {
            int nRet = 0;
            unsafe
            {
                CVarLine* p2;
                if (((CVarLine*)m_native) == null || dots == null)
                {
                    return nRet;
                }
                // The other list is reached through its public Handle, then its data pointer and
                // dot count are read and passed together with dimension 2.
                IntPtr hDatasetD = dots.Handle;
                p2 = (CVarLine*)(void*)hDatasetD;
                nRet = Module1.AppendVarDataLine(VarLineHandle.op_MemberSelection(m_native), Module1.GetVarLineData(p2), Module1.GetVarLineCount(p2), 2, 0);
                return nRet;
            }
        }

        /// <summary>
        /// Appends a single dot and returns the native result; -1 signals a null dot or a missing
        /// native line.
        /// </summary>
        public int Append(Dot dot)
        {
            int nRet = -1;
            unsafe
            {
                if (((CVarLine*)m_native) == null || dot == null)
                {
                    return nRet;
                }
                IntPtr hDatasetD = dot.Handle;
                // The dot's handle is read as a D_DOT pointer and passed with a count of 1.
                D_DOT* p2 = (D_DOT*)(void*)hDatasetD;
                nRet = Module1.AppendVarDataLine(VarLineHandle.op_MemberSelection(m_native), (void*)p2, 1, 2, 0);
                return nRet;
            }
        }

        /// <summary>
        /// Appends one point given by its coordinates. Returns -1 when there is no native list.
        /// </summary>
        public int Append(double x, double y)
        {
            int nRet = -1;
            unsafe
            {
                if (((CVarLine*)m_native) == null)
                {
                    return nRet;
                }
                // The D_DOT lives on the stack, and only its address is passed to
                // AppendVarDataLine for the length of the call.
                D_DOT dot;
                dot.x = x;
                dot.y = y;
                nRet = Module1.AppendVarDataLine(VarLineHandle.op_MemberSelection(m_native), (void*)&dot, 1, 2, 0);
                return nRet;
            }
        }

        /// <summary>
        /// Returns a new, separately owned list filled from this one, or null when this list has no
        /// native line.
        /// </summary>
        public Dots Clone()
        {
            Dots ret = null;
            unsafe
            {
                if (((CVarLine*)m_native) == null)
                {
                    return null;
                }
                ret = new Dots();
                if (ret == null)
                {
                    return null;
                }
                IntPtr hDatasetD = ret.Handle;
                // The destination comes first and the source second, so the fresh list receives
                // this list's dots.
                Module1.CloneVarDataLine((CVarLine*)(void*)hDatasetD, (CVarLine*)m_native);
                return ret;
            }
        }

        /// <summary>
        /// No range check is done here; the index goes straight to SetVarDataLineXY, with dimension
        /// 2. A null dot is not filtered out as it is in Append, so reading its Handle throws.
        /// </summary>
        public virtual void SetItem(int index, Dot dot)
        {
            unsafe
            {
                if (((CVarLine*)m_native) == null)
                {
                    return;
                }
                IntPtr intPtr = dot.Handle;
                D_DOT* p2 = (D_DOT*)(void*)intPtr;
                Module1.SetVarDataLineXY(VarLineHandle.op_MemberSelection(m_native), index, (void*)p2, 2);
            }
        }

        /// <summary>
        /// MarshalAs U1 marshals the bool as a single byte. The method returns true only when
        /// DeleteVarDataLine returns a positive value; zero or a negative value gives false.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Remove(int index)
        {
            bool ret;
            unsafe
            {
                if (((CVarLine*)m_native) == null)
                {
                    return false;
                }
                int nRet = Module1.DeleteVarDataLine(VarLineHandle.op_MemberSelection(m_native), index);
                if (nRet > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
                return ret;
            }
        }

        /// <summary>
        /// Empty hook that Dispose calls before the native line is released.
        /// </summary>
        public void ReleaseDotList()
        {
        }

        /// <summary>
        /// Runs only for an explicit Dispose (b true). The finally block makes sure the handle is
        /// disposed even if the hook throws.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseDotList();
                }
                finally
                {
                    ((IDisposable)(object)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Suppresses finalization because the native line has already been released through the
        /// handle.
        /// </summary>
        public void Dispose()
        {
            Dispose(b: true);
            System.GC.SuppressFinalize(this);
        }
    }

    public partial class Dots3D : IDisposable
    {
        /// <summary>
        /// Owns the native CVarLine that stores the three-coordinate dots.
        /// </summary>
        private readonly VarLineHandle m_native;

        /// <summary>
        /// A new, empty list of three-coordinate dots, owned by this object.
        /// </summary>
        public Dots3D()
        {
            unsafe
            {
                m_native = new VarLineHandle();
                m_native.Assign((CVarLine*)Module1.@new((uint)sizeof(CVarLine)));
                // Dimension 3 here matches the 3 passed to every append and set call in this
                // class.
                Module1.InitVarLine(VarLineHandle.op_MemberSelection(m_native), 3);
            }
        }

        /// <summary>
        /// Returns a copy of the dot at index, or null when the index is out of range.
        /// </summary>
        public Dot3D GetItem(int index)
        {
            unsafe
            {
                // Uses the same bounds rule as the 2D list: with a count of n, only indices 0 to
                // n-1 return a dot, and anything else returns null.
                if (((CVarLine*)m_native) == null || index < 0 || index >= Module1.GetVarLineCount(VarLineHandle.op_MemberSelection(m_native)))
                {
                    return null;
                }
                // x, y and z are read with three separate native calls and copied into a new
                // Dot3D.
                return new Dot3D(Module1.GetDotX(VarLineHandle.op_MemberSelection(m_native), index), Module1.GetDotY(VarLineHandle.op_MemberSelection(m_native), index), Module1.GetDotZ(VarLineHandle.op_MemberSelection(m_native), index));
            }
        }
        /// <summary>
        /// Returns the raw CVarLine pointer, which this object keeps owning; unlike the 2D list,
        /// this property is not hidden from designers.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                IntPtr nInt = IntPtr.Zero;
                IntPtr val;
                unsafe
                {
                    val = (IntPtr)((CVarLine*)m_native);
                }
                nInt = val;
                return nInt;
            }
        }
        /// <summary>
        /// Returns 0 when there is no native line.
        /// </summary>
        public int Count
        {
            get
            {
                int nRet = 0;
                unsafe
                {
                    if (((CVarLine*)m_native) != null)
                    {
                        nRet = Module1.GetVarLineCount(VarLineHandle.op_MemberSelection(m_native));
                    }
                }
                return nRet;
            }
        }

        /// <summary>
        /// Returns 0 when either list is missing; otherwise it returns the result of the native
        /// append.
        /// </summary>
        public int Append(Dots3D dots)
        {
            int nRet = 0;
            unsafe
            {
                if (((CVarLine*)m_native) == null || dots == null)
                {
                    return nRet;
                }
                // Reads the other list's private handle directly, which is allowed within the same
                // class, instead of going through Handle.
                CVarLine* pVarLine = (CVarLine*)dots.m_native;
                nRet = Module1.AppendVarDataLine(VarLineHandle.op_MemberSelection(m_native), Module1.GetVarLineData(pVarLine), Module1.GetVarLineCount(pVarLine), 3, 0);
                return nRet;
            }
        }

        public int Append(Dot3D dot)
        {
            int nRet = -1;
            unsafe
            {
                if (((CVarLine*)m_native) == null || dot == null)
                {
                    return nRet;
                }
                IntPtr hDatasetD = dot.Handle;
                // The dot's handle is read as a D_3DOT and appended as one element of dimension 3.
                D_3DOT* p2 = (D_3DOT*)(void*)hDatasetD;
                nRet = Module1.AppendVarDataLine(VarLineHandle.op_MemberSelection(m_native), (void*)p2, 1, 3, 0);
                return nRet;
            }
        }

        /// <summary>
        /// Appends one 3D point given by its coordinates. Returns -1 when there is no native list.
        /// </summary>
        public int Append(double x, double y, double z)
        {
            int nRet = -1;
            unsafe
            {
                if (((CVarLine*)m_native) == null)
                {
                    return nRet;
                }
                // A stack D_3DOT holds the three values; only its address is passed, for the
                // duration of the call.
                D_3DOT dot;
                dot.x = x;
                dot.y = y;
                dot.z = z;
                nRet = Module1.AppendVarDataLine(VarLineHandle.op_MemberSelection(m_native), (void*)&dot, 1, 3, 0);
                return nRet;
            }
        }

        /// <summary>
        /// Gives a new Dots3D with its own native line, filled from this one, or null when this
        /// list has no native line.
        /// </summary>
        public Dots3D Clone()
        {
            Dots3D ret = null;
            unsafe
            {
                if (((CVarLine*)m_native) == null)
                {
                    return null;
                }
                ret = new Dots3D();
                if (ret == null)
                {
                    return null;
                }
                // The new list's line is the destination and this list's line is the source.
                Module1.CloneVarDataLine((CVarLine*)ret.m_native, (CVarLine*)m_native);
                return ret;
            }
        }

        /// <summary>
        /// The index is passed through without a bounds check; a null dot throws when its Handle is
        /// read.
        /// </summary>
        public void SetItem(int index, Dot3D dot)
        {
            unsafe
            {
                if (((CVarLine*)m_native) == null)
                {
                    return;
                }
                IntPtr intPtr = dot.Handle;
                D_3DOT* p2 = (D_3DOT*)(void*)intPtr;
                Module1.SetVarDataLineXY(VarLineHandle.op_MemberSelection(m_native), index, (void*)p2, 3);
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Remove(int index)
        {
            bool ret;
            unsafe
            {
                if (((CVarLine*)m_native) == null)
                {
                    return false;
                }
                // Only a positive result from DeleteVarDataLine counts as a successful removal.
                int nRet = Module1.DeleteVarDataLine(VarLineHandle.op_MemberSelection(m_native), index);
                if (nRet > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
                return ret;
            }
        }

        /// <summary>
        /// Empty hook that runs before the handle is disposed.
        /// </summary>
        public void ReleaseDot3DList()
        {
        }

        /// <summary>
        /// The try/finally makes sure the native line is released even if ReleaseDot3DList throws.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseDot3DList();
                }
                finally
                {
                    ((IDisposable)(object)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Releases the native line and skips finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(b: true);
            System.GC.SuppressFinalize(this);
        }
    }
}

/// <summary>
/// Owns one heap-allocated 64-bit integer. The free flag is set to true in the constructor, and no
/// member here changes it, so Free always deletes a non-null pointer.
/// </summary>
internal class NativeLongHandle : IDisposable
{
    /// <summary>
    /// Native pointer to the value; null when nothing is attached or after Detach or Free.
    /// </summary>
    private unsafe long* _ptr;

    private bool _bFree;

    /// <summary>
    /// Starts empty; the owner attaches memory through op_Assign.
    /// </summary>
    public unsafe NativeLongHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// Deletes the value at most once, because the pointer is set to null right after the delete.
    /// </summary>
    private unsafe void Free()
    {
        if (_bFree && _ptr != null)
        {
            Module1.@delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void Release()
    {
        Free();
    }

    [SpecialName]
    public unsafe NativeLongHandle op_Assign(long* t)
    {
        Attach(t);
        var r = this;
        return r;
    }

    /// <summary>
    /// Lets callers treat the handle as a long* directly, as ObjectID does when it reads or writes
    /// the value.
    /// </summary>
    public static unsafe implicit operator long*(NativeLongHandle p)
    {
        return p._ptr;
    }

    /// <summary>
    /// Hands the pointer to the caller and clears the field, so a later Free or Dispose no longer
    /// deletes it.
    /// </summary>
    public unsafe long* Detach()
    {
        long* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// A different non-null pointer replaces the current one, and the old memory is deleted first when the free flag is on.
    /// Attaching the same pointer again is a no-op, so it is not freed. Null only drops the pointer
    /// without freeing it, like Detach.
    /// </summary>
    public unsafe void Attach(long* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.@delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// Both branches end in Free, so disposing with true or false releases the value the same way.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            Release();
            return;
        }
        Free();
    }

    /// <summary>
    /// Frees the value and suppresses finalization.
    /// </summary>
    public void Dispose()
    {
        Dispose(b: true);
        GC.SuppressFinalize(this);
    }
}

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// Holds one 64-bit identifier in native memory so that ObjectIDs can pass its address to the
    /// native vector calls.
    /// </summary>
    public class ObjectID : IDisposable
    {
        /// <summary>
        /// The handle owns the 8-byte native value that backs Int64Val and StringVal.
        /// </summary>
        private readonly NativeLongHandle m_native;

        /// <summary>
        /// A new object ID holding 0, owned by this object.
        /// </summary>
        public ObjectID()
        {
            unsafe
            {
                m_native = new NativeLongHandle();
                // Allocates sizeof(long), which is 8 bytes, and hands the block to the handle,
                // which then owns and frees it.
                m_native.op_Assign((long*)Module1.@new((uint)sizeof(long)));
            }
        }

        public IntPtr Handle
        {
            get
            {
                IntPtr nInt = IntPtr.Zero;
                unsafe
                {
                    // Wraps the long* in an IntPtr; after Dispose the handle's pointer has been
                    // set to null, so this returns IntPtr.Zero.
                    nInt = new IntPtr((void*)(long*)m_native);
                }
                return nInt;
            }
        }

        /// <summary>
        /// The getter yields 0 when no value exists, and the setter then does nothing.
        /// </summary>
        public long Int64Val
        {
            get
            {
                unsafe
                {
                    if ((long*)m_native != null)
                    {
                        return *(long*)m_native;
                    }
                    return 0L;
                }
            }
            set
            {
                unsafe
                {
                    if ((long*)m_native != null)
                    {
                        *(long*)m_native = value;
                    }
                }
            }
        }

        /// <summary>
        /// Text view of the same 64-bit value: the getter formats it with Convert.ToString, for
        /// example 42 becomes "42", and returns null when no value exists.
        /// </summary>
        public string StringVal
        {
            get
            {
                string result = null;
                unsafe
                {
                    if ((long*)m_native == null)
                    {
                        return null;
                    }
                    long pnVal = *(long*)m_native;
                    result = Convert.ToString(pnVal);
                    return result;
                }
            }
            // A null string is ignored. Otherwise Convert.ToInt64 parses the text, so "-7" stores
            // -7, while text that is not a number or is out of range throws, and that exception
            // reaches the caller.
            set
            {
                unsafe
                {
                    if (!((long*)m_native == null) && !(value == null))
                    {
                        long num = Convert.ToInt64(value);
                        *(long*)m_native = num;
                    }
                }
            }
        }

        /// <summary>
        /// Empty hook that runs before the native value is freed.
        /// </summary>
        public void ReleaseObjectIdNative()
        {
        }

        /// <summary>
        /// The handle is disposed in finally, so the 8-byte value is freed even if the hook throws.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseObjectIdNative();
                }
                finally
                {
                    ((IDisposable)(object)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Frees the native value and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(b: true);
            System.GC.SuppressFinalize(this);
        }
    }
}

/// <summary>
/// Owns one NativeObjectIdStruct, the native vector behind ObjectIDs. It frees the struct with
/// Module1.DeleteObjectIdStruct and follows the same attach and detach rules as the other handles.
/// </summary>
internal class NativeObjectIdsHandle : IDisposable
{
    private unsafe NativeObjectIdStruct* _ptr;

    /// <summary>
    /// When false, neither Free nor Attach releases the struct; only SetFreeFlag changes this
    /// value.
    /// </summary>
    private bool _bFree;

    public unsafe NativeObjectIdsHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// Releases the struct only when the flag is on and a pointer is held, then clears the field so
    /// it is never released twice.
    /// </summary>
    private unsafe void Free()
    {
        if (_bFree && _ptr != null)
        {
            NativeObjectIdStruct* ptr = _ptr;
            if (ptr != null)
            {
                Module1.DeleteObjectIdStruct(ptr, 1u);
            }
            _ptr = null;
        }
    }

    private void Release()
    {
        Free();
    }

    /// <summary>
    /// Assignment helper; it attaches the pointer and returns this handle so that calls can be
    /// chained.
    /// </summary>
    [SpecialName]
    public unsafe NativeObjectIdsHandle op_Assign(NativeObjectIdStruct* t)
    {
        Attach(t);
        var r = this;
        return r;
    }

    /// <summary>
    /// Gives the raw struct pointer that is passed as the first argument to the Module1 vector
    /// functions.
    /// </summary>
    [SpecialName]
    public static unsafe NativeObjectIdStruct* op_MemberSelection(NativeObjectIdsHandle p)
    {
        return p._ptr;
    }

    public static unsafe implicit operator NativeObjectIdStruct*(NativeObjectIdsHandle p)
    {
        return p._ptr;
    }

    /// <summary>
    /// Gives up ownership: the caller receives the pointer, and this handle forgets it without
    /// freeing it.
    /// </summary>
    public unsafe NativeObjectIdStruct* Detach()
    {
        NativeObjectIdStruct* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// A different non-null pointer replaces the current one, and the old struct is deleted first
    /// only when one exists and the flag is on. The same pointer is ignored, and null only
    /// detaches.
    /// </summary>
    public unsafe void Attach(NativeObjectIdStruct* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                NativeObjectIdStruct* ptr = _ptr;
                if (_bFree && ptr != null)
                {
                    Module1.DeleteObjectIdStruct(ptr, 1u);
                }
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// Setting the flag to false makes Free leave the memory alone, for a pointer owned elsewhere.
    /// Attach then leaves a replaced pointer alone too.
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Either branch ends in Free, so the struct is released in the same way whichever value is
    /// passed.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            Release();
            return;
        }
        Free();
    }

    /// <summary>
    /// Releases the struct and suppresses finalization.
    /// </summary>
    public void Dispose()
    {
        Dispose(b: true);
        GC.SuppressFinalize(this);
    }
}

namespace RalteTec.GeoObjects.Geometry
{
    public partial class ObjectIDs : IDisposable
    {
        /// <summary>
        /// The handle owns the native vector of 64-bit IDs that every member of this class works
        /// on.
        /// </summary>
        private readonly NativeObjectIdsHandle m_native;

        /// <summary>
        /// A new, empty list of object IDs, owned by this object.
        /// </summary>
        public ObjectIDs()
        {
            unsafe
            {
                m_native = new NativeObjectIdsHandle();
                // Allocates one NativeObjectIdStruct and attaches it; with the free flag still
                // true, Dispose will release it.
                m_native.op_Assign((NativeObjectIdStruct*)Module1.@new((uint)sizeof(NativeObjectIdStruct)));
            }
        }

        public IntPtr Handle
        {
            get
            {
                IntPtr nInt = IntPtr.Zero;
                unsafe
                {
                    // Raw pointer to the struct; ownership stays with this object.
                    nInt = new IntPtr((void*)(NativeObjectIdStruct*)m_native);
                }
                return nInt;
            }
        }

        /// <summary>
        /// Size of the native vector, or 0 when no struct exists.
        /// </summary>
        public int Count
        {
            get
            {
                int nRet = 0;
                unsafe
                {
                    if ((NativeObjectIdStruct*)m_native != null)
                    {
                        nRet = Module1.GetVectorLongSize(NativeObjectIdsHandle.op_MemberSelection(m_native));
                    }
                }
                return nRet;
            }
        }

        /// <summary>
        /// Pushes the value behind the ID's native pointer onto the vector. The method returns the
        /// native result, or -1 when id is null or no vector exists.
        /// </summary>
        public int Append(ObjectID id)
        {
            int nRet = -1;
            unsafe
            {
                if (id == null)
                {
                    return nRet;
                }
                if ((NativeObjectIdStruct*)m_native != null)
                {
                    nRet = Module1.PushBackVectorLong(NativeObjectIdsHandle.op_MemberSelection(m_native), (long*)(void*)id.Handle);
                }
                return nRet;
            }
        }

        /// <summary>
        /// Inserts one value (the count passed is 1) at index through InsertVectorLong; no bounds
        /// check is done here, so the index goes to the native call as given. The method returns -1
        /// for a null id or a missing vector.
        /// </summary>
        public int Insert(int index, ObjectID id)
        {
            int nRet = -1;
            unsafe
            {
                if (id == null)
                {
                    return nRet;
                }
                if ((NativeObjectIdStruct*)m_native != null)
                {
                    nRet = Module1.InsertVectorLong(NativeObjectIdsHandle.op_MemberSelection(m_native), index, (long*)(void*)id.Handle, 1);
                }
                return nRet;
            }
        }

        /// <summary>
        /// Always returns true, even when there was no vector to clear.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool RemoveAll()
        {
            unsafe
            {
                if ((NativeObjectIdStruct*)m_native != null)
                {
                    Module1.ClearVectorLong(NativeObjectIdsHandle.op_MemberSelection(m_native));
                }
                return true;
            }
        }

        /// <summary>
        /// Creates a new, empty list and copies this vector into it; the destination comes first in
        /// CopyVectorLong.
        /// </summary>
        public ObjectIDs Clone()
        {
            ObjectIDs objectIDs = null;
            objectIDs = new ObjectIDs();
            unsafe
            {
                Module1.CopyVectorLong((NativeObjectIdStruct*)objectIDs.m_native, (NativeObjectIdStruct*)m_native);
                return objectIDs;
            }
        }

        /// <summary>
        /// Returns a new ObjectID that holds the value at index, or null for a negative index, an
        /// index of size or more, or a missing vector.
        /// </summary>
        public ObjectID GetItem(int index)
        {
            ObjectID objectID = default(ObjectID);
            unsafe
            {
                // The size is read before the null test that follows it, so this call already uses
                // the struct pointer.
                int vectorLongSize = Module1.GetVectorLongSize(NativeObjectIdsHandle.op_MemberSelection(m_native));
                if ((NativeObjectIdStruct*)m_native != null && index >= 0)
                {
                    if (index < vectorLongSize)
                    {
                        // A fresh ObjectID is created, and the value is written straight into its
                        // 8-byte native slot through its Handle.
                        objectID = new ObjectID();
                        IntPtr handle = objectID.Handle;
                        long* ptr = (long*)(void*)handle;
                        long* ptr2 = ptr;
                        *ptr2 = Module1.GetVectorLongValue(NativeObjectIdsHandle.op_MemberSelection(m_native), index);
                        return objectID;
                    }
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Writes only when the vector exists, newVal is not null and 0 &lt;= index &lt; size; in
        /// any other case the call does nothing and reports nothing.
        /// </summary>
        public void SetItem(int index, ObjectID newVal)
        {
            unsafe
            {
                ObjectID objectID = null;
                int vectorLongSize = Module1.GetVectorLongSize(NativeObjectIdsHandle.op_MemberSelection(m_native));
                if ((NativeObjectIdStruct*)m_native != null && newVal != null && index < vectorLongSize && index >= 0)
                {
                    objectID = newVal;
                    IntPtr handle = objectID.Handle;
                    // Passes the address of newVal's native value, from which the vector slot is
                    // set.
                    Module1.SetVectorLongValue(NativeObjectIdsHandle.op_MemberSelection(m_native), index, (long*)(void*)handle);
                }
            }
        }

        /// <summary>
        /// True only when the index was in range and EraseVectorLong returned a value above -1. For
        /// a vector of size 2, index 2 returns false before any erase happens.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Remove(int index)
        {
            bool result;
            unsafe
            {
                int nRet;
                // nRet starts at -1, so a missing vector falls through to a result of false.
                int vectorLongSize = (nRet = -1);
                vectorLongSize = 0;
                if ((NativeObjectIdStruct*)m_native != null)
                {
                    vectorLongSize = Module1.GetVectorLongSize(NativeObjectIdsHandle.op_MemberSelection(m_native));
                    if (index < 0 || index >= vectorLongSize)
                    {
                        return false;
                    }
                    // Erases one element (count 1) at index.
                    nRet = Module1.EraseVectorLong(NativeObjectIdsHandle.op_MemberSelection(m_native), index, 1);
                }
                if (nRet > -1)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Empty hook that runs before the native vector is freed.
        /// </summary>
        public void ReleaseObjectIdList()
        {
        }

        /// <summary>
        /// The try/finally makes sure the vector is freed even if the hook throws.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseObjectIdList();
                }
                finally
                {
                    ((IDisposable)(object)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Frees the vector and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(b: true);
            GC.SuppressFinalize(this);
        }
    }
}

/// <summary>
/// Owns one native D_RECT. Unlike the long handle, it has SetFreeFlag, so a rectangle owned
/// elsewhere can be wrapped without being deleted.
/// </summary>
internal class NativeRectHandle : IDisposable
{
    private unsafe D_RECT* _ptr;

    /// <summary>
    /// True by default; Rect(IntPtr) turns it off for borrowed memory.
    /// </summary>
    private bool _bFree;

    public unsafe NativeRectHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// Deletes only owned memory and clears the field, which makes a second Free harmless.
    /// </summary>
    private unsafe void Free()
    {
        if (_bFree && _ptr != null)
        {
            Module1.@delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void Release()
    {
        Free();
    }

    /// <summary>
    /// Attaches the pointer and returns this handle, as the constructors use it.
    /// </summary>
    [SpecialName]
    public unsafe NativeRectHandle op_Assign(D_RECT* pD_RECT)
    {
        Attach(pD_RECT);
        var r = this;
        return r;
    }

    /// <summary>
    /// Gives the raw D_RECT pointer that the Rect properties read at fixed byte offsets.
    /// </summary>
    [SpecialName]
    public static unsafe D_RECT* op_MemberSelection(NativeRectHandle p)
    {
        return p._ptr;
    }

    public static unsafe implicit operator D_RECT*(NativeRectHandle p)
    {
        return p._ptr;
    }

    /// <summary>
    /// Hands the pointer over and clears the field without freeing it.
    /// </summary>
    public unsafe D_RECT* Detach()
    {
        D_RECT* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// Replacing a different non-null pointer deletes the old one first when the flag is on.
    /// Passing the same pointer is ignored, and null only detaches.
    /// </summary>
    public unsafe void Attach(D_RECT* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.@delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// With false, Free and Attach leave the memory alone.
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Both paths end in Free, which respects the free flag.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            Release();
            return;
        }
        Free();
    }

    public void Dispose()
    {
        Dispose(b: true);
        GC.SuppressFinalize(this);
    }
}

namespace RalteTec.GeoObjects.Geometry
{
    public partial class Rect : IDisposable
    {
        /// <summary>
        /// Handle to the four doubles of the rectangle; whether they get freed depends on which
        /// constructor ran.
        /// </summary>
        private readonly NativeRectHandle m_native;

        /// <summary>
        /// A new rectangle with all bounds 0, owned by this object.
        /// </summary>
        public Rect()
        {
            unsafe
            {
                m_native = new NativeRectHandle();
                // Allocates sizeof(D_RECT) bytes and attaches them, with the free flag on.
                m_native.op_Assign((D_RECT*)Module1.@new((uint)sizeof(D_RECT)));
            }
        }

        /// <summary>
        /// A new rectangle with the given bounds, owned by this object.
        /// </summary>
        public Rect(double xmin, double ymin, double xmax, double ymax) : this()
        {
            // Runs after this() has allocated the memory, so each property setter finds a non-null
            // pointer and stores its value.
            XMin = xmin;
            YMin = ymin;
            XMax = xmax;
            YMax = ymax;
        }

        /// <summary>
        /// Wraps an existing native rectangle without copying it; the caller keeps ownership, so
        /// this object does not free it.
        /// </summary>
        public Rect(IntPtr handle)
        {
            unsafe
            {
                m_native = new NativeRectHandle();
                m_native.op_Assign((D_RECT*)handle.ToPointer());
                // Must follow op_Assign. Before it, the flag is still true; after it, Dispose
                // leaves the caller's memory alone.
                m_native.SetFreeFlag(false);
            }
        }

        /// <summary>
        /// Hidden from designers; the pointer is either owned or borrowed, depending on the
        /// constructor used.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IntPtr Handle
        {
            get
            {
                IntPtr nInt = IntPtr.Zero;
                unsafe
                {
                    nInt = new IntPtr((void*)(D_RECT*)m_native);
                }
                return nInt;
            }
        }

        /// <summary>
        /// XMin is the double at byte offset 0 of the native rectangle; it reads 0.0 when there is
        /// no memory, and writes are then dropped.
        /// </summary>
        public double XMin
        {
            get
            {
                unsafe
                {
                    if ((D_RECT*)m_native != null)
                    {
                        return *(double*)NativeRectHandle.op_MemberSelection(m_native);
                    }
                    return 0.0;
                }
            }
            set
            {
                unsafe
                {
                    if ((D_RECT*)m_native != null)
                    {
                        *(double*)NativeRectHandle.op_MemberSelection(m_native) = value;
                    }
                }
            }
        }

        /// <summary>
        /// YMin is the double at byte offset 8, just after XMin.
        /// </summary>
        public double YMin
        {
            get
            {
                unsafe
                {
                    if ((D_RECT*)m_native != null)
                    {
                        return *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 8);
                    }
                    return 0.0;
                }
            }
            set
            {
                unsafe
                {
                    if ((D_RECT*)m_native != null)
                    {
                        *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 8) = value;
                    }
                }
            }
        }

        /// <summary>
        /// XMax is the double at byte offset 16.
        /// </summary>
        public double XMax
        {
            get
            {
                unsafe
                {
                    if ((D_RECT*)m_native != null)
                    {
                        return *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 16);
                    }
                    return 0.0;
                }
            }
            set
            {
                unsafe
                {
                    if ((D_RECT*)m_native != null)
                    {
                        *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 16) = value;
                    }
                }
            }
        }

        /// <summary>
        /// YMax is the double at byte offset 24; the four 8-byte fields give the 32 bytes that Load
        /// and Save use.
        /// </summary>
        public double YMax
        {
            get
            {
                unsafe
                {
                    if ((D_RECT*)m_native != null)
                    {
                        return *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 24);
                    }
                    return 0.0;
                }
            }
            set
            {
                unsafe
                {
                    if ((D_RECT*)m_native != null)
                    {
                        *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 24) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new rectangle with its own memory, built from the four values read at offsets
        /// 0, 8, 16 and 24, or null when there is no memory.
        /// </summary>
        public Rect Clone()
        {
            Rect rect = null;
            unsafe
            {
                if ((D_RECT*)m_native == null)
                {
                    return null;
                }
                rect = new Rect(*(double*)NativeRectHandle.op_MemberSelection(m_native), *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 8), *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 16), *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 24));
                if (rect != null)
                {
                    return rect;
                }
                return null;
            }
        }

        public unsafe override string ToString()
        {
            // Formats XMin, YMin, XMax and YMax separated by commas, using the current culture.
            // For bounds 0, 1, 2, 3 this gives "0,1,2,3"; with no memory it gives string.Empty.
            return ((D_RECT*)m_native != null) ? string.Format("{0},{1},{2},{3}", *(double*)NativeRectHandle.op_MemberSelection(m_native), *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 8), *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 16), *(double*)((byte*)NativeRectHandle.op_MemberSelection(m_native) + 24)) : string.Empty;
        }

        /// <summary>
        /// Fills the rectangle from the first 32 bytes of b, in the layout Save produces. It
        /// returns false for a missing rectangle, a null array, fewer than 32 bytes, a failed
        /// allocation or any exception.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Load(byte[] b)
        {
            unsafe
            {
                if ((D_RECT*)m_native == null || b == null)
                {
                    return false;
                }
                try
                {
                    int num = b.Length;
                    // 32 bytes is the size of four doubles; a 40-byte array passes this check, and
                    // only its first 32 bytes are used.
                    if (num < 32)
                    {
                        return false;
                    }
                    // The whole array is copied into an unmanaged buffer first, and only then into
                    // the rectangle.
                    sbyte* ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);
                    if (ptr == null)
                    {
                        return false;
                    }
                    IntPtr destination = new IntPtr((void*)ptr);
                    System.Runtime.InteropServices.Marshal.Copy(b, 0, destination, num);
                    // Copies exactly 32 bytes, so any further bytes in the array are ignored.
                    Module1.memcpy((void*)(D_RECT*)m_native, (void*)ptr, 32u);
                    // The temporary buffer is freed before returning true.
                    Module1.FreeUnmanagedBuffer((void*)ptr);
                    ptr = null;
                    return true;
                }
                catch (Exception)
                {
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the rectangle's 32 raw in-memory bytes: XMin, YMin, XMax and YMax in that order.
        /// It returns null when there is no memory or the buffer cannot be allocated.
        /// </summary>
        public byte[] Save()
        {
            byte[] array = null;
            byte[] result;
            unsafe
            {
                if ((D_RECT*)m_native == null)
                {
                    return null;
                }
                array = null;
                try
                {
                    int num = 32;
                    // A 32-byte unmanaged buffer serves as the staging copy between the rectangle
                    // and the managed array.
                    sbyte* ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);
                    if (ptr == null)
                    {
                        return null;
                    }
                    Module1.memcpy((void*)ptr, (void*)(D_RECT*)m_native, (uint)num);
                    array = new byte[num];
                    IntPtr source = new IntPtr((void*)ptr);
                    // Copies the 32 staged bytes into the new managed array.
                    System.Runtime.InteropServices.Marshal.Copy(source, array, 0, num);
                    // The staging buffer is freed before the array is returned.
                    Module1.FreeUnmanagedBuffer((void*)ptr);
                    ptr = null;
                }
                catch (Exception)
                {
                }
                // Returns the array built in the try block; if an exception was caught, this is
                // whatever the variable held at that point.
                result = array;
            }
            return result;
        }

        /// <summary>
        /// Empty hook that runs before the handle is disposed.
        /// </summary>
        public void ReleaseRectNative()
        {
        }

        /// <summary>
        /// The handle is disposed in finally, so owned memory is freed, while memory wrapped
        /// through Rect(IntPtr) is left alone.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseRectNative();
                }
                finally
                {
                    ((IDisposable)(object)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Releases any owned rectangle memory and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(b: true);
            GC.SuppressFinalize(this);
        }
    }
}

/// <summary>
/// Owns one PNTSYMBOL_INFOstruct, with the same free flag, attach and detach rules as the other
/// handle classes in this set.
/// </summary>
internal class NativeSymbolInfoHandle : IDisposable
{
    /// <summary>
    /// Native pointer; null until something is attached.
    /// </summary>
    private unsafe PNTSYMBOL_INFOstruct* _ptr;

    private bool _bFree;

    /// <summary>
    /// Deletes the struct only when it is owned and present, then clears the field so it is not
    /// deleted twice.
    /// </summary>
    private unsafe void Free()
    {
        if (_bFree && _ptr != null)
        {
            Module1.@delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void Release()
    {
        Free();
    }

    /// <summary>
    /// Gives the raw struct pointer for member access.
    /// </summary>
    [SpecialName]
    public static unsafe PNTSYMBOL_INFOstruct* op_MemberSelection(NativeSymbolInfoHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Lets the handle be used wherever a PNTSYMBOL_INFOstruct* is expected.
    /// </summary>
    public static unsafe implicit operator PNTSYMBOL_INFOstruct*(NativeSymbolInfoHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Both branches end in Free, which respects the free flag.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            Release();
            return;
        }
        Free();
    }

    public void Dispose()
    {
        Dispose(b: true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Starts with no pointer and with the free flag on.
    /// </summary>
    public unsafe NativeSymbolInfoHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// Attaches the pointer and returns this handle.
    /// </summary>
    [SpecialName]
    public unsafe NativeSymbolInfoHandle op_Assign(PNTSYMBOL_INFOstruct* t)
    {
        Attach(t);
        var r = this;
        return r;
    }

    /// <summary>
    /// Hands the pointer to the caller and clears the field without freeing it.
    /// </summary>
    public unsafe PNTSYMBOL_INFOstruct* Detach()
    {
        PNTSYMBOL_INFOstruct* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// Follows the same ownership rules as the other handles: replacing a pointer deletes the old
    /// one when the free flag is on, and null only detaches it.
    /// </summary>
    public unsafe void Attach(PNTSYMBOL_INFOstruct* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.@delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// With false, Free and Attach leave the memory alone, for a struct owned elsewhere.
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }
}
