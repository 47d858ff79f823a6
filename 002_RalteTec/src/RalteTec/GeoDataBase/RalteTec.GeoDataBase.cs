/*
 * Wraps fixed-layout native class records in managed objects that read and write their fields at
 * fixed byte offsets. Each Native*Handle owns one unmanaged pointer. Attach takes ownership and
 * deletes the pointer it replaces, Detach hands the pointer back without freeing it, and Dispose
 * frees it. SFClsInfo and OClsInfo each create a record through Module1.gdb_New in their
 * constructor and keep it in a readonly handle. Their property getters return 0 or an empty string
 * while the pointer is null, and their setters do nothing then. Load and Save move the whole
 * record image to and from a byte array (511 bytes for SFClsInfo, 483 for OClsInfo), and disposing
 * an info object disposes its handle and frees the record.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


/// <summary>
/// Owns a single FClsRecord pointer. The record is freed through FreePointer during Dispose. A
/// pointer taken out with Detach is no longer freed by this handle.
/// </summary>
internal class NativeFClsHandle : IDisposable
{
	/// <summary>
	/// Record owned by this handle, or null when nothing is attached or after Detach or disposal.
	/// </summary>
	private unsafe FClsRecord* _ptr;
	/// <summary>
	/// Set true by the constructor, and FreePointer deletes the record only while it is true.
	/// </summary>
	private bool _bFree;
	private unsafe void FreePointer()
	{
		// Because _ptr is cleared after the delete, a second call finds null and deletes nothing.
		if (_bFree && _ptr != null)
		{
			Module1.delete((void*)_ptr);
			_ptr = null;
		}
	}

	private void Release()
	{
		FreePointer();
	}

	/// <summary>
	/// Both branches end in FreePointer, so the record is freed whichever way disposal is
	/// requested.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			Release();
		}
		else
		{
			FreePointer();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	public unsafe NativeFClsHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	/// <summary>
	/// Assigning a pointer goes through Attach, so the handle takes ownership of it. Returns this
	/// handle so the call can be chained.
	/// </summary>
	[SpecialName]
	public unsafe NativeFClsHandle op_Assign(FClsRecord* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	public unsafe static FClsRecord* op_MemberSelection(NativeFClsHandle handle)
	{
		return handle._ptr;
	}

	/// <summary>
	/// Lets callers cast the handle straight to FClsRecord*, which yields null when nothing is
	/// attached. Every property of SFClsInfo reads the record this way.
	/// </summary>
	public unsafe static implicit operator FClsRecord*(NativeFClsHandle handle)
	{
		return handle._ptr;
	}

	/// <summary>
	/// Gives up ownership. The caller gets the pointer and becomes responsible for deleting it,
	/// because _ptr is cleared and disposal will no longer reach it.
	/// </summary>
	public unsafe FClsRecord* Detach()
	{
		FClsRecord* ptr = _ptr;
		_ptr = null;
		return ptr;
	}

	/// <summary>
	/// A non-null pointer replaces the current record, and the old one is deleted first. Attaching
	/// the pointer already held does nothing, so it is never deleted out from under itself. A null
	/// argument detaches without freeing.
	/// </summary>
	public unsafe void Attach(FClsRecord* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				Module1.delete((void*)_ptr);
				_ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}
}



namespace RalteTec.GeoDataBase
{
	/// <summary>
	/// Managed view of one FClsRecord at fixed offsets: ID at 0, Name at 4, Owner at 132, DsID at
	/// 162, GNetID at 166, SrID at 170, AliasName at 174, ModelName at 302, SubTypeField at 446,
	/// CreateTime at 468, ModifyTime at 478, XScale at 491 and YScale at 499.
	/// </summary>
	public class SFClsInfo : IXClsInfo, IDisposable
	{
		/// <summary>
		/// Created once in the constructor and never replaced, so each property only has to check
		/// whether the pointer it yields is null.
		/// </summary>
		private readonly NativeFClsHandle m_native;

		/// <summary>
		/// Raw record address, or IntPtr.Zero when there is none. The memory stays owned by
		/// m_native and is freed when this object is disposed.
		/// </summary>
		public unsafe IntPtr Handle
		{
			get
			{
				return (IntPtr)(void*)(FClsRecord*)m_native;
			}
		}

		public virtual XClsType Type
		{
			get
			{
				return XClsType.SFCls;
			}
		}

		public virtual unsafe int ID
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return 0;
				}
				// ID is the int held in the first four bytes of the record.
				return *(int*)(FClsRecord*)m_native;
			}
		}

		public virtual unsafe string Name
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return string.Empty;
				}
				// Reads a null-terminated ANSI string starting at byte 4.
				return new string((sbyte*)((nint)(FClsRecord*)m_native + 4));
			}
			set
			{
				sbyte* ptr = null;
				// Null or empty names are ignored, so this setter cannot clear the stored name.
				if ((FClsRecord*)m_native != null && !string.IsNullOrEmpty(value))
				{
					ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						// The count includes the terminator and is capped at 128. A 200-character
						// name is stored as its first 127 characters plus the terminator.
						Module1.lstrcpynA((sbyte*)((nint)(FClsRecord*)m_native + 4), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 128));
						Module1.Free((void*)ptr);
					}
				}
			}
		}

		public virtual unsafe string Owner
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((nint)(FClsRecord*)m_native + 132));
			}
			set
			{
				sbyte* ptr = null;
				// Unlike Name, only null is ignored. An empty string is passed on with a count of
				// strlen 0 + 1 = 1.
				if ((FClsRecord*)m_native != null && !(value == null))
				{
					ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						// Capped at 30 bytes, so at most 29 characters fit before DsID begins at
						// offset 162.
						Module1.lstrcpynA((sbyte*)((nint)(FClsRecord*)m_native + 132), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 30));
						Module1.Free((void*)ptr);
					}
				}
			}
		}

		public virtual unsafe int DsID
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return 0;
				}
				return *(int*)((nint)(FClsRecord*)m_native + 162);
			}
			set
			{
				// Negative values are ignored and leave the stored value unchanged.
				if ((FClsRecord*)m_native != null && value >= 0)
				{
					*(int*)((nint)(FClsRecord*)m_native + 162) = value;
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Load(byte[] b)
		{
			// Returns false for a missing record, a null array, an empty array, a failed
			// allocation or any exception.
			if ((FClsRecord*)m_native == null || b == null)
			{
				return false;
			}
			try
			{
				int num = b.Length;
				if (num >= 1)
				{
					// The array is first copied into a temporary unmanaged buffer, and from there
					// onto the record itself.
					sbyte* ptr = (sbyte*)(void*)Module1.Allocate((uint)num);
					if (ptr != null)
					{
						IntPtr destination = (IntPtr)(void*)ptr;
						Marshal.Copy(b, 0, destination, num);
						// Only the first Math.Min(length, 511) bytes are written. A 100-byte array
						// replaces bytes 0 to 99 and leaves the rest of the record as it was, and
						// bytes past 511 are ignored.
						Module1.memcpy((void*)(FClsRecord*)m_native, (void*)ptr, (uint)Math.Min(num, 511));
						Module1.Free((void*)ptr);
						ptr = null;
						return true;
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Returns a 511-byte image of the record, the size Load accepts in full. Returns null when
		/// there is no record or the temporary buffer cannot be allocated.
		/// </summary>
		public virtual unsafe byte[] Save()
		{
			if ((FClsRecord*)m_native == null)
			{
				return null;
			}
			byte[] array = null;
			try
			{
				int num = 511;
				sbyte* ptr = (sbyte*)(void*)Module1.Allocate((uint)num);
				if (ptr == null)
				{
					return null;
				}
				Module1.memcpy((void*)ptr, (void*)(FClsRecord*)m_native, (uint)num);
				array = new byte[num];
				if (array != null)
				{
					IntPtr source = new IntPtr((void*)ptr);
					Marshal.Copy(source, array, 0, num);
				}
				Module1.Free((void*)ptr);
				ptr = null;
			}
			catch (Exception)
			{
			}
			return array;
		}

		public unsafe int SrID
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return 0;
				}
				// SrID is the int at byte 170, directly after GNetID.
				return *(int*)((nint)(FClsRecord*)m_native + 170);
			}
			set
			{
				if ((FClsRecord*)m_native != null && value >= 0)
				{
					*(int*)((nint)(FClsRecord*)m_native + 170) = value;
				}
			}
		}

		public unsafe string AliasName
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((nint)(FClsRecord*)m_native + 174));
			}
			set
			{
				sbyte* ptr = null;
				if ((FClsRecord*)m_native != null && !(value == null))
				{
					ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						// The 128-byte cap ends the field at offset 302, where ModelName begins.
						Module1.lstrcpynA((sbyte*)((nint)(FClsRecord*)m_native + 174), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 128));
						Module1.Free((void*)ptr);
					}
				}
			}
		}

		public unsafe string ModelName
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((nint)(FClsRecord*)m_native + 302));
			}
			set
			{
				sbyte* ptr = null;
				if ((FClsRecord*)m_native != null && !(value == null))
				{
					ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						Module1.lstrcpynA((sbyte*)((nint)(FClsRecord*)m_native + 302), ptr, (int)Module1.strlen(ptr) + 1);
						Module1.Free((void*)ptr);
					}
				}
			}
		}

		/// <summary>
		/// Write-only. Stores the year as a 16-bit value at 468, packs month, day and hour into the
		/// 16-bit word at 470, and puts minute at 472 and second at 473.
		/// </summary>
		public unsafe DateTime CreateTime
		{
			set
			{
				if ((FClsRecord*)m_native != null)
				{
					*(short*)((nint)(FClsRecord*)m_native + 468) = (short)value.Year;
					int num = value.Month;
					nint num2 = (nint)(FClsRecord*)m_native + 470;
					*(short*)num2 = (short)((ushort)(*(ushort*)num2) & 65520 | ((ushort)num & 15));
					// Each mask keeps the bits of the other two fields, so the month, day and hour
					// writes do not disturb one another.
					int num3 = value.Day;
					nint num4 = (nint)(FClsRecord*)m_native + 470;
					*(short*)num4 = (short)((ushort)(*(ushort*)num4) & 64527 | (((ushort)num3 & 63) << 4));
					int num5 = value.Hour;
					nint num6 = (nint)(FClsRecord*)m_native + 470;
					*(short*)num6 = (short)((ushort)(*(ushort*)num6) & 1023 | (((ushort)num5 & 63) << 10));
					*(sbyte*)((nint)(FClsRecord*)m_native + 472) = (sbyte)value.Minute;
					*(sbyte*)((nint)(FClsRecord*)m_native + 473) = (sbyte)value.Second;
				}
			}
		}

		/// <summary>
		/// Uses the same packing as CreateTime, moved to offsets 478 to 483.
		/// </summary>
		public unsafe DateTime ModifyTime
		{
			set
			{
				if ((FClsRecord*)m_native != null)
				{
					*(short*)((nint)(FClsRecord*)m_native + 478) = (short)value.Year;
					int num = value.Month;
					nint num2 = (nint)(FClsRecord*)m_native + 480;
					*(short*)num2 = (short)((ushort)(*(ushort*)num2) & 65520 | ((ushort)num & 15));
					int num3 = value.Day;
					nint num4 = (nint)(FClsRecord*)m_native + 480;
					*(short*)num4 = (short)((ushort)(*(ushort*)num4) & 64527 | (((ushort)num3 & 63) << 4));
					int num5 = value.Hour;
					nint num6 = (nint)(FClsRecord*)m_native + 480;
					*(short*)num6 = (short)((ushort)(*(ushort*)num6) & 1023 | (((ushort)num5 & 63) << 10));
					*(sbyte*)((nint)(FClsRecord*)m_native + 482) = (sbyte)value.Minute;
					*(sbyte*)((nint)(FClsRecord*)m_native + 483) = (sbyte)value.Second;
				}
			}
		}

		public unsafe double XScale
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return 0.0;
				}
				// The double sits at byte 491, which is not an 8-byte boundary, and is read in
				// place.
				return *(double*)((nint)(FClsRecord*)m_native + 491);
			}
			set
			{
				// Negative scales are skipped. NaN is not less than zero, so a NaN value is
				// stored.
				if ((FClsRecord*)m_native != null && !(value < 0.0))
				{
					*(double*)((nint)(FClsRecord*)m_native + 491) = value;
				}
			}
		}

		public unsafe double YScale
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return 0.0;
				}
				return *(double*)((nint)(FClsRecord*)m_native + 499);
			}
			set
			{
				if ((FClsRecord*)m_native != null && !(value < 0.0))
				{
					*(double*)((nint)(FClsRecord*)m_native + 499) = value;
				}
			}
		}

		public unsafe string SubTypeField
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((nint)(FClsRecord*)m_native + 446));
			}
			set
			{
				sbyte* ptr = null;
				if ((FClsRecord*)m_native != null && !(value == null))
				{
					ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						// Capped at 22 bytes, ending at 468 where CreateTime starts.
						Module1.lstrcpynA((sbyte*)((nint)(FClsRecord*)m_native + 446), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 22));
						Module1.Free((void*)ptr);
					}
				}
			}
		}

		public unsafe int GNetID
		{
			get
			{
				if ((FClsRecord*)m_native == null)
				{
					return 0;
				}
				// GNetID is the int at byte 166, between DsID and SrID.
				return *(int*)((nint)(FClsRecord*)m_native + 166);
			}
			set
			{
				if ((FClsRecord*)m_native != null && value >= 0)
				{
					*(int*)((nint)(FClsRecord*)m_native + 166) = value;
				}
			}
		}

		public void ReleaseNative()
		{
		}

		/// <summary>
		/// ReleaseNative runs first. The finally block ensures m_native is disposed, and the record
		/// freed, even if ReleaseNative throws. A false argument does nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
			if (b)
			{
				try
				{
					ReleaseNative();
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
        /// A new SFClsInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe SFClsInfo()
        {
            this.m_native = new NativeFClsHandle();
            // op_Assign attaches the new record, so from here on the handle owns it and frees it
            // on Dispose.
            this.m_native.op_Assign(Module1.gdb_New<FClsRecord>());
        }
	}
}


/// <summary>
/// Follows the same ownership rules as NativeFClsHandle, for an X_CLS_OCLS record.
/// </summary>
internal class NativeOClsHandle : IDisposable
{
	private unsafe X_CLS_OCLS* _ptr;
	private bool _bFree;
	private unsafe void FreePointer()
	{
		if (_bFree && _ptr != null)
		{
			Module1.delete((void*)_ptr);
			_ptr = null;
		}
	}

	private void Release()
	{
		FreePointer();
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			Release();
		}
		else
		{
			FreePointer();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	public unsafe NativeOClsHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe NativeOClsHandle op_Assign(X_CLS_OCLS* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	public unsafe static X_CLS_OCLS* op_MemberSelection(NativeOClsHandle handle)
	{
		return handle._ptr;
	}

	public unsafe static implicit operator X_CLS_OCLS*(NativeOClsHandle handle)
	{
		return handle._ptr;
	}

	public unsafe X_CLS_OCLS* Detach()
	{
		X_CLS_OCLS* ptr = _ptr;
		_ptr = null;
		return ptr;
	}

	/// <summary>
	/// Null detaches without freeing. A different non-null pointer deletes the current record and
	/// takes its place.
	/// </summary>
	public unsafe void Attach(X_CLS_OCLS* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				Module1.delete((void*)_ptr);
				_ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}
}




namespace RalteTec.GeoDataBase
{
	/// <summary>
	/// Managed view of one X_CLS_OCLS record. The layout matches SFClsInfo up to DsID at 162, then
	/// continues with AliasName at 166, ModelName at 294, SubTypeField at 438, CreateTime at 458
	/// and ModifyTime at 468. There are no SrID, GNetID or scale fields.
	/// </summary>
	public class OClsInfo : IXClsInfo, IDisposable
	{
		private readonly NativeOClsHandle m_native;

		public unsafe IntPtr Handle
		{
			get
			{
				return (IntPtr)(void*)(X_CLS_OCLS*)m_native;
			}
		}

		public virtual XClsType Type
		{
			get
			{
				return XClsType.OCls;
			}
		}

		public virtual unsafe int ID
		{
			get
			{
				if ((X_CLS_OCLS*)m_native == null)
				{
					return 0;
				}
				return *(int*)(X_CLS_OCLS*)m_native;
			}
		}

		public virtual unsafe string Name
		{
			get
			{
				if ((X_CLS_OCLS*)m_native == null)
				{
					return string.Empty;
				}
				// Reads a null-terminated ANSI string starting at byte 4, as in SFClsInfo.
				return new string((sbyte*)((nint)(X_CLS_OCLS*)m_native + 4));
			}
			set
			{
				sbyte* ptr = null;
				// Null or empty names are ignored, so the stored name cannot be cleared here.
				if ((X_CLS_OCLS*)m_native != null && !string.IsNullOrEmpty(value))
				{
					ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						Module1.lstrcpynA((sbyte*)((nint)(X_CLS_OCLS*)m_native + 4), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 128));
						Module1.Free((void*)ptr);
					}
				}
			}
		}

		public virtual unsafe string Owner
		{
			get
			{
				if ((X_CLS_OCLS*)m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((nint)(X_CLS_OCLS*)m_native + 132));
			}
			set
			{
				sbyte* ptr = null;
				if ((X_CLS_OCLS*)m_native != null && !(value == null))
				{
					ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						Module1.lstrcpynA((sbyte*)((nint)(X_CLS_OCLS*)m_native + 132), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 30));
						Module1.Free((void*)ptr);
					}
				}
			}
		}

		public virtual unsafe int DsID
		{
			get
			{
				if ((X_CLS_OCLS*)m_native == null)
				{
					return 0;
				}
				return *(int*)((nint)(X_CLS_OCLS*)m_native + 162);
			}
			set
			{
				if ((X_CLS_OCLS*)m_native != null && value >= 0)
				{
					*(int*)((nint)(X_CLS_OCLS*)m_native + 162) = value;
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Load(byte[] b)
		{
			if ((X_CLS_OCLS*)m_native == null || b == null)
			{
				return false;
			}
			try
			{
				int num = b.Length;
				if (num >= 1)
				{
					sbyte* ptr = (sbyte*)(void*)Module1.Allocate((uint)num);
					if (ptr != null)
					{
						IntPtr destination = (IntPtr)(void*)ptr;
						Marshal.Copy(b, 0, destination, num);
						// At most 483 bytes are copied, the size Save produces. Shorter arrays
						// leave the tail of the record unchanged.
						Module1.memcpy((void*)(X_CLS_OCLS*)m_native, (void*)ptr, (uint)Math.Min(num, 483));
						Module1.Free((void*)ptr);
						ptr = null;
						return true;
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Returns a 483-byte image of the record, or null when there is no record or the buffer
		/// cannot be allocated.
		/// </summary>
		public virtual unsafe byte[] Save()
		{
			if ((X_CLS_OCLS*)m_native == null)
			{
				return null;
			}
			byte[] array = null;
			try
			{
				int num = 483;
				sbyte* ptr = (sbyte*)(void*)Module1.Allocate((uint)num);
				if (ptr == null)
				{
					return null;
				}
				Module1.memcpy((void*)ptr, (void*)(X_CLS_OCLS*)m_native, (uint)num);
				array = new byte[num];
				if (array != null)
				{
					IntPtr source = new IntPtr((void*)ptr);
					Marshal.Copy(source, array, 0, num);
				}
				Module1.Free((void*)ptr);
				ptr = null;
			}
			catch (Exception)
			{
			}
			return array;
		}

		public unsafe string AliasName
		{
			get
			{
				if ((X_CLS_OCLS*)m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((nint)(X_CLS_OCLS*)m_native + 166));
			}
			set
			{
				sbyte* ptr = null;
				if ((X_CLS_OCLS*)m_native != null && !(value == null))
				{
					ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						// The 128-byte cap ends at 294, where ModelName starts.
						Module1.lstrcpynA((sbyte*)((nint)(X_CLS_OCLS*)m_native + 166), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 128));
						Module1.Free((void*)ptr);
					}
				}
			}
		}

		public unsafe string ModelName
		{
			get
			{
				if ((X_CLS_OCLS*)m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((nint)(X_CLS_OCLS*)m_native + 294));
			}
			set
			{
				sbyte* ptr = null;
				if ((X_CLS_OCLS*)m_native != null && !(value == null))
				{
					ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						Module1.lstrcpynA((sbyte*)((nint)(X_CLS_OCLS*)m_native + 294), ptr, (int)Module1.strlen(ptr) + 1);
						Module1.Free((void*)ptr);
					}
				}
			}
		}

		/// <summary>
		/// Packed like SFClsInfo.CreateTime: year at 458, the month/day/hour word at 460, minute at
		/// 462 and second at 463.
		/// </summary>
		public unsafe DateTime CreateTime
		{
			set
			{
				if ((X_CLS_OCLS*)m_native != null)
				{
					*(short*)((nint)(X_CLS_OCLS*)m_native + 458) = (short)value.Year;
					int num = value.Month;
					nint num2 = (nint)(X_CLS_OCLS*)m_native + 460;
					*(short*)num2 = (short)((ushort)(*(ushort*)num2) & 65520 | ((ushort)num & 15));
					int num3 = value.Day;
					nint num4 = (nint)(X_CLS_OCLS*)m_native + 460;
					*(short*)num4 = (short)((ushort)(*(ushort*)num4) & 64527 | (((ushort)num3 & 63) << 4));
					int num5 = value.Hour;
					nint num6 = (nint)(X_CLS_OCLS*)m_native + 460;
					*(short*)num6 = (short)((ushort)(*(ushort*)num6) & 1023 | (((ushort)num5 & 63) << 10));
					*(sbyte*)((nint)(X_CLS_OCLS*)m_native + 462) = (sbyte)value.Minute;
					*(sbyte*)((nint)(X_CLS_OCLS*)m_native + 463) = (sbyte)value.Second;
				}
			}
		}

		/// <summary>
		/// Uses the same bit layout at 468 to 473, with the packed word at 470.
		/// </summary>
		public unsafe DateTime ModifyTime
		{
			set
			{
				if ((X_CLS_OCLS*)m_native != null)
				{
					*(short*)((nint)(X_CLS_OCLS*)m_native + 468) = (short)value.Year;
					int num = value.Month;
					nint num2 = (nint)(X_CLS_OCLS*)m_native + 470;
					*(short*)num2 = (short)((ushort)(*(ushort*)num2) & 65520 | ((ushort)num & 15));
					int num3 = value.Day;
					nint num4 = (nint)(X_CLS_OCLS*)m_native + 470;
					*(short*)num4 = (short)((ushort)(*(ushort*)num4) & 64527 | (((ushort)num3 & 63) << 4));
					int num5 = value.Hour;
					nint num6 = (nint)(X_CLS_OCLS*)m_native + 470;
					*(short*)num6 = (short)((ushort)(*(ushort*)num6) & 1023 | (((ushort)num5 & 63) << 10));
					*(sbyte*)((nint)(X_CLS_OCLS*)m_native + 472) = (sbyte)value.Minute;
					*(sbyte*)((nint)(X_CLS_OCLS*)m_native + 473) = (sbyte)value.Second;
				}
			}
		}

		public unsafe string SubTypeField
		{
			get
			{
				if ((X_CLS_OCLS*)m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((nint)(X_CLS_OCLS*)m_native + 438));
			}
			set
			{
				sbyte* ptr = null;
				if ((X_CLS_OCLS*)m_native != null && !(value == null))
				{
					ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						// Capped at 20 bytes, ending at 458 where CreateTime starts.
						Module1.lstrcpynA((sbyte*)((nint)(X_CLS_OCLS*)m_native + 438), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 20));
						Module1.Free((void*)ptr);
					}
				}
			}
		}

		public void ReleaseNative()
		{
		}

		/// <summary>
		/// Uses the same disposal order as SFClsInfo: ReleaseNative first, then the handle in a
		/// finally block.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
			if (b)
			{
				try
				{
					ReleaseNative();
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
        /// A new OClsInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe OClsInfo()
        {
            this.m_native = new NativeOClsHandle();
            // The new record is attached to the handle, which frees it when this object is
            // disposed.
            this.m_native.op_Assign(Module1.gdb_New<X_CLS_OCLS>());
        }
	}
}

/// <summary>
/// Follows the same ownership pattern for a CadClsStruct pointer. Attach deletes a replaced
/// pointer, Detach gives up ownership, and Dispose frees the record.
/// </summary>
internal class NativeDrsHandle : IDisposable
{
	private unsafe CadClsStruct* _ptr;
	private bool _bFree;
	private unsafe void FreePointer()
	{
		if (_bFree && _ptr != null)
		{
			Module1.delete((void*)_ptr);
			_ptr = null;
		}
	}

	private void Release()
	{
		FreePointer();
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			Release();
		}
		else
		{
			FreePointer();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	public unsafe NativeDrsHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe NativeDrsHandle op_Assign(CadClsStruct* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	public unsafe static CadClsStruct* op_MemberSelection(NativeDrsHandle handle)
	{
		return handle._ptr;
	}

	public unsafe static implicit operator CadClsStruct*(NativeDrsHandle handle)
	{
		return handle._ptr;
	}

	/// <summary>
	/// Returns the pointer and clears _ptr, so later disposal will not free it.
	/// </summary>
	public unsafe CadClsStruct* Detach()
	{
		CadClsStruct* ptr = _ptr;
		_ptr = null;
		return ptr;
	}

	/// <summary>
	/// Null detaches without freeing. A different non-null pointer deletes the current one and
	/// takes its place.
	/// </summary>
	public unsafe void Attach(CadClsStruct* t)
	{
		if (t != null)
		{
			if (_ptr != t)
			{
				Module1.delete((void*)_ptr);
				_ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}
}
