/*
 * Wraps an unmanaged particle render record, given as an integer address, and reads and writes its
 * fields at fixed byte offsets. The fields are a name and a material name as ANSI text, a quota, a
 * width and height, culling and sort flags, a billboard origin and type, and a direction vector.
 * The instance owns the record: Dispose and the finalizer both end in _Finalize, which deletes it
 * and nulls the pointer, so a second call does nothing.
 */
namespace RalteTec.Scene3D
{
	using System;
	using System.Runtime.InteropServices;
	
	using RalteTec.GeoObjects.Geometry;
	using RalteTec.GeoMap;
	using RalteTec.GeoDataBase;
	using RalteTec.GeoObjects;
	
	public class ParticleRenderInfo : System.IDisposable
	{
		unsafe private _ParticleInfo* m_native;
		
		public unsafe ParticleRenderInfo(int handle)
		{
			// Ownership passes here; the caller must not free the record, because _Finalize
			// deletes it.
			m_native = ((_ParticleInfo*) handle);
		}
		unsafe private void _Finalize()
		{
			if (m_native != null)
			{
				Module1.delete(((void*) m_native));
				m_native = ((_ParticleInfo*) 0);
			}
		}
		
		private void _Destroy()
		{
			_Finalize();
		}
		
		public unsafe System.IntPtr Handle
		{
			get
			{
				System.IntPtr result = new System.IntPtr(((void*) m_native));
				return result;
			}
		}
		
		public unsafe uint Quota
		{
			get
			{
				// The quota is stored as a signed int and reinterpreted, so a stored -1 reads back
				// as 4294967295.
				uint result = ((uint) (*(((int*) (((sbyte*) m_native) + 384)))));
				return result;
			}
			set
			{
				*(((int*) (((sbyte*) m_native) + 384))) = ((int) value);
			}
		}
		
		public unsafe string MarterialName
		{
			get
			{
				// The material name lives in the 256-byte block from offset 128 to 383, just
				// before the quota at 384.
				string result = Module1.UnManagedString2ManagedStringA(((sbyte*) m_native) + 128);
				return result;
			}
			set
			{
				if (value == null)
					return ;

				sbyte* pValue;
				pValue = Module1.ManagedString2UnmanagedStringA(value);
				// lstrcpynA copies at most 255 characters plus a terminator, so longer names are
				// cut to fit the block.
				Module1.lstrcpynA(((sbyte*) m_native) + 128, pValue, 256);
				Module1.czq(((void*) pValue));
			}
		}
		
		public unsafe float Width
		{
			get
			{
				float result = *(((float*) (((sbyte*) m_native) + 388)));
				return result;
			}
			set
			{
				*(((float*) (((sbyte*) m_native) + 388))) = value;
			}
		}
		
		public unsafe float Height
		{
			get
			{
				float result = *(((float*) (((sbyte*) m_native) + 392)));
				return result;
			}
			set
			{
				*(((float*) (((sbyte*) m_native) + 392))) = value;
			}
		}
		
		public unsafe bool CullEach
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Any nonzero byte reads as true; the setter writes a single bool byte at the same
				// offset.
				bool result = (*(((byte*) (((sbyte*) m_native) + 396)))) != 0;
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*(((bool*) (((sbyte*) m_native) + 396))) = value;
			}
		}
		
		public unsafe bool Sort
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = (*(((byte*) (((sbyte*) m_native) + 397)))) != 0;
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*(((bool*) (((sbyte*) m_native) + 397))) = value;
			}
		}
		
		public unsafe Scene3D.BillBoardOrigin Origin
		{
			get
			{
				// The raw short is cast straight to the enum, so a value outside 0 to 8 comes back
				// as an unnamed BillBoardOrigin.
				Scene3D.BillBoardOrigin result = ((Scene3D.BillBoardOrigin) (*(((short*) (((sbyte*) m_native) + 398)))));
				return result;
			}
			set
			{
				*(((short*) (((sbyte*) m_native) + 398))) = ((short) value);
			}
		}
		
		public unsafe Scene3D.BillBoardType BillType
		{
			get
			{
				Scene3D.BillBoardType result = ((Scene3D.BillBoardType) (*(((short*) (((sbyte*) m_native) + 400)))));
				return result;
			}
			set
			{
				*(((short*) (((sbyte*) m_native) + 400))) = ((short) value);
			}
		}
		
		public unsafe RalteTec.GeoObjects.Geometry.Dot3D Direction
		{
			get
			{
				// X, Y and Z are three consecutive doubles at offsets 408, 416 and 424, and each
				// get returns a new Dot3D.
				RalteTec.GeoObjects.Geometry.Dot3D result = new RalteTec.GeoObjects.Geometry.Dot3D((*(((double*) (((sbyte*) m_native) + 408)))), (*(((double*) (((sbyte*) m_native) + 416)))), (*(((double*) (((sbyte*) m_native) + 424)))));
				return result;
			}
			set
			{
				// A null vector is ignored, leaving the stored direction as it was.
				if (value == null)
					return ;

				*(((double*) (((sbyte*) m_native) + 408))) = value.X;
				*(((double*) (((sbyte*) m_native) + 416))) = value.Y;
				*(((double*) (((sbyte*) m_native) + 424))) = value.Z;
			}
		}
		
		public unsafe string Name
		{
			get
			{
				string result = Module1.UnManagedString2ManagedStringA(((sbyte*) m_native));
				return result;
			}
			set
			{
				if (value == null)
					return ;

				sbyte* pValue;
				pValue = Module1.ManagedString2UnmanagedStringA(value);
				// The name occupies bytes 0 to 127, so at most 127 characters are kept. The
				// temporary ANSI copy is released right after the copy.
				Module1.lstrcpynA(((sbyte*) m_native), pValue, 128);
				Module1.czq(((void*) pValue));
			}
		}
		
		// Destructor.
		~ParticleRenderInfo()
		{
			Dispose(false);
		}
		
		// Protected implementation of Dispose pattern.
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]
			bool disposing)
		{
			if (disposing)
			{
				_Destroy();
			}
			else
			{
				_Finalize();
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			// After an explicit Dispose the finalizer is suppressed, so the record is deleted only
			// once.
			System.GC.SuppressFinalize(this);
		}
		
	}
}
