/*
 * Wraps a native crossing record in the disposable CrossStruct class. NativeCrossHolder keeps the
 * raw pointer and deletes it with Module1.delete only while its free flag is set. CrossStruct
 * either allocates a record it owns or wraps a caller's handle with the flag cleared. Every
 * property reads or writes the record at a fixed byte offset reached through op_MemberSelection.
 * The Dot-valued properties give the Dot constructor an address inside the record rather than a
 * copy of its bytes.
 */
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class NativeCrossHolder : System.IDisposable
{
    private unsafe CrossStruct* _ptr;
    private bool _bFree;

    public unsafe NativeCrossHolder()
    {
        this._ptr = null;
        this._bFree = true;
    }

    ~NativeCrossHolder()
    {
        this.Dispose(false);
    }

    /// <summary>
    /// Deletes only an owned, non-null record and then nulls _ptr, so explicit Dispose followed by
    /// finalization frees it once.
    /// </summary>
    private unsafe void FreeNative()
    {
        if (this._bFree && (this._ptr != null))
        {
            Module1.delete(this._ptr);
            this._ptr = null;
        }
    }

    private void ReleaseNative()
    {
        this.FreeNative();
    }

    [SpecialName]
    public unsafe NativeCrossHolder op_Assign(CrossStruct* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public unsafe static CrossStruct* op_MemberSelection(NativeCrossHolder an)
    {
        return an._ptr;
    }

    public unsafe static implicit operator CrossStruct*(NativeCrossHolder an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Returns the pointer and drops it without deleting, leaving the caller responsible for it.
    /// </summary>
    public unsafe CrossStruct* Detach()
    {
        CrossStruct* detached = this._ptr;
        this._ptr = null;
        return detached;
    }

    /// <summary>
    /// The same pointer is not deleted when re-attached; null detaches without freeing, and the old
    /// record is deleted only when owned.
    /// </summary>
    public unsafe void Attach(CrossStruct* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                this.FreeNative();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }

    /// <summary>
    /// Affects only later releases; the IntPtr constructor clears it right after attaching the
    /// caller's record.
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.ReleaseNative();
        }
        else
        {
            this.FreeNative();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}

namespace RalteTec.GeoMap.EditUtility
{
    using RalteTec.GeoObjects.Geometry;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Has no finalizer of its own; an undisposed instance leaves deletion of an owned record to
    /// NativeCrossHolder's finalizer.
    /// </summary>
    public class CrossStruct : System.IDisposable
    {
        private readonly NativeCrossHolder m_native;

        /// <summary>
        /// A new, zeroed crossing record owned by this object.
        /// </summary>
        public unsafe CrossStruct()
        {
            this.m_native = new NativeCrossHolder();
            // The allocation is sized from the native struct and attached while the holder's free
            // flag is still true, so Dispose deletes it.
            this.m_native.op_Assign((global::CrossStruct*) Module1.@new((uint) sizeof(global::CrossStruct)));
        }

        /// <summary>
        /// Wraps a crossing record owned elsewhere, such as a native result buffer; disposing this
        /// object leaves it.
        /// </summary>
        public unsafe CrossStruct(IntPtr handle)
        {
            this.m_native = new NativeCrossHolder();
            // Attaching before the flag is cleared deletes nothing, because a fresh holder has no
            // old pointer.
            this.m_native.op_Assign((global::CrossStruct*) handle.ToPointer());
            // With the flag cleared, neither Dispose nor finalization deletes memory that belongs
            // to the caller.
            this.m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// A new record, owned by the copy, holding the same bytes as this one.
        /// </summary>
        public unsafe CrossStruct Clone()
        {
            // The copy always owns a new allocation, even when this object wraps a caller's
            // handle.
            CrossStruct copy = new CrossStruct();
            global::CrossStruct* source = NativeCrossHolder.op_MemberSelection(this.m_native);
            if (source != null)
            {
                *NativeCrossHolder.op_MemberSelection(copy.m_native) = *source;
            }
            return copy;
        }

        public unsafe RalteTec.GeoObjects.Geometry.Dot Cross
        {
            get
            {
                // The Dot at offset 0 shares the record's own start address.
                IntPtr handle = new IntPtr((void*) NativeCrossHolder.op_MemberSelection(this.m_native));
                return new RalteTec.GeoObjects.Geometry.Dot(handle);
            }
        }

        public unsafe RalteTec.GeoObjects.Geometry.Dot DotAxy
        {
            get
            {
                // Byte 24 (0x18), after the two ints at 16 and 20; DotBPoint starts 16 bytes later
                // at 40.
                IntPtr handle = new IntPtr((void*) ((byte*) NativeCrossHolder.op_MemberSelection(this.m_native) + 0x18));
                return new RalteTec.GeoObjects.Geometry.Dot(handle);
            }
        }

        public unsafe RalteTec.GeoObjects.Geometry.Dot DotBPoint
        {
            get
            {
                // Byte 40, 16 bytes before LineANo at 56.
                IntPtr handle = new IntPtr((void*) ((byte*) NativeCrossHolder.op_MemberSelection(this.m_native) + 40));
                return new RalteTec.GeoObjects.Geometry.Dot(handle);
            }
        }

        public unsafe int DoteA
        {
            get
            {
                // A 32-bit int at bytes 16 to 19 with no range check; DoteB follows at 20, just
                // before DotAxy at 24.
                return *((int*) ((byte*) NativeCrossHolder.op_MemberSelection(this.m_native) + 0x10));
            }
            [param: MarshalAs(UnmanagedType.I4)]
            set
            {
                *((int*) ((byte*) NativeCrossHolder.op_MemberSelection(this.m_native) + 0x10)) = value;
            }
        }

        public unsafe int DoteB
        {
            get
            {
                return *((int*) ((byte*) NativeCrossHolder.op_MemberSelection(this.m_native) + 20));
            }
            [param: MarshalAs(UnmanagedType.I4)]
            set
            {
                *((int*) ((byte*) NativeCrossHolder.op_MemberSelection(this.m_native) + 20)) = value;
            }
        }

        public unsafe IntPtr Handle
        {
            get
            {
                // Uses the implicit pointer conversion; after an owned record is deleted this
                // gives IntPtr.Zero, and the caller never owns the address.
                return new IntPtr((void*) (global::CrossStruct*) this.m_native);
            }
        }

        public unsafe int LineANo
        {
            get
            {
                // Int at byte 56 (0x38); LineBNo follows at 60, so the two line numbers end the
                // fields used here at byte 64.
                return *((int*) ((byte*) NativeCrossHolder.op_MemberSelection(this.m_native) + 0x38));
            }
            [param: MarshalAs(UnmanagedType.I4)]
            set
            {
                *((int*) ((byte*) NativeCrossHolder.op_MemberSelection(this.m_native) + 0x38)) = value;
            }
        }

        public unsafe int LineBNo
        {
            get
            {
                return *((int*) ((byte*) NativeCrossHolder.op_MemberSelection(this.m_native) + 60));
            }
            [param: MarshalAs(UnmanagedType.I4)]
            set
            {
                *((int*) ((byte*) NativeCrossHolder.op_MemberSelection(this.m_native) + 60)) = value;
            }
        }

        /// <summary>
        /// Empty hook that Dispose(true) runs before freeing the native record.
        /// </summary>
        public void ReleaseManaged()
        {
        }

        /// <summary>
        /// With disposing false nothing happens here, since the holder's own finalizer deals with
        /// the record.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    // Inside finally, so the holder is disposed even if the managed release step
                    // throws.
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
