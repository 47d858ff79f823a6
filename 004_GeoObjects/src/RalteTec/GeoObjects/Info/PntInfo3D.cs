/*
 * Exposes the fields of one native PNT_INFO_3D record as properties that read and write fixed byte
 * offsets through a PointHandle, and moves the record to and from byte arrays. The parameterless
 * constructor owns a freshly allocated record; the IntPtr constructor only borrows one. Each
 * accessor first checks for a record: without one, getters return zero or false and setters do
 * nothing, which is also the state after Dispose of an owning instance. Dispose forwards to the
 * handle, and the handle's own finalizer still frees an owned record if Dispose is never called.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Info
{
	public class PntInfo3D : GeomInfo, IDisposable
	{
		/// <summary>
		/// Readonly, so the handle object itself never changes, though Dispose can empty the
		/// pointer inside it.
		/// </summary>
		private readonly PointHandle m_native;

		/// <summary>
		/// Creates a new zeroed native record that this object owns and frees on dispose.
		/// </summary>
		public unsafe PntInfo3D()
		{
			m_native = new PointHandle();
			m_native.op_Assign((PNT_INFO_3D*)Module1.@new((uint)sizeof(PNT_INFO_3D)));
		}

		/// <summary>
		/// Wraps an existing native record without taking ownership: the caller keeps it alive and
		/// frees it.
		/// </summary>
		public unsafe PntInfo3D(IntPtr handle)
		{
			m_native = new PointHandle();
			// The free flag is cleared only after the pointer is attached, so a later Dispose
			// leaves the record alone; a zero handle attaches nothing and leaves every property at
			// its default.
			m_native.op_Assign((PNT_INFO_3D*)handle.ToPointer());
			m_native.SetFreeFlag(false);
		}

		/// <summary>
		/// Returns a new object that owns a copy of the native record, or null when there is no record.
		/// </summary>
		public virtual unsafe GeomInfo Clone()
		{
			if ((PNT_INFO_3D*)m_native == null)
			{
				return null;
			}
			// The copy always owns its record, even when this instance only borrows its source, so
			// disposing the clone never touches the original.
			PntInfo3D info = new PntInfo3D();
			Module1.memcpy((PNT_INFO_3D*)info.m_native, (PNT_INFO_3D*)m_native, (uint)sizeof(PNT_INFO_3D));
			return info;
		}

		public unsafe IntPtr Handle
		{
			get
			{
				// IntPtr.Zero when no record is held, for example after an owning instance has
				// been disposed.
				IntPtr result = new IntPtr((void*)m_native);
				return result;
			}
		}

		public virtual GeomType Type
		{
			get
			{
				GeomType result = GeomType.Pnt;
				return result;
			}
		}

		public virtual unsafe int LibID
		{
			get
			{
				int result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					// LibID is the short at offset 0; the setter truncates to 16 bits, so 40000 is
					// stored and read back as -25536.
					result = *(short*)PointHandle.op_MemberSelection(m_native);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(short*)PointHandle.op_MemberSelection(m_native) = (short)value;
				}
			}
		}

		public virtual bool Ovprnt
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Points carry no overprint setting: the getter is constantly false and the setter
				// discards its value.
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
			if ((PNT_INFO_3D*)m_native == null)
			{
				result = null;
			}
			else
			{
				array = null;
				try
				{
					// Copies 52 bytes, which includes bytes 36 to 51 that no property here maps,
					// so Save and Load round-trip them unchanged. Any exception yields null, as
					// does a failed buffer allocation.
					num = 52;
					ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);
					if (ptr != null)
					{
						Module1.memcpy(ptr, (void*)(PNT_INFO_3D*)m_native, (uint)num);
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
			if ((PNT_INFO_3D*)m_native == null || buff == null)
			{
				result = false;
			}
			else
			{
				try
				{
					int length = buff.Length;
					// Buffers shorter than 52 bytes are refused; longer ones are staged whole, but
					// only the first 52 bytes reach the record, so a 60-byte array loads like its
					// first 52.
					if (length < 52)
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
							Module1.memcpy((void*)(PNT_INFO_3D*)m_native, ptr, 52u);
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

		public unsafe int SymID
		{
			get
			{
				int result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					// Offsets are packed with no alignment gaps: the int at 2 follows the 2-byte
					// LibID, and the floats from 11 sit right after the one-byte field at 10.
					result = *(int*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 2);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(int*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 2) = value;
				}
			}
		}

		public unsafe int FillColor
		{
			get
			{
				int result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					result = *(int*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 6);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(int*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 6) = value;
				}
			}
		}

		public unsafe short TransparentColor
		{
			get
			{
				short result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					// The getter zero-extends one byte and the setter keeps only its low 8 bits:
					// writing 300 stores 44, and writing -1 stores 0xFF, which reads back as 255.
					result = *(byte*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 10);
				}
				else
				{
					result = 0;
				}
				return result;
			}
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(sbyte*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 10) = (sbyte)value;
				}
			}
		}

		public unsafe bool IsFrontDisplay
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					// Any nonzero byte at offset 35 reads as true; the setter writes the one-byte
					// bool.
					result = (*(byte*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 35) != 0);
				}
				else
				{
					result = false;
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(bool*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 35) = value;
				}
			}
		}

		public unsafe float ScaleX
		{
			get
			{
				float result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					result = *(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 11);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 11) = value;
				}
			}
		}

		public unsafe float ScaleY
		{
			get
			{
				float result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					result = *(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 15);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 15) = value;
				}
			}
		}

		public unsafe float ScaleZ
		{
			get
			{
				float result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					result = *(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 19);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 19) = value;
				}
			}
		}

		public unsafe float AngleX
		{
			get
			{
				float result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					result = *(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 23);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 23) = value;
				}
			}
		}

		public unsafe float AngleY
		{
			get
			{
				float result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					result = *(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 27);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 27) = value;
				}
			}
		}

		public unsafe float AngleZ
		{
			get
			{
				float result;
				if ((PNT_INFO_3D*)m_native != null)
				{
					result = *(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 31);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if ((PNT_INFO_3D*)m_native != null)
				{
					*(float*)((IntPtr)PointHandle.op_MemberSelection(m_native) + 31) = value;
				}
			}
		}

		public void ReleasePointManaged()
		{
		}

		/// <summary>
		/// Only the disposing path does anything; with false nothing happens here, and an owned
		/// record is left to PointHandle's finalizer.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			if (bDisposing)
			{
				try
				{
					ReleasePointManaged();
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
