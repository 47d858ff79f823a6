/*
 * Wraps a native tagClassStatisticStrcT record, allocated with Module1.@new in the constructor and
 * owned by a ClassStatisticHandle, behind typed properties. Two ints fill the first eight bytes:
 * ClassValue at 0 and PntNum at 4. Seven doubles follow in eight-byte steps, from Area at 8 to Std
 * at 56. Handle lends the address to native calls. Dispose runs the empty ReleaseStatistics hook
 * and then disposes the handle, which deletes the record.
 */
using System;
using System.Runtime.InteropServices;
namespace RalteTec.RasCommonObj
{
	public class ClassSta_Stru:IDisposable
	{
		/// <summary>
		/// Holds the record the constructor attaches; every accessor below still tolerates a null
		/// pointer.
		/// </summary>
		private readonly ClassStatisticHandle m_native;

		/// <summary>
		/// A record of its own, zeroed, freed on Dispose.
		/// </summary>
		public unsafe ClassSta_Stru()
		{
		    m_native = new ClassStatisticHandle();
		    // The cast only retypes the block; the handle starts empty, so Attach stores this as
		    // its first record.
		    m_native.Attach((tagClassStatisticStrcT*)Module1.@new((uint)sizeof(tagClassStatisticStrcT)));
		}
		/// <summary>
		/// Returns IntPtr.Zero only when the handle holds no record; ownership stays with the
		/// handle.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					IntPtr ptrStrc = new IntPtr(ClassStatisticHandle.op_MemberSelection(m_native));
					return ptrStrc;
				}
			}
		}

		public int ClassValue
		{
			set
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					// Each accessor rereads the pointer and checks it, so a write with no record
					// attached is dropped.
					if (t == null)
						return;
					*(int*)t = value;
				}
			}
			get
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(int*)t;
				}
			}
		}

		public int PntNum
		{
			set
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(int*)((byte*)t + 4) = value;
				}
			}
			get
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					// PntNum is at 4 because ClassValue takes bytes 0 to 3.
					return *(int*)((byte*)t + 4);
				}
			}
		}

		/// <summary>
		/// Area at 8 is the first double, right after the two 4-byte ints.
		/// </summary>
		public double Area
		{
			set
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 8) = value;
				}
			}
			get
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					// Gives 0 with no record attached, the same as a stored zero area.
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 8);
				}
			}
		}

		public double Mean
		{
			set
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 16) = value;
				}
			}
			get
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 16);
				}
			}
		}

		public double Min
		{
			set
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 24) = value;
				}
			}
			get
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 24);
				}
			}
		}

		public double Max
		{
			set
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 32) = value;
				}
			}
			get
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 32);
				}
			}
		}

		/// <summary>
		/// Range is stored at 40 as given; it is not computed from Min and Max here.
		/// </summary>
		public double Range
		{
			set
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 40) = value;
				}
			}
			get
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 40);
				}
			}
		}

		public double Sum
		{
			set
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 48) = value;
				}
			}
			get
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 48);
				}
			}
		}

		/// <summary>
		/// Std at 56 is the last field reached here, covering bytes 56 to 63.
		/// </summary>
		public double Std
		{
			set
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 56) = value;
				}
			}
			get
			{
				unsafe
				{
					tagClassStatisticStrcT* t = ClassStatisticHandle.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 56);
				}
			}
		}

		/// <summary>
		/// Empty; Dispose calls it first, inside a try, so the handle is disposed whether or not it
		/// throws.
		/// </summary>
		public void ReleaseStatistics()
		{
		}
		/// <summary>
		/// Only the disposing path does any work; called with false it leaves the record allocated.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseStatistics();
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
