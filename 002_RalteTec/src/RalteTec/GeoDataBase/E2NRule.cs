/*
 * Presents a native CE2jRule record as an IRule. Its edge and node class IDs, subtypes and min and
 * max cardinalities are plain ints at byte offsets 8 to 36. They are followed by a one-byte
 * IsDefault flag at 40 and a null-terminated HelpString from 41. The constructor allocates the
 * record with gdb_New, and an E2NRuleNative owns it until Dispose. With no record, getters give 0,
 * false or an empty string and setters return without writing.
 */
using RalteTec.GeoObjects;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
	public class E2NRule : IRule, IDisposable
	{
		private readonly E2NRuleNative m_native;

		public virtual unsafe IntPtr Handle
		{
			get
			{
				// IntPtr.Zero when no record is held.
				return new IntPtr((void*)(CE2jRule*)this.m_native);
			}
		}

		public virtual RuleType Type
		{
			get
			{
				return RuleType.E2N;
			}
		}

		public virtual unsafe string HelpString
		{
			get
			{
				if ((CE2jRule*)this.m_native == null)
				{
					return string.Empty;
				}
				// HelpString begins one byte after the IsDefault flag, at offset 41, and its copy
				// limit is sizeof(CE2jRule) minus 41.
				return new string((sbyte*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 41));
			}
			set
			{
				if ((CE2jRule*)this.m_native == null || value == null)
				{
					return;
				}
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
				if (ptr == null)
				{
					return;
				}
				// For "ab", strlen is 2, so up to 3 bytes are copied, capped by the space after
				// offset 41.
				Module1.lstrcpynA((sbyte*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 41), ptr, Math.Min((int)Module1.strlen(ptr) + 1, sizeof(CE2jRule) - 41));
				Module1.dyb((void*)ptr);
			}
		}

		public virtual object Category
		{
			get
			{
				// Category is fixed at an empty string, and its setter discards the value.
				return string.Empty;
			}
			set
			{
			}
		}

		public unsafe int EdgeClsID
		{
			get
			{
				if ((CE2jRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 8);
			}
			// Class ID and subtype setters drop negative values.
			set
			{
				if ((CE2jRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 8) = value;
			}
		}

		public unsafe int NodeClsID
		{
			get
			{
				if ((CE2jRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 24);
			}
			set
			{
				if ((CE2jRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 24) = value;
			}
		}

		public unsafe int EdgeSubType
		{
			get
			{
				if ((CE2jRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 12);
			}
			set
			{
				if ((CE2jRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 12) = value;
			}
		}

		public unsafe int NodeSubType
		{
			get
			{
				if ((CE2jRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 28);
			}
			set
			{
				if ((CE2jRule*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 28) = value;
			}
		}

		public unsafe int EdgeMinCard
		{
			get
			{
				if ((CE2jRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 16);
			}
			// Cardinality setters accept -1 and above: -1 is stored, while -2 is ignored and the
			// old value stays.
			set
			{
				if ((CE2jRule*)this.m_native == null || value < -1)
				{
					return;
				}
				*(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 16) = value;
			}
		}

		public unsafe int EdgeMaxCard
		{
			get
			{
				if ((CE2jRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 20);
			}
			// Min and max are stored independently; nothing checks that EdgeMinCard is no larger
			// than EdgeMaxCard.
			set
			{
				if ((CE2jRule*)this.m_native == null || value < -1)
				{
					return;
				}
				*(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 20) = value;
			}
		}

		public unsafe int NodeMinCard
		{
			get
			{
				if ((CE2jRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 32);
			}
			set
			{
				if ((CE2jRule*)this.m_native == null || value < -1)
				{
					return;
				}
				*(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 32) = value;
			}
		}

		public unsafe int NodeMaxCard
		{
			get
			{
				if ((CE2jRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 36);
			}
			set
			{
				if ((CE2jRule*)this.m_native == null || value < -1)
				{
					return;
				}
				*(int*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 36) = value;
			}
		}

		public unsafe bool IsDefault
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// True only when the byte is exactly 1; a stored 2 reads as false.
				return (CE2jRule*)this.m_native != null && *(sbyte*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 40) == 1;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if ((CE2jRule*)this.m_native == null)
				{
					return;
				}
				// Writes only 1 or 0, so a value set here always reads back the same through the
				// getter.
				if (value)
				{
					*(sbyte*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 40) = 1;
					return;
				}
				*(sbyte*)((long)E2NRuleNative.op_MemberSelection(this.m_native) + 40) = 0;
			}
		}

		public void ReleaseResources()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
		{
			// try/finally ensures m_native is disposed, freeing the record with Module1.delete,
			// even if ReleaseResources throws.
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
        /// A new E2NRule with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe E2NRule()
        {
            this.m_native = new E2NRuleNative();
            // Attach stores the new record in m_native, which frees it on Dispose.
            this.m_native.op_Assign(Module1.gdb_New<CE2jRule>());
        }
	}
}
