/*
 * Wraps a native CE2eRule record as an IRule; the record is created in the constructor and owned
 * by an E2ERuleNative. Scalar properties read and write ints at byte offsets 8 to 20, and
 * HelpString starts at offset 24. Count, DefJunction, Append, Delete and Contain pass the record
 * to Module1 functions and return their results. Every member first checks that a record is held
 * and falls back to 0, false or an empty string.
 */
using RalteTec.GeoObjects;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
	public class E2ERule : IRule, IDisposable
	{
		private readonly E2ERuleNative m_native;

		public virtual unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr((void*)(CE2eRule*)this.m_native);
			}
		}

		public virtual RuleType Type
		{
			get
			{
				return RuleType.E2E;
			}
		}

		public virtual unsafe string HelpString
		{
			get
			{
				if ((CE2eRule*)this.m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((long)E2ERuleNative.op_MemberSelection(this.m_native) + 24));
			}
			set
			{
				if ((CE2eRule*)this.m_native == null || value == null)
				{
					return;
				}
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
				if (ptr == null)
				{
					return;
				}
				Module1.lstrcpynA((sbyte*)((long)E2ERuleNative.op_MemberSelection(this.m_native) + 24), ptr, Math.Min((int)Module1.strlen(ptr) + 1, sizeof(CE2eRule) - 24));
				Module1.dyb((void*)ptr);
			}
		}

		public virtual object Category
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		public unsafe int FromClsID
		{
			get
			{
				if ((CE2eRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2ERuleNative.op_MemberSelection(this.m_native) + 8);
			}
			// Negative class IDs are ignored, so setting -1 leaves the stored value unchanged; the
			// subtype setters below take any int.
			set
			{
				if ((CE2eRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)E2ERuleNative.op_MemberSelection(this.m_native) + 8) = value;
			}
		}

		public unsafe int ToClsID
		{
			get
			{
				if ((CE2eRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2ERuleNative.op_MemberSelection(this.m_native) + 16);
			}
			set
			{
				if ((CE2eRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)E2ERuleNative.op_MemberSelection(this.m_native) + 16) = value;
			}
		}

		public unsafe int FromSubType
		{
			get
			{
				if ((CE2eRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2ERuleNative.op_MemberSelection(this.m_native) + 12);
			}
			set
			{
				if ((CE2eRule*)this.m_native == null)
				{
					return;
				}
				*(int*)((long)E2ERuleNative.op_MemberSelection(this.m_native) + 12) = value;
			}
		}

		public unsafe int ToSubType
		{
			get
			{
				if ((CE2eRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2ERuleNative.op_MemberSelection(this.m_native) + 20);
			}
			set
			{
				if ((CE2eRule*)this.m_native == null)
				{
					return;
				}
				*(int*)((long)E2ERuleNative.op_MemberSelection(this.m_native) + 20) = value;
			}
		}

		public unsafe int Count
		{
			get
			{
				if ((CE2eRule*)this.m_native == null)
				{
					return 0;
				}
				// Count comes from Module1.fol on the record each time; no count is kept in
				// managed code.
				return Module1.fol(E2ERuleNative.op_MemberSelection(this.m_native));
			}
		}

		public unsafe int DefJunction
		{
			get
			{
				if ((CE2eRule*)this.m_native == null)
				{
					return 0;
				}
				return Module1.foi(E2ERuleNative.op_MemberSelection(this.m_native));
			}
			// Negative values are dropped before they reach Module1.foh.
			set
			{
				if ((CE2eRule*)this.m_native == null || value < 0)
				{
					return;
				}
				Module1.foh(E2ERuleNative.op_MemberSelection(this.m_native), value);
			}
		}

		public unsafe int Append(int clsID, int subType)
		{
			// A null record or a negative clsID returns 0 without calling Module1.fom.
			if ((CE2eRule*)this.m_native == null || clsID < 0)
			{
				return 0;
			}
			return Module1.fom(E2ERuleNative.op_MemberSelection(this.m_native), clsID, subType);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Delete(int index)
		{
			if ((CE2eRule*)this.m_native == null || index < 0)
			{
				return false;
			}
			// Any negative result from Module1.fok maps to false; for example, -1 gives false and
			// 0 gives true.
			if (Module1.fok(E2ERuleNative.op_MemberSelection(this.m_native), index) < 0)
			{
				return false;
			}
			return true;
		}

		public unsafe int Contain(int clsID, int subType)
		{
			// Same guard as Append: 0 is returned for a missing record or a negative clsID without
			// calling Module1.fog.
			if ((CE2eRule*)this.m_native == null || clsID < 0)
			{
				return 0;
			}
			return Module1.fog(E2ERuleNative.op_MemberSelection(this.m_native), clsID, subType);
		}

		public void ReleaseResources()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
		{
			// Disposing with true releases the native record through E2ERuleNative, whose release
			// goes through Module1.bwm; false releases nothing.
			if (flag)
			{
				try
				{
					this.ReleaseResources();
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

        /// <summary>
        /// A new E2ERule with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe E2ERule()
        {
            this.m_native = new E2ERuleNative();
            // op_Assign attaches the new record, so its release is tied to this object's Dispose.
            this.m_native.op_Assign(Module1.gdb_New<CE2eRule>());
        }
	}
}
