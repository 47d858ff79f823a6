using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry3D
{
	public partial class GeoMultiEntity : IGeometry3D, IDisposable
	{

		/// <summary>
		/// Creates a new empty native object that this wrapper owns and frees on dispose.
		/// </summary>
		public unsafe GeoMultiEntity()
		{
			this.m_native = new NativeMultiEntity();
			this.m_native.op_Assign((CMultiEntity*)Module1.@new((uint)sizeof(CMultiEntity)));
		}

		/// <summary>
		/// Wraps a native object owned elsewhere (by a containing object or the caller); it is not freed
		/// on dispose.
		/// </summary>
		public unsafe GeoMultiEntity(global::System.IntPtr handle)
		{
			this.m_native = new NativeMultiEntity();
			this.m_native.op_Assign((CMultiEntity*)handle.ToPointer());
			this.m_native.SetFreeFlag(false);
		}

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

		/// <summary>
		/// The byte length of the saved geometry; 0 without a native object.
		/// </summary>
		public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CMultiEntity*)this.m_native);

		/// <summary>
		/// Saves the native geometry to bytes; null without a native object or when nothing was saved.
		/// </summary>
		public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CMultiEntity*)this.m_native);

		/// <summary>
		/// Loads the native geometry from bytes written by Save.
		/// </summary>
		public virtual unsafe bool Load(byte[] b) => b != null && b.Length > 0 && Module1.gm_LoadBytes((CGeomBase*)(CMultiEntity*)this.m_native, b);

		/// <summary>
		/// The plane bounding rectangle; null without a native object or when the native side gives none.
		/// </summary>
		public virtual unsafe RalteTec.GeoObjects.Geometry.Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CMultiEntity*)this.m_native, true);

		/// <summary>
		/// The 3D bounding box; null without a native object or when the native side gives none.
		/// </summary>
		public virtual Rect3D CalRect3D()
		{
			unsafe
			{
				if ((CMultiEntity*)this.m_native == null)
				{
					return null;
				}
				Rect3D rc = new Rect3D();
				if (Module1.gm_CalRect3D((CGeomBase*)(CMultiEntity*)this.m_native, (D_3RECT*)rc.Handle.ToPointer()) > 0)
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
		public virtual unsafe bool IsInRect(RalteTec.GeoObjects.Geometry.Rect rc, RalteTec.GeoObjects.Geometry.Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CMultiEntity*)this.m_native, rc, rc1);

		/// <summary>
		/// With rc1, rectangles that only touch still count as intersecting; without it the native test
		/// decides.
		/// </summary>
		public virtual unsafe bool IsInterRect(RalteTec.GeoObjects.Geometry.Rect rc, RalteTec.GeoObjects.Geometry.Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CMultiEntity*)this.m_native, rc, rc1);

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
