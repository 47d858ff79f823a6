/*
 * Wraps a native environment record in a managed object whose string properties read and write
 * fixed-size ANSI path slots inside that record. GisEnvHandle holds the raw pointer together with
 * a free flag and decides when Module1.delete runs. GISEnv6x creates the record in its
 * constructor, reaches it through op_MemberSelection or the implicit pointer conversion, and
 * disposes the handle when it is itself disposed. Each property getter returns an empty string
 * while no record is attached. Each setter does nothing when either the record or the value is
 * null.
 */
using System;
using System.Runtime.InteropServices;

internal class GisEnvHandle : System.IDisposable
{

    /// <summary>
    /// Null while nothing is attached, and again after Detach or after FreePointer has deleted the
    /// record.
    /// </summary>
    private unsafe GISENV6x* _ptr;

    /// <summary>
    /// When false, FreePointer leaves the pointer alone, so the record is left to another owner.
    /// The constructor starts it as true.
    /// </summary>
    private bool _bFree;

    public unsafe GisEnvHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void FreePointer()
    {
        // Deleting only when the record is owned and non-null, then clearing the field, makes a
        // second call do nothing, so repeated Dispose calls never delete the same record twice.
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void ReleasePointer()
    {
        FreePointer();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe GisEnvHandle op_Assign(GISENV6x* t)
    {
        Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe GISENV6x* op_MemberSelection(GisEnvHandle an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator GISENV6x*(GisEnvHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Gives up the pointer without freeing it, whatever the free flag says, so this handle will no
    /// longer delete the returned record.
    /// </summary>
    public unsafe GISENV6x* Detach()
    {
        GISENV6x* result = _ptr;
        _ptr = null;
        return result;
    }

    /// <summary>
    /// A null argument detaches without freeing. Attaching the pointer already held does nothing,
    /// and a new pointer frees the old one first when the free flag says this handle owns it.
    /// </summary>
    public unsafe void Attach(GISENV6x* t)
    {
        if (t != null)
        {
            if ((nint)_ptr != (nint)t)
            {
                FreePointer();
                _ptr = t;
            }
            return;
        }
        Detach();
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Both branches end in FreePointer, because ReleasePointer does nothing else.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            ReleasePointer();
            return;
        }
        FreePointer();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

namespace RalteTec.GeoDataBase.Config
{
    public class GISEnv6x : System.IDisposable
    {
        /// <summary>
        /// Owns the record created in the constructor. Being readonly, the handle is never swapped;
        /// the record changes only through the handle's own Attach or Detach.
        /// </summary>
        private readonly GisEnvHandle m_native;

        /// <summary>
        /// Raw address of the record, or zero when none is attached. The record is still owned by
        /// this object, so the address is only usable until Dispose.
        /// </summary>
        public unsafe nint Handle => new IntPtr((void*)(GISENV6x*)m_native);

		/// <summary>
		/// The record starts with five 128-byte ANSI slots: this one at offset 0, then SystemPath
		/// at 128, CurrentPath at 256, TempPath at 384 and SystemLibraryPath at 512.
		/// </summary>
		public unsafe string CLibraryPath
		{
			get
			{
				string mana = null;
				mana = string.Empty;
				if ((GISENV6x*)m_native != null)
				{
					mana = Module1.UnManagedString2ManagedStringA((sbyte*)GisEnvHandle.op_MemberSelection(m_native));
				}
				return mana;
			}
			set
			{
				if ((GISENV6x*)m_native != null && value != null)
				{
					sbyte* libname = Module1.ManagedString2UnmanagedStringA(value);
					// lstrcpynA writes at most 127 characters plus a terminator into the 128-byte
					// slot. A 200-character value therefore keeps only its first 127 characters,
					// and the next slot is never overrun.
					Module1.lstrcpynA((sbyte*)GisEnvHandle.op_MemberSelection(m_native), libname, 128);
					Module1.dyb((void*)libname);
				}
			}
		}
		public unsafe string SystemPath
		{
			get
			{
				string mana = null;
				mana = string.Empty;
				if ((GISENV6x*)m_native != null)
				{
					// Offset 128 from the record start is the second slot; the same arithmetic
					// with 256, 384 and 512 selects the later ones.
					mana = Module1.UnManagedString2ManagedStringA((sbyte*)((nint)GisEnvHandle.op_MemberSelection(m_native) + 128));
				}
				return mana;
			}
			set
			{
				if ((GISENV6x*)m_native != null && value != null)
				{
					sbyte* libname = Module1.ManagedString2UnmanagedStringA(value);
					Module1.lstrcpynA((sbyte*)((nint)GisEnvHandle.op_MemberSelection(m_native) + 128), libname, 128);
					Module1.dyb((void*)libname);
				}
			}
		}
		public unsafe string CurrentPath
		{
			get
			{
				string mana = null;
				mana = string.Empty;
				if ((GISENV6x*)m_native != null)
				{
					mana = Module1.UnManagedString2ManagedStringA((sbyte*)((nint)GisEnvHandle.op_MemberSelection(m_native) + 256));
				}
				return mana;
			}
			set
			{
				if ((GISENV6x*)m_native != null && value != null)
				{
					sbyte* libname = Module1.ManagedString2UnmanagedStringA(value);
					Module1.lstrcpynA((sbyte*)((nint)GisEnvHandle.op_MemberSelection(m_native) + 256), libname, 128);
					Module1.dyb((void*)libname);
				}
			}
		}
		public unsafe string TempPath
		{
			get
			{
				string mana = null;
				mana = string.Empty;
				if ((GISENV6x*)m_native != null)
				{
					mana = Module1.UnManagedString2ManagedStringA((sbyte*)((nint)GisEnvHandle.op_MemberSelection(m_native) + 384));
				}
				return mana;
			}
			set
			{
				if ((GISENV6x*)m_native != null && value != null)
				{
					sbyte* libname = Module1.ManagedString2UnmanagedStringA(value);
					Module1.lstrcpynA((sbyte*)((nint)GisEnvHandle.op_MemberSelection(m_native) + 384), libname, 128);
					Module1.dyb((void*)libname);
				}
			}
		}
		public unsafe string SystemLibraryPath
		{
			get
			{
				string mana = null;
				mana = string.Empty;
				if ((GISENV6x*)m_native != null)
				{
					mana = Module1.UnManagedString2ManagedStringA((sbyte*)((nint)GisEnvHandle.op_MemberSelection(m_native) + 512));
				}
				return mana;
			}
			set
			{
				if ((GISENV6x*)m_native != null && value != null)
				{
					sbyte* libname = Module1.ManagedString2UnmanagedStringA(value);
					Module1.lstrcpynA((sbyte*)((nint)GisEnvHandle.op_MemberSelection(m_native) + 512), libname, 128);
					Module1.dyb((void*)libname);
				}
			}
		}

		public void ReleaseManagedEnv()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // The finally block makes the handle's Dispose run even if ReleaseManagedEnv
                // throws.
                try
                {
                    ReleaseManagedEnv();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new GISEnv6x with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe GISEnv6x()
        {
            this.m_native = new GisEnvHandle();
            this.m_native.op_Assign(Module1.gdb_New<GISENV6x>());
        }
    }
}
