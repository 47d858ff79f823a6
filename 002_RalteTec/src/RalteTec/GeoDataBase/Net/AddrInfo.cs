/*
 * Wraps one 176-byte native GCD_MATCHADDRINFOStru address-match record, owned through AddrInfoPtr,
 * and maps its fields to properties by byte offset. The layout is a table id int at 0, a 64-bit
 * reference id at 8, X and Y doubles at 16 and 24, a 128-byte address string at 32, a length
 * percentage double at 160, a float score at 168 and a one-byte match state at 172. Load and Save
 * copy the full 176 bytes to and from a byte array, and Dispose frees the record.
 */
using RalteTec.GeoObjects.Geometry;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.Net
{
	public class AddrInfo : IDisposable
	{
		private readonly AddrInfoPtr m_native;

		/// <summary>
		/// Creates a new zeroed 176-byte record, owned by this object and freed on dispose.
		/// </summary>
		public unsafe AddrInfo()
		{
			this.m_native = new AddrInfoPtr();
			this.m_native.op_Assign((GCD_MATCHADDRINFOStru*)Module1.@new((uint)sizeof(GCD_MATCHADDRINFOStru)));
		}

		public unsafe IntPtr Handle
		{
			get
			{
				IntPtr result = new IntPtr((void*)(GCD_MATCHADDRINFOStru*)this.m_native);
				return result;
			}
		}

		public unsafe int TblID
		{
			get
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)AddrInfoPtr.op_MemberSelection(this.m_native);
			}
			set
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return;
				}
				*(int*)AddrInfoPtr.op_MemberSelection(this.m_native) = value;
			}
		}

		public unsafe int RefAddrID
		{
			get
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return 0;
				}
				// The 64-bit value is narrowed to int and keeps its low 32 bits, so a stored
				// 4294967297 reads as 1. The setter sign-extends, so -1 writes back as -1.
				return (int)(*(long*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 8uL));
			}
			set
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return;
				}
				*(long*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 8uL) = (long)value;
			}
		}

		/// <summary>
		/// Returns a new Dot built from the stored X and Y, or null when the record is gone.
		/// Changing that Dot does not write back; use SetPos for that.
		/// </summary>
		public unsafe Dot GetPos()
		{
			if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
			{
				return null;
			}
			Dot dot = new Dot(*(double*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 16uL), *(double*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 24uL));
			return dot;
		}

		public unsafe void SetPos(Dot newVal)
		{
			// A null Dot is ignored rather than clearing the position.
			if ((GCD_MATCHADDRINFOStru*)this.m_native == null || newVal == null)
			{
				return;
			}
			*(double*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 16uL) = newVal.X;
			*(double*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 24uL) = newVal.Y;
		}

		public unsafe string Addr
		{
			get
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return string.Empty;
				}
				string text = new string((sbyte*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 32uL));
				if (text == null)
				{
					return string.Empty;
				}
				return text;
			}
			set
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null || string.IsNullOrEmpty(value))
				{
					return;
				}
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
				if (ptr == null)
				{
					return;
				}
				// strncpy copies at most 128 bytes into offsets 32 to 159 and fills the rest of
				// the field with zeros when value is shorter. Null or empty values are ignored, so
				// Addr cannot be cleared here.
				Module1.strncpy((sbyte*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 32uL), ptr, 128u);
				Module1.dyb((void*)ptr);
			}
		}

		public unsafe double LengthPerc
		{
			get
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return 0.0;
				}
				return *(double*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 160uL);
			}
			set
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return;
				}
				*(double*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 160uL) = value;
			}
		}

		public unsafe double MScore
		{
			get
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return 0.0;
				}
				// The score is stored as a float, so a score set to 0.1 reads back as about
				// 0.100000001490116 because the setter narrows it.
				return (double)(*(float*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 168uL));
			}
			set
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return;
				}
				*(float*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 168uL) = (float)value;
			}
		}

		public unsafe MatchStateType MatchState
		{
			get
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return MatchStateType.UnMatched;
				}
				// Byte 1 means Matched and 2 means Tied. Byte 0 and any other byte read as
				// UnMatched.
				sbyte b = *(sbyte*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 172uL);
				if (b == 1)
				{
					return MatchStateType.Matched;
				}
				if (b == 2)
				{
					return MatchStateType.Tied;
				}
				return MatchStateType.UnMatched;
			}
			set
			{
				if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
				{
					return;
				}
				// Any enum value outside the three cases falls through and stores 0, the same as
				// UnMatched.
				switch (value)
				{
				case MatchStateType.UnMatched:
					*(sbyte*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 172uL) = 0;
					return;
				case MatchStateType.Matched:
					*(sbyte*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 172uL) = 1;
					return;
				case MatchStateType.Tied:
					*(sbyte*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 172uL) = 2;
					return;
				}
				*(sbyte*)((byte*)AddrInfoPtr.op_MemberSelection(this.m_native) + 172uL) = 0;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Load(byte[] b)
		{
			if ((GCD_MATCHADDRINFOStru*)this.m_native == null || b == null)
			{
				return false;
			}
			try
			{
				int num = b.Length;
				// Requires at least 176 bytes. Only the first 176 reach the record, and any
				// surplus is discarded.
				if (num < 176)
				{
					return false;
				}
				sbyte* ptr = (sbyte*)Module1.dxu((uint)num);
				if (ptr == null)
				{
					return false;
				}
				IntPtr destination = new IntPtr((void*)ptr);
				Marshal.Copy(b, 0, destination, num);
				Module1.memcpy((void*)(GCD_MATCHADDRINFOStru*)this.m_native, (void*)ptr, 176u);
				Module1.dyb((void*)ptr);
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Returns a new 176-byte copy of the record, or null when the record has been freed or the
		/// staging buffer cannot be allocated.
		/// </summary>
		public unsafe byte[] Save()
		{
			if ((GCD_MATCHADDRINFOStru*)this.m_native == null)
			{
				return null;
			}
			byte[] result = null;
			try
			{
				int num = 176;
				sbyte* ptr = (sbyte*)Module1.dxu((uint)num);
				if (ptr == null)
				{
					return null;
				}
				Module1.memcpy((void*)ptr, (void*)(GCD_MATCHADDRINFOStru*)this.m_native, (uint)num);
				result = new byte[num];
				IntPtr source = new IntPtr((void*)ptr);
				Marshal.Copy(source, result, 0, num);
				Module1.dyb((void*)ptr);
			}
			catch (Exception)
			{
			}
			return result;
		}

		public void ReleaseResources()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
			if (b)
			{
				try
				{
					this.ReleaseResources();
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
