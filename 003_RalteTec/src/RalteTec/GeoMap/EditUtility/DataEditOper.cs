/*
 * Wraps a native edit-operation object so managed map code can query and edit the features it
 * holds. Each method checks that the native object and the required arguments exist, turns managed
 * wrappers into raw pointers through their Handle properties, and forwards the call. Native
 * integer codes come back as bools, ints or shorts, and native pointers come back as new managed
 * wrappers. When a precondition fails, the method returns false, 0 or null instead of calling
 * native code. Dispose releases the native object, and Copy regroups the native selection by
 * layer.
 */
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects.SpatialRef;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap.EditUtility
{
	public class DataEditOper : IDisposable
	{
		/// <summary>
		/// Every member reaches the native object by casting this field to CGDataEditOper*. When
		/// that pointer is null, each method returns its default result without calling native
		/// code.
		/// </summary>
		private readonly EditOperHandle m_native;

		private SelectSet mSelectSet;

		public unsafe IntPtr Handle
		{
			get
			{
				// The native address is exposed so other wrappers can be built around it. Copy
				// also passes this instance to each VectorLayer it creates.
				IntPtr result = new IntPtr((void*)(CGDataEditOper*)this.m_native);
				return result;
			}
		}

		public unsafe int GetCount()
		{
			// Stays 0 when there is no native object, so an empty operation and a missing one look
			// the same to callers.
			int result = 0;
			if ((CGDataEditOper*)this.m_native != null)
			{
				result = (int)((CGDataEditOper*)this.m_native)->GetCount();
			}
			return result;
		}

		public unsafe Rect GetRect(bool bProjTrans, SRefData srs)
		{
			Rect result;
			Rect rect = null;
			if ((CGDataEditOper*)this.m_native != null)
			{
				// Allocates a managed Rect whose handle the native side fills in as a D_RECT. A
				// null srs is passed as a null pointer.
				rect = new Rect();
				MAP_SRSstruct* ptr;
				if (srs == null)
				{
					ptr = null;
				}
				else
				{
					IntPtr handle = srs.Handle;
					ptr = (MAP_SRSstruct*)((void*)handle);
				}
				IntPtr handle2 = rect.Handle;
				// The filled Rect is returned only for a positive native result. Otherwise it is
				// dropped and the caller gets null.
				if (((CGDataEditOper*)this.m_native)->GetRect((D_RECT*)((void*)handle2), bProjTrans, ptr) > 0)
				{
					result = rect;
				}
				else
				{
					result = null;
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		public unsafe Rect GetRect()
		{
			Rect result;
			Rect rect = null;
			if ((CGDataEditOper*)this.m_native != null)
			{
				rect = new Rect();
				IntPtr handle = rect.Handle;
				// Same as the overload above, with projection off and no spatial reference.
				if (((CGDataEditOper*)this.m_native)->GetRect((D_RECT*)((void*)handle), false, null) > 0)
				{
					result = rect;
				}
				else
				{
					result = null;
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		public unsafe bool IsAllItemInOneLayer(MapLayer layer)
		{
			bool result;
			// A null or invalid layer counts as false, the same answer as when not all items share
			// that layer.
			if ((CGDataEditOper*)this.m_native == null || layer == null)
			{
				result = false;
			}
			else if (!layer.IsValid)
			{
				result = false;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				result = (((CGDataEditOper*)this.m_native)->IsAllItemInOneLayer(ptr) != 0);
			}
			return result;
		}

		public unsafe short GetGeomType(MapLayer layer, long id)
		{
			short result;
			if ((CGDataEditOper*)this.m_native == null || layer == null)
			{
				result = 0;
			}
			else if (!layer.IsValid)
			{
				result = 0;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				// The native result is narrowed to short. A result of 0 also means the layer or
				// native object was unavailable.
				short num = (short)((CGDataEditOper*)this.m_native)->GetGeomType(ptr, id);
				result = num;
			}
			return result;
		}

		public unsafe PntInfo GetPntInfo(MapLayer layer, long id)
		{
			PntInfo pntInfo = null;
			PntInfo result;
			if ((CGDataEditOper*)this.m_native == null || layer == null)
			{
				result = pntInfo;
			}
			else if (!layer.IsValid)
			{
				result = pntInfo;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				// The returned native pointer is wrapped in a new PntInfo. A null pointer leaves
				// the result null, which is also the answer for a missing or invalid layer.
				PNTSYMBOL_INFOstruct* ptr2 = ((CGDataEditOper*)this.m_native)->GetPntInfo(ptr, id);
				if (ptr2 != null)
				{
					IntPtr intPtr = new IntPtr((void*)ptr2);
					pntInfo = new PntInfo(intPtr);
				}
				result = pntInfo;
			}
			return result;
		}

		public unsafe LinInfo GetLinInfo(MapLayer layer, long id)
		{
			LinInfo linInfo = null;
			LinInfo result;
			if ((CGDataEditOper*)this.m_native == null || layer == null)
			{
				result = linInfo;
			}
			else if (!layer.IsValid)
			{
				result = linInfo;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				// Same wrapping as GetPntInfo, for line style info.
				LINSTYLE_INFOstruct* ptr2 = ((CGDataEditOper*)this.m_native)->GetLinInfo(ptr, id);
				if (ptr2 != null)
				{
					IntPtr intPtr = new IntPtr((void*)ptr2);
					linInfo = new LinInfo(intPtr);
				}
				result = linInfo;
			}
			return result;
		}

		public unsafe RegInfo GetRegInfo(MapLayer layer, long id)
		{
			RegInfo regInfo = null;
			RegInfo result;
			if ((CGDataEditOper*)this.m_native == null || layer == null)
			{
				result = regInfo;
			}
			else if (!layer.IsValid)
			{
				result = regInfo;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				// Same wrapping as GetPntInfo, for pattern info.
				PATTERN_INFOstruct* ptr2 = ((CGDataEditOper*)this.m_native)->GetRegInfo(ptr, id);
				if (ptr2 != null)
				{
					IntPtr intPtr = new IntPtr((void*)ptr2);
					regInfo = new RegInfo(intPtr);
				}
				result = regInfo;
			}
			return result;
		}

		public unsafe Record GetAttribute(MapLayer layer, long id)
		{
			Record record = null;
			Record result;
			if ((CGDataEditOper*)this.m_native == null || layer == null)
			{
				result = record;
			}
			else if (!layer.IsValid)
			{
				result = record;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				// Same wrapping as GetPntInfo: a null native record means null.
				CRecord* ptr2 = ((CGDataEditOper*)this.m_native)->GetAttribute(ptr, id);
				if (ptr2 != null)
				{
					IntPtr intPtr = new IntPtr((void*)ptr2);
					record = new Record(intPtr);
				}
				result = record;
			}
			return result;
		}

		public unsafe int AttributeUpdate(MapLayer layer, long id, Record rcd)
		{
			int num = 0;
			int result;
			// A null record, layer or native object leaves the result at 0. Past this check, an
			// invalid layer also returns 0.
			if ((CGDataEditOper*)this.m_native != null && layer != null && rcd != null)
			{
				if (!layer.IsValid)
				{
					result = num;
					return result;
				}
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				IntPtr handle = rcd.Handle;
				CRecord* ptr2 = (CRecord*)((void*)handle);
				// A record whose handle is null is not sent, so the result stays 0. Otherwise the
				// native code is returned unchanged.
				if (ptr2 != null)
				{
					num = ((CGDataEditOper*)this.m_native)->AttributeUpdate(ptr, id, ptr2);
				}
			}
			result = num;
			return result;
		}

		public unsafe int AttributeUpdate(Record rcd)
		{
			int num = 0;
			int result;
			if ((CGDataEditOper*)this.m_native != null && rcd != null)
			{
				IntPtr handle = rcd.Handle;
				CRecord* ptr = (CRecord*)((void*)handle);
				if (ptr != null)
				{
					// This overload takes no layer or id and returns the native code as is.
					num = ((CGDataEditOper*)this.m_native)->AttributeUpdate(ptr);
				}
			}
			result = num;
			return result;
		}

		public unsafe bool AnnItemToAtt(int index)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null)
			{
				result = false;
			}
			else
			{
				// Any nonzero native code counts as success.
				result = (((CGDataEditOper*)this.m_native)->AnnItemToAtt(index) != 0);
			}
			return result;
		}

		public unsafe bool UpdateInfo(MapLayer layer, long id, GeoAnno annInfo)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null || layer == null || annInfo == null)
			{
				result = false;
			}
			else if (!layer.IsValid)
			{
				result = false;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				IntPtr handle = annInfo.Handle;
				CAnnDat* ptr2 = (CAnnDat*)((void*)handle);
				// The native code must be positive to count as success, so 0 and negative codes
				// both give false.
				result = (((CGDataEditOper*)this.m_native)->UpdateInfo(ptr, id, ptr2) > 0);
			}
			return result;
		}

		public unsafe bool UpdateInfo(MapLayer layer, long id, RegInfo regInfo)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null || layer == null || regInfo == null)
			{
				result = false;
			}
			else if (!layer.IsValid)
			{
				result = false;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				IntPtr handle = regInfo.Handle;
				PATTERN_INFOstruct* ptr2 = (PATTERN_INFOstruct*)((void*)handle);
				// Same positive-code rule as the annotation overload.
				result = (((CGDataEditOper*)this.m_native)->UpdateInfo(ptr, id, ptr2) > 0);
			}
			return result;
		}

		public unsafe bool UpdateInfo(MapLayer layer, long id, LinInfo linInfo)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null || layer == null || linInfo == null)
			{
				result = false;
			}
			else if (!layer.IsValid)
			{
				result = false;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				IntPtr handle = linInfo.Handle;
				LINSTYLE_INFOstruct* ptr2 = (LINSTYLE_INFOstruct*)((void*)handle);
				// Same positive-code rule as the annotation overload.
				result = (((CGDataEditOper*)this.m_native)->UpdateInfo(ptr, id, ptr2) > 0);
			}
			return result;
		}

		public unsafe bool UpdateInfo(MapLayer layer, long id, PntInfo pntInfo)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null || layer == null || pntInfo == null)
			{
				result = false;
			}
			else if (!layer.IsValid)
			{
				result = false;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				IntPtr handle = pntInfo.Handle;
				PNTSYMBOL_INFOstruct* ptr2 = (PNTSYMBOL_INFOstruct*)((void*)handle);
				// Same positive-code rule as the annotation overload.
				result = (((CGDataEditOper*)this.m_native)->UpdateInfo(ptr, id, ptr2) > 0);
			}
			return result;
		}

		public unsafe bool UpdateInfo(PntInfo pntInfo, LinInfo linInfo, RegInfo regInfo, GeoAnno annInfo)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null)
			{
				result = false;
			}
			else
			{
				// Each of the four info arguments may be null and is passed as a null pointer.
				PNTSYMBOL_INFOstruct* pInfo;
				if (pntInfo == null)
				{
					pInfo = null;
				}
				else
				{
					IntPtr handle = pntInfo.Handle;
					pInfo = (PNTSYMBOL_INFOstruct*)((void*)handle);
				}
				LINSTYLE_INFOstruct* lInfo;
				if (linInfo == null)
				{
					lInfo = null;
				}
				else
				{
					IntPtr handle2 = linInfo.Handle;
					lInfo = (LINSTYLE_INFOstruct*)((void*)handle2);
				}
				PATTERN_INFOstruct* rInfo;
				if (regInfo == null)
				{
					rInfo = null;
				}
				else
				{
					IntPtr handle3 = regInfo.Handle;
					rInfo = (PATTERN_INFOstruct*)((void*)handle3);
				}
				CAnnDat* annDat;
				if (annInfo == null)
				{
					annDat = null;
				}
				else
				{
					IntPtr handle4 = annInfo.Handle;
					annDat = (CAnnDat*)((void*)handle4);
				}
				// Unlike the layer-based overloads, any nonzero code, negative ones included,
				// yields true here.
				result = (((CGDataEditOper*)this.m_native)->UpdateInfo(pInfo, lInfo, rInfo, annDat) != 0);
			}
			return result;
		}

		public unsafe bool UpdateAnnString(MapLayer layer, long id, GeoAnno annInfo)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null || layer == null || annInfo == null)
			{
				result = false;
			}
			else if (!layer.IsValid)
			{
				result = false;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				IntPtr handle = annInfo.Handle;
				CAnnDat* ptr2 = (CAnnDat*)((void*)handle);
				result = (((CGDataEditOper*)this.m_native)->UpdateAnnString(ptr, id, ptr2) > 0);
			}
			return result;
		}

		public unsafe bool Align(Dot alignDot, EditAlignMode alignMode, SRefData srs)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null || alignDot == null)
			{
				result = false;
			}
			else
			{
				MAP_SRSstruct* ptr;
				if (srs == null)
				{
					ptr = null;
				}
				else
				{
					IntPtr handle = srs.Handle;
					ptr = (MAP_SRSstruct*)((void*)handle);
				}
				D_DOT* dot;
				if (alignDot == null)
				{
					dot = null;
				}
				else
				{
					IntPtr handle2 = alignDot.Handle;
					dot = (D_DOT*)((void*)handle2);
				}
				// The managed EditAlignMode is cast by numeric value to the native enum, so the
				// two enums must keep matching values.
				result = (((CGDataEditOper*)this.m_native)->Align(dot, (global::EditAlignMode)alignMode, ptr) > 0);
			}
			return result;
		}

		public unsafe bool Align(MapLayer layer, long id, EditAlignMode alignMode)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null || layer == null)
			{
				result = false;
			}
			else if (!layer.IsValid)
			{
				result = false;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				// Same enum cast as the other Align overload, applied to a single feature found by
				// layer and id.
				result = (((CGDataEditOper*)this.m_native)->Align(ptr, id, (global::EditAlignMode)alignMode) > 0);
			}
			return result;
		}

		public unsafe bool Combinate(long refID, bool bNew)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null)
			{
				result = false;
			}
			else
			{
				// The bool is sent as 1 or 0. Success requires a positive native code.
				result = (((CGDataEditOper*)this.m_native)->Combinate(refID, bNew ? 1 : 0) > 0);
			}
			return result;
		}

		public unsafe bool Decompose()
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null)
			{
				result = false;
			}
			else
			{
				// Success requires a positive native code.
				result = (((CGDataEditOper*)this.m_native)->Decompose() > 0);
			}
			return result;
		}

		public unsafe bool Move(Dot dot, bool bMapCoord, Transformation trans)
		{
			CGTransformation* ptr;
			bool result;
			if ((CGDataEditOper*)this.m_native == null || dot == null)
			{
				result = false;
			}
			else
			{
				if (trans == null)
				{
					ptr = null;
				}
				else
				{
					IntPtr handle = trans.Handle;
					ptr = (CGTransformation*)((void*)handle);
				}
				// Only the dot's X and Y are sent, by value. A null trans is passed as a null
				// pointer.
				result = (((CGDataEditOper*)this.m_native)->Move(dot.X, dot.Y, bMapCoord, ptr) > 0);
			}
			return result;
		}

		public unsafe bool Rotate(Dot dot, double dAngle, bool bMapCoord, Transformation trans)
		{
			CGTransformation* ptr;
			bool result;
			if ((CGDataEditOper*)this.m_native == null || dot == null)
			{
				result = false;
			}
			else
			{
				if (trans == null)
				{
					ptr = null;
				}
				else
				{
					IntPtr handle = trans.Handle;
					ptr = (CGTransformation*)((void*)handle);
				}
				// The angle is passed through unchanged, around the dot's X and Y. Success
				// requires a positive code.
				result = (((CGDataEditOper*)this.m_native)->Rotate(dot.X, dot.Y, dAngle, bMapCoord, ptr) > 0);
			}
			return result;
		}

		public unsafe bool Zoom(Dot dot, double dZoomScaleX, double dZoomScaleY, bool bMapCoord, Transformation trans)
		{
			CGTransformation* ptr;
			bool result;
			if ((CGDataEditOper*)this.m_native == null || dot == null)
			{
				result = false;
			}
			else
			{
				if (trans == null)
				{
					ptr = null;
				}
				else
				{
					IntPtr handle = trans.Handle;
					ptr = (CGTransformation*)((void*)handle);
				}
				// The X and Y scale factors are separate, so a non-uniform zoom is possible.
				// Success requires a positive code.
				result = (((CGDataEditOper*)this.m_native)->Zoom(dot.X, dot.Y, dZoomScaleX, dZoomScaleY, bMapCoord, ptr) > 0);
			}
			return result;
		}

		public unsafe bool Delete()
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null)
			{
				result = false;
			}
			else
			{
				// Success requires a positive native code.
				result = (((CGDataEditOper*)this.m_native)->Delete() > 0);
			}
			return result;
		}

		public unsafe bool PushToSketchList(GisSketchList sketchlist)
		{
			bool result;
			if ((CGDataEditOper*)this.m_native == null || sketchlist == null)
			{
				result = false;
			}
			else
			{
				// The sketch list's handle is sent as a native pointer. Success requires a
				// positive code.
				CGGisSketchList* ptr = (CGGisSketchList*)((void*)sketchlist.Handle);
				result = (((CGDataEditOper*)this.m_native)->PushToSketchList(ptr) > 0);
			}
			return result;
		}

		public unsafe List<SelectSetItem> Copy()
		{
			List<SelectSetItem> result = null;
			global::SelectSetItem* ptr = null;
			SelectSetItem selectSetItem = null;
			List<SelectSetItem> result2;
			if ((CGDataEditOper*)this.m_native == null)
			{
				result2 = null;
			}
			else
			{
				// A null native selection gives null. An empty selection gives an empty list, so
				// callers can tell the two apart.
				NativeSelectSet* ptr2 = ((CGDataEditOper*)this.m_native)->CheckSelect();
				if (ptr2 == null)
				{
					result2 = null;
				}
				else
				{
					result = new List<SelectSetItem>();
					int count = (int)ptr2->GetCount();
					for (int i = 0; i < count; i++)
					{
						// Null entries are skipped and take no place in the result.
						ptr = ptr2->GetAt(i);
						if (ptr == null)
						{
							continue;
						}
						bool flag = false;
						int count2 = result.Count;
						// A linear search finds the group whose layer handle equals the entry's
						// layer pointer. For entries (L1,5), (L2,7), (L1,9) the result is
						// [L1:{5,9}, L2:{7}], with groups in order of first appearance.
						for (int j = 0; j < count2; j++)
						{
							MapLayer layer = result[j].Layer;
							if (layer != null && (IntPtr)ptr->LayPtr == layer.Handle)
							{
								result[j].IDList.Add(ptr->ID);
								flag = true;
								break;
							}
						}
						if (!flag)
						{
							selectSetItem = new SelectSetItem();
							// A new VectorLayer is created only when an entry's layer pointer is
							// seen for the first time. It wraps that raw pointer together with
							// this operation.
							selectSetItem.Layer = new VectorLayer((IntPtr)ptr->LayPtr, this);
							selectSetItem.IDList = new List<long>();
							selectSetItem.IDList.Add(ptr->ID);
							result.Add(selectSetItem);
						}
					}
					result2 = result;
				}
			}
			return result2;
		}

		public unsafe bool Abstract(double eps, SRefData srs)
		{
			MAP_SRSstruct* ptr;
			bool result;
			if ((CGDataEditOper*)this.m_native == null)
			{
				result = false;
			}
			else
			{
				// A null srs is sent as a null pointer. The eps tolerance is passed through
				// unchanged.
				if (srs == null)
				{
					ptr = null;
				}
				else
				{
					IntPtr handle = srs.Handle;
					ptr = (MAP_SRSstruct*)((void*)handle);
				}
				result = (((CGDataEditOper*)this.m_native)->Abstract(eps, ptr) > 0);
			}
			return result;
		}

		public unsafe bool Smooth(double radius, SmoothMode smoothMode, SRefData srs)
		{
			MAP_SRSstruct* ptr;
			bool result;
			if ((CGDataEditOper*)this.m_native == null)
			{
				result = false;
			}
			else
			{
				if (srs == null)
				{
					ptr = null;
				}
				else
				{
					IntPtr handle = srs.Handle;
					ptr = (MAP_SRSstruct*)((void*)handle);
				}
				// The managed SmoothMode is cast by numeric value to the native enum, so their
				// values must stay aligned.
				result = (((CGDataEditOper*)this.m_native)->Smooth(radius, (global::SmoothMode)smoothMode, ptr) > 0);
			}
			return result;
		}

		public unsafe bool SaveToCls(SFeatureCls sfcls, AnnotationCls annCls, bool transInfo, bool transAtt)
		{
			bool result;
			// Both target classes must be present. The two flags are sent as 1 or 0.
			if ((CGDataEditOper*)this.m_native == null || sfcls == null || annCls == null)
			{
				result = false;
			}
			else
			{
				CSFeatureCls* pFC = (CSFeatureCls*)((void*)sfcls.Handle);
				CAnnotationCls* pAC = (CAnnotationCls*)((void*)annCls.Handle);
				result = (((CGDataEditOper*)this.m_native)->SaveToCls(pFC, pAC, transInfo ? 1 : 0, transAtt ? 1 : 0) > 0);
			}
			return result;
		}

		public unsafe int UpdateGeomPos(MapLayer layer, long id, Dots[][] dots)
		{
			int result;
			if ((CGDataEditOper*)this.m_native == null || layer == null)
			{
				result = 0;
			}
			else if (!layer.IsValid)
			{
				result = 0;
			}
			else
			{
				GLayer* ptr = (GLayer*)((void*)layer.Handle);
				D_DOT* ptr2 = null;
				int* ptr3 = null;
				int* ptr4 = null;
				// The jagged input is flattened into three unmanaged buffers. The buffer at ptr4
				// holds the number of Dots arrays in each outer entry, the one at ptr3 holds the
				// point count of each Dots, and the one at ptr2 holds every point in order.
				int num = dots.Length;
				int num2 = 0;
				int num3 = 0;
				ptr4 = (int*)((void*)Marshal.AllocHGlobal(num * 4));
				// A first pass only counts, to size the buffers. For [[a(3), b(2)], [c(4)]], it
				// gives ptr4 {2,1}, num2 = 3 and num3 = 9.
				for (int i = 0; i < num; i++)
				{
					Dots[] array = dots[i];
					ptr4[i] = array.Length;
					num2 += ptr4[i];
					for (int j = 0; j < ptr4[i]; j++)
					{
						Dots dots2 = dots[i][j];
						num3 += dots2.Count;
					}
				}
				ptr3 = (int*)((void*)Marshal.AllocHGlobal(num2 * 4));
				// Reserves 16 bytes per point for the D_DOT buffer and 4 bytes per int for the
				// count buffers.
				ptr2 = (D_DOT*)((void*)Marshal.AllocHGlobal(num3 * 16));
				int num5 = 0;
				int num6 = 0;
				// A second pass fills the buffers in the same order as the counting pass, so each
				// Dots' count lines up with its run of points. In the example, ptr3 becomes
				// {3,2,4}.
				for (int k = 0; k < num; k++)
				{
					for (int l = 0; l < ptr4[k]; l++)
					{
						Dots dots2 = dots[k][l];
						ptr3[num5] = dots2.Count;
						for (int m = 0; m < ptr3[num5]; m++)
						{
							ptr2[num6].SetDot(dots2.GetItem(m).X, dots2.GetItem(m).Y);
							num6++;
						}
						num5++;
					}
				}
				// The outer count num tells the native side how many entries of ptr4 to read.
				int result2 = ((CGDataEditOper*)this.m_native)->UpdateGeomPos(ptr, id, ptr2, ptr3, ptr4, num);
				// The buffers are freed right after the call returns, so they are valid only while
				// the native call runs.
				Marshal.FreeHGlobal((IntPtr)((void*)ptr2));
				Marshal.FreeHGlobal((IntPtr)((void*)ptr3));
				Marshal.FreeHGlobal((IntPtr)((void*)ptr4));
				result = result2;
			}
			return result;
		}

		public unsafe int MirrorSetlin(Dot dotLin1, Dot dotLin2, bool isMapCoord, Transformation trans)
		{
			CGTransformation* ptr;
			int result;
			if ((CGDataEditOper*)this.m_native == null || dotLin1 == null || dotLin2 == null)
			{
				result = 0;
			}
			else
			{
				if (trans == null)
				{
					ptr = null;
				}
				else
				{
					IntPtr handle = trans.Handle;
					ptr = (CGTransformation*)((void*)handle);
				}
				D_DOT* dot;
				if (dotLin2 == null)
				{
					dot = null;
				}
				else
				{
					IntPtr handle2 = dotLin2.Handle;
					dot = (D_DOT*)((void*)handle2);
				}
				D_DOT* dot2;
				if (dotLin1 == null)
				{
					dot2 = null;
				}
				else
				{
					IntPtr handle3 = dotLin1.Handle;
					dot2 = (D_DOT*)((void*)handle3);
				}
				// Both dots are dereferenced and passed to the native side by value, as the two
				// points of the mirror line. The native int result is returned unchanged.
				result = ((CGDataEditOper*)this.m_native)->MirrorSetlin(*dot2, *dot, isMapCoord, ptr);
			}
			return result;
		}

		/// <summary>
		/// Called by Dispose before the native object is released. It has no body.
		/// </summary>
		public void ReleaseResources()
		{
		}

		/// <summary>
		/// Work happens only when disposing is true. The finally block disposes m_native even if
		/// ReleaseResources throws.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseResources();
				}
				finally
				{
					((IDisposable)this.m_native).Dispose();
				}
			}
		}

		public void Dispose()
		{
			// Finalization is suppressed because the native object has already been released by
			// this call.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
