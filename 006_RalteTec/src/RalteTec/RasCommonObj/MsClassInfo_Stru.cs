/*
 * Wraps a native class-attribute record laid out as a value byte at 0, a name text from 1, R, G
 * and B bytes at 129–131 and a description from 132. A ClassAttrPtr holder owns the allocation and
 * frees it on Dispose when its free flag is set. Strings cross as ANSI: getters read up to the
 * first zero byte. Setters convert the string, copy at most 127 bytes, write a terminator and free
 * the temporary copy.
 */
using System;
using System.Runtime.InteropServices;

internal class ClassAttrPtr : IDisposable
{
	private unsafe CLASSATTINFO* _ptr;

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

	public static unsafe implicit operator CLASSATTINFO*(ClassAttrPtr an)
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

	public unsafe ClassAttrPtr()
	{
		this._ptr = null;
		this._bFree = 1;
	}

	public unsafe ClassAttrPtr op_Assign(CLASSATTINFO* t)
	{
		this.Attach(t);
		return this;
	}

	public static unsafe CLASSATTINFO* op_MemberSelection(ClassAttrPtr an)
	{
		return an._ptr;
	}

	public unsafe CLASSATTINFO* Detach()
	{
		CLASSATTINFO* ptr = this._ptr;
		this._ptr = null;
		return ptr;
	}

	/// <summary>
	/// Goes through FreeNative, so the old pointer is deleted only while the free flag is non-zero
	/// and the pointer is not null; _ptr is cleared before the new pointer is stored.
	/// </summary>
	public unsafe void Attach(CLASSATTINFO* t)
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

	public void SetFreeFlag(int bfree)
	{
		this._bFree = bfree;
	}
}

namespace RalteTec.RasCommonObj
{
	public class MsClassInfo_Stru : IDisposable
	{
		private readonly ClassAttrPtr m_native;

		/// <summary>
		/// A record of its own, zeroed, freed on Dispose.
		/// </summary>
		public unsafe MsClassInfo_Stru()
		{
		    m_native = new ClassAttrPtr();
		    m_native.Attach((CLASSATTINFO*)Module1.@new((uint)sizeof(CLASSATTINFO)));
		}

		public unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr((CLASSATTINFO*)this.m_native);
			}
		}

		public unsafe sbyte ClsValue
		{
			get
			{
				// The stored byte is reinterpreted as sbyte, so 200 reads as -56; the setter casts
				// back, so the value round-trips.
				return ((CLASSATTINFO*)this.m_native != null) ? ((sbyte)(*(byte*)ClassAttrPtr.op_MemberSelection(this.m_native))) : ((sbyte)0);
			}
			set
			{
				if ((CLASSATTINFO*)this.m_native != null)
				{
					*(byte*)ClassAttrPtr.op_MemberSelection(this.m_native) = (byte)value;
				}
			}
		}

		public unsafe string ClsName
		{
			get
			{
				return ((CLASSATTINFO*)this.m_native != null) ? new string((sbyte*)((byte*)ClassAttrPtr.op_MemberSelection(this.m_native) + 1)) : null;
			}
			set
			{
				if ((CLASSATTINFO*)this.m_native != null)
				{
					// When the conversion returns null, the stored name is left unchanged.
					sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						int num = (int)Module1.strlen(ptr);
						// The 127-byte cap keeps text plus terminator in offsets 1–128, below R at
						// 129. For example, a 150-character name copies 127 bytes and writes the
						// zero at offset 128.
						if (num > 127)
						{
							num = 127;
						}
						sbyte* dest = (sbyte*)((byte*)ClassAttrPtr.op_MemberSelection(this.m_native) + 1);
						Module1.strncpy(dest, ptr, (uint)num);
						// Needed because strncpy copying exactly num bytes from a longer source
						// adds no terminator.
						dest[num] = 0;
						// Frees the temporary ANSI copy once it has been copied into the record.
						Module1.bvf((void*)ptr);
					}
				}
			}
		}

		/// <summary>
		/// R, G and B are single bytes at 129, 130 and 131, exposed as sbyte, so channel values
		/// above 127 read as negative.
		/// </summary>
		public unsafe sbyte R
		{
			get
			{
				return ((CLASSATTINFO*)this.m_native != null) ? ((sbyte)(*(byte*)((byte*)ClassAttrPtr.op_MemberSelection(this.m_native) + 129))) : ((sbyte)0);
			}
			set
			{
				if ((CLASSATTINFO*)this.m_native != null)
				{
					*(byte*)((byte*)ClassAttrPtr.op_MemberSelection(this.m_native) + 129) = (byte)value;
				}
			}
		}

		public unsafe sbyte G
		{
			get
			{
				return ((CLASSATTINFO*)this.m_native != null) ? ((sbyte)(*(byte*)((byte*)ClassAttrPtr.op_MemberSelection(this.m_native) + 130))) : ((sbyte)0);
			}
			set
			{
				if ((CLASSATTINFO*)this.m_native != null)
				{
					*(byte*)((byte*)ClassAttrPtr.op_MemberSelection(this.m_native) + 130) = (byte)value;
				}
			}
		}

		public unsafe sbyte B
		{
			get
			{
				return ((CLASSATTINFO*)this.m_native != null) ? ((sbyte)(*(byte*)((byte*)ClassAttrPtr.op_MemberSelection(this.m_native) + 131))) : ((sbyte)0);
			}
			set
			{
				if ((CLASSATTINFO*)this.m_native != null)
				{
					*(byte*)((byte*)ClassAttrPtr.op_MemberSelection(this.m_native) + 131) = (byte)value;
				}
			}
		}

		/// <summary>
		/// Begins at offset 132 and is set with the same 127-byte cap and terminator as ClsName.
		/// </summary>
		public unsafe string Description
		{
			get
			{
				return ((CLASSATTINFO*)this.m_native != null) ? new string((sbyte*)((byte*)ClassAttrPtr.op_MemberSelection(this.m_native) + 132)) : null;
			}
			set
			{
				if ((CLASSATTINFO*)this.m_native != null)
				{
					sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
					if (ptr != null)
					{
						int num = (int)Module1.strlen(ptr);
						if (num > 127)
						{
							num = 127;
						}
						sbyte* dest = (sbyte*)((byte*)ClassAttrPtr.op_MemberSelection(this.m_native) + 132);
						Module1.strncpy(dest, ptr, (uint)num);
						dest[num] = 0;
						Module1.bvf((void*)ptr);
					}
				}
			}
		}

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
