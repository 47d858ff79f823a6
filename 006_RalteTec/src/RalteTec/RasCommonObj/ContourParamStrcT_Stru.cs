/*
 * Exposes a native contour-parameter record as properties that read and write fixed byte offsets
 * through a raw pointer. A wrapper either allocates and owns its record, filled by
 * ResetContourParam, or borrows one from a handle. Only an owned record is released, by
 * ReleaseNative through Dispose. Every accessor checks the pointer first, so after release getters
 * return zero, false or null and setters do nothing. The pointer fields inside the record are read
 * and written as 32-bit ints, and each read wraps the address in a new object.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.RasCommonObj
{
	public class ContourParamStrcT_Stru : IDisposable
	{
		private unsafe tagContourParamStrcT* m_native;

		/// <summary>
		/// True only for a record this instance allocated; ReleaseNative tests it so a borrowed
		/// record is never freed here.
		/// </summary>
		private bool m_new;

		/// <summary>
		/// A record of its own, set to the native defaults; Dispose frees it.
		/// </summary>
		public unsafe ContourParamStrcT_Stru()
		{
			this.m_native = Module1.ResetContourParam((tagContourParamStrcT*)Module1.@new((uint)sizeof(tagContourParamStrcT)));
			this.m_new = true;
		}

		/// <summary>
		/// Borrows the record behind handle: m_new stays false, so Dispose leaves the memory to
		/// whoever supplied it.
		/// </summary>
		public unsafe ContourParamStrcT_Stru(IntPtr handle)
		{
			this.m_native = (tagContourParamStrcT*)handle.ToPointer();
			this.m_new = false;
		}

		/// <summary>
		/// Frees first the buffer whose address is stored as an int at offset 0 (through bvf,
		/// skipped when zero), then the record itself. Clearing m_native makes a second call do
		/// nothing and sends every accessor to its null case.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (this.m_new && this.m_native != null)
			{
				if (*(int*)this.m_native != 0)
				{
					Module1.bvf((void*)*(int*)this.m_native);
				}
				Module1.delete(this.m_native);
				this.m_native = null;
			}
		}

		public unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr(this.m_native);
			}
		}

		/// <summary>
		/// The count at offset 4 is treated as the highest index, not the length. For example,
		/// VelNum = 2 gives three wrappers at base, base + 104 and base + 208. A count of -1 yields
		/// an empty array, and a count below -1 makes the array allocation throw.
		/// </summary>
		public unsafe ZVelStrcT_Stru[] GetZVelBuf()
		{
			ZVelStrcT_Stru[] array = null;
			ZVelStrcT_Stru[] result;
			if (this.m_native == null)
			{
				result = null;
			}
			else
			{
				array = new ZVelStrcT_Stru[(int)(*(short*)((byte*)this.m_native + 4) + 1)];
				if (null != array)
				{
					int num = 0;
					while (num <= (int)(*(short*)((byte*)this.m_native + 4)))
					{
						// The buffer address is taken from offset 0 as a 32-bit int, and the
						// records are read as laid out 104 bytes apart.
						IntPtr handle = new IntPtr(*(int*)this.m_native + num * 104);
						array[num] = new ZVelStrcT_Stru(handle);
						num++;
					}
				}
				result = array;
			}
			return result;
		}

		/// <summary>
		/// Read-only here; GetZVelBuf reads the same short at offset 4, so this value plus one is
		/// the number of Z-velocity records returned.
		/// </summary>
		public unsafe short VelNum
		{
			get
			{
				return (this.m_native != null) ? ((short)(*(short*)((byte*)this.m_native + 4))) : ((short)0);
			}
		}

		public unsafe double FrmWidth
		{
			get
			{
				return (this.m_native != null) ? (*(double*)((byte*)this.m_native + 8)) : 0.0;
			}
			set
			{
				if (this.m_native != null)
				{
					*(double*)((byte*)this.m_native + 8) = value;
				}
			}
		}

		public unsafe double FrmHeight
		{
			get
			{
				return (this.m_native != null) ? (*(double*)((byte*)this.m_native + 16)) : 0.0;
			}
			set
			{
				if (this.m_native != null)
				{
					*(double*)((byte*)this.m_native + 16) = value;
				}
			}
		}

		/// <summary>
		/// Stored as a 4-byte int at offset 24, unlike the one-byte flags at 35–39. Any non-zero
		/// value reads as true, and the setter writes exactly 1 or 0.
		/// </summary>
		public unsafe bool IsSaveEdge
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_native != null && *(int*)((byte*)this.m_native + 24) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.m_native != null)
				{
					*(int*)((byte*)this.m_native + 24) = (value ? 1 : 0);
				}
			}
		}

		public unsafe bool IsSaveFrame
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_native != null && *(int*)((byte*)this.m_native + 28) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.m_native != null)
				{
					*(int*)((byte*)this.m_native + 28) = (value ? 1 : 0);
				}
			}
		}

		public unsafe short SmoothGrade
		{
			get
			{
				return (this.m_native != null) ? ((short)(*(short*)((byte*)this.m_native + 32))) : ((short)0);
			}
			set
			{
				if (this.m_native != null)
				{
					*(short*)((byte*)this.m_native + 32) = value;
				}
			}
		}

		public unsafe sbyte Colscl
		{
			get
			{
				return (this.m_native != null) ? (*(sbyte*)((byte*)this.m_native + 34)) : ((sbyte)0);
			}
			set
			{
				if (this.m_native != null)
				{
					*(sbyte*)((byte*)this.m_native + 34) = value;
				}
			}
		}

		/// <summary>
		/// A single byte at offset 35; the getter's &gt; 0 test on an unsigned byte is the same as
		/// the != 0 used by the other byte flags.
		/// </summary>
		public unsafe bool bCpsProc
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_native != null && *(byte*)((byte*)this.m_native + 35) > 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.m_native != null)
				{
					*(sbyte*)((byte*)this.m_native + 35) = (sbyte)(value ? 1 : 0);
				}
			}
		}

		public unsafe bool bMakeReg
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_native != null && *(byte*)((byte*)this.m_native + 36) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.m_native != null)
				{
					*(sbyte*)((byte*)this.m_native + 36) = (sbyte)(value ? 1 : 0);
				}
			}
		}

		public unsafe bool bMapNote
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_native != null && *(byte*)((byte*)this.m_native + 37) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.m_native != null)
				{
					*(sbyte*)((byte*)this.m_native + 37) = (sbyte)(value ? 1 : 0);
				}
			}
		}

		/// <summary>
		/// Offsets do not follow declaration order: this short sits at 40, after bShowSlin and
		/// bXyScalOut at 38 and 39, and nNotDir follows at 42.
		/// </summary>
		public unsafe short nMapWay
		{
			get
			{
				return (this.m_native != null) ? ((short)(*(short*)((byte*)this.m_native + 40))) : ((short)0);
			}
			set
			{
				if (this.m_native != null)
				{
					*(short*)((byte*)this.m_native + 40) = value;
				}
			}
		}

		public unsafe bool bShowSlin
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_native != null && *(byte*)((byte*)this.m_native + 38) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.m_native != null)
				{
					*(sbyte*)((byte*)this.m_native + 38) = (sbyte)(value ? 1 : 0);
				}
			}
		}

		public unsafe bool bXyScalOut
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_native != null && *(byte*)((byte*)this.m_native + 39) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (this.m_native != null)
				{
					*(sbyte*)((byte*)this.m_native + 39) = (sbyte)(value ? 1 : 0);
				}
			}
		}

		public unsafe short nNotDir
		{
			get
			{
				return (this.m_native != null) ? ((short)(*(short*)((byte*)this.m_native + 42))) : ((short)0);
			}
			set
			{
				if (this.m_native != null)
				{
					*(short*)((byte*)this.m_native + 42) = value;
				}
			}
		}

		public unsafe int pTs
		{
			get
			{
				return (this.m_native != null) ? (*(int*)((byte*)this.m_native + 44)) : 0;
			}
			set
			{
				if (this.m_native != null)
				{
					*(int*)((byte*)this.m_native + 44) = value;
				}
			}
		}

		/// <summary>
		/// Each get builds a new wrapper from the int at offset 48, even when it is zero. The
		/// setter stores value.Handle cut to 32 bits, and a null value throws before anything is
		/// written.
		/// </summary>
		public unsafe ContourNoteParam_Stru pContourNoteParam
		{
			get
			{
				if (this.m_native != null)
				{
					IntPtr handle = new IntPtr(*(int*)((byte*)this.m_native + 48));
					return new ContourNoteParam_Stru(handle);
				}
				return null;
			}
			set
			{
				if (this.m_native != null)
				{
					IntPtr intPtr = value.Handle;
					*(int*)((byte*)this.m_native + 48) = (int)intPtr.ToPointer();
				}
			}
		}

		/// <summary>
		/// Same pattern as pContourNoteParam, using the int at offset 52.
		/// </summary>
		public unsafe SlopLinParam_Stru pSlopLinParm
		{
			get
			{
				if (this.m_native != null)
				{
					IntPtr handle = new IntPtr(*(int*)((byte*)this.m_native + 52));
					return new SlopLinParam_Stru(handle);
				}
				return null;
			}
			set
			{
				if (this.m_native != null)
				{
					IntPtr intPtr = value.Handle;
					*(int*)((byte*)this.m_native + 52) = (int)intPtr.ToPointer();
				}
			}
		}

		/// <summary>
		/// Releases only when disposing is true, which the public Dispose passes.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseNative();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
