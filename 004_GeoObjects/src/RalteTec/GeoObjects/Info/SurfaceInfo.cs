/*
 * Presents one native MAT_INFOstruct record through a SurfaceHandle, reading and writing its
 * fields at fixed byte offsets and converting 59 bytes of it to and from a byte array. The
 * parameterless constructor allocates and owns a record. The IntPtr constructor borrows one and
 * clears the handle's free flag, so this class does not delete it. Without a record, getters give
 * 0 and setters do nothing, as after disposing an owning instance.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Info
{
	public class SurfaceInfo : GeomInfo, IDisposable
	{
		private readonly SurfaceHandle m_native;

		/// <summary>
		/// Creates a new zeroed native record that this object owns and frees on dispose.
		/// </summary>
		public unsafe SurfaceInfo()
		{
			m_native = new SurfaceHandle();
			m_native.op_Assign((MAT_INFOstruct*)Module1.@new((uint)sizeof(MAT_INFOstruct)));
		}

		/// <summary>
		/// Wraps an existing native record without taking ownership: the caller keeps it alive and
		/// frees it.
		/// </summary>
		public unsafe SurfaceInfo(IntPtr handle)
		{
			m_native = new SurfaceHandle();
			m_native.op_Assign((MAT_INFOstruct*)handle.ToPointer());
			// Must follow op_Assign: the handle starts with its free flag on, and clearing it
			// afterwards is what keeps Dispose and the handle's finalizer from deleting the
			// caller's record.
			m_native.SetFreeFlag(false);
		}

		/// <summary>
		/// Returns a new object that owns a copy of the native record, or null when there is no record.
		/// </summary>
		public virtual unsafe GeomInfo Clone()
		{
			if ((MAT_INFOstruct*)m_native == null)
			{
				return null;
			}
			// The clone owns a fresh allocation holding a byte copy, so disposing it leaves this
			// record untouched.
			SurfaceInfo info = new SurfaceInfo();
			Module1.memcpy((MAT_INFOstruct*)info.m_native, (MAT_INFOstruct*)m_native, (uint)sizeof(MAT_INFOstruct));
			return info;
		}

		public unsafe IntPtr Handle
		{
			get
			{
				IntPtr result = new IntPtr((void*)m_native);
				return result;
			}
		}

		public virtual GeomType Type
		{
			get
			{
				GeomType result = GeomType.Surface;
				return result;
			}
		}

		public virtual unsafe int LibID
		{
			get
			{
				int result;
				if ((MAT_INFOstruct*)m_native != null)
				{
					result = *(short*)SurfaceHandle.op_MemberSelection(m_native);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((MAT_INFOstruct*)m_native != null)
				{
					*(short*)SurfaceHandle.op_MemberSelection(m_native) = (short)value;
				}
			}
		}

		public virtual bool Ovprnt
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Surfaces have no overprint state: always false, and assignments are dropped.
				bool result = false;
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
			}
		}

		public virtual unsafe byte[] Save()
		{
			sbyte* ptr;
			int num;
			byte[] array = null;
			byte[] result;
			if ((MAT_INFOstruct*)m_native == null)
			{
				result = null;
			}
			else
			{
				array = null;
				try
				{
					// 59 bytes reach past TextureScale, the last mapped field at 11 to 14, so
					// bytes 15 to 58 travel through Save and Load without any property exposing
					// them.
					num = 59;
					ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);
					if (ptr != null)
					{
						Module1.memcpy(ptr, (void*)(MAT_INFOstruct*)m_native, (uint)num);
						array = new byte[num];
						IntPtr source = new IntPtr((void*)ptr);
						Marshal.Copy(source, array, 0, num);
						Module1.FreeUnmanagedBuffer(ptr);
						ptr = null;
					}
				}
				catch (Exception)
				{
				}
				result = array;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Load(byte[] buff)
		{
			sbyte* ptr;
			bool result;
			if ((MAT_INFOstruct*)m_native == null || buff == null)
			{
				result = false;
			}
			else
			{
				try
				{
					int length = buff.Length;
					// Anything shorter than 59 bytes is refused; only the first 59 bytes of a
					// longer array are written into the record.
					if (length < 59)
					{
						result = false;
					}
					else
					{
						ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)length);
						if (ptr == null)
						{
							result = false;
						}
						else
						{
							IntPtr destination = new IntPtr((void*)ptr);
							Marshal.Copy(buff, 0, destination, length);
							Module1.memcpy((void*)(MAT_INFOstruct*)m_native, ptr, 59u);
							Module1.FreeUnmanagedBuffer(ptr);
							ptr = null;
							result = true;
						}
					}
				}
				catch (Exception)
				{
					result = false;
				}
			}
			return result;
		}

		public unsafe int PatID
		{
			get
			{
				int result;
				if ((MAT_INFOstruct*)m_native != null)
				{
					// PatID follows the 2-byte LibID at offset 2, and FillColor follows at 6, with
					// no padding between them.
					result = *(int*)((IntPtr)SurfaceHandle.op_MemberSelection(m_native) + 2);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((MAT_INFOstruct*)m_native != null)
				{
					*(int*)((IntPtr)SurfaceHandle.op_MemberSelection(m_native) + 2) = value;
				}
			}
		}

		public unsafe int FillColor
		{
			get
			{
				int result;
				if ((MAT_INFOstruct*)m_native != null)
				{
					result = *(int*)((IntPtr)SurfaceHandle.op_MemberSelection(m_native) + 6);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((MAT_INFOstruct*)m_native != null)
				{
					*(int*)((IntPtr)SurfaceHandle.op_MemberSelection(m_native) + 6) = value;
				}
			}
		}

		public unsafe short TransparentColor
		{
			get
			{
				short result;
				if ((MAT_INFOstruct*)m_native != null)
				{
					// One byte, zero-extended on read and truncated to its low 8 bits on write:
					// setting 256 stores 0, and setting -2 reads back as 254.
					result = *(byte*)((IntPtr)SurfaceHandle.op_MemberSelection(m_native) + 10);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((MAT_INFOstruct*)m_native != null)
				{
					*(sbyte*)((IntPtr)SurfaceHandle.op_MemberSelection(m_native) + 10) = (sbyte)value;
				}
			}
		}

		public unsafe float TextureScale
		{
			get
			{
				float result;
				if ((MAT_INFOstruct*)m_native != null)
				{
					// A float packed directly after the byte at 10, so it starts at the odd offset
					// 11.
					result = *(float*)((IntPtr)SurfaceHandle.op_MemberSelection(m_native) + 11);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((MAT_INFOstruct*)m_native != null)
				{
					*(float*)((IntPtr)SurfaceHandle.op_MemberSelection(m_native) + 11) = value;
				}
			}
		}

		public void ReleaseSurfaceManaged()
		{
		}

		/// <summary>
		/// With false nothing is released here; in that case only the SurfaceHandle's own finalizer
		/// frees an owned record.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			if (bDisposing)
			{
				try
				{
					ReleaseSurfaceManaged();
				}
				finally
				{
					m_native.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
