/*
 * Holds one CATT_STRU pointer plus a flag that decides whether DeleteAttStru deletes the table,
 * either on dispose or when Attach replaces it. Detach hands the pointer back without deleting it.
 * The two operators expose the raw pointer so that Fields can do offset arithmetic. The flag
 * starts true, so callers that borrow a table must call SetFreeFlag(false).
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Att
{
	internal partial class NativeAttTable : IDisposable
	{
		private unsafe CATT_STRU* _ptr;

		private bool _bFree;

		private unsafe void bsc()
		{
			// With the free flag cleared the table belongs to another owner and is never deleted here.
			if (_bFree && _ptr != null)
			{
				Module1.DeleteAttStru(_ptr, 1u);
				_ptr = null;
			}
		}

		private void ReleaseTable()
		{
			bsc();
		}

		[SpecialName]
		public static unsafe CATT_STRU* op_MemberSelection(NativeAttTable an)
		{
			CATT_STRU* result = an._ptr;
			return result;
		}

		public static unsafe implicit operator CATT_STRU*(NativeAttTable an)
		{
			CATT_STRU* result = an._ptr;
			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseTable();
				return;
			}
			bsc();
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		public unsafe NativeAttTable()
		{
			_ptr = null;
			_bFree = true;
		}

		[SpecialName]
		public unsafe NativeAttTable op_Assign(CATT_STRU* t)
		{
			Attach(t);
			return this;
		}

		public unsafe CATT_STRU* Detach()
		{
			CATT_STRU* result;
			CATT_STRU* ptr = _ptr;
			// The pointer is cleared without being deleted, and the free flag is left as it is.
			_ptr = null;
			result = ptr;
			return result;
		}

		public unsafe void Attach(CATT_STRU* t)
		{
			// A null argument releases ownership without deleting the old table.
			if (t == null)
			{
				Detach();
				return;
			}
			// Attaching the pointer already held does nothing, so it is never deleted and then
			// reused.
			if (_ptr != t)
			{
				if (_bFree && _ptr != null)
					Module1.DeleteAttStru(_ptr, 1u);
				_ptr = t;
			}
		}

		public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
		{
			_bFree = bfree;
		}
	}
}
