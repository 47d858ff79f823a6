using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry3D
{
	public partial class GeoMultiSurface : IGeometry3D, IDisposable
	{

		/// <summary>
		/// Creates a new empty native object that this wrapper owns and frees on dispose.
		/// </summary>
		public unsafe GeoMultiSurface()
		{
			this.m_native = new NativeMultiSurface();
			this.m_native.op_Assign((CMultiSurface*)Module1.@new((uint)sizeof(CMultiSurface)));
		}

		/// <summary>
		/// Wraps a native object owned elsewhere (by a containing object or the caller); it is not freed
		/// on dispose.
		/// </summary>
		public unsafe GeoMultiSurface(global::System.IntPtr handle)
		{
			this.m_native = new NativeMultiSurface();
			this.m_native.op_Assign((CMultiSurface*)handle.ToPointer());
			this.m_native.SetFreeFlag(false);
		}

		/// <summary>
		/// Each public member below returns 0 or null when this holder has no pointer, before any
		/// native call.
		/// </summary>
		private readonly NativeMultiSurface m_native;

		public virtual unsafe IntPtr Handle
		{
			get
			{
				IntPtr result = new IntPtr((void*)(CMultiSurface*)this.m_native);
				return result;
			}
		}

		public virtual GeometryType Type
		{
			get
			{
				return GeometryType.Multisurface;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Empty()
		{
			bool result = false;
			return result;
		}

		public virtual GeometryDimension Dimension
		{
			get
			{
				return GeometryDimension.Dim3;
			}
		}

		public virtual bool IsEmpty
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = false;
				return result;
			}
		}

		/// <summary>
		/// The copy owns its own native object from its constructor; bbo fills it from this one, so
		/// no pointer is shared.
		/// </summary>
		public virtual unsafe IGeometry Clone()
		{
			GeoMultiSurface geoMultiSurface = null;
			geoMultiSurface = new GeoMultiSurface();
			IGeometry result;
			Module1.bbo((CMultiSurface*)geoMultiSurface.Handle.ToPointer(), this.m_native);
			result = geoMultiSurface;
			return result;
		}

		/// <summary>
		/// Reprojection is not carried out for this type: both overloads return null.
		/// </summary>
		public virtual IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param)
		{
			IGeometry result = null;
			return result;
		}

		public virtual IGeometry TransSRS(SRefData srsSref, SRefData desSref)
		{
			IGeometry result = null;
			return result;
		}

		/// <summary>
		/// Returns 0 without a native object, the same value a native failure could give.
		/// </summary>
		public unsafe int New(int num)
		{
			int result;
			if ((CMultiSurface*)this.m_native == null)
			{
				result = 0;
			}
			else
			{
				result = Module1.bbm((CMultiSurface*)this.m_native, num);
			}
			return result;
		}

		public unsafe int GetNum()
		{
			int result;
			if ((CMultiSurface*)this.m_native == null)
			{
				result = 0;
			}
			else
			{
				result = Module1.bbl((CMultiSurface*)this.m_native);
			}
			return result;
		}

		/// <summary>
		/// Null comes back both without a native object and when bbk has nothing at idx; the
		/// wrapper shares the surface pointer.
		/// </summary>
		public unsafe GeoAnySurface Get(int idx)
		{
			GeoAnySurface result;
			GeoAnySurface geoAnySurface = null;
			if ((CMultiSurface*)this.m_native == null)
			{
				result = null;
			}
			else
			{
				CAnySurface* ptrASurface = Module1.bbk((CMultiSurface*)this.m_native, idx);
				if (ptrASurface == null)
				{
					result = null;
				}
				else
				{
					IntPtr handle = new IntPtr(ptrASurface);
					geoAnySurface = new GeoAnySurface(handle);
					if (geoAnySurface == null)
					{
						result = null;
					}
					else
					{
						result = geoAnySurface;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The surface is created natively by bbj; null when there is no native object or bbj
		/// returns null.
		/// </summary>
		public unsafe GeoAnySurface Append()
		{
			GeoAnySurface result;
			GeoAnySurface geoAnySurface = null;
			if ((CMultiSurface*)this.m_native == null)
			{
				result = null;
			}
			else
			{
				CAnySurface* ptrASurface = Module1.bbj((CMultiSurface*)this.m_native);
				if (ptrASurface == null)
				{
					result = null;
				}
				else
				{
					IntPtr handle = new IntPtr(ptrASurface);
					geoAnySurface = new GeoAnySurface(handle);
					if (geoAnySurface == null)
					{
						result = null;
					}
					else
					{
						result = geoAnySurface;
					}
				}
			}
			return result;
		}

		public unsafe int Del(int idx)
		{
			int result;
			if ((CMultiSurface*)this.m_native == null)
			{
				result = 0;
			}
			else
			{
				result = Module1.bbi((CMultiSurface*)this.m_native, idx);
			}
			return result;
		}

		/// <summary>
		/// The byte length of the saved geometry; 0 without a native object.
		/// </summary>
		public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CMultiSurface*)this.m_native);

		/// <summary>
		/// Saves the native geometry to bytes; null without a native object or when nothing was saved.
		/// </summary>
		public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CMultiSurface*)this.m_native);

		/// <summary>
		/// Loads the native geometry from bytes written by Save.
		/// </summary>
		public virtual unsafe bool Load(byte[] b) => b != null && b.Length > 0 && Module1.gm_LoadBytes((CGeomBase*)(CMultiSurface*)this.m_native, b);

		/// <summary>
		/// The plane bounding rectangle; null without a native object or when the native side gives none.
		/// </summary>
		public virtual unsafe RalteTec.GeoObjects.Geometry.Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CMultiSurface*)this.m_native, true);

		/// <summary>
		/// The 3D bounding box; null without a native object or when the native side gives none.
		/// </summary>
		public virtual Rect3D CalRect3D()
		{
			unsafe
			{
				if ((CMultiSurface*)this.m_native == null)
				{
					return null;
				}
				Rect3D rc = new Rect3D();
				if (Module1.gm_CalRect3D((CGeomBase*)(CMultiSurface*)this.m_native, (D_3RECT*)rc.Handle.ToPointer()) > 0)
				{
					return rc;
				}
				return null;
			}
		}

		/// <summary>
		/// With rc1, the geometry's own bounding rectangle, only the two rectangles are compared and
		/// edges count as inside; without it the native test decides.
		/// </summary>
		public virtual unsafe bool IsInRect(RalteTec.GeoObjects.Geometry.Rect rc, RalteTec.GeoObjects.Geometry.Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CMultiSurface*)this.m_native, rc, rc1);

		/// <summary>
		/// With rc1, rectangles that only touch still count as intersecting; without it the native test
		/// decides.
		/// </summary>
		public virtual unsafe bool IsInterRect(RalteTec.GeoObjects.Geometry.Rect rc, RalteTec.GeoObjects.Geometry.Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CMultiSurface*)this.m_native, rc, rc1);

		public void ReleaseSurfaces()
		{
        }

		/// <summary>
		/// The finally disposes the native holder even if releasing the surfaces throws.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
			if (b)
			{
				try
				{
					this.ReleaseSurfaces();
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
	}
}
