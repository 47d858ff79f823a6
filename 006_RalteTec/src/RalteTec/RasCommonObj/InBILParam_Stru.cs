/*
 * Pairs a holder for a native InBIL parameter pointer with a public wrapper that allocates one
 * record, exposes three fields by byte offset and frees the record on Dispose. The holder's free
 * flag decides whether FreeNative deletes. Attach, Detach and op_Assign swap or hand out the held
 * pointer. The wrapper reaches the pointer through the implicit conversion and op_MemberSelection,
 * which both return the same field.
 */
using System;
using System.Runtime.InteropServices;

internal class InBilParamPtr : IDisposable
{
	private unsafe InBILParam* _ptr;

	/// <summary>
	/// Non-zero means the holder deletes its pointer. It starts at 1 and changes only through
	/// SetFreeFlag.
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

	public static unsafe implicit operator InBILParam*(InBilParamPtr an)
	{
		return an._ptr;
	}

	/// <summary>
	/// Both branches end in FreeNative, since ReleaseManaged only forwards to it.
	/// </summary>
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

	public unsafe InBilParamPtr()
	{
		this._ptr = null;
		this._bFree = 1;
	}

	public unsafe InBilParamPtr op_Assign(InBILParam* t)
	{
		this.Attach(t);
		return this;
	}

	public static unsafe InBILParam* op_MemberSelection(InBilParamPtr an)
	{
		return an._ptr;
	}

	/// <summary>
	/// Hands the pointer out without freeing it, so a later Dispose of the holder deletes nothing.
	/// </summary>
	public unsafe InBILParam* Detach()
	{
		InBILParam* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	/// <summary>
	/// Attaching a different non-null pointer deletes the current one first while the free
	/// flag is non-zero; attaching the same pointer again is a no-op, and attaching null detaches without
	/// freeing.
	/// </summary>
	public unsafe void Attach(InBILParam* t)
	{
		if (t != null)
		{
			if (this._ptr != t)
			{
				if (this._bFree != 0)
				{
					Module1.delete(this._ptr);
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
	/// With 0, FreeNative and Attach leave the held pointer allocated.
	/// </summary>
	public void SetFreeFlag(int bfree)
	{
		this._bFree = bfree;
	}
}

namespace RalteTec.RasCommonObj
{
	public class InBILParam_Stru : IDisposable
	{
		private readonly InBilParamPtr m_native;

		/// <summary>
		/// A record of its own, zeroed, freed on Dispose.
		/// </summary>
		public unsafe InBILParam_Stru()
		{
		    m_native = new InBilParamPtr();
		    m_native.Attach((InBILParam*)Module1.@new((uint)sizeof(InBILParam)));
		}

		public unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr((InBILParam*)this.m_native);
			}
		}

		/// <summary>
		/// The signed byte at offset 0. EnlargeCeff and MoveCeff are floats at offsets 4 and 8.
		/// </summary>
		public unsafe sbyte PixelType
		{
			get
			{
				return ((InBILParam*)this.m_native != null) ? (*(sbyte*)InBilParamPtr.op_MemberSelection(this.m_native)) : ((sbyte)0);
			}
			set
			{
				if ((InBILParam*)this.m_native != null)
				{
					*(sbyte*)InBilParamPtr.op_MemberSelection(this.m_native) = value;
				}
			}
		}

		public unsafe float EnlargeCeff
		{
			get
			{
				return ((InBILParam*)this.m_native != null) ? (*(float*)((byte*)InBilParamPtr.op_MemberSelection(this.m_native) + 4)) : 0f;
			}
			set
			{
				if ((InBILParam*)this.m_native != null)
				{
					*(float*)((byte*)InBilParamPtr.op_MemberSelection(this.m_native) + 4) = value;
				}
			}
		}

		public unsafe float MoveCeff
		{
			get
			{
				return ((InBILParam*)this.m_native != null) ? (*(float*)((byte*)InBilParamPtr.op_MemberSelection(this.m_native) + 8)) : 0f;
			}
			set
			{
				if ((InBILParam*)this.m_native != null)
				{
					*(float*)((byte*)InBilParamPtr.op_MemberSelection(this.m_native) + 8) = value;
				}
			}
		}

		/// <summary>
		/// Empty hook run first in Dispose; the finally block still disposes the holder if it
		/// throws.
		/// </summary>
		public void ReleaseManaged()
		{
		}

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
