/*
 * Wraps native Tin routines in static methods: batch point queries, edge deletion and trimming,
 * border and convex-hull extraction, slope and aspect graphs, section tracing, Voronoi regions,
 * post maps and point appending. A wrapper checks its managed arguments for null and turns each
 * wrapper object's Handle into a typed native pointer. It copies any lists or arrays into buffers
 * from Module1.bvg, calls one Module1 routine, and passes the buffers and strings it created to
 * Module1.bvf afterwards. Every method returns 1 only when the native routine returned exactly 1,
 * and 0 when a checked argument or handle is null, an allocation fails, or the native status is
 * anything else. RsGetDefaultPostMapInfo fills a PostMapInfo_Stru that RsTinPostGraph and
 * RsTinPostGraphByClass take as input.
 */
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;
using RalteTec.RasCommonObj;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace RalteTec.RasAnalysis;
/// <summary>
/// Tin类型数据的相关分析功能接口
/// </summary>
public class RasTinAnalysis
{
	/// <summary>
	/// Converts both file names to unmanaged ANSI strings and passes them with the Tin handle to
	/// tnBatchQueryPntToTxt. Once the call returns, both strings go to Module1.bvf.
	/// </summary>
	public static unsafe int RsBatchQueryPntToTxt(SFeatureCls TinObj, string InFileName, string OutFileName)
	{
		int result;
		if (TinObj == null || InFileName == null || OutFileName == null)
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				sbyte* ptr3 = Module1.ManagedString2UnmanagedStringA(InFileName);
				if (ptr3 == null)
				{
					result = 0;
				}
				else
				{
					sbyte* ptr4 = Module1.ManagedString2UnmanagedStringA(OutFileName);
					if (ptr4 == null)
					{
						result = 0;
					}
					else
					{
						int num = Module1.tnBatchQueryPntToTxt(ptr, ptr3, ptr4);
						if (ptr3 != null)
						{
							Module1.bvf((void*)ptr3);
						}
						if (ptr4 != null)
						{
							Module1.bvf((void*)ptr4);
						}
						// Normalises the native status: only exactly 1 maps to 1, so a native
						// return of 0, -1 or 2 all become 0.
						result = ((num == 1) ? 1 : 0);
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Passes the Tin handle, the converted input file name, the PntFcls handle and an optional
	/// point-symbol info pointer to tnBatchQueryPntToSFCls. Only the converted file name goes to
	/// Module1.bvf afterwards.
	/// </summary>
	public static unsafe int RsBatchQueryPntToSFCls(SFeatureCls TinObj, string InFileName, SFeatureCls PntFcls, PntInfo info)
	{
		int result;
		if (TinObj == null || InFileName == null || PntFcls == null)
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				CSFeatureCls* ptr2 = (CSFeatureCls*)PntFcls.Handle.ToPointer();
				if (ptr2 == null)
				{
					result = 0;
				}
				else
				{
					// info is optional. A null info sends a null pointer, but a non-null info
					// whose Handle is null makes the method return 0 without calling native code.
					PNTSYMBOL_INFOstruct* ptr3 = null;
					if (info != null)
					{
						ptr3 = (PNTSYMBOL_INFOstruct*)((IntPtr)info.Handle).ToPointer();
					}
					if (info != null && ptr3 == null)
					{
						result = 0;
					}
					else
					{
						sbyte* ptr4 = Module1.ManagedString2UnmanagedStringA(InFileName);
						if (ptr4 == null)
						{
							result = 0;
						}
						else
						{
							// The unmanaged file name is passed to Module1.bvf only after the
							// native call, because the routine reads it during the call.
							int num = Module1.tnBatchQueryPntToSFCls(ptr, ptr4, ptr2, ptr3);
							if (ptr4 != null)
							{
								Module1.bvf((void*)ptr4);
							}
							result = ((num == 1) ? 1 : 0);
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Both the Tin and Range are required. The rectangle is read through Range's handle and passed
	/// by value, so the native routine receives a copy of its bounds at the time of the call.
	/// </summary>
	public static unsafe int RsDeleteEdgesInRect(SFeatureCls TinObj, Rect Range)
	{
		int result;
		if (TinObj == null || Range == null)
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				D_RECT* ptr2 = (D_RECT*)Range.Handle.ToPointer();
				if (ptr2 == null)
				{
					result = 0;
				}
				else
				{
					int num = Module1.tnDeleteEdgesInRect(ptr, *ptr2);
					result = ((num == 1) ? 1 : 0);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// LimitAngle and LimitMultiple go to tnTrimTinNet unchanged, with no range check on this side.
	/// </summary>
	public static unsafe int RsTrimTinNet(SFeatureCls TinObj, float LimitAngle, short LimitMultiple)
	{
		int result;
		if (TinObj == null)
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				int num = Module1.tnTrimTinNet(ptr, LimitAngle, LimitMultiple);
				result = ((num == 1) ? 1 : 0);
			}
		}
		return result;
	}

	public static unsafe int RsDelInvalidTinNet(SFeatureCls TinObj)
	{
		int result;
		if (TinObj == null)
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else if (Module1.tnDelInvalidTinNet(ptr) == 1)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// At least one of LineSFCls and RegSFCls must be given. A missing one is passed as a null
	/// pointer, while a given one with a null Handle makes the method return 0.
	/// </summary>
	public static unsafe int RsGetTinBorderLine(SFeatureCls TinObj, SFeatureCls LineSFCls, SFeatureCls RegSFCls)
	{
		int result;
		if (TinObj == null || (LineSFCls == null && RegSFCls == null))
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				CSFeatureCls* ptr2 = null;
				if (LineSFCls != null)
				{
					ptr2 = (CSFeatureCls*)LineSFCls.Handle.ToPointer();
				}
				if (LineSFCls != null && ptr2 == null)
				{
					result = 0;
				}
				else
				{
					CSFeatureCls* ptr3 = null;
					if (RegSFCls != null)
					{
						ptr3 = (CSFeatureCls*)RegSFCls.Handle.ToPointer();
					}
					if (RegSFCls != null && ptr3 == null)
					{
						result = 0;
					}
					else
					{
						int num = Module1.tnGetTinBorderLinToSFCls(ptr, ptr2, ptr3);
						result = ((num == 1) ? 1 : 0);
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Uses the same optional-output rules as RsGetTinBorderLine, forwarded to
	/// tnGetTinConvexHullToSFCls.
	/// </summary>
	public static unsafe int RsGetTinConvexHull(SFeatureCls TinObj, SFeatureCls LineSFCls, SFeatureCls RegSFCls)
	{
		int result;
		if (TinObj == null || (LineSFCls == null && RegSFCls == null))
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				CSFeatureCls* ptr2 = null;
				if (LineSFCls != null)
				{
					ptr2 = (CSFeatureCls*)LineSFCls.Handle.ToPointer();
				}
				if (LineSFCls != null && ptr2 == null)
				{
					result = 0;
				}
				else
				{
					CSFeatureCls* ptr3 = null;
					if (RegSFCls != null)
					{
						ptr3 = (CSFeatureCls*)RegSFCls.Handle.ToPointer();
					}
					if (RegSFCls != null && ptr3 == null)
					{
						result = 0;
					}
					else
					{
						int num = Module1.tnGetTinConvexHullToSFCls(ptr, ptr2, ptr3);
						result = ((num == 1) ? 1 : 0);
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// TinSlopeList and TriNoList are optional, but TinClassInfo, all three outputs and FieldName
	/// are required. Pointers start as null and num4 starts as 0, so a failure at any later step
	/// skips the native call, still reaches the shared cleanup, and returns 0.
	/// </summary>
	public static unsafe int RsGetSlopeGraph(SFeatureCls TinObj, short sValueType, List<double> TinSlopeList, List<int> TriNoList, TraceInfo_Stru[] TinClassInfo, SFeatureCls OutLinSFcls, SFeatureCls OutRegSFcls, AnnotationCls OutACls, string FieldName)
	{
		int result;
		if (TinObj == null || TinClassInfo == null || OutLinSFcls == null || OutRegSFcls == null || OutACls == null || FieldName == null)
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				double* ptr2 = null;
				int* ptr3 = null;
				tagTinClassInfoStrcT* ptr4 = null;
				sbyte* ptr8 = null;
				int count = 0;
				int num4 = 0;
				bool isListReady = true;
				// The two lists are used only as a pair: both non-null, non-empty and of equal
				// length. Otherwise null pointers and a count of 0 are passed. For example, 5
				// slopes with 4 triangle numbers are ignored rather than rejected.
				if (TinSlopeList != null && TriNoList != null && TinSlopeList.Count > 0 && TinSlopeList.Count == TriNoList.Count)
				{
					count = TinSlopeList.Count;
					uint num = (uint)count;
					// Guards the byte count against 32-bit overflow. Counts up to 536870911 are
					// multiplied by 8 bytes per double, so 3 slopes need 24 bytes; anything larger
					// requests uint.MaxValue bytes instead of wrapping.
					uint num2 = ((num <= 536870911) ? (num * 8) : uint.MaxValue);
					ptr2 = (double*)Module1.bvg(num2);
					if (ptr2 != null)
					{
						num = (uint)count;
						num2 = ((num <= 1073741823) ? (num * 4) : uint.MaxValue);
						ptr3 = (int*)Module1.bvg(num2);
					}
					// Any failed list allocation clears isListReady, so the class table and native
					// call are skipped and the method returns 0.
					if (ptr2 == null || ptr3 == null)
					{
						isListReady = false;
					}
					else
					{
						for (int i = 0; i < count; i++)
						{
							ptr2[i] = TinSlopeList[i];
							ptr3[i] = TriNoList[i];
						}
					}
				}
				if (isListReady)
				{
					int num3 = TinClassInfo.Length;
					uint num5 = (uint)num3;
					// Each class entry takes 24 bytes. The limit 178956970 is the largest count
					// whose product stays within uint, so 4 classes request 96 bytes.
					uint num6 = ((num5 <= 178956970) ? (num5 * 24) : uint.MaxValue);
					ptr4 = (tagTinClassInfoStrcT*)Module1.bvg(num6);
					if (ptr4 != null)
					{
						int j;
						for (j = 0; j < num3; j++)
						{
							// Copies field by field into the native class layout instead of
							// sharing managed memory, so the managed array stays untouched.
							ptr4[j].MinValue = TinClassInfo[j].MinValue;
							ptr4[j].MaxValue = TinClassInfo[j].MaxValue;
							ptr4[j].Code = TinClassInfo[j].Code;
							ptr4[j].lRegColorNo = TinClassInfo[j].lRegColorNo;
						}
						// Output handles are checked only after the buffers are built. A null
						// handle here leaves num4 at 0 but still falls through to the cleanup
						// below.
						CSFeatureCls* ptr5 = (CSFeatureCls*)OutLinSFcls.Handle.ToPointer();
						if (ptr5 != null)
						{
							CSFeatureCls* ptr6 = (CSFeatureCls*)OutRegSFcls.Handle.ToPointer();
							if (ptr6 != null)
							{
								CAnnotationCls* ptr7 = (CAnnotationCls*)OutACls.Handle.ToPointer();
								if (ptr7 != null)
								{
									ptr8 = Module1.ManagedString2UnmanagedStringA(FieldName);
									if (ptr8 != null)
									{
										num4 = Module1.tnGetSlopeGraphToSFCls(ptr, sValueType, ptr2, ptr3, count, ptr4, num3, ptr5, ptr6, ptr7, ptr8, 1);
									}
								}
							}
						}
					}
				}
				// Cleanup runs on every path past the Tin handle check. Each pointer is tested so
				// that buffers that were never allocated are skipped.
				if (ptr2 != null)
				{
					Module1.bvf((void*)ptr2);
				}
				if (ptr3 != null)
				{
					Module1.bvf((void*)ptr3);
				}
				if (ptr4 != null)
				{
					Module1.bvf((void*)ptr4);
				}
				if (ptr8 != null)
				{
					Module1.bvf((void*)ptr8);
				}
				result = ((num4 == 1) ? 1 : 0);
			}
		}
		return result;
	}

	/// <summary>
	/// Builds the same 24-byte class table as RsGetSlopeGraph. It passes MinAspect and MaxAspect
	/// unchanged, and the three output handles, to tnGetSlopeCellGraphToSFCls.
	/// </summary>
	public static unsafe int RsGetSlopeCellGraph(SFeatureCls TinObj, double MinAspect, double MaxAspect, TraceInfo_Stru[] TinClassInfo, SFeatureCls OutLinSFcls, SFeatureCls OutRegSFcls, AnnotationCls OutACls)
	{
		int result;
		if (TinObj == null || TinClassInfo == null || OutLinSFcls == null || OutRegSFcls == null || OutACls == null)
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				// i holds the class count, which is passed to the native routine alongside the
				// table.
				int i = TinClassInfo.Length;
				uint num = (uint)i;
				uint num2 = ((num <= 178956970) ? (num * 24) : uint.MaxValue);
				tagTinClassInfoStrcT* ptr2 = (tagTinClassInfoStrcT*)Module1.bvg(num2);
				if (ptr2 == null)
				{
					result = 0;
				}
				else
				{
					int j;
					for (j = 0; j < i; j++)
					{
						ptr2[j].MinValue = TinClassInfo[j].MinValue;
						ptr2[j].MaxValue = TinClassInfo[j].MaxValue;
						ptr2[j].Code = TinClassInfo[j].Code;
						ptr2[j].lRegColorNo = TinClassInfo[j].lRegColorNo;
					}
					int num3 = 0;
					CSFeatureCls* ptr3 = (CSFeatureCls*)OutLinSFcls.Handle.ToPointer();
					if (ptr3 != null)
					{
						CSFeatureCls* ptr4 = (CSFeatureCls*)OutRegSFcls.Handle.ToPointer();
						if (ptr4 != null)
						{
							CAnnotationCls* ptr5 = (CAnnotationCls*)OutACls.Handle.ToPointer();
							if (ptr5 != null)
							{
								num3 = Module1.tnGetSlopeCellGraphToSFCls(ptr, MinAspect, MaxAspect, ptr2, i, ptr3, ptr4, ptr5, 1);
							}
						}
					}
					// The class table is passed to Module1.bvf whether or not the output handles
					// were valid.
					if (ptr2 != null)
					{
						Module1.bvf((void*)ptr2);
					}
					result = ((num3 == 1) ? 1 : 0);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Line needs at least 2 points, and the check happens before anything is allocated. LineSFCls
	/// and RegSFCls are optional, while the output line class and annotation class are required.
	/// </summary>
	public static unsafe int RsTraceSectionLine(SFeatureCls TinObj, Dots Line, TraceSection_Stru SectionParam, SFeatureCls LineSFCls, SFeatureCls RegSFCls, SFeatureCls OutLineSFCls, AnnotationCls OutACls)
	{
		int result;
		if (TinObj == null || Line == null || Line.Count < 2 || SectionParam == null || OutLineSFCls == null || OutACls == null)
		{
			result = 0;
		}
		else
		{
			int num = 0;
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				int count = Line.Count;
				uint num2 = (uint)count;
				// Each D_DOT takes 16 bytes (two doubles), so a 3-point line requests 48 bytes.
				// Counts above 268435455 request uint.MaxValue instead of overflowing.
				uint num3 = ((num2 <= 268435455) ? (num2 * 16) : uint.MaxValue);
				D_DOT* ptr2 = (D_DOT*)Module1.bvg(num3);
				if (ptr2 == null)
				{
					result = 0;
				}
				else
				{
					// Only X and Y are copied from each Dot. The section parameters come from
					// SectionParam's own handle.
					for (int i = 0; i < count; i++)
					{
						Dot item = Line.GetItem(i);
						ptr2[i].x = item.X;
						ptr2[i].y = item.Y;
					}
					tagTraceSectionStrcT* ptr3 = (tagTraceSectionStrcT*)SectionParam.Handle.ToPointer();
					if (ptr3 != null)
					{
						CSFeatureCls* ptr4 = null;
						if (LineSFCls != null)
						{
							ptr4 = (CSFeatureCls*)LineSFCls.Handle.ToPointer();
						}
						// A missing optional class is passed as null. A given class with a null
						// handle skips the native call, so num stays 0 and the method returns 0.
						if (LineSFCls == null || ptr4 != null)
						{
							CSFeatureCls* ptr5 = null;
							if (RegSFCls != null)
							{
								ptr5 = (CSFeatureCls*)RegSFCls.Handle.ToPointer();
							}
							if (RegSFCls == null || ptr5 != null)
							{
								CSFeatureCls* ptr6 = (CSFeatureCls*)OutLineSFCls.Handle.ToPointer();
								if (ptr6 != null)
								{
									CAnnotationCls* ptr7 = (CAnnotationCls*)OutACls.Handle.ToPointer();
									if (ptr7 != null)
									{
										num = Module1.tnTraceSectionLineToSFCls(ptr, ptr2, count, ptr3, ptr4, ptr5, ptr6, ptr7);
									}
								}
							}
						}
					}
					if (ptr2 != null)
					{
						Module1.bvf((void*)ptr2);
					}
					result = ((num == 1) ? 1 : 0);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Range is optional. A null Range passes a null rectangle pointer, while a Range with a null
	/// Handle makes the method return 0.
	/// </summary>
	public static unsafe int RsMakeTinVoronoi(SFeatureCls TinObj, Rect Range, SFeatureCls OutRegSFCls)
	{
		int result;
		if (TinObj == null || OutRegSFCls == null)
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				D_RECT* ptr2 = null;
				if (Range != null)
				{
					ptr2 = (D_RECT*)Range.Handle.ToPointer();
				}
				if (Range != null && ptr2 == null)
				{
					result = 0;
				}
				else
				{
					CSFeatureCls* ptr3 = (CSFeatureCls*)OutRegSFCls.Handle.ToPointer();
					if (ptr3 == null)
					{
						result = 0;
					}
					else
					{
						int num = Module1.tnMakeTinVoronoi(ptr, ptr3, ptr2, 1);
						result = ((num == 1) ? 1 : 0);
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// PostInfo is always assigned: null when TinObj is null, otherwise a new PostMapInfo_Stru that
	/// tnInitPostMapInfoBySFCls fills through its handle.
	/// </summary>
	public static unsafe int RsGetDefaultPostMapInfo(SFeatureCls TinObj, SFeatureCls RegSFcls, out PostMapInfo_Stru PostInfo)
	{
		int result;
		if (TinObj == null)
		{
			PostInfo = null;
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr2 = null;
			// Created before the Tin handle is checked, so the caller can receive an unfilled
			// PostMapInfo_Stru together with a 0 result.
			PostInfo = new PostMapInfo_Stru();
			tagPostMapInfo* ptr3 = (tagPostMapInfo*)PostInfo.Handle.ToPointer();
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				if (RegSFcls != null)
				{
					ptr2 = (CSFeatureCls*)RegSFcls.Handle.ToPointer();
				}
				// RegSFcls is optional. A null one passes a null pointer, while a non-null one
				// with a null Handle returns 0.
				if (RegSFcls != null && ptr2 == null)
				{
					result = 0;
				}
				else
				{
					int num = Module1.tnInitPostMapInfoBySFCls(ptr, ptr3, ptr2);
					result = ((num == 1) ? 1 : 0);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Takes the PostMapInfo_Stru from RsGetDefaultPostMapInfo. RegSFcls is optional and passed as
	/// null when absent, and the other three outputs must resolve to non-null handles.
	/// </summary>
	public static unsafe int RsTinPostGraph(SFeatureCls TinObj, SFeatureCls RegSFcls, PostMapInfo_Stru PostInfo, SFeatureCls OutLineSFCls, SFeatureCls OutPntSFCls, AnnotationCls OutNoteACls)
	{
		int result;
		if (TinObj == null || PostInfo == null || OutPntSFCls == null || OutNoteACls == null)
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				CSFeatureCls* ptr3 = null;
				if (RegSFcls != null)
				{
					ptr3 = (CSFeatureCls*)RegSFcls.Handle.ToPointer();
				}
				if (RegSFcls != null && ptr3 == null)
				{
					result = 0;
				}
				else
				{
					tagPostMapInfo* ptr4 = (tagPostMapInfo*)PostInfo.Handle.ToPointer();
					if (ptr4 == null)
					{
						result = 0;
					}
					else
					{
						CSFeatureCls* ptr5 = (CSFeatureCls*)OutLineSFCls.Handle.ToPointer();
						if (ptr5 == null)
						{
							result = 0;
						}
						else
						{
							CSFeatureCls* ptr2 = (CSFeatureCls*)OutPntSFCls.Handle.ToPointer();
							if (ptr2 == null)
							{
								result = 0;
							}
							else
							{
								CAnnotationCls* ptr6 = (CAnnotationCls*)OutNoteACls.Handle.ToPointer();
								if (ptr6 == null)
								{
									result = 0;
								}
								else
								{
									// The post-map settings are passed by value. The native
									// routine receives a copy of the struct as it stands, read
									// through PostInfo's handle.
									int num = Module1.tnOutPutTinPostGraphToSFCls(ptr, ptr3, *ptr4, ptr5, ptr2, ptr6);
									result = ((num == 1) ? 1 : 0);
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Works like RsTinPostGraph without a region class, forwarding to
	/// tnOutTinClassPostGraphToSFCls.
	/// </summary>
	public static unsafe int RsTinPostGraphByClass(SFeatureCls TinObj, PostMapInfo_Stru PostInfo, SFeatureCls OutLineSFCls, SFeatureCls OutPntSFCls, AnnotationCls OutNoteACls)
	{
		int result;
		if (TinObj == null || PostInfo == null || OutPntSFCls == null || OutNoteACls == null)
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				tagPostMapInfo* ptr2 = (tagPostMapInfo*)PostInfo.Handle.ToPointer();
				if (ptr2 == null)
				{
					result = 0;
				}
				else
				{
					CSFeatureCls* ptr3 = (CSFeatureCls*)OutLineSFCls.Handle.ToPointer();
					if (ptr3 == null)
					{
						result = 0;
					}
					else
					{
						CSFeatureCls* ptr4 = (CSFeatureCls*)OutPntSFCls.Handle.ToPointer();
						if (ptr4 == null)
						{
							result = 0;
						}
						else
						{
							CAnnotationCls* ptr5 = (CAnnotationCls*)OutNoteACls.Handle.ToPointer();
							if (ptr5 == null)
							{
								result = 0;
							}
							else
							{
								int num = Module1.tnOutTinClassPostGraphToSFCls(ptr, *ptr2, ptr3, ptr4, ptr5);
								result = ((num == 1) ? 1 : 0);
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Rejects the call when DotList is empty or when IsSaveAs is true without OutTinObj. An
	/// OutTinObj given while IsSaveAs is false is still passed to the native routine.
	/// </summary>
	public static unsafe int RsAppendPntsToTin(SFeatureCls TinObj, List<Dot3D> DotList, [MarshalAs(UnmanagedType.U1)] bool IsSaveAs, SFeatureCls OutTinObj)
	{
		int result;
		if (TinObj == null || DotList == null || DotList.Count < 1 || (IsSaveAs && OutTinObj == null))
		{
			result = 0;
		}
		else
		{
			CSFeatureCls* ptr = (CSFeatureCls*)TinObj.Handle.ToPointer();
			if (ptr == null)
			{
				result = 0;
			}
			else
			{
				CSFeatureCls* ptr2 = null;
				if (OutTinObj != null)
				{
					ptr2 = (CSFeatureCls*)OutTinObj.Handle.ToPointer();
				}
				if (OutTinObj != null && ptr2 == null)
				{
					result = 0;
				}
				else
				{
					int count = DotList.Count;
					uint num = (uint)count;
					// Each D_3DOT takes 24 bytes (x, y, z), so 10 points request 240 bytes, using
					// the same overflow guard as the other buffers.
					uint num2 = ((num <= 178956970) ? (num * 24) : uint.MaxValue);
					D_3DOT* ptr3 = (D_3DOT*)Module1.bvg(num2);
					if (ptr3 == null)
					{
						result = 0;
					}
					else
					{
						for (int i = 0; i < count; i++)
						{
							ptr3[i].x = DotList[i].X;
							ptr3[i].y = DotList[i].Y;
							ptr3[i].z = DotList[i].Z;
						}
						int num4;
						// Converts the bool into the 1 or 0 int flag that tnAppendPntsIntoTin
						// takes.
						if (IsSaveAs)
						{
							num4 = 1;
						}
						else
						{
							num4 = 0;
						}
						int num3 = Module1.tnAppendPntsIntoTin(ptr, ptr3, count, num4, ptr2);
						// The point buffer is passed to Module1.bvf right after the native call,
						// whatever its result.
						Module1.bvf((void*)ptr3);
						result = ((num3 == 1) ? 1 : 0);
					}
				}
			}
		}
		return result;
	}
}
