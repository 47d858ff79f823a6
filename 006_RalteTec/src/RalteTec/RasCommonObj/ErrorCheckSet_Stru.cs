/*
 * Maps a native tagErrorCheckSetStrcT record, allocated in the constructor and owned by an
 * ErrorCheckSetPointer, onto typed properties. FieldNo is a short at byte 0 and CheckError a
 * double at 8. Six single-byte sbyte flags follow at 16 to 21. Handle passes the record's address
 * to native code. Dispose runs the empty ReleaseErrorCheckSet hook before freeing the record,
 * after which the pointer reads null and each accessor takes its no-record path.
 */
using System;
using System.Runtime.InteropServices;
namespace RalteTec.RasCommonObj
{
	public class ErrorCheckSet_Stru:IDisposable
	{
		private readonly ErrorCheckSetPointer m_native;

		/// <summary>
		/// A record of its own, zeroed, freed on Dispose.
		/// </summary>
		public unsafe ErrorCheckSet_Stru()
		{
		    m_native = new ErrorCheckSetPointer();
		    m_native.Attach((tagErrorCheckSetStrcT*)Module1.@new((uint)sizeof(tagErrorCheckSetStrcT)));
		}
		/// <summary>
		/// The address stays valid only until Dispose; afterwards this returns IntPtr.Zero.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					IntPtr ptrStrc = new IntPtr(ErrorCheckSetPointer.op_MemberSelection(m_native));
					return ptrStrc;
				}
			}
		}
		/// <summary>
		/// Only bytes 0 and 1 are written; bytes 2 to 7 are left as allocated and no property here
		/// reaches them.
		/// </summary>
		public short FieldNo
		{
			set
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(short*)t = value;
				}
			}
			get
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(short*)t;
				}
			}
		}
		/// <summary>
		/// CheckError at 8 puts the double on an eight-byte boundary after the short.
		/// </summary>
		public double CheckError
		{
			set
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(double*)((byte*)t + 8) = value;
				}
			}
			get
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(double*)((byte*)t + 8);
				}
			}
		}

		/// <summary>
		/// Each flag property touches exactly one byte, so setting one leaves its neighbours at 17
		/// to 21 untouched.
		/// </summary>
		public sbyte OwnerInterCheck
		{
			set
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(sbyte*)((byte*)t + 16)=value;
				}
			}
			get
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					// The byte is read as signed, so a stored 0xFF reads back as -1.
					return *(sbyte*)((byte*)t + 16);
				}
			}
		}

		public sbyte  ClosedCheck
		{
			set
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(sbyte*)((byte*)t + 17)=value;
				}
			}
			get
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(sbyte*)((byte*)t + 17);
				}
			}
		}

		public sbyte  InterCheck
		{
			set
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(sbyte*)((byte*)t + 18)=value;
				}
			}
			get
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(sbyte*)((byte*)t + 18);
				}
			}
		}

		public sbyte JumpValueCheck
		{
			set
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(sbyte*)((byte*)t + 19) = value;
				}
			}
			get
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(sbyte*)((byte*)t + 19);
				}
			}
		}

		public sbyte ErrorValueCheck
		{
			set
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(sbyte*)((byte*)t + 20) = value;
				}
			}
			get
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(sbyte*)((byte*)t + 20);
				}
			}
		}

		/// <summary>
		/// SaveCheckResult at 21 is the last byte these accessors use.
		/// </summary>
		public sbyte   SaveCheckResult
		{
			set
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(sbyte*)((byte*)t + 21) = value;
				}
			}
			get
			{
				unsafe
				{
					tagErrorCheckSetStrcT* t = ErrorCheckSetPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(sbyte*)((byte*)t + 21);
				}
			}
		}

		/// <summary>
		/// Empty hook; Dispose calls it before freeing the record.
		/// </summary>
		public void ReleaseErrorCheckSet()
		{
		}
		/// <summary>
		/// Does nothing when disposing is false. Otherwise the finally frees the record even if the
		/// hook throws, and a second Dispose finds null and frees nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseErrorCheckSet();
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
