/*
 * Exposes one native CAttRule record to managed code as an IRule. The constructor allocates the
 * record with gdb_New and hands it to an AttRuleNative, which owns it until Dispose. Each property
 * reads or writes the record directly at a fixed byte offset. When no record is held, getters
 * return 0 or an empty string and setters do nothing. Strings go through
 * ManagedString2UnmanagedStringA, are copied with lstrcpynA, and the temporary buffer is then
 * passed to Module1.dyb.
 */
using RalteTec.GeoObjects;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
	public class AttRule : IRule, IDisposable
	{
		private readonly AttRuleNative m_native;

		public virtual unsafe IntPtr Handle
		{
			get
			{
				// IntPtr.Zero when no record is held.
				return new IntPtr((void*)(CAttRule*)this.m_native);
			}
		}

		public virtual RuleType Type
		{
			get
			{
				return RuleType.Att;
			}
		}

		public virtual unsafe string HelpString
		{
			get
			{
				if ((CAttRule*)this.m_native == null)
				{
					return string.Empty;
				}
				// new string(sbyte*) reads bytes from offset 36 up to the first zero byte.
				return new string((sbyte*)((long)AttRuleNative.op_MemberSelection(this.m_native) + 36));
			}
			set
			{
				if ((CAttRule*)this.m_native == null || value == null)
				{
					return;
				}
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
				if (ptr == null)
				{
					return;
				}
				// Copies strlen plus one bytes, so the terminator is included, but no more than the
				// room the native rule has after this offset.
				Module1.lstrcpynA((sbyte*)((long)AttRuleNative.op_MemberSelection(this.m_native) + 36), ptr, Math.Min((int)Module1.strlen(ptr) + 1, sizeof(CAttRule) - 36));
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

		public unsafe int SubType
		{
			get
			{
				if ((CAttRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)AttRuleNative.op_MemberSelection(this.m_native) + 8);
			}
			// The setter stores any int, negatives included.
			set
			{
				if ((CAttRule*)this.m_native == null)
				{
					return;
				}
				*(int*)((long)AttRuleNative.op_MemberSelection(this.m_native) + 8) = value;
			}
		}

		public unsafe string FldName
		{
			get
			{
				if ((CAttRule*)this.m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((long)AttRuleNative.op_MemberSelection(this.m_native) + 12));
			}
			set
			{
				if ((CAttRule*)this.m_native == null || value == null)
				{
					return;
				}
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
				if (ptr == null)
				{
					return;
				}
				// With the 20-byte limit, a 30-character name gives min(31, 20) = 20, so lstrcpynA
				// writes 19 characters plus the terminator.
				Module1.lstrcpynA((sbyte*)((long)AttRuleNative.op_MemberSelection(this.m_native) + 12), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 32 - 12));
				Module1.dyb((void*)ptr);
			}
		}

		public unsafe int DmnID
		{
			get
			{
				if ((CAttRule*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((long)AttRuleNative.op_MemberSelection(this.m_native) + 32);
			}
			set
			{
				if ((CAttRule*)this.m_native == null)
				{
					return;
				}
				*(int*)((long)AttRuleNative.op_MemberSelection(this.m_native) + 32) = value;
			}
		}

		public void ReleaseResources()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
		{
			// try/finally disposes m_native even if ReleaseResources throws; with false, nothing
			// is freed.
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
        /// A new AttRule with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe AttRule()
        {
            this.m_native = new AttRuleNative();
            this.m_native.op_Assign(Module1.gdb_New<CAttRule>());
        }
	}
}
