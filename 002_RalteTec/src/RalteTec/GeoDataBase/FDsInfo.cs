/*
 * Wraps one 170-byte native X_CLS_FDS record held by FDsPtr and maps its fields to properties by
 * byte offset: ID is the int at 0, Name the text at 4, Owner the text at 132 and SrID the int at
 * 162. Load and Save copy the whole record to and from a byte array through a temporary native
 * buffer. Each field accessor first checks that the record still exists and falls back to 0 or an
 * empty string once it has been freed.
 */
using RalteTec.GeoObjects.Geometry;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
	public class FDsInfo : IXClsInfo, IDisposable
	{
		private readonly FDsPtr m_native;

		public unsafe IntPtr Handle
		{
			get
			{
				IntPtr result = new IntPtr((void*)(X_CLS_FDS*)this.m_native);
				return result;
			}
		}

		public virtual XClsType Type
		{
			get
			{
				return XClsType.Fds;
			}
		}

		public virtual unsafe int ID
		{
			get
			{
				if ((X_CLS_FDS*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)FDsPtr.op_MemberSelection(this.m_native);
			}
		}

		public virtual unsafe string Name
		{
			get
			{
				if ((X_CLS_FDS*)this.m_native == null)
				{
					return string.Empty;
				}
				// The text runs up to the first zero byte in the Name field.
				return new string((sbyte*)((byte*)FDsPtr.op_MemberSelection(this.m_native) + 4));
			}
			set
			{
				if ((X_CLS_FDS*)this.m_native == null || string.IsNullOrEmpty(value))
				{
					return;
				}
				// Null or empty values are ignored, so Name cannot be cleared. The native copy of
				// value is released with dyb after copying.
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
				if (ptr == null)
				{
					return;
				}
				// lstrcpynA writes at most 127 bytes plus a terminator into the 128 bytes at
				// offsets 4 to 131, so a 200-character name is cut to 127.
				Module1.lstrcpynA((sbyte*)((byte*)FDsPtr.op_MemberSelection(this.m_native) + 4), ptr, 128);
				Module1.dyb((void*)ptr);
			}
		}

		public virtual unsafe string Owner
		{
			get
			{
				if ((X_CLS_FDS*)this.m_native == null)
				{
					return string.Empty;
				}
				return new string((sbyte*)((byte*)FDsPtr.op_MemberSelection(this.m_native) + 132));
			}
			set
			{
				// Unlike Name, this setter accepts an empty string, which clears Owner. Only null
				// is ignored.
				if ((X_CLS_FDS*)this.m_native == null || value == null)
				{
					return;
				}
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
				if (ptr == null)
				{
					return;
				}
				// The 30-byte field spans offsets 132 to 161 and holds at most 29 bytes of text
				// plus the terminator.
				Module1.lstrcpynA((sbyte*)((byte*)FDsPtr.op_MemberSelection(this.m_native) + 132), ptr, 30);
				Module1.dyb((void*)ptr);
			}
		}

		public virtual int DsID
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public unsafe int SrID
		{
			get
			{
				if ((X_CLS_FDS*)this.m_native == null)
				{
					return 0;
				}
				return *(int*)((byte*)FDsPtr.op_MemberSelection(this.m_native) + 162uL);
			}
			set
			{
				// Negative values are dropped silently and leave the stored SrID unchanged.
				if ((X_CLS_FDS*)this.m_native == null || value < 0)
				{
					return;
				}
				*(int*)((byte*)FDsPtr.op_MemberSelection(this.m_native) + 162uL) = value;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Load(byte[] b)
		{
			if ((X_CLS_FDS*)this.m_native == null || b == null)
			{
				return false;
			}
			try
			{
				int num = b.Length;
				// Shorter arrays are rejected, and longer ones contribute only their first 170
				// bytes.
				if (num < 170)
				{
					return false;
				}
				sbyte* ptr = (sbyte*)Module1.dxu((uint)num);
				if (ptr == null)
				{
					return false;
				}
				IntPtr destination = new IntPtr((void*)ptr);
				Marshal.Copy(b, 0, destination, num);
				Module1.memcpy((void*)(X_CLS_FDS*)this.m_native, (void*)ptr, 170u);
				Module1.dyb((void*)ptr);
				return true;
			}
			catch (Exception)
			{
			}
			return false;
		}

		public virtual unsafe byte[] Save()
		{
			if ((X_CLS_FDS*)this.m_native == null)
			{
				return null;
			}
			byte[] result = null;
			try
			{
				int num = 170;
				sbyte* ptr = (sbyte*)Module1.dxu((uint)num);
				if (ptr == null)
				{
					return null;
				}
				Module1.memcpy((void*)ptr, (void*)(X_CLS_FDS*)this.m_native, (uint)num);
				result = new byte[num];
				IntPtr source = new IntPtr((void*)ptr);
				Marshal.Copy(source, result, 0, num);
				Module1.dyb((void*)ptr);
			}
			catch (Exception)
			{
			}
			return result;
		}

		public void ReleaseResources()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
			if (b)
			{
				try
				{
					this.ReleaseResources();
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

        /// <summary>
        /// A new FDsInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe FDsInfo()
        {
            this.m_native = new FDsPtr();
            this.m_native.op_Assign(Module1.gdb_New<X_CLS_FDS>());
        }
	}
}
