/*
 * Exposes a native tagCalVolumeStrcT record, allocated in the constructor and owned by a
 * CalVolumePointer, as managed properties. Each property reads or writes a double at a fixed byte
 * offset, eight bytes apart, from CalHeight at 0 to FillVolume at 72. Handle passes the raw
 * address to native code. Dispose calls the empty ReleaseCalVolume hook and then frees the record.
 * After that the pointer is null, so Handle yields IntPtr.Zero, setters do nothing and getters
 * return 0.
 */
using System;
using System.Runtime.InteropServices;
namespace RalteTec.RasCommonObj
{
	public class CalVolume_Stru:IDisposable
	{
		/// <summary>
		/// Every accessor asks this wrapper for the address on each call rather than caching it, so
		/// they all see the null left by Dispose.
		/// </summary>
		private readonly CalVolumePointer m_native;

		/// <summary>
		/// A record of its own, zeroed, freed on Dispose.
		/// </summary>
		public unsafe CalVolume_Stru()
		{
		    m_native = new CalVolumePointer();
		    // Attach takes ownership of the fresh block, so CalVolumePointer's Dispose frees it.
		    m_native.Attach((tagCalVolumeStrcT*)Module1.@new((uint)sizeof(tagCalVolumeStrcT)));
		}
		/// <summary>
		/// Lends the raw address without transferring ownership; native code must not keep it past
		/// Dispose.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					IntPtr ptrStrc = new IntPtr(CalVolumePointer.op_MemberSelection(m_native));
					return ptrStrc;
				}
			}
		}
		public double CalDensity
		{
			set
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					// The null guard turns writes after Dispose into silent no-ops instead of
					// dereferencing null.
					if (t == null)
						return;
					*(double*)((byte*)t + 8) = value;
				}
			}
			get
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					// Returns 0 when no record is held, which cannot be told apart from a stored
					// 0.0.
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 8);
				}
			}
		}

		/// <summary>
		/// CalHeight sits at offset 0, ahead of CalDensity at 8, so the declaration order here does
		/// not follow the layout.
		/// </summary>
		public double CalHeight
		{
			set
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)t = value;
				}
			}
			get
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)t;
				}
			}
		}

		public double HorzDrugArea
		{
			set
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 16) = value;
				}
			}
			get
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 16);
				}
			}
		}

		public double HorzFillArea
		{
			set
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 24) = value;
				}
			}
			get
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 24);
				}
			}
		}

		public double HorzPlaneArea
		{
			set
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 32) = value;
				}
			}
			get
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 32);
				}
			}
		}

		public double HorzInvaArea
		{
			set
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 40) = value;
				}
			}
			get
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 40);
				}
			}
		}

		public double TerrDrugArea
		{
			set
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 48) = value;
				}
			}
			get
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 48);
				}
			}
		}

		public double TerrFillArea
		{
			set
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 56) = value;
				}
			}
			get
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 56);
				}
			}
		}

		public double DrugVolume
		{
			set
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 64) = value;
				}
			}
			get
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 64);
				}
			}
		}

		/// <summary>
		/// FillVolume at 72 is the last double these accessors use, ending at byte 80.
		/// </summary>
		public double FillVolume
		{
			set
			{
				unsafe
				{
					tagCalVolumeStrcT* t= CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 72) = value;
				}
			}
			get
			{
				unsafe
				{
					tagCalVolumeStrcT* t = CalVolumePointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 72);
				}
			}
		}

		/// <summary>
		/// Empty hook that Dispose runs before the record is freed.
		/// </summary>
		public void ReleaseCalVolume()
		{
		}
		/// <summary>
		/// With disposing false nothing happens here; the finally frees the record even if
		/// ReleaseCalVolume throws.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseCalVolume();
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
