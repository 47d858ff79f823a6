/*
 * Wraps one 702-byte native X_CLS_3DFCLS record owned through FCls3DPtr and presents it as an
 * IXClsInfo of type FCls3D. Load and Save move the whole record to and from a byte array through a
 * temporary native buffer, and Handle exposes its address for native calls. The identity and
 * descriptive properties return fixed values and their setters keep nothing, so only the byte
 * image carries data. Disposing frees the record, after which Handle is IntPtr.Zero.
 */
using RalteTec.GeoObjects.Geometry;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
	public class FCls3DInfo : IXClsInfo, IDisposable
	{
		private readonly FCls3DPtr m_native;

		public unsafe IntPtr Handle
		{
			get
			{
				IntPtr result = new IntPtr((void*)(X_CLS_3DFCLS*)this.m_native);
				return result;
			}
		}

		public virtual XClsType Type
		{
			get
			{
				return XClsType.FCls3D;
			}
		}

		public virtual int ID
		{
			get
			{
				return 0;
			}
		}

		public virtual string Name
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		public virtual string Owner
		{
			get
			{
				return string.Empty;
			}
			set
			{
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

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Load(byte[] b)
		{
			// Needs a live record and at least 702 bytes. Only the first 702 bytes are copied in,
			// so a 1000-byte array loads its leading 702 and the rest is ignored.
			if ((X_CLS_3DFCLS*)this.m_native == null || b == null)
			{
				return false;
			}
			try
			{
				int num = b.Length;
				if (num < 702)
				{
					return false;
				}
				sbyte* ptr = (sbyte*)Module1.dxu((uint)num);
				if (ptr == null)
				{
					return false;
				}
				IntPtr destination = new IntPtr((void*)ptr);
				// The whole array is staged in the native buffer before the record copy, and the
				// buffer is released with dyb right after.
				Marshal.Copy(b, 0, destination, num);
				Module1.memcpy((void*)(X_CLS_3DFCLS*)this.m_native, (void*)ptr, 702u);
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
			if ((X_CLS_3DFCLS*)this.m_native == null)
			{
				return null;
			}
			byte[] result = null;
			try
			{
				int num = 702;
				sbyte* ptr = (sbyte*)Module1.dxu((uint)num);
				if (ptr == null)
				{
					return null;
				}
				Module1.memcpy((void*)ptr, (void*)(X_CLS_3DFCLS*)this.m_native, (uint)num);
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

		public int SchemaID
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public string Description
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		/// <summary>
		/// Reads the clock on each call and stores nothing, so two reads differ.
		/// </summary>
		public DateTime CreateTime
		{
			get
			{
				return DateTime.Now;
			}
			set
			{
			}
		}

		public DateTime ModifyTime
		{
			get
			{
				return DateTime.Now;
			}
			set
			{
			}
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
        /// A new FCls3DInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe FCls3DInfo()
        {
            this.m_native = new FCls3DPtr();
            this.m_native.op_Assign(Module1.gdb_New<X_CLS_3DFCLS>());
        }
	}
}
