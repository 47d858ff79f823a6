/*
 * Exposes a native CRelRule record as an IRule. Origin and destination subtypes and min and max
 * cardinalities are six ints at byte offsets 8 to 28, and HelpString is a null-terminated string
 * from offset 32. A RelRuleNative created in the constructor owns the record and deletes it on
 * Dispose. Every accessor first checks for a record; without one, getters return 0 or an empty
 * string and setters write nothing.
 */
using RalteTec.GeoObjects;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
	public class RelRule : IRule, IDisposable
	{
		private readonly RelRuleNative m_native;

		public virtual unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr((void*)(CRelRule*)this.m_native);
			}
		}

		public virtual RuleType Type
		{
			get
			{
				return RuleType.Rel;
			}
		}

		public virtual unsafe string HelpString
		{
			get
			{
				if ((CRelRule*)this.m_native == null)
				{
					return string.Empty;
				}
				// Reads from offset 32 up to the first zero byte, so a string cut short on write
				// reads back shorter.
				return new string((sbyte*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 32));
			}
			set
			{
				if ((CRelRule*)this.m_native == null || value == null)
				{
					return;
				}
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
				if (ptr == null)
				{
					return;
				}
				// For a 3-character string, Math.Min(4, sizeof(CRelRule) - 32) bytes are passed as
				// the limit to lstrcpynA.
				Module1.lstrcpynA((sbyte*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 32), ptr, Math.Min((int)Module1.strlen(ptr) + 1, sizeof(CRelRule) - 32));
				// The converted buffer is handed to Module1.dyb only after the copy, since
				// lstrcpynA reads from it.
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

		public unsafe int OrigSubType
		{
			get
			{
				if ((CRelRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 8);
			}
			// Every int setter here rejects negatives, so -1 is ignored even though E2NRule
			// cardinality setters accept it.
			set
			{
				if ((CRelRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 8) = value;
			}
		}

		public unsafe int DestSubType
		{
			get
			{
				if ((CRelRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 20);
			}
			set
			{
				if ((CRelRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 20) = value;
			}
		}

		public unsafe int OrigMinCard
		{
			get
			{
				if ((CRelRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 12);
			}
			set
			{
				// Min and max are written independently: setting OrigMinCard to 5 while
				// OrigMaxCard holds 2 stores both.
				if ((CRelRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 12) = value;
			}
		}

		public unsafe int OrigMaxCard
		{
			get
			{
				if ((CRelRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 16);
			}
			set
			{
				if ((CRelRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 16) = value;
			}
		}

		public unsafe int DestMinCard
		{
			get
			{
				if ((CRelRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 24);
			}
			set
			{
				if ((CRelRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 24) = value;
			}
		}

		public unsafe int DestMaxCard
		{
			get
			{
				if ((CRelRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 28);
			}
			set
			{
				if ((CRelRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)RelRuleNative.op_MemberSelection(this.m_native) + 28) = value;
			}
		}

		public void ReleaseResources()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
		{
			// try/finally frees the record through RelRuleNative even when ReleaseResources
			// throws; with false, nothing is released.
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
        /// A new RelRule with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe RelRule()
        {
            this.m_native = new RelRuleNative();
            // op_Assign attaches the new record, tying its lifetime to this object's Dispose.
            this.m_native.op_Assign(Module1.gdb_New<CRelRule>());
        }
	}
}
