namespace RalteTec.GeoObjects.Geometry3D
{

public partial class GeoAnyEntity : IGeometry3D, System.IDisposable
{

	/// <summary>
	/// Creates a new empty native object that this wrapper owns and frees on dispose.
	/// </summary>
	public unsafe GeoAnyEntity()
	{
		this.m_native = new NativeAnyEntityHandle();
		this.m_native.op_Assign((CAnyEntity*)Module1.@new((uint)sizeof(CAnyEntity)));
	}

	/// <summary>
	/// Wraps a native object owned elsewhere (by a containing object or the caller); it is not freed
	/// on dispose.
	/// </summary>
	public unsafe GeoAnyEntity(global::System.IntPtr handle)
	{
		this.m_native = new NativeAnyEntityHandle();
		this.m_native.op_Assign((CAnyEntity*)handle.ToPointer());
		this.m_native.SetFreeFlag(false);
	}


	/// <summary>
	/// The pointer stays owned by this wrapper.
	/// </summary>
	public virtual global::System.IntPtr Handle
	{
		get
		{
			global::System.IntPtr result;

			unsafe
			{
				result = new System.IntPtr((void*)(CAnyEntity*)this.m_native);
			}

			return result;
		}
	}

	public virtual GeometryType Type
	{
		get
		{
			GeometryType result = GeometryType.Anyentity;

			return result;
		}
	}

	public virtual bool Empty()
	{
		bool result = false;

		return result;
	}

	public virtual GeometryDimension Dimension
	{
		get
		{
			GeometryDimension result = GeometryDimension.Dim3;

			return result;
		}
	}

	public virtual bool IsEmpty
	{
		get
		{
			bool result = false;

			return result;
		}
	}

	/// <summary>
	/// The entity counterpart of the surface Clone: a new native entity filled through
	/// AnyEntity_Assign.
	/// </summary>
	public virtual RalteTec.GeoObjects.Geometry.IGeometry Clone()
	{
		GeoAnyEntity result = null;

		unsafe
		{
			result = new GeoAnyEntity();

			Module1.AnyEntity_Assign((CAnyEntity*)result.Handle.ToPointer(), (CAnyEntity*)this.m_native);
		}

		return result;
	}

	public virtual RalteTec.GeoObjects.Geometry.IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param)
	{
		RalteTec.GeoObjects.Geometry.IGeometry result = null;

		return result;
	}

	public virtual RalteTec.GeoObjects.Geometry.IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref)
	{
		RalteTec.GeoObjects.Geometry.IGeometry result = null;

		return result;
	}

	public int New(int surfaceNum)
	{
		int result;

		unsafe
		{
			if ((CAnyEntity*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			result = Module1.AnyEntity_New((CAnyEntity*)this.m_native, surfaceNum);
		}

		return result;
	}

	public int GetSurfaceNum()
	{
		int result;

		unsafe
		{
			if ((CAnyEntity*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			result = Module1.AnyEntity_GetSurfaceNum((CAnyEntity*)this.m_native);
		}

		return result;
	}

	/// <summary>
	/// The surface wraps a pointer owned by the entity. It must not outlive the entity or a
	/// DelSurface that removes it. Null when the index gives no surface.
	/// </summary>
	public GeoAnySurface GetSurface(int idx)
	{
		GeoAnySurface result;

		unsafe
		{
			GeoAnySurface geoAnySurface = null;

			if ((CAnyEntity*)this.m_native == null)
			{
				result = null;

				return result;
			}

			CAnySurface* ptr = Module1.AnyEntity_GetSurface((CAnyEntity*)this.m_native, idx);

			if (ptr == null)
			{
				result = null;

				return result;
			}

			global::System.IntPtr handle = new global::System.IntPtr(ptr);
			geoAnySurface = new GeoAnySurface(handle);

			if (geoAnySurface == null)
			{
				result = null;

				return result;
			}

			result = geoAnySurface;
		}

		return result;
	}

	/// <summary>
	/// Returns a wrapper over the new surface, which still belongs to the entity; null when the
	/// append fails.
	/// </summary>
	public GeoAnySurface AppendSurface()
	{
		GeoAnySurface result;

		unsafe
		{
			GeoAnySurface geoAnySurface = null;

			if ((CAnyEntity*)this.m_native == null)
			{
				result = null;

				return result;
			}

			CAnySurface* ptr = Module1.AnyEntity_AppendSurface((CAnyEntity*)this.m_native);

			if (ptr == null)
			{
				result = null;

				return result;
			}

			global::System.IntPtr handle = new global::System.IntPtr(ptr);
			geoAnySurface = new GeoAnySurface(handle);

			if (geoAnySurface == null)
			{
				result = null;

				return result;
			}

			result = geoAnySurface;
		}

		return result;
	}

	public int DelSurface(int idx)
	{
		int result;

		unsafe
		{
			if ((CAnyEntity*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			result = Module1.AnyEntity_DelSurface((CAnyEntity*)this.m_native, idx);
		}

		return result;
	}

	/// <summary>
	/// Builds a new entity and leaves this one unchanged. Surfaces that fail to move are left out,
	/// so the result can hold fewer surfaces and the indices can shift.
	/// </summary>
	public GeoAnyEntity Move(double dx, double dy, double dz)
	{
		GeoAnyEntity result;

		unsafe
		{
			GeoAnyEntity geoAnyEntity = null;
			GeoAnySurface geoAnySurface = null;
			GeoAnySurface geoAnySurface2 = null;
			GeoAnySurface geoAnySurface3 = null;

			if ((CAnyEntity*)this.m_native == null)
			{
				result = null;

				return result;
			}

			geoAnyEntity = new GeoAnyEntity();
			int surfaceNum = this.GetSurfaceNum();

			for (int i = 0; i < surfaceNum; i++)
			{
				geoAnySurface3 = this.GetSurface(i);

				if (geoAnySurface3 != null)
				{
					geoAnySurface2 = geoAnySurface3.Move(dx, dy, dz);

					if (geoAnySurface2 != null)
					{
						geoAnySurface = geoAnyEntity.AppendSurface();

						// Deep-copies the moved surface into the slot the new entity owns, so the
						// temporary result is not shared.
						Module1.AnySurface_Assign((CAnySurface*)geoAnySurface.Handle.ToPointer(), (CAnySurface*)geoAnySurface2.Handle.ToPointer());
					}
				}
			}

			result = geoAnyEntity;
		}

		return result;
	}

	/// <summary>
	/// Rotates every surface about center and has the same skip-on-failure rule as Move.
	/// </summary>
	public GeoAnyEntity Rotate(RalteTec.GeoObjects.Geometry.Dot3D center, double angx, double angy, double angz)
	{
		GeoAnyEntity result;

		unsafe
		{
			GeoAnyEntity geoAnyEntity = null;
			GeoAnySurface geoAnySurface = null;
			GeoAnySurface geoAnySurface2 = null;
			GeoAnySurface geoAnySurface3 = null;

			if ((CAnyEntity*)this.m_native == null)
			{
				result = null;

				return result;
			}

			geoAnyEntity = new GeoAnyEntity();
			int surfaceNum = this.GetSurfaceNum();

			for (int i = 0; i < surfaceNum; i++)
			{
				geoAnySurface3 = this.GetSurface(i);

				if (geoAnySurface3 != null)
				{
					geoAnySurface2 = geoAnySurface3.Rotate(center, angx, angy, angz);

					if (geoAnySurface2 != null)
					{
						geoAnySurface = geoAnyEntity.AppendSurface();

						Module1.AnySurface_Assign((CAnySurface*)geoAnySurface.Handle.ToPointer(), (CAnySurface*)geoAnySurface2.Handle.ToPointer());
					}
				}
			}

			result = geoAnyEntity;
		}

		return result;
	}

	/// <summary>
	/// The byte length of the saved geometry; 0 without a native object.
	/// </summary>
	public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CAnyEntity*)this.m_native);

	/// <summary>
	/// Saves the native geometry to bytes; null without a native object or when nothing was saved.
	/// </summary>
	public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CAnyEntity*)this.m_native);

	/// <summary>
	/// Loads the native geometry from bytes written by Save.
	/// </summary>
	public virtual unsafe bool Load(byte[] b) => b != null && b.Length > 0 && Module1.gm_LoadBytes((CGeomBase*)(CAnyEntity*)this.m_native, b);

	/// <summary>
	/// The plane bounding rectangle; null without a native object or when the native side gives none.
	/// </summary>
	public virtual unsafe RalteTec.GeoObjects.Geometry.Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CAnyEntity*)this.m_native, true);

	/// <summary>
	/// The 3D bounding box; null without a native object or when the native side gives none.
	/// </summary>
	public virtual Rect3D CalRect3D()
	{
		unsafe
		{
			if ((CAnyEntity*)this.m_native == null)
			{
				return null;
			}
			Rect3D rc = new Rect3D();
			if (Module1.gm_CalRect3D((CGeomBase*)(CAnyEntity*)this.m_native, (D_3RECT*)rc.Handle.ToPointer()) > 0)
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
	public virtual unsafe bool IsInRect(RalteTec.GeoObjects.Geometry.Rect rc, RalteTec.GeoObjects.Geometry.Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CAnyEntity*)this.m_native, rc, rc1);

	/// <summary>
	/// With rc1, rectangles that only touch still count as intersecting; without it the native test
	/// decides.
	/// </summary>
	public virtual unsafe bool IsInterRect(RalteTec.GeoObjects.Geometry.Rect rc, RalteTec.GeoObjects.Geometry.Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CAnyEntity*)this.m_native, rc, rc1);

	public void ReleaseManagedResources()
	{
	}

	protected virtual void Dispose(bool b)
	{
		if (b)
		{
			try
			{
				this.ReleaseManagedResources();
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
		global::System.GC.SuppressFinalize(this);
	}

	private readonly NativeAnyEntityHandle m_native;
}

}
