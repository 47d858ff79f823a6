/*
 * Wraps one native surface of points, triangles, colors, normal vectors, texture layers and
 * topology behind a NativeAnySurfaceHandle that either owns the surface or borrows it. Each
 * accessor first checks the native pointer and returns 0, -1 or null when it is missing, then
 * calls the matching Module1 function. Array getters copy native memory into new managed arrays
 * with Marshal.Copy, and point getters wrap each native record and keep its Clone. Move, Rotate
 * and Clone each build a new owned surface and leave this one as it is.
 */
namespace RalteTec.GeoObjects.Geometry3D
{

public partial class GeoAnySurface : IGeometry3D, System.IDisposable
{

	/// <summary>
	/// Creates a new empty native object that this wrapper owns and frees on dispose.
	/// </summary>
	public unsafe GeoAnySurface()
	{
		this.m_native = new NativeAnySurfaceHandle();
		// The handle's constructor leaves the free flag on, so this raw allocation is deleted
		// through AnySurface_Delete when the wrapper is disposed.
		this.m_native.op_Assign((CAnySurface*)Module1.@new((uint)sizeof(CAnySurface)));
	}

	/// <summary>
	/// Wraps a native object owned elsewhere (by a containing object or the caller); it is not freed
	/// on dispose.
	/// </summary>
	public unsafe GeoAnySurface(global::System.IntPtr handle)
	{
		this.m_native = new NativeAnySurfaceHandle();
		// A zero handle attaches nothing, because Attach treats null as a detach; every method
		// then sees no native surface and returns its default.
		this.m_native.op_Assign((CAnySurface*)handle.ToPointer());
		this.m_native.SetFreeFlag(false);
	}


	public virtual global::System.IntPtr Handle
	{
		get
		{
			global::System.IntPtr result;

			unsafe
			{
				// The address stays owned by this wrapper, or by whoever lent it, and is usable
				// only until that native surface is deleted; it is zero when there is none.
				result = new System.IntPtr((void*)(CAnySurface*)this.m_native);
			}

			return result;
		}
	}

	public int CalcTextureCoor(int sx, int sy, int ix, int iy)
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			// Only texture layer 0 is used, with the surface's point count as the coordinate
			// count; sx, sy, ix and iy pass through unchanged, and the native result is returned
			// as is.
			result = Module1.gis_CalcTextureCoor(Module1.AnySurface_GetTextureCoors((CAnySurface*)this.m_native, 0), Module1.AnySurface_GetPointNum((CAnySurface*)this.m_native), sx, sy, ix, iy);
		}

		return result;
	}

	public int New(int pntNum, int triangleNum, int texturelayerNum)
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			// The three counts go straight to AnySurface_New, and its return value is passed back;
			// without a native surface the result is 0.
			result = Module1.AnySurface_New((CAnySurface*)this.m_native, pntNum, triangleNum, texturelayerNum);
		}

		return result;
	}

	public int GetPointNum()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			result = Module1.AnySurface_GetPointNum((CAnySurface*)this.m_native);
		}

		return result;
	}

	public RalteTec.GeoObjects.Geometry.Dots3D GetPoints()
	{
		RalteTec.GeoObjects.Geometry.Dots3D result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = null;

				return result;
			}

			RalteTec.GeoObjects.Geometry.Dots3D dots3D = new RalteTec.GeoObjects.Geometry.Dots3D();

			if (dots3D == null)
			{
				result = null;

				return result;
			}

			D_3DOT* ptr = Module1.AnySurface_GetPoints((CAnySurface*)this.m_native);

			// The point count is asked again on every pass; a surface with no points gives an
			// empty Dots3D, not null.
			for (int i = 0; i < Module1.AnySurface_GetPointNum((CAnySurface*)this.m_native); i++)
			{
				// Records are read at a 24-byte stride, so point 2 starts 48 bytes after the
				// first.
				System.IntPtr dotPtr = new System.IntPtr((void*)((byte*)ptr + i * 24));

				// The wrapper over native memory is replaced by its Clone before it is appended to
				// the list.
				RalteTec.GeoObjects.Geometry.Dot3D dot3D = new RalteTec.GeoObjects.Geometry.Dot3D(dotPtr).Clone();

				// A single null clone discards the whole list and the method returns null.
				if (dot3D == null)
				{
					result = null;

					return result;
				}

				dots3D.Append(dot3D);
			}

			result = dots3D;
		}

		return result;
	}

	public uint[] GetColor()
	{
		uint[] result;

		unsafe
		{
			uint[] array = null;
			int[] array2 = null;

			if ((CAnySurface*)this.m_native == null)
			{
				result = null;

				return result;
			}

			uint* ptr = Module1.AnySurface_GetColors((CAnySurface*)this.m_native);

			// A surface without a color array gives null rather than an empty array.
			if (ptr == null)
			{
				result = null;

				return result;
			}

			// There is one color per point, so the array length is the point count.
			int num = Module1.AnySurface_GetPointNum((CAnySurface*)this.m_native);
			array = new uint[num];
			array2 = new int[num];

			if (array == null || array2 == null)
			{
				result = null;

				return result;
			}

			System.IntPtr source = new System.IntPtr((void*)ptr);

			// Marshal.Copy has no uint[] overload, so the values are copied as int and cast back;
			// the unchecked cast keeps the bits, so -16777216 comes back as 4278190080.
			System.Runtime.InteropServices.Marshal.Copy(source, array2, 0, num);

			for (int i = 0; i < num; i++)
			{
				array[i] = (uint)array2[i];
			}

			result = array;
		}

		return result;
	}

	public RalteTec.GeoObjects.Geometry.Dots3D GetNormalVector()
	{
		RalteTec.GeoObjects.Geometry.Dots3D result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = null;

				return result;
			}

			RalteTec.GeoObjects.Geometry.Dots3D dots3D = new RalteTec.GeoObjects.Geometry.Dots3D();

			if (dots3D == null)
			{
				result = null;

				return result;
			}

			D_3DOT* ptr = Module1.AnySurface_GetNormalVectors((CAnySurface*)this.m_native);

			// Unlike GetPoints, a missing normal-vector array is checked here and gives null.
			if (ptr == null)
			{
				result = null;

				return result;
			}

			for (int i = 0; i < Module1.AnySurface_GetPointNum((CAnySurface*)this.m_native); i++)
			{
				System.IntPtr dotPtr = new System.IntPtr((void*)((byte*)ptr + i * 24));

				RalteTec.GeoObjects.Geometry.Dot3D dot3D = new RalteTec.GeoObjects.Geometry.Dot3D(dotPtr).Clone();

				if (dot3D == null)
				{
					result = null;

					return result;
				}

				dots3D.Append(dot3D);
			}

			result = dots3D;
		}

		return result;
	}

	public int GetTextureLayerNum()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				// A missing native surface gives -1 here, not the 0 that the Has and Del methods
				// return, so callers can tell "no surface" from "no layers".
				result = -1;

				return result;
			}

			result = Module1.AnySurface_GetTextureLayerNum((CAnySurface*)this.m_native);
		}

		return result;
	}

	public RalteTec.GeoObjects.Geometry.Dots GetTexturePosition(int texturelayerNum)
	{
		RalteTec.GeoObjects.Geometry.Dots result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = null;

				return result;
			}

			// A layer with no texture coordinates gives a null pointer, and the method then
			// returns null.
			D_DOT* ptr = Module1.AnySurface_GetTextureCoors((CAnySurface*)this.m_native, texturelayerNum);

			if (ptr == null)
			{
				result = null;

				return result;
			}

			RalteTec.GeoObjects.Geometry.Dots dots = new RalteTec.GeoObjects.Geometry.Dots();

			if (dots == null)
			{
				result = null;

				return result;
			}

			for (int i = 0; i < Module1.AnySurface_GetPointNum((CAnySurface*)this.m_native); i++)
			{
				// Texture records are read at a 16-byte stride, one per point, so coordinate 2
				// starts at byte 32.
				System.IntPtr dotPtr = new System.IntPtr((void*)((byte*)ptr + i * 16));

				RalteTec.GeoObjects.Geometry.Dot dot = new RalteTec.GeoObjects.Geometry.Dot(dotPtr).Clone();

				if (dot == null)
				{
					result = null;

					return result;
				}

				dots.Append(dot);
			}

			result = dots;
		}

		return result;
	}

	public int GetTriangleNum()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				// As with texture layers, -1 means there is no native surface.
				result = -1;

				return result;
			}

			result = Module1.AnySurface_GetTriangleNum((CAnySurface*)this.m_native);
		}

		return result;
	}

	public uint[] GetTriangles()
	{
		uint[] result;

		unsafe
		{
			uint[] array = null;
			int[] array2 = null;

			if ((CAnySurface*)this.m_native == null)
			{
				result = null;

				return result;
			}

			uint* ptr = Module1.AnySurface_GetTriangles((CAnySurface*)this.m_native);

			if (ptr == null)
			{
				result = null;

				return result;
			}

			int num = Module1.AnySurface_GetTriangleNum((CAnySurface*)this.m_native);
			// There are three indices per triangle, so 4 triangles give a 12-entry array.
			array = new uint[num * 3];
			array2 = new int[num * 3];

			if (array == null || array2 == null)
			{
				result = null;

				return result;
			}

			System.IntPtr source = new System.IntPtr((void*)ptr);

			// The same copy-as-int-then-cast step as GetColor, for the same reason.
			System.Runtime.InteropServices.Marshal.Copy(source, array2, 0, num * 3);

			for (int i = 0; i < num * 3; i++)
			{
				array[i] = (uint)array2[i];
			}

			result = array;
		}

		return result;
	}

	public uint[] GetTopo()
	{
		uint[] result;

		unsafe
		{
			uint[] array = null;
			int[] array2 = null;

			if ((CAnySurface*)this.m_native == null)
			{
				result = null;

				return result;
			}

			uint* ptr = Module1.AnySurface_GetTopo((CAnySurface*)this.m_native);

			if (ptr == null)
			{
				result = null;

				return result;
			}

			// Topology is sized by the triangle count, three entries per triangle, exactly like
			// GetTriangles.
			int num = Module1.AnySurface_GetTriangleNum((CAnySurface*)this.m_native);
			array = new uint[num * 3];
			array2 = new int[num * 3];

			if (array == null || array2 == null)
			{
				result = null;

				return result;
			}

			System.IntPtr source = new System.IntPtr((void*)ptr);

			System.Runtime.InteropServices.Marshal.Copy(source, array2, 0, num * 3);

			for (int i = 0; i < num * 3; i++)
			{
				array[i] = (uint)array2[i];
			}

			result = array;
		}

		return result;
	}

	public int HasColor()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			// The native int is returned unchanged; the value is 0 only when there is no native
			// surface or the native call itself says so.
			result = Module1.AnySurface_HasColor((CAnySurface*)this.m_native);
		}

		return result;
	}

	public int HasNormalVector()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			result = Module1.AnySurface_HasNormalVector((CAnySurface*)this.m_native);
		}

		return result;
	}

	public int HasTexturePosition()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			result = Module1.AnySurface_HasTextureCoors((CAnySurface*)this.m_native);
		}

		return result;
	}

	public int HasTopo()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			result = Module1.AnySurface_HasTriangleTopo((CAnySurface*)this.m_native);
		}

		return result;
	}

	public int DelColor()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			// Each Del method maps to the matching native Clean function and returns its result,
			// or 0 without a surface.
			result = Module1.AnySurface_CleanColor((CAnySurface*)this.m_native);
		}

		return result;
	}

	public int DelNormalVector()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			result = Module1.AnySurface_CleanNormalVector((CAnySurface*)this.m_native);
		}

		return result;
	}

	public int DelTexturePosition()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			result = Module1.AnySurface_CleanTextureCoors((CAnySurface*)this.m_native);
		}

		return result;
	}

	public int DelTopo()
	{
		int result;

		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				result = 0;

				return result;
			}

			result = Module1.AnySurface_CleanTriangleTopo((CAnySurface*)this.m_native);
		}

		return result;
	}

	public virtual GeometryType Type
	{
		get
		{
			GeometryType result = GeometryType.Anysurface;

			return result;
		}
	}

	public virtual bool Empty()
	{
		// Always false, whatever the surface holds, just as IsEmpty is.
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

	public virtual RalteTec.GeoObjects.Geometry.IGeometry Clone()
	{
		GeoAnySurface result = null;

		unsafe
		{
			result = new GeoAnySurface();

			// The result owns a fresh native surface that AnySurface_Assign fills from this one,
			// so disposing the result deletes only that fresh allocation.
			Module1.AnySurface_Assign((CAnySurface*)result.Handle.ToPointer(), (CAnySurface*)this.m_native);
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

	/// <summary>
	/// A new surface holding this one moved by (dx, dy, dz); this one is left unchanged. Null
	/// without a native surface or when the move fails.
	/// </summary>
	public GeoAnySurface Move(double dx, double dy, double dz)
	{
		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				return null;
			}
			GeoAnySurface moved = new GeoAnySurface();
			// The native call writes the moved copy into the new surface, and a positive return
			// means it succeeded.
			if (Module1.AnySurface_Move((CAnySurface*)moved.Handle.ToPointer(), (CAnySurface*)this.m_native, dx, dy, dz) > 0)
			{
				return moved;
			}
			// On failure the unused owned surface is disposed, which frees its allocation before
			// null is returned.
			moved.Dispose();
			return null;
		}
	}

	/// <summary>
	/// A new surface holding this one rotated about center by the three axis angles; this one is
	/// left unchanged. Null without a native surface or center, or when the rotation fails.
	/// </summary>
	public GeoAnySurface Rotate(RalteTec.GeoObjects.Geometry.Dot3D center, double angx, double angy, double angz)
	{
		unsafe
		{
			if ((CAnySurface*)this.m_native == null || center == null)
			{
				return null;
			}
			GeoAnySurface rotated = new GeoAnySurface();
			// The center is passed by the address of its native point, and a positive return
			// counts as success.
			if (Module1.AnySurface_Rotate((CAnySurface*)rotated.Handle.ToPointer(), (CAnySurface*)this.m_native, (D_3DOT*)center.Handle.ToPointer(), angx, angy, angz) > 0)
			{
				return rotated;
			}
			rotated.Dispose();
			return null;
		}
	}

	/// <summary>
	/// The byte length of the saved geometry; 0 without a native object.
	/// </summary>
	public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CAnySurface*)this.m_native);

	/// <summary>
	/// Saves the native geometry to bytes; null without a native object or when nothing was saved.
	/// </summary>
	public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CAnySurface*)this.m_native);

	/// <summary>
	/// Loads the native geometry from bytes written by Save.
	/// </summary>
	public virtual unsafe bool Load(byte[] b) => b != null && b.Length > 0 && Module1.gm_LoadBytes((CGeomBase*)(CAnySurface*)this.m_native, b);

	/// <summary>
	/// The plane bounding rectangle; null without a native object or when the native side gives none.
	/// </summary>
	public virtual unsafe RalteTec.GeoObjects.Geometry.Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CAnySurface*)this.m_native, true);

	/// <summary>
	/// The 3D bounding box; null without a native object or when the native side gives none.
	/// </summary>
	public virtual Rect3D CalRect3D()
	{
		unsafe
		{
			if ((CAnySurface*)this.m_native == null)
			{
				return null;
			}
			// The box is allocated before the call so the native side can write the bounds
			// straight into its memory.
			Rect3D rc = new Rect3D();
			if (Module1.gm_CalRect3D((CGeomBase*)(CAnySurface*)this.m_native, (D_3RECT*)rc.Handle.ToPointer()) > 0)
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
	public virtual unsafe bool IsInRect(RalteTec.GeoObjects.Geometry.Rect rc, RalteTec.GeoObjects.Geometry.Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CAnySurface*)this.m_native, rc, rc1);

	/// <summary>
	/// With rc1, rectangles that only touch still count as intersecting; without it the native test
	/// decides.
	/// </summary>
	public virtual unsafe bool IsInterRect(RalteTec.GeoObjects.Geometry.Rect rc, RalteTec.GeoObjects.Geometry.Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CAnySurface*)this.m_native, rc, rc1);

	public void ReleaseManagedResources()
	{
	}

	protected virtual void Dispose(bool b)
	{
		if (b)
		{
			// The finally block makes sure the handle is disposed even if ReleaseManagedResources
			// throws; a borrowed surface is still not deleted, because its free flag is off.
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

	/// <summary>
	/// The same handle is kept for the wrapper's whole life. After disposing an owned surface, its
	/// pointer is null and every method returns its default; a borrowed pointer stays set.
	/// </summary>
	private readonly NativeAnySurfaceHandle m_native;
}

}
