/*
 * Wraps a native view-parameter record in the disposable ViewDefParam class. NativeViewDefHolder
 * owns the pointer and deletes it through Module1.delete while its free flag is set. The
 * constructor allocates the record, and Dispose or the holder's finalizer frees it. Unlike
 * EditDefParam, these properties make no null test and no range check: each one reads or writes
 * directly at a fixed offset. They are therefore usable only while the record is allocated.
 */
using RalteTec.GeoDataBase;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class NativeViewDefHolder : System.IDisposable
{
    private unsafe GViewDefParam* _ptr;
    /// <summary>
    /// True from construction; clearing it stops FreeNative and Attach from deleting _ptr.
    /// </summary>
    private bool _bFree;

    public unsafe NativeViewDefHolder()
    {
        this._ptr = null;
        this._bFree = true;
    }

    ~NativeViewDefHolder()
    {
        this.Dispose(false);
    }

    /// <summary>
    /// Deletes only an owned, non-null record, then nulls _ptr so a second release call does
    /// nothing.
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
    public unsafe NativeViewDefHolder op_Assign(GViewDefParam* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public unsafe static GViewDefParam* op_MemberSelection(NativeViewDefHolder an)
    {
        return an._ptr;
    }

    public unsafe static implicit operator GViewDefParam*(NativeViewDefHolder an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Returns the pointer without deleting it, and the caller then owns it.
    /// </summary>
    public unsafe GViewDefParam* Detach()
    {
        GViewDefParam* detached = this._ptr;
        this._ptr = null;
        return detached;
    }

    public unsafe void Attach(GViewDefParam* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                // The previous pointer is deleted only when this holder owns it.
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
    /// Changes only what later releases do; the current pointer is left as it is.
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
    /// <summary>
    /// Has no finalizer; if Dispose is never called, the holder's finalizer deletes the record.
    /// </summary>
    public class ViewDefParam : System.IDisposable
    {
        private readonly NativeViewDefHolder m_native;

        /// <summary>
        /// A new, zeroed view record owned by this object.
        /// </summary>
        public unsafe ViewDefParam()
        {
            this.m_native = new NativeViewDefHolder();
            // The allocation is owned by the holder, because its free flag is still at its default
            // of true.
            this.m_native.op_Assign((GViewDefParam*) Module1.@new((uint) sizeof(GViewDefParam)));
        }

        /// <summary>
        /// Byte 2 of the leading flag bytes: showScroll is at 0, showRuler at 1, this flag at 2 and
        /// ramble at 3.
        /// </summary>
        public unsafe bool showCrossCursor
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any nonzero byte reads as true, so a native value of 2 still gives true; the
                // setter writes a bool.
                return (*((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 2) != 0);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*) ((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 2)) = value;
            }
        }

        /// <summary>
        /// Flag byte 1, read and written the same way as the other flag bytes.
        /// </summary>
        public unsafe bool showRuler
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (*((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 1) != 0);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*) ((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 1)) = value;
            }
        }

        public unsafe bool showScroll
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Flag byte at offset 0, the first byte of the record.
                return (*((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native)) != 0);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*) NativeViewDefHolder.op_MemberSelection(this.m_native)) = value;
            }
        }

        /// <summary>
        /// Byte 8, just past the 4-byte rambleStep at bytes 4 to 7.
        /// </summary>
        public unsafe bool soonFresh
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (*((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 8) != 0);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*) ((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 8)) = value;
            }
        }

        /// <summary>
        /// Flag byte 3, the last of the four leading flag bytes, directly before rambleStep.
        /// </summary>
        public unsafe bool ramble
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (*((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 3) != 0);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((bool*) ((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 3)) = value;
            }
        }

        /// <summary>
        /// Int at bytes 4 to 7; zero and negative steps are stored as given.
        /// </summary>
        public unsafe int rambleStep
        {
            get
            {
                return *((int*) ((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 4));
            }
            set
            {
                *((int*) ((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 4)) = value;
            }
        }

        /// <summary>
        /// ANSI text at byte 24 (0x18), right after zoomScale at bytes 16 to 23.
        /// </summary>
        public unsafe string Resource
        {
            get
            {
                return Module1.UnManagedString2ManagedStringA((sbyte*) ((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 0x18));
            }
            set
            {
                // Unlike EditDefParam.Res, this setter has no null or empty check, and lstrcpynA
                // keeps at most 63 characters plus the terminator.
                sbyte* buffer = Module1.ManagedString2UnmanagedStringA(value);
                if (buffer != null)
                {
                    Module1.lstrcpynA((sbyte*) ((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 0x18), buffer, 0x40);
                }
                if (buffer != null)
                {
                    // The temporary ANSI buffer goes to Module1.dic once it has been copied into
                    // the record.
                    Module1.dic(buffer);
                }
            }
        }

        /// <summary>
        /// Double at byte 16 (0x10), stored with no range check.
        /// </summary>
        public unsafe double zoomScale
        {
            get
            {
                return *((double*) ((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 0x10));
            }
            set
            {
                *((double*) ((byte*) NativeViewDefHolder.op_MemberSelection(this.m_native) + 0x10)) = value;
            }
        }

        /// <summary>
        /// Not owned by the caller; after Dispose deletes the record it is IntPtr.Zero.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr((void*) (GViewDefParam*) this.m_native);
            }
        }

        public void ReleaseManaged()
        {
        }

        /// <summary>
        /// With disposing false nothing is done here; the holder's finalizer covers the record.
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
