/*
 * Wraps a native CPoints object and forwards each geometry call to Module1 engine functions,
 * passing the native pointer cast to CGeomBase. The pointer lives in a PointsHandle: the
 * parameterless constructor allocates a fresh object, while the IntPtr constructor adopts a
 * caller's object with the handle's free flag turned off, and Dispose disposes the handle. Most
 * block-bodied members test that pointer for null before calling the engine. Predicates convert
 * the other geometry with gm_GetGeomBase and map the engine's integer reply to a bool.
 * Constructive operations let the engine fill a ref result that starts as null. WKB loading and
 * saving move bytes through a temporary unmanaged buffer that is freed before the method returns.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;


namespace RalteTec.GeoObjects.Geometry
{
	public partial class GeoPoints : IGeometryExp, IDisposable
	{
		/// <summary>
		/// Holds the native CPoints pointer; the field is readonly, so the handle object never
		/// changes, but the pointer inside it is set through op_Assign. Members read it through the
		/// handle's conversion to CPoints*, and a null there makes the block-bodied members return
		/// their null, false or zero defaults.
		/// </summary>
		private readonly PointsHandle m_native;

		public virtual unsafe IntPtr Handle
		{
			get
			{
				// The raw address is exposed without transferring ownership, so a GeoPoints built
				// from it with the IntPtr constructor must not outlive this instance's native
				// object.
				IntPtr result = new IntPtr((void*)(CPoints*)m_native);
				return result;
			}
		}

		public virtual GeometryType Type
		{
			get
			{
				return GeometryType.Points;
			}
		}

		/// <summary>
		/// The engine writes the boundary into the ref argument; if it assigns nothing, the null
		/// set just before the call is returned.
		/// </summary>
		public virtual unsafe IGeometry Boundary()
		{
			IGeometry result = null;
			if ((CPoints*)m_native == null)
			{
				result = null;
			}
			else
			{
				result = null;
				Module1.gm_GetBoundary((CGeomBase*)(CPoints*)m_native, ref result);
			}
			return result;
		}

		/// <summary>
		/// endCapStyle is narrowed to short before the call, so values outside the short range
		/// wrap: for example 70000 becomes 70000 - 65536 = 4464. The engine fills a GeoPolygon,
		/// which is returned as IGeometry, or null if the engine leaves it unset.
		/// </summary>
		public virtual unsafe IGeometry Buffer(double lDis, double rDis, int endCapStyle)
		{
			IGeometry result = null;
			if ((CPoints*)m_native == null)
			{
				result = null;
			}
			else
			{
				GeoPolygon geoPolygon = null;
				result = null;
				Module1.gm_Buffer((CGeomBase*)(CPoints*)m_native, lDis, rDis, (short)endCapStyle, ref geoPolygon);
				result = geoPolygon;
			}
			return result;
		}

		/// <summary>
		/// Same as the three-argument overload called with end cap style 0.
		/// </summary>
		public virtual unsafe IGeometry Buffer(double lDis, double rDis)
		{
			IGeometry result = null;
			if ((CPoints*)m_native == null)
			{
				result = null;
			}
			else
			{
				GeoPolygon geoPolygon = null;
				result = null;
				Module1.gm_Buffer((CGeomBase*)(CPoints*)m_native, lDis, rDis, 0, ref geoPolygon);
				result = geoPolygon;
			}
			return result;
		}

		/// <summary>
		/// Only an engine reply of exactly 1 counts as true; 0, a negative code or any other value
		/// gives false, and a null argument or null native object gives false without calling the
		/// engine.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Contains(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				// The other geometry is turned into its native base pointer here, so the engine
				// compares two native objects rather than managed wrappers.
				geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsContains2((CGeomBase*)(CPoints*)m_native, geomBase, tolerance);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Contains(IGeometry geom)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				// The overload without tolerance calls _IsContains instead of _IsContains2; the
				// 1-means-true mapping is the same.
				num = Module1._IsContains((CGeomBase*)(CPoints*)m_native, geomBase);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// As with Buffer, the hull is received into a GeoPolygon variable, so the result is a
		/// polygon or null.
		/// </summary>
		public virtual unsafe IGeometry ConvexHull()
		{
			IGeometry result = null;
			result = null;
			if ((CPoints*)m_native == null)
			{
				result = null;
			}
			else
			{
				GeoPolygon geoPolygon = null;
				result = null;
				result = null;
				Module1.gm_ConvexHull((CGeomBase*)(CPoints*)m_native, ref geoPolygon);
				result = geoPolygon;
			}
			return result;
		}

		/// <summary>
		/// Same shape as Contains: the engine reply is true only when it equals 1.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Crosses(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsCrosses2((CGeomBase*)(CPoints*)m_native, geomBase, tolerance);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Crosses(IGeometry geom)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsCrosses((CGeomBase*)(CPoints*)m_native, geomBase);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// gm_SpaOprator picks its operation from the first argument; this method passes 1,
		/// Intersection passes 2, Union 3 and SymmetricDifference 4. The other geometry is passed
		/// as the managed IGeometry, not converted with gm_GetGeomBase.
		/// </summary>
		public virtual unsafe IGeometry Difference(IGeometry geom)
		{
			IGeometry result = null;
			if ((CPoints*)m_native == null || geom == null)
			{
				result = null;
			}
			else
			{
				result = null;
				Module1.gm_SpaOprator(1, (CGeomBase*)(CPoints*)m_native, geom, ref result);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Disjoint(IGeometry geom, double tolerance)
		{
			bool result = false;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Disjoint(IGeometry geom)
		{
			bool result = false;
			return result;
		}

		/// <summary>
		/// These Equals overloads take IGeometry, so a call whose argument is statically an
		/// IGeometry binds here rather than to object.Equals(object).
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Equals(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				// An engine reply of 1 means equal within the tolerance; every other reply gives
				// false.
				num = Module1._IsEquals2((CGeomBase*)(CPoints*)m_native, geomBase, tolerance);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Equals(IGeometry geom)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsEquals((CGeomBase*)(CPoints*)m_native, geomBase);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public virtual unsafe IGeometry Intersection(IGeometry geom)
		{
			IGeometry result = null;
			if ((CPoints*)m_native == null || geom == null)
			{
				result = null;
			}
			else
			{
				result = null;
				Module1.gm_SpaOprator(2, (CGeomBase*)(CPoints*)m_native, geom, ref result);
			}
			return result;
		}

		/// <summary>
		/// This overload is the negation of the engine's disjoint test with a tolerance.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Intersects(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				// Any non-zero disjoint reply maps to 0 and so to false; an engine error code such
				// as -1 is therefore reported as not intersecting.
				num = (Module1._IsDisjoint2((CGeomBase*)(CPoints*)m_native, geomBase, tolerance) == 0) ? 1 : 0;
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// This overload is the negation of the engine's disjoint test.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Intersects(IGeometry geom)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				// Same mapping without the tolerance: only a disjoint reply of 0 yields true.
				num = (Module1._IsDisjoint((CGeomBase*)(CPoints*)m_native, geomBase) == 0) ? 1 : 0;
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same 1-means-true mapping as the other predicates, using _IsOverlaps2.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Overlaps(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsOverlaps2((CGeomBase*)(CPoints*)m_native, geomBase, tolerance);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Overlaps(IGeometry geom)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsOverlaps((CGeomBase*)(CPoints*)m_native, geomBase);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// desc is copied to an unmanaged byte string before the test and released right after it,
		/// before the reply is mapped to a bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Relation(string desc, IGeometry geom, double tolerance)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				// The string is converted before the null check on nothing else, so a null desc
				// still reaches the conversion; the pointer is freed only when the conversion
				// returned one.
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(desc);
				bool flag = false;
				int num = 0;
				num = 0;
				CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsRelation2((CGeomBase*)(CPoints*)m_native, geomBase, ptr, tolerance);
				if (ptr != null)
				{
					Module1.FreeUnmanagedBuffer((void*)ptr);
				}
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Relation(string desc, IGeometry geom)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(desc);
				bool flag = false;
				int num = 0;
				num = 0;
				CGeomBase* geomBase = Module1.gm_GetGeomBase(geom);
				// Same flow as the tolerance overload, calling _IsRelation with the pattern
				// string.
				num = Module1._IsRelation((CGeomBase*)(CPoints*)m_native, geomBase, ptr);
				if (ptr != null)
				{
					Module1.FreeUnmanagedBuffer((void*)ptr);
				}
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The engine writes the simplified copy into the ref result; a null native object returns
		/// null without a call.
		/// </summary>
		public virtual unsafe IGeometry Simplify(double tolerance)
		{
			IGeometry result = null;
			if ((CPoints*)m_native == null)
			{
				result = null;
			}
			else
			{
				result = null;
				Module1.gm_Simplify((CGeomBase*)(CPoints*)m_native, tolerance, ref result);
			}
			return result;
		}

		/// <summary>
		/// When both the native object and line are present the result always has two slots: index
		/// 0 gets the inside part and index 1 the outside part, and either may be null if the
		/// engine leaves it unset.
		/// </summary>
		public virtual unsafe IGeometry[] Split(IGeoLine line)
		{
			IGeometry[] result = null;
			if ((CPoints*)m_native == null || line == null)
			{
				result = null;
			}
			else
			{
				IGeometry inside = null;
				IGeometry outside = null;
				inside = null;
				outside = null;
				// The array is created before the split so both slots exist even when the engine
				// assigns neither.
				result = new IGeometry[2];
				Module1.gm_Split((CGeomBase*)(CPoints*)m_native, line, ref inside, ref outside);
				result[0] = inside;
				result[1] = outside;
			}
			return result;
		}

		public virtual unsafe IGeometry SymmetricDifference(IGeometry geom)
		{
			IGeometry result = null;
			if ((CPoints*)m_native == null || geom == null)
			{
				result = null;
			}
			else
			{
				result = null;
				Module1.gm_SpaOprator(4, (CGeomBase*)(CPoints*)m_native, geom, ref result);
			}
			return result;
		}

		/// <summary>
		/// Touches follows the same pattern; a reply of 1 is the only true value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Touches(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsTouches2((CGeomBase*)(CPoints*)m_native, geomBase, tolerance);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Touches(IGeometry geom)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsTouches((CGeomBase*)(CPoints*)m_native, geomBase);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Operation selector 3 is passed to the shared spatial operator.
		/// </summary>
		public virtual unsafe IGeometry Union(IGeometry geom)
		{
			IGeometry result = null;
			if ((CPoints*)m_native == null || geom == null)
			{
				result = null;
			}
			else
			{
				result = null;
				Module1.gm_SpaOprator(3, (CGeomBase*)(CPoints*)m_native, geom, ref result);
			}
			return result;
		}

		/// <summary>
		/// Within follows the same pattern, calling _IsWithin2 with the tolerance.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Within(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsWithin2((CGeomBase*)(CPoints*)m_native, geomBase, tolerance);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Within(IGeometry geom)
		{
			bool result;
			if ((CPoints*)m_native != null && geom != null)
			{
				bool flag = false;
				int num = 0;
				CGeomBase* geomBase = null;
				num = 0;
				geomBase = Module1.gm_GetGeomBase(geom);
				num = Module1._IsWithin((CGeomBase*)(CPoints*)m_native, geomBase);
				if (num == 1)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The copy is a new GeoPoints from the parameterless constructor, so it has its own native
		/// allocation; awp receives the destination first and the source second.
		/// </summary>
		public virtual unsafe IGeometry Clone()
		{
			GeoPoints geoPoints = null;
			IGeometry result = null;
			geoPoints = null;
			if ((CPoints*)m_native == null)
			{
				result = null;
			}
			else
			{
				result = null;
				geoPoints = new GeoPoints();
				Module1.awp((CPoints*)geoPoints.m_native, (CPoints*)m_native);
				result = geoPoints;
			}
			return result;
		}

		/// <summary>
		/// The dimension is fixed at Dim3 regardless of the points actually stored.
		/// </summary>
		public virtual GeometryDimension Dimension
		{
			get
			{
				return GeometryDimension.Dim3;
			}
		}

		/// <summary>
		/// A missing native object counts as empty; otherwise a positive engine reply means empty
		/// and zero or negative means not empty.
		/// </summary>
		public virtual unsafe bool IsEmpty
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				if ((CPoints*)m_native != null)
				{
					bool result2 = false;
					// The initial -2 is always overwritten by the engine reply before it is
					// tested.
					int num = -2;
					num = Module1.gm_IsEmpty((CGeomBase*)(CPoints*)m_native);
					if (num > 0)
					{
						result2 = true;
					}
					else
					{
						result2 = false;
					}
					result = result2;
				}
				else
				{
					result = true;
				}
				return result;
			}
		}

		/// <summary>
		/// The index is checked against the same count that Count reports: with 5 points, indexes 0
		/// through 4 reach bbq, while 5 or -1 return false without calling the engine.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Delete(int index)
		{
			bool result;
			if ((CPoints*)m_native == null || index < 0 || index >= Module1.axo(PointsHandle.op_MemberSelection(m_native)))
			{
				result = false;
			}
			else
			{
				int num = 0;
				num = 0;
				// The deletion counts as done only when bbq returns a positive value.
				num = Module1.bbq(PointsHandle.op_MemberSelection(m_native), index);
				bool flag;
				if (num > 0)
				{
					flag = true;
				}
				else
				{
					flag = false;
				}
				result = flag;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 when there is no native object, otherwise the value axo reports for it.
		/// </summary>
		public unsafe int Count
		{
			get
			{
				int result;
				if ((CPoints*)m_native == null)
				{
					int num = 0;
					result = num;
				}
				else
				{
					int num = 0;
					num = 0;
					num = Module1.axo(PointsHandle.op_MemberSelection(m_native));
					result = num;
				}
				return result;
			}
		}

		/// <summary>
		/// The dots' handle is read as a CVarLine pointer, and data is passed to azi only when
		/// ReadDimension reports 3; null arguments, a null handle or any other dimension leave the
		/// points unchanged without signalling it.
		/// </summary>
		public unsafe void SetDots(Dots3D dots)
		{
			if ((CPoints*)m_native != null && dots != null)
			{
				CVarLine* ptr = null;
				IntPtr handle = dots.Handle;
				ptr = (CVarLine*)handle.ToPointer();
				if (ptr != null && Module1.ReadDimension(ptr) == 3)
				{
					Module1.azi(PointsHandle.op_MemberSelection(m_native), (D_3DOT*)Module1.axw(ptr), Module1.axx(ptr));
				}
			}
		}

		/// <summary>
		/// The managed bytes are copied into an unmanaged buffer of the same length and handed to
		/// Load_WKB; the buffer is freed before the reply is checked, and only a positive reply
		/// gives true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool LoadWKB(byte[] b)
		{
			bool result;
			if ((CPoints*)m_native == null || b == null)
			{
				result = false;
			}
			else
			{
				int num = b.Length;
				// A failed allocation returns false before any copy is attempted.
				sbyte* ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);
				if (ptr == null)
				{
					result = false;
				}
				else
				{
					Marshal.Copy(b, 0, (IntPtr)((void*)ptr), num);
					int num2 = Module1.Load_WKB((CGeomBase*)(CPoints*)m_native, ptr, num);
					Module1.FreeUnmanagedBuffer((void*)ptr);
					ptr = null;
					bool flag;
					if (num2 > 0)
					{
						flag = true;
					}
					else
					{
						flag = false;
					}
					result = flag;
				}
			}
			return result;
		}

		/// <summary>
		/// The size is asked for first and a buffer of exactly that many bytes is allocated; a size
		/// below 1 returns null.
		/// </summary>
		public virtual unsafe byte[] SaveWKB()
		{
			byte[] result = null;
			if ((CPoints*)m_native == null)
			{
				result = null;
			}
			else
			{
				int wKBLength = Module1.GetWKBLength((CGeomBase*)(CPoints*)m_native);
				if (wKBLength < 1)
				{
					result = null;
				}
				else
				{
					sbyte* ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)wKBLength);
					if (ptr == null)
					{
						result = null;
					}
					else
					{
						// On a positive reply the whole queried length is copied out, for example
						// a reported length of 21 gives a 21-byte array; on any other reply null
						// is returned, and the buffer is freed in both cases.
						int num = Module1.Save_WKB((CGeomBase*)(CPoints*)m_native, ptr, wKBLength);
						result = null;
						if (num > 0)
						{
							result = new byte[wKBLength];
							Marshal.Copy((IntPtr)((void*)ptr), result, 0, wKBLength);
						}
						Module1.FreeUnmanagedBuffer((void*)ptr);
						ptr = null;
					}
				}
			}
			return result;
		}

		public void ReleaseNative()
		{
		}

		/// <summary>
		/// Only the disposing path does any work; a call with false leaves the handle untouched.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
			if (b)
			{
				// The finally block disposes the handle even if ReleaseNative throws.
				try
				{
					ReleaseNative();
				}
				finally
				{
					((IDisposable)m_native).Dispose();
				}
			}
		}

		public void Dispose()
		{
			// The finalizer is suppressed after cleanup, so the handle is not disposed twice.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// 构造函数：创建一个空的点集合，本地对象由当前实例拥有并在Dispose时释放。
		/// </summary>
		public unsafe GeoPoints()
		{
			m_native = new PointsHandle();
			// The native object is allocated as sizeof(CPoints) bytes through Module1.@new and
			// attached to the handle at once.
			m_native.op_Assign((CPoints*)Module1.@new((uint)sizeof(CPoints)));
		}

		/// <summary>
		/// 用非托管对象构造托管对象，构造后使用传入的非托管对象，不分配新内存；
		/// handle的数据清理由上层托管对象处理。
		/// </summary>
		/// <param name="handle">[in] CPoints对象非托管指针</param>
		public unsafe GeoPoints(IntPtr handle)
		{
			m_native = new PointsHandle();
			// The caller's pointer is stored as it is, with no copy, so changes made through this
			// wrapper change the caller's object.
			m_native.op_Assign((CPoints*)handle.ToPointer());
			// The memory belongs to the caller, so this wrapper must not free it on dispose.
			m_native.SetFreeFlag(false);
		}

		/// <summary>
		/// 获取实体字节长度，本地对象为空时返回0
		/// </summary>
		public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CPoints*)m_native);

		/// <summary>
		/// 装载实体
		/// </summary>
		public virtual unsafe bool Load(byte[] b) => Module1.gm_LoadBytes((CGeomBase*)(CPoints*)m_native, b);

		/// <summary>
		/// 保存实体
		/// </summary>
		public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CPoints*)m_native);

		/// <summary>
		/// 将实体置为空
		/// </summary>
		public virtual unsafe bool Empty() => Module1.gm_SetEmpty((CGeomBase*)(CPoints*)m_native);

		/// <summary>
		/// 获取实体最小外接矩形，本地对象为空时返回null
		/// </summary>
		public virtual unsafe Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CPoints*)m_native, false);

		/// <summary>
		/// 判断实体是否包含于指定矩形
		/// </summary>
		public virtual unsafe bool IsInRect(Rect rc, Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CPoints*)m_native, rc, rc1);

		/// <summary>
		/// 判断实体是否与指定矩形相交
		/// </summary>
		public virtual unsafe bool IsInterRect(Rect rc, Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CPoints*)m_native, rc, rc1);

		/// <summary>
		/// 按照指定方式求最小或最大距离
		/// </summary>
		public virtual unsafe double Distance(DistanceType type, IGeometry geom) => Module1.gm_DistanceTo((CGeomBase*)(CPoints*)m_native, type, geom);

		/// <summary>
		/// 将几何实体转换到指定投影坐标系
		/// </summary>
		/// <param name="srsSref">待转换几何实体的投影坐标系结构，不可为空</param>
		/// <param name="desSref">目标投影坐标系结构，不可为空</param>
		/// <param name="param">椭球参数</param>
		/// <returns>返回副本，参数或本地对象为空时返回null</returns>
		public virtual unsafe IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param) => Module1.gm_TransSRSTo((CGeomBase*)(CPoints*)m_native, srsSref, desSref, param, GeometryType.Points);

		/// <summary>
		/// 将几何实体转换到指定投影坐标系
		/// </summary>
		/// <param name="srsSref">待转换几何实体的投影坐标系结构，不可为空</param>
		/// <param name="desSref">目标投影坐标系结构，不可为空</param>
		/// <returns>返回副本，参数或本地对象为空时返回null</returns>
		public virtual unsafe IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref) => Module1.gm_TransSRSTo((CGeomBase*)(CPoints*)m_native, srsSref, desSref, null, GeometryType.Points);

		/// <summary>
		/// 镜像
		/// </summary>
		/// <param name="dot1">点1</param>
		/// <param name="dot2">点2</param>
		/// <returns>返回一个新实体，是当前实体的镜像</returns>
		public virtual unsafe IGeometry Mirror(Dot dot1, Dot dot2) => Module1.gm_MirrorBy((CGeomBase*)(CPoints*)m_native, dot1, dot2, GeometryType.Points);

		/// <summary>
		/// 平移
		/// </summary>
		/// <param name="offsetx">x方向平移距离</param>
		/// <param name="offsety">y方向平移距离</param>
		/// <returns>平移后的实体副本</returns>
		public virtual unsafe IGeometry Offset(double offsetx, double offsety) => Module1.gm_OffsetBy((CGeomBase*)(CPoints*)m_native, offsetx, offsety, GeometryType.Points);

		/// <summary>
		/// 对实体进行缩放到指定矩形范围
		/// </summary>
		/// <param name="rc">指定矩形范围</param>
		/// <returns>缩放后的图元实体</returns>
		public virtual unsafe IGeometry Resize(Rect rc) => Module1.gm_ResizeTo((CGeomBase*)(CPoints*)m_native, rc, GeometryType.Points);

		/// <summary>
		/// 对实体进行旋转
		/// </summary>
		/// <param name="dot">旋转轴</param>
		/// <param name="angle">旋转角度</param>
		/// <returns>旋转后的图元实体</returns>
		public virtual unsafe IGeometry Rotate(Dot dot, double angle) => Module1.gm_RotateBy((CGeomBase*)(CPoints*)m_native, dot, angle, GeometryType.Points);
	}
}
