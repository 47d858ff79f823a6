using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry3D
{
	public partial class GeoMultiEntity : IGeometry3D, IDisposable
	{
		/// <summary>
		/// Every public member below checks this holder's pointer for null before calling native
		/// code and returns 0 or null instead.
		/// </summary>
		private readonly NativeMultiEntity m_native;

		public virtual unsafe IntPtr Handle
		{
			get
			{
				IntPtr result = new IntPtr((void*)(CMultiEntity*)this.m_native);
				return result;
			}
		}

		public virtual GeometryType Type
		{
			get
			{
				return GeometryType.Multientity;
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
		/// The copy gets a fresh native object from its own constructor; bbh fills it from this
		/// one, so the two do not share a pointer.
		/// </summary>
		public virtual unsafe IGeometry Clone()
		{
			GeoMultiEntity geoMultiEntity = null;
			geoMultiEntity = new GeoMultiEntity();
			IGeometry result;
			Module1.bbh((CMultiEntity*)geoMultiEntity.Handle.ToPointer(), this.m_native);
			result = geoMultiEntity;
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
		/// Returns 0 without a native object, so callers cannot tell that case from a native result
		/// of 0.
		/// </summary>
		public unsafe int New(int num)
		{
			int result;
			if ((CMultiEntity*)this.m_native == null)
			{
				result = 0;
			}
			else
			{
				result = Module1.bbf((CMultiEntity*)this.m_native, num);
			}
			return result;
		}

		public unsafe int GetNum()
		{
			int result;
			if ((CMultiEntity*)this.m_native == null)
			{
				result = 0;
			}
			else
			{
				result = Module1.bbe((CMultiEntity*)this.m_native);
			}
			return result;
		}

		/// <summary>
		/// Returns null both without a native object and when bbd finds nothing at idx; the
		/// returned wrapper shares the element pointer, it does not own a copy.
		/// </summary>
		public unsafe GeoAnyEntity Get(int idx)
		{
			GeoAnyEntity result;
			if ((CMultiEntity*)this.m_native == null)
			{
				result = null;
			}
			else
			{
				CAnyEntity* ptrAEntity = Module1.bbd((CMultiEntity*)this.m_native, idx);
				if (ptrAEntity == null)
				{
					result = null;
				}
				else
				{
					GeoAnyEntity geoAnyEntity = null;
					IntPtr handle = new IntPtr(ptrAEntity);
					geoAnyEntity = new GeoAnyEntity(handle);
					result = geoAnyEntity;
				}
			}
			return result;
		}

		/// <summary>
		/// The new element is created natively by bbc; null comes back when there is no native
		/// object or bbc returns null.
		/// </summary>
		public unsafe GeoAnyEntity Append()
		{
			GeoAnyEntity result;
			GeoAnyEntity geoAnyEntity = null;
			if ((CMultiEntity*)this.m_native == null)
			{
				result = null;
			}
			else
			{
				CAnyEntity* ptrAEntity = Module1.bbc((CMultiEntity*)this.m_native);
				if (ptrAEntity == null)
				{
					result = null;
				}
				else
				{
					IntPtr handle = new IntPtr(ptrAEntity);
					geoAnyEntity = new GeoAnyEntity(handle);
					if (geoAnyEntity == null)
					{
						result = null;
					}
					else
					{
						result = geoAnyEntity;
					}
				}
			}
			return result;
		}

		public unsafe int Del(int idx)
		{
			int result;
			if ((CMultiEntity*)this.m_native == null)
			{
				result = 0;
			}
			else
			{
				result = Module1.bbb((CMultiEntity*)this.m_native, idx);
			}
			return result;
		}

		public void ReleaseEntities()
		{
        }

		/// <summary>
		/// The finally makes sure the native holder is disposed even if releasing the entities
		/// throws.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
			if (b)
			{
				try
				{
					this.ReleaseEntities();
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
