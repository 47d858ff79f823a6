/*
 * Exposes a native edit-parameter record through the disposable EditDefParam class.
 * NativeEditDefHolder keeps the pointer and deletes it with Module1.delete while its free flag is
 * set. EditDefParam allocates the record in its constructor and frees it through the holder on
 * Dispose, or through the holder's finalizer if Dispose is never called. Every property first
 * tests the pointer for null: getters then return 0 or null, and setters do nothing. Otherwise
 * each property reads or writes at a fixed byte offset; some setters also drop negative values,
 * and text is copied in with a 64-character limit.
 */
using RalteTec.GeoDataBase;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class NativeEditDefHolder : System.IDisposable
{
    private unsafe GEditDefParam* _ptr;
    /// <summary>
    /// True from construction; when false, FreeNative and Attach never delete _ptr.
    /// </summary>
    private bool _bFree;

    public unsafe NativeEditDefHolder()
    {
        this._ptr = null;
        this._bFree = true;
    }

    ~NativeEditDefHolder()
    {
        this.Dispose(false);
    }

    /// <summary>
    /// Deletes only when owned and non-null, then nulls _ptr so Dispose followed by finalization
    /// deletes the record once.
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
    public unsafe NativeEditDefHolder op_Assign(GEditDefParam* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public unsafe static GEditDefParam* op_MemberSelection(NativeEditDefHolder an)
    {
        return an._ptr;
    }

    public unsafe static implicit operator GEditDefParam*(NativeEditDefHolder an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Gives up the pointer without deleting it, so the caller becomes responsible for it.
    /// </summary>
    public unsafe GEditDefParam* Detach()
    {
        GEditDefParam* detached = this._ptr;
        this._ptr = null;
        return detached;
    }

    /// <summary>
    /// Re-attaching the held pointer is a no-op, and null only detaches without deleting.
    /// </summary>
    public unsafe void Attach(GEditDefParam* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                // The old record is deleted only while the free flag is set.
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
    /// Changes ownership for later releases only; the currently held record is not touched.
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }

    /// <summary>
    /// Both paths reach FreeNative, and the nulled pointer prevents a second delete.
    /// </summary>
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
    using RalteTec.GeoDataBase;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Has no finalizer; an undisposed instance relies on the holder's finalizer to delete the
    /// record.
    /// </summary>
    public class EditDefParam : System.IDisposable
    {
        private readonly NativeEditDefHolder m_native;

        /// <summary>
        /// A new, zeroed edit record owned by this object.
        /// </summary>
        public unsafe EditDefParam()
        {
            this.m_native = new NativeEditDefHolder();
            // Sized from the native struct and attached while the free flag is true, so this
            // object owns the record.
            this.m_native.op_Assign((GEditDefParam*) Module1.@new((uint) sizeof(GEditDefParam)));
        }

        /// <summary>
        /// Double at byte 16, between CleanRadius at 8 and SmoothRadius at 24; any value, negative
        /// included, is stored as given.
        /// </summary>
        public unsafe double BufferRadius
        {
            [param: MarshalAs(UnmanagedType.R8)]
            set
            {
                if (((GEditDefParam*) this.m_native) != null)
                {
                    *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x10)) = value;
                }
            }
            [return: MarshalAs(UnmanagedType.R8)]
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0.0;
                }
                return *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x10));
            }
        }

        /// <summary>
        /// Double at byte 8, with no range check on writes.
        /// </summary>
        public unsafe double CleanRadius
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0.0;
                }
                return *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 8));
            }
            [param: MarshalAs(UnmanagedType.R8)]
            set
            {
                if (((GEditDefParam*) this.m_native) != null)
                {
                    *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 8)) = value;
                }
            }
        }

        /// <summary>
        /// Short at byte 52, right after the int SelectRadius at 48; a setter value such as -1 is
        /// dropped and the old mode stays.
        /// </summary>
        public unsafe short FocusMode
        {
            [param: MarshalAs(UnmanagedType.I2)]
            set
            {
                if ((((GEditDefParam*) this.m_native) != null) && (value >= 0))
                {
                    *((short*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x34)) = value;
                }
            }
            [return: MarshalAs(UnmanagedType.I2)]
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0;
                }
                return *((short*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x34));
            }
        }

        /// <summary>
        /// Int at byte 64, followed by XorColor at 68 and TopoErrorSize at 72; a negative value is
        /// ignored, so an int with the top bit set, such as unchecked((int)0x80000000), is never
        /// stored.
        /// </summary>
        public unsafe int HilightColor
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0;
                }
                return *((int*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x40));
            }
            [param: MarshalAs(UnmanagedType.I4)]
            set
            {
                if ((((GEditDefParam*) this.m_native) != null) && (value >= 0))
                {
                    *((int*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x40)) = value;
                }
            }
        }

        /// <summary>
        /// Double at byte 56; the setter rejects -0.5, but stores NaN and -0.0 because neither
        /// compares as less than 0.0.
        /// </summary>
        public unsafe double HilightPenw
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0.0;
                }
                return *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x38));
            }
            [param: MarshalAs(UnmanagedType.R8)]
            set
            {
                if ((((GEditDefParam*) this.m_native) != null) && !(value < 0.0))
                {
                    *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x38)) = value;
                }
            }
        }

        /// <summary>
        /// The caller does not own this address; once Dispose deletes the record it reads as
        /// IntPtr.Zero.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr((void*) (GEditDefParam*) this.m_native);
            }
        }

        /// <summary>
        /// Double at the very start of the record, so it is read with no offset.
        /// </summary>
        public unsafe double Paralldis
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0.0;
                }
                return *((double*) NativeEditDefHolder.op_MemberSelection(this.m_native));
            }
            [param: MarshalAs(UnmanagedType.R8)]
            set
            {
                if (((GEditDefParam*) this.m_native) != null)
                {
                    *((double*) NativeEditDefHolder.op_MemberSelection(this.m_native)) = value;
                }
            }
        }

        /// <summary>
        /// Double at byte 40, the last double before the ints and the short that start at 48.
        /// </summary>
        public unsafe double RegSplitRadius
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0.0;
                }
                return *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 40));
            }
            [param: MarshalAs(UnmanagedType.R8)]
            set
            {
                if (((GEditDefParam*) this.m_native) != null)
                {
                    *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 40)) = value;
                }
            }
        }

        /// <summary>
        /// Double at byte 32 (0x20), with no range check on writes.
        /// </summary>
        public unsafe double ReduceRate
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0.0;
                }
                return *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x20));
            }
            [param: MarshalAs(UnmanagedType.R8)]
            set
            {
                if (((GEditDefParam*) this.m_native) != null)
                {
                    *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x20)) = value;
                }
            }
        }

        /// <summary>
        /// ANSI text at byte 76, directly after TopoErrorSize at 72; the getter converts from that
        /// address on every read.
        /// </summary>
        public unsafe string Res
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return null;
                }
                return Module1.UnManagedString2ManagedStringA((sbyte*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x4c));
            }
            [param: MarshalAs(UnmanagedType.LPStr)]
            set
            {
                // A null or empty value leaves the stored text unchanged.
                if ((((GEditDefParam*) this.m_native) != null) && !string.IsNullOrEmpty(value))
                {
                    sbyte* buffer = Module1.ManagedString2UnmanagedStringA(value);
                    if (buffer != null)
                    {
                        // lstrcpynA counts the terminator within its 64 limit, so a 100-character
                        // string is stored as its first 63 characters.
                        Module1.lstrcpynA((sbyte*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x4c), buffer, 0x40);
                    }
                    if (buffer != null)
                    {
                        // The temporary ANSI buffer goes to Module1.dic after copying; the record
                        // keeps only the copied bytes.
                        Module1.dic(buffer);
                    }
                }
            }
        }

        /// <summary>
        /// Int at byte 48; negative values are ignored, while 0 is accepted.
        /// </summary>
        public unsafe int SelectRadius
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0;
                }
                return *((int*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x30));
            }
            [param: MarshalAs(UnmanagedType.I4)]
            set
            {
                if ((((GEditDefParam*) this.m_native) != null) && (value >= 0))
                {
                    *((int*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x30)) = value;
                }
            }
        }

        /// <summary>
        /// Double at byte 24 (0x18), with no range check on writes.
        /// </summary>
        public unsafe double SmoothRadius
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0.0;
                }
                return *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x18));
            }
            [param: MarshalAs(UnmanagedType.R8)]
            set
            {
                if (((GEditDefParam*) this.m_native) != null)
                {
                    *((double*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x18)) = value;
                }
            }
        }

        /// <summary>
        /// Int at byte 72 (0x48), the last numeric field before the Res text; negative values are
        /// ignored.
        /// </summary>
        public unsafe int TopoErrorSize
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0;
                }
                return *((int*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x48));
            }
            [param: MarshalAs(UnmanagedType.I4)]
            set
            {
                if ((((GEditDefParam*) this.m_native) != null) && (value >= 0))
                {
                    *((int*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x48)) = value;
                }
            }
        }

        /// <summary>
        /// Int at byte 68 (0x44); like HilightColor, it drops negative values.
        /// </summary>
        public unsafe int XorColor
        {
            get
            {
                if (((GEditDefParam*) this.m_native) == null)
                {
                    return 0;
                }
                return *((int*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x44));
            }
            [param: MarshalAs(UnmanagedType.I4)]
            set
            {
                if ((((GEditDefParam*) this.m_native) != null) && (value >= 0))
                {
                    *((int*) ((byte*) NativeEditDefHolder.op_MemberSelection(this.m_native) + 0x44)) = value;
                }
            }
        }

        public void ReleaseManaged()
        {
        }

        /// <summary>
        /// With disposing false nothing runs here; the holder's finalizer frees the record instead.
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
                    // In finally, so the record is released even if the managed step throws.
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
