/*
 * Wraps a native CMultiPolygon, a set of polygons, behind the IGeometryExp operations. Ownership
 * follows the constructor: the parameterless one allocates a set that is freed on dispose, and the
 * handle one borrows the caller's set with the free flag cleared. Spatial predicates pass this set
 * and the other geometry's native base to Module1 _Is* functions and treat only a return of
 * exactly 1 as true. Tolerance overloads call the matching "2" variant. Set operations share
 * gm_SpaOprator and differ only in the code they pass. A missing native set or a null argument
 * returns false, null or default before any native call is made.
 */
using System;
using System.Runtime.InteropServices;
namespace RalteTec.GeoObjects.Geometry
{
	public partial class GeoPolygons : IGeometryExp, IDisposable
	{
		/// <summary>
		/// The wrapper around the native set. Whether it frees the set depends on the free flag
		/// chosen by the constructor.
		/// </summary>
		private readonly MultiPolygonHandle m_native;

		public virtual unsafe IntPtr Handle
		{
			get
			{
				// IntPtr.Zero when there is no native set. The pointer stays owned by this object.
				IntPtr result = new IntPtr((void*)(CMultiPolygon*)m_native);
				return result;
			}
		}

		public virtual GeometryType Type
		{
			get
			{
				GeometryType result = GeometryType.Polygons;
				return result;
			}
		}

		/// <summary>
		/// The dimension is that of the first ring of the first polygon; with no polygon it is NoDim.
		/// </summary>
		public virtual unsafe GeometryDimension Dimension
		{
			get
			{
				// The count is checked before GetPolygon(…, 0), so an empty set never reads
				// polygon 0.
				if ((CMultiPolygon*)m_native == null || Module1.awz((CMultiPolygon*)m_native) < 1)
				{
					return GeometryDimension.NoDim;
				}
				CAnyLine** lines = Module1.GetGeometryLine(Module1.GetPolygon((CMultiPolygon*)m_native, 0));
				if (lines == null || *lines == null)
				{
					return GeometryDimension.NoDim;
				}
				// ReadDimension reads the first line's radata, and only 2 or 3 map to a dimension.
				switch (Module1.ReadDimension(&(*lines)->radata))
				{
					case 2:
						return GeometryDimension.Dim2;
					case 3:
						return GeometryDimension.Dim3;
					default:
						return GeometryDimension.NoDim;
				}
			}
		}

		public virtual unsafe IGeometry Boundary()
		{
			IGeometry result;
			if ((CMultiPolygon*)m_native == null)
			{
				result = default(IGeometry);
				return result;
			}
			IGeometry result2 = null;
			// The result comes back through the ref argument and stays null if the native call
			// does not set it.
			Module1.gm_GetBoundary((CGeomBase*)(CMultiPolygon*)m_native, ref result2);
			result = result2;
			return result;
		}

		public virtual unsafe IGeometry Buffer(double lDis, double rDis, int endCapStyle)
		{
			IGeometry result;
			if ((CMultiPolygon*)m_native == null)
			{
				result = default(IGeometry);
				return result;
			}
			GeoPolygon geoPolygon = null;
			IGeometry result2 = null;
			// The output is typed GeoPolygon and returned as IGeometry. endCapStyle is narrowed to
			// short.
			Module1.gm_Buffer((CGeomBase*)(CMultiPolygon*)m_native, lDis, rDis, (short)endCapStyle, ref geoPolygon);
			result2 = geoPolygon;
			result = result2;
			return result;
		}

		public virtual unsafe IGeometry Buffer(double lDis, double rDis)
		{
			IGeometry result;
			if ((CMultiPolygon*)m_native == null)
			{
				result = default(IGeometry);
				return result;
			}
			GeoPolygon geoPolygon = null;
			IGeometry result2 = null;
			// This overload passes cap style 0.
			Module1.gm_Buffer((CGeomBase*)(CMultiPolygon*)m_native, lDis, rDis, 0, ref geoPolygon);
			result2 = geoPolygon;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Contains(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			// gm_GetGeomBase supplies the other geometry's native base for the comparison.
			pcGeom = Module1.gm_GetGeomBase(geom);
			num = Module1._IsContains2((CGeomBase*)(CMultiPolygon*)m_native, pcGeom, tolerance);
			bool result2;
			// Only exactly 1 is true. A return of 0, a negative value or 2 all give false.
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Contains(IGeometry geom)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			// The non-tolerance test, with the same rule that only 1 means true.
			num = Module1._IsContains((CGeomBase*)(CMultiPolygon*)m_native, pcGeom);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		public virtual unsafe IGeometry ConvexHull()
		{
			IGeometry result;
			if ((CMultiPolygon*)m_native == null)
			{
				result = default(IGeometry);
				return result;
			}
			GeoPolygon geoPolygon = null;
			result = null;
			// Like Buffer, the hull is received as a GeoPolygon.
			Module1.gm_ConvexHull((CGeomBase*)(CMultiPolygon*)m_native, ref geoPolygon);
			result = geoPolygon;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Crosses(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			// Tolerance variant of the crosses test.
			num = Module1._IsCrosses2((CGeomBase*)(CMultiPolygon*)m_native, pcGeom, tolerance);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Crosses(IGeometry geom)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			num = Module1._IsCrosses((CGeomBase*)(CMultiPolygon*)m_native, pcGeom);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		public virtual unsafe IGeometry Difference(IGeometry geom)
		{
			IGeometry result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = default(IGeometry);
				return result;
			}
			IGeometry result2 = null;
			// Difference passes operation code 1. Intersection, Union and SymmetricDifference pass
			// 2, 3 and 4.
			Module1.gm_SpaOprator(1, (CGeomBase*)(CMultiPolygon*)m_native, geom, ref result2);
			result = result2;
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

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Equals(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			// Taking IGeometry, this overload does not override object.Equals.
			num = Module1._IsEquals2((CGeomBase*)(CMultiPolygon*)m_native, pcGeom, tolerance);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Equals(IGeometry geom)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			num = Module1._IsEquals((CGeomBase*)(CMultiPolygon*)m_native, pcGeom);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		public virtual unsafe IGeometry Intersection(IGeometry geom)
		{
			IGeometry result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = default(IGeometry);
				return result;
			}
			IGeometry result2 = null;
			Module1.gm_SpaOprator(2, (CGeomBase*)(CMultiPolygon*)m_native, geom, ref result2);
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Intersects(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			// Intersects is the negation of the native disjoint test.
			num = (Module1._IsDisjoint2((CGeomBase*)(CMultiPolygon*)m_native, pcGeom, tolerance) == 0) ? 1 : 0;
			// num is 1 only when _IsDisjoint2 returned 0, so any other value, including a negative
			// one, gives false.
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Intersects(IGeometry geom)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			// Like the tolerance overload, this negates the native disjoint test.
			num = (Module1._IsDisjoint((CGeomBase*)(CMultiPolygon*)m_native, pcGeom) == 0) ? 1 : 0;
			// The same mapping as above: only a disjoint result of 0 becomes true.
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Overlaps(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			// Tolerance variant of the overlaps test.
			num = Module1._IsOverlaps2((CGeomBase*)(CMultiPolygon*)m_native, pcGeom, tolerance);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Overlaps(IGeometry geom)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			num = Module1._IsOverlaps((CGeomBase*)(CMultiPolygon*)m_native, pcGeom);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Relation(string desc, IGeometry geom, double tolerance)
		{
			sbyte* descPtr = null;
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			descPtr = Module1.ManagedString2UnmanagedStringA(desc);
			// desc is converted to an unmanaged ANSI string before the native call.
			pcGeom = Module1.gm_GetGeomBase(geom);
			num = Module1._IsRelation2((CGeomBase*)(CMultiPolygon*)m_native, pcGeom, descPtr, tolerance);
			if (descPtr != null)
			{
				// The string is freed before the result is checked, so both outcomes release it.
				Module1.FreeUnmanagedBuffer(descPtr);
			}
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Relation(string desc, IGeometry geom)
		{
			sbyte* descPtr = null;
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			descPtr = Module1.ManagedString2UnmanagedStringA(desc);
			pcGeom = Module1.gm_GetGeomBase(geom);
			// The same conversion and release as the tolerance overload, but _IsRelation takes no
			// tolerance.
			num = Module1._IsRelation((CGeomBase*)(CMultiPolygon*)m_native, pcGeom, descPtr);
			if (descPtr != null)
			{
				Module1.FreeUnmanagedBuffer(descPtr);
			}
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		public virtual unsafe IGeometry Simplify(double tolerance)
		{
			IGeometry result;
			if ((CMultiPolygon*)m_native == null)
			{
				result = default(IGeometry);
				return result;
			}
			IGeometry result2 = null;
			// The simplified geometry comes back through the ref argument.
			Module1.gm_Simplify((CGeomBase*)(CMultiPolygon*)m_native, tolerance, ref result2);
			result = result2;
			return result;
		}

		public virtual unsafe IGeometry[] Split(IGeoLine line)
		{
			IGeometry[] result;
			if ((CMultiPolygon*)m_native == null || line == null)
			{
				result = default(IGeometry[]);
				return result;
			}
			IGeometry result2 = null;
			IGeometry result3 = null;
			Module1.gm_Split((CGeomBase*)(CMultiPolygon*)m_native, line, ref result2, ref result3);
			// The array always has 2 slots, and either may be null if gm_Split leaves an output
			// unset.
			result = new IGeometry[2]
			{
				result2,
				result3
			};
			return result;
		}

		public virtual unsafe IGeometry SymmetricDifference(IGeometry geom)
		{
			IGeometry result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = default(IGeometry);
				return result;
			}
			IGeometry result2 = null;
			Module1.gm_SpaOprator(4, (CGeomBase*)(CMultiPolygon*)m_native, geom, ref result2);
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Touches(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			num = Module1._IsTouches2((CGeomBase*)(CMultiPolygon*)m_native, pcGeom, tolerance);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Touches(IGeometry geom)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			num = Module1._IsTouches((CGeomBase*)(CMultiPolygon*)m_native, pcGeom);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		public virtual unsafe IGeometry Union(IGeometry geom)
		{
			IGeometry result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = default(IGeometry);
				return result;
			}
			IGeometry result2 = null;
			// Union passes code 3 to the shared set-operation call.
			Module1.gm_SpaOprator(3, (CGeomBase*)(CMultiPolygon*)m_native, geom, ref result2);
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Within(IGeometry geom, double tolerance)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			// Tolerance variant of the within test.
			num = Module1._IsWithin2((CGeomBase*)(CMultiPolygon*)m_native, pcGeom, tolerance);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool Within(IGeometry geom)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || geom == null)
			{
				result = false;
				return result;
			}
			CGeomBase* pcGeom = null;
			int num = 0;
			pcGeom = Module1.gm_GetGeomBase(geom);
			num = Module1._IsWithin((CGeomBase*)(CMultiPolygon*)m_native, pcGeom);
			bool result2;
			if (num == 1)
			{
				result2 = true;
				result = result2;
				return result;
			}
			result2 = false;
			result = result2;
			return result;
		}

		public virtual unsafe IGeometry Clone()
		{
			IGeometry result;
			if ((CMultiPolygon*)m_native == null)
			{
				result = default(IGeometry);
				return result;
			}
			GeoPolygons geoPolygons = null;
			result = null;
			geoPolygons = new GeoPolygons();
			// The clone allocates its own set and awm fills it from this one, so the caller owns
			// and must dispose it.
			Module1.awm((CMultiPolygon*)geoPolygons.m_native, (CMultiPolygon*)m_native);
			result = geoPolygons;
			return result;
		}

		public virtual unsafe bool IsEmpty
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				if ((CMultiPolygon*)m_native == null)
				{
					result = true;
					return result;
				}
				int num = -2;
				// A missing set reads as empty. Otherwise only a positive gm_IsEmpty result means
				// empty, and the initial -2 is always overwritten.
				num = Module1.gm_IsEmpty((CGeomBase*)(CMultiPolygon*)m_native);
				result = num > 0;
				return result;
			}
		}

		public unsafe int Append(GeoPolygon poly)
		{
			int result;
			if ((CMultiPolygon*)m_native == null || poly == null)
			{
				result = 0;
				return result;
			}
			CAnyPolygon* poly2 = null;
			result = 0;
			IntPtr handle = poly.Handle;
			poly2 = (CAnyPolygon*)handle.ToPointer();
			// The polygon's native pointer goes to bbt, and bbt's return value is passed back. A
			// null polygon or missing set returns 0.
			return Module1.bbt(MultiPolygonHandle.op_MemberSelection(m_native), (CGeomBase*)poly2);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Delete(int index)
		{
			int num = Module1.awz(MultiPolygonHandle.op_MemberSelection(m_native));
			bool result;
			// Valid indexes run from 0 to count - 1. With 3 polygons, index 3 returns false.
			if ((CMultiPolygon*)m_native == null || index < 0 || index >= num)
			{
				result = false;
				return result;
			}
			int num2 = Module1.bbs(MultiPolygonHandle.op_MemberSelection(m_native), index);
			// Only a positive bbs result counts as deleted.
			result = num2 > 0;
			return result;
		}

		/// <summary>
		/// The polygon at index, sharing the set's native memory; null when out of range.
		/// </summary>
		public unsafe GeoPolygon this[int index]
		{
			get
			{
				// Bounds come from Count, which is the awz result.
				if ((CMultiPolygon*)m_native == null || index < 0 || index >= Count)
					return null;
				return new GeoPolygon((IntPtr)Module1.GetPolygon((CMultiPolygon*)m_native, index));
			}
		}

		public virtual unsafe int Count
		{
			get
			{
				int result;
				if ((CMultiPolygon*)m_native == null)
				{
					result = 0;
					return result;
				}
				result = 0;
				// The count is awz's answer for the native set.
				result = Module1.awz(MultiPolygonHandle.op_MemberSelection(m_native));
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool LoadWKB(byte[] b)
		{
			bool result;
			if ((CMultiPolygon*)m_native == null || b == null)
			{
				result = false;
				return result;
			}
			int num = b.Length;
			// The bytes are copied into a temporary unmanaged buffer of the same length, because
			// Load_WKB reads from native memory.
			sbyte* ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);
			if (ptr == null)
			{
				result = false;
				return result;
			}
			IntPtr destination = new IntPtr(ptr);
			Marshal.Copy(b, 0, destination, num);
			int num2 = Module1.Load_WKB((CGeomBase*)(CMultiPolygon*)m_native, ptr, num);
			// The buffer is freed whatever Load_WKB returned, and only a positive result counts as
			// loaded.
			Module1.FreeUnmanagedBuffer(ptr);
			ptr = null;
			result = num2 > 0;
			return result;
		}

		public virtual unsafe byte[] SaveWKB()
		{
			byte[] result;
			if ((CMultiPolygon*)m_native == null)
			{
				result = null;
				return result;
			}
			// The length is queried first so the buffer fits the encoding exactly. A length below
			// 1 returns null without allocating.
			int wKBLength = Module1.GetWKBLength((CGeomBase*)(CMultiPolygon*)m_native);
			if (wKBLength < 1)
			{
				result = null;
				return result;
			}
			sbyte* ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)wKBLength);
			if (ptr == null)
			{
				result = null;
				return result;
			}
			int num = Module1.Save_WKB((CGeomBase*)(CMultiPolygon*)m_native, ptr, wKBLength);
			byte[] array = null;
			// The array is built only when Save_WKB returns a positive value. Otherwise the method
			// returns null.
			if (num > 0)
			{
				array = new byte[wKBLength];
				Marshal.Copy(new IntPtr(ptr), array, 0, wKBLength);
			}
			// The buffer is freed on both paths after the copy.
			Module1.FreeUnmanagedBuffer(ptr);
			ptr = null;
			result = array;
			return result;
		}

		public void ReleaseManagedGeometry()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// As in Fields, m_native is disposed in finally, and nothing is released when
					// disposing is false.
					ReleaseManagedGeometry();
					return;
				}
				finally
				{
					((IDisposable)m_native).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// 构造函数：创建一个空的多边形集合，本地对象由当前实例拥有并在Dispose时释放。
		/// </summary>
		public unsafe GeoPolygons()
		{
			m_native = new MultiPolygonHandle();
			// The allocation is sizeof(CMultiPolygon) bytes. The free flag stays true, so Dispose
			// deletes it.
			m_native.op_Assign((CMultiPolygon*)Module1.@new((uint)sizeof(CMultiPolygon)));
		}

		/// <summary>
		/// 用非托管对象构造托管对象，构造后使用传入的非托管对象，不分配新内存；
		/// handle的数据清理由上层托管对象处理。
		/// </summary>
		/// <param name="handle">[in] CMultiPolygon对象非托管指针</param>
		public unsafe GeoPolygons(IntPtr handle)
		{
			m_native = new MultiPolygonHandle();
			m_native.op_Assign((CMultiPolygon*)handle.ToPointer());
			// The memory belongs to the caller, so this wrapper must not free it on dispose.
			m_native.SetFreeFlag(false);
		}

		/// <summary>
		/// 获取实体字节长度，本地对象为空时返回0
		/// </summary>
		public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CMultiPolygon*)m_native);

		/// <summary>
		/// 装载实体
		/// </summary>
		public virtual unsafe bool Load(byte[] b) => Module1.gm_LoadBytes((CGeomBase*)(CMultiPolygon*)m_native, b);

		/// <summary>
		/// 保存实体
		/// </summary>
		public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CMultiPolygon*)m_native);

		/// <summary>
		/// 将实体置为空
		/// </summary>
		public virtual unsafe bool Empty() => Module1.gm_SetEmpty((CGeomBase*)(CMultiPolygon*)m_native);

		/// <summary>
		/// 获取实体最小外接矩形，本地对象为空时返回null
		/// </summary>
		public virtual unsafe Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CMultiPolygon*)m_native, false);

		/// <summary>
		/// 判断实体是否包含于指定矩形
		/// </summary>
		public virtual unsafe bool IsInRect(Rect rc, Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CMultiPolygon*)m_native, rc, rc1);

		/// <summary>
		/// 判断实体是否与指定矩形相交
		/// </summary>
		public virtual unsafe bool IsInterRect(Rect rc, Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CMultiPolygon*)m_native, rc, rc1);

		/// <summary>
		/// 按照指定方式求最小或最大距离
		/// </summary>
		public virtual unsafe double Distance(DistanceType type, IGeometry geom) => Module1.gm_DistanceTo((CGeomBase*)(CMultiPolygon*)m_native, type, geom);

		/// <summary>
		/// 将几何实体转换到指定投影坐标系
		/// </summary>
		/// <param name="srsSref">待转换几何实体的投影坐标系结构，不可为空</param>
		/// <param name="desSref">目标投影坐标系结构，不可为空</param>
		/// <param name="param">椭球参数</param>
		/// <returns>返回副本，参数或本地对象为空时返回null</returns>
		public virtual unsafe IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param) => Module1.gm_TransSRSTo((CGeomBase*)(CMultiPolygon*)m_native, srsSref, desSref, param, GeometryType.Polygons);

		/// <summary>
		/// 将几何实体转换到指定投影坐标系
		/// </summary>
		/// <param name="srsSref">待转换几何实体的投影坐标系结构，不可为空</param>
		/// <param name="desSref">目标投影坐标系结构，不可为空</param>
		/// <returns>返回副本，参数或本地对象为空时返回null</returns>
		public virtual unsafe IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref) => Module1.gm_TransSRSTo((CGeomBase*)(CMultiPolygon*)m_native, srsSref, desSref, null, GeometryType.Polygons);

		/// <summary>
		/// 镜像
		/// </summary>
		/// <param name="dot1">点1</param>
		/// <param name="dot2">点2</param>
		/// <returns>返回一个新实体，是当前实体的镜像</returns>
		public virtual unsafe IGeometry Mirror(Dot dot1, Dot dot2) => Module1.gm_MirrorBy((CGeomBase*)(CMultiPolygon*)m_native, dot1, dot2, GeometryType.Polygons);

		/// <summary>
		/// 平移
		/// </summary>
		/// <param name="offsetx">x方向平移距离</param>
		/// <param name="offsety">y方向平移距离</param>
		/// <returns>平移后的实体副本</returns>
		public virtual unsafe IGeometry Offset(double offsetx, double offsety) => Module1.gm_OffsetBy((CGeomBase*)(CMultiPolygon*)m_native, offsetx, offsety, GeometryType.Polygons);

		/// <summary>
		/// 对实体进行缩放到指定矩形范围
		/// </summary>
		/// <param name="rc">指定矩形范围</param>
		/// <returns>缩放后的图元实体</returns>
		public virtual unsafe IGeometry Resize(Rect rc) => Module1.gm_ResizeTo((CGeomBase*)(CMultiPolygon*)m_native, rc, GeometryType.Polygons);

		/// <summary>
		/// 对实体进行旋转
		/// </summary>
		/// <param name="dot">旋转轴</param>
		/// <param name="angle">旋转角度</param>
		/// <returns>旋转后的图元实体</returns>
		public virtual unsafe IGeometry Rotate(Dot dot, double angle) => Module1.gm_RotateBy((CGeomBase*)(CMultiPolygon*)m_native, dot, angle, GeometryType.Polygons);
	}
}
