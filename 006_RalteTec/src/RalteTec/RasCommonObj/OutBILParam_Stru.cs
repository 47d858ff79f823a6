/*
 * Pairs a holder for a native OutBIL parameter pointer with a public wrapper that allocates one
 * record and exposes it by byte offset. The layout is three signed bytes at 0, 1 and 2, then
 * floats at 4, 8 and 12. Dispose on the wrapper runs an empty ReleaseManaged hook, then disposes
 * the holder. The holder deletes the record when its free flag is non-zero. Every accessor returns
 * zero or does nothing once the holder's pointer is null.
 */
using System;
using System.Runtime.InteropServices;

internal class OutBilParamPtr : IDisposable
{
	private unsafe OutBILParam* _ptr;

	/// <summary>
	/// Read only by FreeNative; Attach below does not consult it.
	/// </summary>
	private int _bFree;

	private unsafe void FreeNative()
	{
		if (this._bFree != 0 && this._ptr != null)
		{
			Module1.delete(this._ptr);
			this._ptr = null;
		}
	}

	private void ReleaseManaged()
	{
		this.FreeNative();
	}

	public static unsafe implicit operator OutBILParam*(OutBilParamPtr an)
	{
		return an._ptr;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.ReleaseManaged();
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

	public unsafe OutBilParamPtr()
	{
		this._ptr = null;
		this._bFree = 1;
	}

	public unsafe OutBilParamPtr op_Assign(OutBILParam* t)
	{
		this.Attach(t);
		return this;
	}

	public static unsafe OutBILParam* op_MemberSelection(OutBilParamPtr an)
	{
		return an._ptr;
	}

	/// <summary>
	/// Returns the pointer and clears the field without freeing, so the caller takes over the
	/// memory.
	/// </summary>
	public unsafe OutBILParam* Detach()
	{
		OutBILParam* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	/// <summary>
	/// Deletes the current pointer before storing a different non-null one without checking _bFree,
	/// so SetFreeFlag(0) does not keep a replaced pointer alive. Passing null detaches without
	/// freeing, and passing the current pointer changes nothing.
	/// </summary>
	public unsafe void Attach(OutBILParam* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				Module1.delete(this._ptr);
				this._ptr = t;
			}
		}
		else
		{
			this.Detach();
		}
	}

	public void SetFreeFlag(int bfree)
	{
		this._bFree = bfree;
	}
}

namespace RalteTec.RasCommonObj
{
	public class OutBILParam_Stru : IDisposable
	{
		private readonly OutBilParamPtr m_native;

		/// <summary>
		/// A record of its own, zeroed, freed on Dispose.
		/// </summary>
		public unsafe OutBILParam_Stru()
		{
		    m_native = new OutBilParamPtr();
		    m_native.Attach((OutBILParam*)Module1.@new((uint)sizeof(OutBILParam)));
		}

		public unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr((OutBILParam*)this.m_native);
			}
		}

		/// <summary>
		/// Offset 0 holds this byte, and offset 3 is not reached by any accessor here.
		/// </summary>
		public unsafe sbyte ByteOrderNo
		{
			get
			{
				return ((OutBILParam*)this.m_native != null) ? (*(sbyte*)OutBilParamPtr.op_MemberSelection(this.m_native)) : ((sbyte)0);
			}
			set
			{
				if ((OutBILParam*)this.m_native != null)
				{
					*(sbyte*)OutBilParamPtr.op_MemberSelection(this.m_native) = value;
				}
			}
		}

		public unsafe sbyte PixelBits
		{
			get
			{
				return ((OutBILParam*)this.m_native != null) ? (*(sbyte*)((byte*)OutBilParamPtr.op_MemberSelection(this.m_native) + 1)) : ((sbyte)0);
			}
			set
			{
				if ((OutBILParam*)this.m_native != null)
				{
					*(sbyte*)((byte*)OutBilParamPtr.op_MemberSelection(this.m_native) + 1) = value;
				}
			}
		}

		public unsafe sbyte PixelType
		{
			get
			{
				return ((OutBILParam*)this.m_native != null) ? (*(sbyte*)((byte*)OutBilParamPtr.op_MemberSelection(this.m_native) + 2)) : ((sbyte)0);
			}
			set
			{
				if ((OutBILParam*)this.m_native != null)
				{
					*(sbyte*)((byte*)OutBilParamPtr.op_MemberSelection(this.m_native) + 2) = value;
				}
			}
		}

		/// <summary>
		/// A float at offset 4, between the three leading bytes and EnlargeCeff at 8.
		/// </summary>
		public unsafe float InvalidZValue
		{
			get
			{
				return ((OutBILParam*)this.m_native != null) ? (*(float*)((byte*)OutBilParamPtr.op_MemberSelection(this.m_native) + 4)) : 0f;
			}
			set
			{
				if ((OutBILParam*)this.m_native != null)
				{
					*(float*)((byte*)OutBilParamPtr.op_MemberSelection(this.m_native) + 4) = value;
				}
			}
		}

		public unsafe float EnlargeCeff
		{
			get
			{
				return ((OutBILParam*)this.m_native != null) ? (*(float*)((byte*)OutBilParamPtr.op_MemberSelection(this.m_native) + 8)) : 0f;
			}
			set
			{
				if ((OutBILParam*)this.m_native != null)
				{
					*(float*)((byte*)OutBilParamPtr.op_MemberSelection(this.m_native) + 8) = value;
				}
			}
		}

		public unsafe float MoveCeff
		{
			get
			{
				return ((OutBILParam*)this.m_native != null) ? (*(float*)((byte*)OutBilParamPtr.op_MemberSelection(this.m_native) + 12)) : 0f;
			}
			set
			{
				if ((OutBILParam*)this.m_native != null)
				{
					*(float*)((byte*)OutBilParamPtr.op_MemberSelection(this.m_native) + 12) = value;
				}
			}
		}

		public void ReleaseManaged()
		{
		}

		/// <summary>
		/// The finally block ensures the holder is disposed, and so frees the record, even if
		/// ReleaseManaged throws.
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
					((IDisposable)this.m_native).Dispose();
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
