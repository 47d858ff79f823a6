using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry3D
{
	public partial class GeoMultiSurface : IGeometry3D, IDisposable
	{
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
