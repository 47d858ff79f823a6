/*
 * Wraps a native data converter so managed code can set options and a progress callback, open a
 * source and a destination, run the conversion and close it. Each method reads the pointer from
 * the owned ConverterHandle. It returns -1 without calling native code when that pointer is null
 * or an argument is rejected, and otherwise returns what the native call returns. Sources and
 * destinations can be given as a short index, as a class object whose native pointer is chosen by
 * its class type, or as a string copied into a temporary ANSI buffer. Dispose releases the handle.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;

namespace RalteTec.GeoDataBase.Convert;
using RalteTec;

public class DataConvert : IDisposable
{
	/// <summary>
	/// This is the single holder of the converter pointer. Every method below casts it to the
	/// native type, first to test for null and then to make the call.
	/// </summary>
	private readonly ConverterHandle m_native;

	/// <summary>
	/// Creates the native converter that this object owns and frees on dispose.
	/// </summary>
	public unsafe DataConvert()
	{
		m_native = new ConverterHandle();
		m_native.op_Assign((CMPDConv*)Module1.@new((uint)sizeof(CMPDConv)));
	}

	/// <summary>
	/// Gives IntPtr.Zero when no native converter is held.
	/// </summary>
	public unsafe IntPtr Handle => new IntPtr((void*)(CMPDConv*)m_native);

	public unsafe int SetOption(ConvertOptionType optType, int optVal)
	{
		int num = -1;
		if ((CMPDConv*)m_native != null)
		{
			num = Module1._SetOption1(m_native, (int)optType, optVal);
		}
		return num;
	}

	public unsafe int OpenSource(short ai)
	{
		int num = -1;
		// Zero or negative values such as 0 or -3 are rejected and give -1.
		if ((CMPDConv*)m_native != null && ai > 0)
		{
			short value = ai;
			num = Module1._OpenSource1(m_native, value);
		}
		return num;
	}

	/// <summary>
	/// Only the five listed class types are forwarded, and any other ClsType leaves the result at
	/// -1. Handle is cast on the strength of ClsType alone, so the two must describe the same
	/// object.
	/// </summary>
	public unsafe int OpenSource(IBasCls derivedCls)
	{
		int value = -1;
		if ((CMPDConv*)m_native != null && derivedCls != null)
		{
			XClsType classType = derivedCls.ClsType;
			if (classType == XClsType.SFCls)
			{
				IntPtr handle = derivedCls.Handle;
				value = Module1._OpenSource1(m_native, (CSFeatureCls*)handle.ToPointer());
			}
			if (classType == XClsType.ACls)
			{
				IntPtr handle2 = derivedCls.Handle;
				value = Module1._OpenSource1(m_native, (CAnnotationCls*)handle2.ToPointer());
			}
			if (classType == XClsType.OCls)
			{
				IntPtr handle3 = derivedCls.Handle;
				value = Module1._OpenSource1(m_native, (CObjectCls*)handle3.ToPointer());
			}
			if (classType == XClsType.CADCls)
			{
				IntPtr handle4 = derivedCls.Handle;
				value = Module1._OpenSource1(m_native, (NativeCadCls*)handle4.ToPointer());
			}
			if (classType == XClsType.GNet)
			{
				IntPtr handle5 = derivedCls.Handle;
				value = Module1._OpenSource1(m_native, (CGeomNetCls*)handle5.ToPointer());
			}
		}
		return value;
	}

	public unsafe int OpenSource(string srcData)
	{
		int num = -1;
		if ((CMPDConv*)m_native != null && srcData != null)
		{
			// The ANSI copy is freed right after the native call, so the native side cannot keep
			// using that buffer.
			sbyte* ptr = Module1.ManagedString2UnmanagedStringA(srcData);
			if (ptr != null)
			{
				num = Module1._OpenSource1(m_native, ptr);
				Module1._ufree(ptr);
			}
		}
		return num;
	}

	/// <summary>
	/// Any of the four classes may be null and is then passed as a null pointer. The native call
	/// receives them in point, line, region, annotation order.
	/// </summary>
	public unsafe int OpenDestination(SFeatureCls hSFClsPnt, SFeatureCls hSFClsLin, SFeatureCls hSFClsReg, AnnotationCls hAnnCls)
	{
		int result = -1;
		if ((CMPDConv*)m_native != null)
		{
			CAnnotationCls* ptr2 = ( CAnnotationCls*)0;
			if (hAnnCls != null)
			{
				IntPtr handle = hAnnCls.Handle;
				ptr2 = (CAnnotationCls*)handle.ToPointer();
			}
			CSFeatureCls* ptr3 = ( CSFeatureCls*)0;
			if (hSFClsReg != null)
			{
				IntPtr handle2 = hSFClsReg.Handle;
				ptr3 = (CSFeatureCls*)handle2.ToPointer();
			}
			CSFeatureCls* ptr4 = ( CSFeatureCls*)0;
			if (hSFClsLin != null)
			{
				IntPtr handle3 = hSFClsLin.Handle;
				ptr4 = (CSFeatureCls*)handle3.ToPointer();
			}
			CSFeatureCls* ptr5 = ( CSFeatureCls*)0;
			if (hSFClsPnt != null)
			{
				IntPtr handle4 = hSFClsPnt.Handle;
				ptr5 = (CSFeatureCls*)handle4.ToPointer();
			}
			result = Module1._OpenDestination1(m_native, ptr5, ptr4, ptr3, ptr2);
		}
		return result;
	}

	public unsafe int OpenDestination(short ai)
	{
		int num = -1;
		if ((CMPDConv*)m_native != null && ai > 0)
		{
			short value = ai;
			num = Module1._OpenDestination1(m_native, value);
		}
		return num;
	}

	/// <summary>
	/// Mirrors OpenSource(IBasCls). Class types that are not listed give -1.
	/// </summary>
	public unsafe int OpenDestination(IBasCls derivedCls)
	{
		int value = -1;
		if ((CMPDConv*)m_native != null && derivedCls != null)
		{
			XClsType classType = derivedCls.ClsType;
			if (classType == XClsType.SFCls)
			{
				IntPtr handle = derivedCls.Handle;
				value = Module1._OpenDestination1(m_native, (CSFeatureCls*)handle.ToPointer());
			}
			if (classType == XClsType.ACls)
			{
				IntPtr handle2 = derivedCls.Handle;
				value = Module1._OpenDestination1(m_native, (CAnnotationCls*)handle2.ToPointer());
			}
			if (classType == XClsType.OCls)
			{
				IntPtr handle3 = derivedCls.Handle;
				value = Module1._OpenDestination1(m_native, (CObjectCls*)handle3.ToPointer());
			}
			if (classType == XClsType.CADCls)
			{
				IntPtr handle4 = derivedCls.Handle;
				value = Module1._OpenDestination1(m_native, (NativeCadCls*)handle4.ToPointer());
			}
			if (classType == XClsType.GNet)
			{
				IntPtr handle5 = derivedCls.Handle;
				value = Module1._OpenDestination1(m_native, (CGeomNetCls*)handle5.ToPointer());
			}
		}
		return value;
	}

	public unsafe int OpenDestination(string dstData)
	{
		int num = -1;
		if ((CMPDConv*)m_native != null && dstData != null)
		{
			// If the string conversion returns null, the call is skipped and -1 is returned.
			sbyte* ptr = Module1.ManagedString2UnmanagedStringA(dstData);
			if (ptr != null)
			{
				num = Module1._OpenDestination1(m_native, ptr);
				Module1._ufree(ptr);
			}
		}
		return num;
	}

	public unsafe int Convert()
	{
		int num = -1;
		if ((CMPDConv*)m_native != null)
		{
			num = Module1._Convert1(m_native);
		}
		return num;
	}

	public unsafe int Close()
	{
		int num = -1;
		if ((CMPDConv*)m_native != null)
		{
			num = Module1._Close1(m_native);
		}
		return num;
	}

	public unsafe int SetCopyMode()
	{
		int num = -1;
		if ((CMPDConv*)m_native != null)
		{
			num = Module1._SetCopyMode1(m_native);
		}
		return num;
	}

	public unsafe int SetAppendMode()
	{
		int num = -1;
		if ((CMPDConv*)m_native != null)
		{
			num = Module1._SetAppendMode1(m_native);
		}
		return num;
	}

	/// <summary>
	/// RegisterCallback runs first so the native callback object holds function pointers for the
	/// delegates set at this moment. Delegates assigned later are not seen until it is called
	/// again. The MPDNativeInterface must stay undisposed while the converter can call back,
	/// because its Dispose frees the pinned delegates and the native object.
	/// </summary>
	public unsafe int SetProcessCallback(MPDNativeInterface hCallBackProc)
	{
		int num = -1;
		if ((CMPDConv*)m_native != null && hCallBackProc != null)
		{
			hCallBackProc.RegisterCallback();
			IntPtr handle = hCallBackProc.Handle;
			num = Module1._SetProcessCallback1(m_native, (CMPDCCallBackProc*)handle.ToPointer());
		}
		return num;
	}

	public unsafe int GetSourceAttStru(RalteTec.GeoObjects.Att.Fields attStru)
	{
		int num = -1;
		if ((CMPDConv*)m_native != null && attStru != null)
		{
			IntPtr handle = attStru.Handle;
			num = Module1._GetSourceAttStru1(m_native, (CATT_STRU*)handle.ToPointer());
		}
		return num;
	}

	public unsafe int GetSourceObjCount()
	{
		int num = -1;
		if ((CMPDConv*)m_native != null)
		{
			num = Module1._GetSourceObjCount1(m_native);
		}
		return num;
	}

	public unsafe int GetSourceInfo(SourceInfoType infoType, object obj)
	{
		TableInfo tableInfo = null;
		int num = -1;
		if ((CMPDConv*)m_native != null)
		{
			// Only the conversion-table request is handled. Any other info type, or an obj that is
			// not a TableInfo, returns -1.
			if (infoType is SourceInfoType.CONVERT_MPDOPT_CONVTABLE)
			{
				tableInfo = obj as TableInfo;
				if (tableInfo != null)
				{
					IntPtr handle = tableInfo.Handle;
					MPDCTableInfo* ptr = (MPDCTableInfo*)handle.ToPointer();
					// The table-info pointer is passed as a byte buffer, together with the fixed
					// request code and size that the native call takes.
					num = Module1._GetSourceInfo1(m_native, 65543, (sbyte*)ptr, 4);
				}
			}
		}
		return num;
	}

	public unsafe int GetDestAttStru(RalteTec.GeoObjects.Att.Fields attStru)
	{
		int num = -1;
		if ((CMPDConv*)m_native != null && attStru != null)
		{
			IntPtr handle = attStru.Handle;
			num = Module1._GetDestAttStru1(m_native, (CATT_STRU*)handle.ToPointer());
		}
		return num;
	}

	public unsafe int GetDestObjCount()
	{
		int num = -1;
		if ((CMPDConv*)m_native != null)
		{
			num = Module1._GetDestObjCount1(m_native);
		}
		return num;
	}

	public unsafe int GetDestInfo(DestInfoType infoType, object obj)
	{
		TableInfo tableInfo = null;
		int num = -1;
		if ((CMPDConv*)m_native != null)
		{
			// Supports the same single request as GetSourceInfo.
			if (infoType is DestInfoType.CONVERT_MPDOPT_CONVTABLE)
			{
				tableInfo = obj as TableInfo;
				if (tableInfo != null)
				{
					IntPtr handle = tableInfo.Handle;
					MPDCTableInfo* ptr = (MPDCTableInfo*)handle.ToPointer();
					num = Module1._GetDestInfo1(m_native, 65543, (sbyte*)ptr, 4);
				}
			}
		}
		return num;
	}

	/// <summary>
	/// Dispose calls this before releasing the handle. It does nothing here.
	/// </summary>
	public void ReleaseResources()
	{
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			try
			{
				ReleaseResources();
			}
			finally
			{
				// Placed in finally so the handle is disposed even if ReleaseResources throws.
				m_native.Dispose();
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
