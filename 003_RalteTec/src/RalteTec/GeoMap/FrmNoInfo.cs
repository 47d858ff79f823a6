/*
 * FrmNoInfo copies a fixed binary record between its public fields and unmanaged memory at
 * hard-coded byte offsets, while FrmNoUtility turns frame-number strings and coordinates into
 * native calls. Each utility call converts the managed string to an unmanaged ANSI copy, calls the
 * native API, frees that copy, and converts a non-null native result back. On failure it gives an
 * empty string, or null for the rectangle.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for FrmNoInfo.
	/// </summary>
	public class FrmNoInfo 
	{
		public byte Type;	
		public bool North;	
		public ScaleType Scale;
		public int Segs;
		public int Code1;
		public int Code2;
		public int Code3;
		public int Code4;
		public int Code5;

		public unsafe void PtrToStructure(IntPtr ptr)
		{
			MapFrmNoInfo* map = null;

			if(ptr == IntPtr.Zero)
			{
				return;
			}
			
			map = (MapFrmNoInfo *) ptr.ToPointer ();
			if( map == null )
				return;

			// Offset 0 is read as a signed byte and then recast, so the bits survive: 0xFF reads
			// as -1 and becomes 255.
			Type=(byte)(*(sbyte*)map);		// byte Type;
			North=*(bool*)((byte*)(map)+1);	// bool North;
			// Bytes 2 and 3 are skipped. Scale sits in a 4-byte slot at offset 4, but only its low
			// 16 bits are kept, so a stored 70000 becomes 4464.
			Scale=(ScaleType)(short)(*(int*)((byte*)(map)+4));	// short Scale;
			Segs = *(int*)((byte*)(map)+8);			// int Segs;
			Code1=*(int*)((byte*)(map)+12);				// int Code1;
			Code2=*(int*)((byte*)(map)+16);				// int Code2;
			Code3=*(int*)((byte*)(map)+20);				// int Code3;
			Code4=*(int*)((byte*)(map)+24);				// int Code4;
			Code5=*(int*)((byte*)(map)+28);				// int Code5;
		}

		public unsafe void StructureToPtr(IntPtr ptr)
		{
			
			MapFrmNoInfo* map = null;

			// A zero pointer leaves memory untouched. Otherwise the nine fields fill bytes 0
			// through 31, which the target memory must hold.
			if(ptr == IntPtr.Zero)
			{
				return;
			}
			
			map = (MapFrmNoInfo *) ptr.ToPointer ();
			if( map == null )
				return;

			*(sbyte*)map=(sbyte)Type;				// byte Type;
			*(bool*)((byte*)(map)+1)=North;			// bool North;
			*(int*)((byte*)(map)+4)=(short)((int)(Scale));			// short Scale;
			*(int*)((byte*)(map)+8)=Segs;			// int Segs;
			*(int*)((byte*)(map)+12)=Code1;			// int Code1;
			*(int*)((byte*)(map)+16)=Code2;			// int Code2;
			*(int*)((byte*)(map)+20)=Code3;			// int Code3;
			*(int*)((byte*)(map)+24)=Code4;			// int Code4;
			*(int*)((byte*)(map)+28)=Code5;			// int Code5;
		}
	}

	public class FrmNoUtility
	{
		#region public method

		public static unsafe string	FrmNoOld2New(string strFramNo)
		{
			sbyte* pSrc = Module1.ManagedString2UnmanagedStringA(strFramNo);
			if( pSrc == null )
				return string.Empty;

			// The input copy is freed right after this call, whatever the call returns.
			sbyte* pDst = Module1.API_CvtOldMapFrmNo2New(pSrc );
			if( pSrc != null )
			{
				Module1.FreeMemory (pSrc);
                pSrc = null;
			}

			if( pDst == null )
				return string.Empty;

			return Module1.UnManagedString2ManagedStringA (pDst);
		}

		public static unsafe string	FrmNoNew2Old(string strFramNo)
		{
			sbyte* pSrc = Module1.ManagedString2UnmanagedStringA(strFramNo);
			if( pSrc == null )
				return string.Empty;

			sbyte* pDst = Module1.API_CvtNewMapFrmNo2Old(pSrc );
			if( pSrc != null )
			{
				Module1.FreeMemory (pSrc);
                pSrc = null;
			}

			if( pDst == null )
				return string.Empty;

			return Module1.UnManagedString2ManagedStringA (pDst);
		}
	
		public static unsafe RalteTec.GeoObjects.Geometry.Rect CalRangeByFrmNo(string strFramNo)
		{
			sbyte* pSrc = Module1.ManagedString2UnmanagedStringA(strFramNo);
			if( pSrc == null )
				return null;

			RalteTec.GeoObjects.Geometry.Rect rectRet = new 
				RalteTec.GeoObjects.Geometry.Rect();
			// The native call writes the rectangle straight into the memory behind the new Rect's
			// handle, so no copy back is needed. A false result discards it and returns null.
			IntPtr pAddr =rectRet.Handle;
			D_RECT* pRect = (D_RECT*) pAddr.ToPointer();
			bool bRet = Module1.API_CalFrmRangeByFrmNo(pSrc,pRect);

			if( pSrc != null )
			{
				Module1.FreeMemory (pSrc);
                pSrc = null;
			}
			
			return bRet == false ? null :rectRet;
		}

		public static unsafe string	CalFrmNoByLonLat(double lon,double lat,
			ScaleType scale, [MarshalAs (UnmanagedType.U1)] bool bRight,
			[MarshalAs (UnmanagedType.U1)] bool bTop)
		{
			// Scale is narrowed to 16 bits before being recast to the native scale type, the same
			// way StructureToPtr stores it.
			sbyte* pDst = Module1.API_CalMapFrmNoByLonLat(lon,lat,
				(StdScaleType)(short)((int)scale),
				bRight,bTop);
			if( pDst == null )
				return string.Empty;

			return Module1.UnManagedString2ManagedStringA (pDst);
		}
		#endregion // public method
	}
}
