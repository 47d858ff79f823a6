/*
 * Maps the fields of one native PATTERN_INFOstruct record onto properties that read and write
 * fixed byte offsets through a PatternPointer, and converts the 38-byte record to and from byte
 * arrays. An instance either owns a record it allocated or borrows one passed as an IntPtr. With
 * no record, getters return zero or false, except Transparency, which returns -1. In that case
 * setters are ignored, Clone and Save return null, and Load returns false. Dispose hands release
 * of the record to the PatternPointer.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Info
{
	public class RegInfo : GeomInfo, IDisposable
	{
		private readonly PatternPointer m_native;

		/// <summary>
		/// Creates a new zeroed native record that this object owns and frees on dispose.
		/// </summary>
		public unsafe RegInfo()
		{
			m_native = new PatternPointer();
			m_native.op_Assign((PATTERN_INFOstruct*)Module1.@new((uint)sizeof(PATTERN_INFOstruct)));
		}

		/// <summary>
		/// Wraps an existing native record without taking ownership: the caller keeps it alive and
		/// frees it.
		/// </summary>
		public unsafe RegInfo(IntPtr handle)
		{
			m_native = new PatternPointer();
			// Attaching happens before the free flag is cleared, the same order PntInfo3D and
			// SurfaceInfo use for borrowed records.
			m_native.op_Assign((PATTERN_INFOstruct*)handle.ToPointer());
			m_native.SetFreeFlag(false);
		}

		/// <summary>
		/// Returns a new object that owns a copy of the native record, or null when there is no record.
		/// </summary>
		public virtual unsafe GeomInfo Clone()
		{
			if ((PATTERN_INFOstruct*)m_native == null)
			{
				return null;
			}
			// The clone allocates its own record and copies sizeof(PATTERN_INFOstruct) bytes into
			// it, so later edits to either object stay separate.
			RegInfo info = new RegInfo();
			Module1.memcpy((PATTERN_INFOstruct*)info.m_native, (PATTERN_INFOstruct*)m_native, (uint)sizeof(PATTERN_INFOstruct));
			return info;
		}

		public unsafe IntPtr Handle
		{
			get
			{
				IntPtr result = new IntPtr((void*)m_native);
				return result;
			}
		}

		public virtual GeomType Type
		{
			get
			{
				GeomType result = GeomType.Reg;
				return result;
			}
		}

		public virtual unsafe int LibID
		{
			get
			{
				int result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					// LibID is the short at offset 0, the same position as in the point and
					// surface records; values outside the short range wrap when set.
					result = *(short*)PatternPointer.op_MemberSelection(m_native);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(short*)PatternPointer.op_MemberSelection(m_native) = (short)value;
				}
			}
		}

		/// <summary>
		/// Regions ignore overprint: the getter is constantly false and the setter stores nothing.
		/// </summary>
		public virtual bool Ovprnt
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
			}
		}

		public virtual unsafe sbyte Transparency
		{
			get
			{
				sbyte result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					result = *(sbyte*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 6);
				}
				else
				{
					// Unlike the other getters, the fallback here is -1 rather than 0, so a stored
					// value of -1 looks the same as a missing record.
					result = unchecked((sbyte)(-1));
				}
				sbyte result2 = result;
				return result2;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(sbyte*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 6) = value;
				}
			}
		}

		public virtual unsafe byte[] Save()
		{
			sbyte* ptr;
			int num;
			byte[] array = null;
			byte[] result;
			if ((PATTERN_INFOstruct*)m_native == null)
			{
				result = null;
			}
			else
			{
				array = null;
				try
				{
					// 38 bytes covers every mapped field, ending with the flag byte at 37; a
					// failed allocation or any exception returns null.
					num = 38;
					ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);
					if (ptr != null)
					{
						Module1.memcpy(ptr, (void*)(PATTERN_INFOstruct*)m_native, (uint)num);
						array = new byte[num];
						IntPtr source = new IntPtr((void*)ptr);
						Marshal.Copy(source, array, 0, num);
						Module1.FreeUnmanagedBuffer(ptr);
						ptr = null;
					}
				}
				catch (Exception)
				{
				}
				result = array;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Load(byte[] buff)
		{
			sbyte* ptr;
			bool result;
			if ((PATTERN_INFOstruct*)m_native == null || buff == null)
			{
				result = false;
			}
			else
			{
				try
				{
					int length = buff.Length;
					// Arrays under 38 bytes are rejected with false; extra trailing bytes are
					// copied into the staging buffer but never reach the record.
					if (length < 38)
					{
						result = false;
					}
					else
					{
						// The whole input array is staged in unmanaged memory before the first 38
						// bytes are copied into the record.
						ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)length);
						if (ptr == null)
						{
							result = false;
						}
						else
						{
							IntPtr destination = new IntPtr((void*)ptr);
							Marshal.Copy(buff, 0, destination, length);
							Module1.memcpy((void*)(PATTERN_INFOstruct*)m_native, ptr, 38u);
							Module1.FreeUnmanagedBuffer(ptr);
							ptr = null;
							result = true;
						}
					}
				}
				catch (Exception)
				{
					result = false;
				}
			}
			return result;
		}

		public unsafe int FillMode
		{
			get
			{
				int result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					// FillMode is a short at 7, right after the one-byte Transparency at 6; the
					// setter truncates, so 70000 is stored as 4464.
					result = *(short*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 7);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(short*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 7) = (short)value;
				}
			}
		}

		public unsafe int PatID
		{
			get
			{
				int result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					// PatID sits at offset 2, immediately after the 2-byte LibID, with no
					// alignment padding.
					result = *(int*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 2);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(int*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 2) = value;
				}
			}
		}

		public unsafe int FillClr
		{
			get
			{
				int result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					// From offset 9 on, each field takes 4 bytes: FillClr at 9, EndClr 13,
					// PatHeight 17, PatWidth 21, Angle 25, PatClr 29 and OutPenW 33, which leaves
					// byte 37 for FullPatFlg.
					result = *(int*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 9);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(int*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 9) = value;
				}
			}
		}

		public unsafe int EndClr
		{
			get
			{
				int result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					result = *(int*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 13);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(int*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 13) = value;
				}
			}
		}

		public unsafe float PatHeight
		{
			get
			{
				float result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					result = *(float*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 17);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(float*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 17) = value;
				}
			}
		}

		public unsafe float PatWidth
		{
			get
			{
				float result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					result = *(float*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 21);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(float*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 21) = value;
				}
			}
		}

		public unsafe float Angle
		{
			get
			{
				float result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					result = *(float*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 25);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(float*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 25) = value;
				}
			}
		}

		public unsafe int PatClr
		{
			get
			{
				int result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					result = *(int*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 29);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(int*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 29) = value;
				}
			}
		}

		public unsafe float OutPenW
		{
			get
			{
				float result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					result = *(float*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 33);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					*(float*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 33) = value;
				}
			}
		}

		public unsafe bool FullPatFlg
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					bool result2;
					int num = 0;
					// The byte is read as signed, so only 1 to 127 count as true; 0x80 to 0xFF
					// read as -128 to -1 and give false.
					num = *(sbyte*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 37);
					if (num > 0)
					{
						result2 = true;
					}
					else
					{
						result2 = false;
					}
					result = result2;
				}
				else
				{
					result = false;
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Stores only 1 for true and 0 for false, so the getter's signed test always
				// agrees with what this setter wrote.
				bool flag = true;
				if ((PATTERN_INFOstruct*)m_native != null)
				{
					if (value == flag)
					{
						*(sbyte*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 37) = 1;
					}
					else
					{
						*(sbyte*)((IntPtr)PatternPointer.op_MemberSelection(m_native) + 37) = 0;
					}
				}
			}
		}

		public void ReleasePatternManaged()
		{
		}

		/// <summary>
		/// Nothing happens when called with false; the empty ReleasePatternManaged runs first, and
		/// the finally block disposes the PatternPointer even if it throws.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			if (bDisposing)
			{
				try
				{
					ReleasePatternManaged();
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
	}
}
