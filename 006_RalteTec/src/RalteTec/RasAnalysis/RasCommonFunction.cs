/*
 * Static helpers that turn managed geometry and raster objects into native structures and call
 * native routines in Module1. Rectangles and raster datasets are passed as the native pointers
 * behind their Handle. Point sequences are copied into a buffer from bvg, passed to the native
 * call and then released with bvf. Each method returns false or 0 for null or too-short input
 * before any native call.
 */
using System;
using System.Runtime.InteropServices;

using RalteTec.RasCommonObj;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects.SpatialRef;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;

namespace RalteTec.RasAnalysis
{
	#region RasCommonFunction:栅格分析公共函数类
	public class RasCommonFunction
	{
		#region Rect
		//函数名：判断两个矩形是否相交
		[return : MarshalAsAttribute(UnmanagedType.U1)]
		public static bool RsRect1CrossRect2(Rect Rect1, Rect Rect2)
		{
			unsafe
			{
				bool bRet;
				RalteTec.RasCommonObj.Interop.D_RECT* recStr1 = null;
				RalteTec.RasCommonObj.Interop.D_RECT* recStr2 = null;

				if(Rect1 == null || Rect2 == null)
					return false;

				recStr1 = (RalteTec.RasCommonObj.Interop.D_RECT*)Rect1.Handle.ToPointer();
				recStr2 = (RalteTec.RasCommonObj.Interop.D_RECT*)Rect2.Handle.ToPointer();

				// The native test answers the opposite question: a positive result means the
				// rectangles do not cross, and zero or a negative result is reported as crossing.
				if(Module1.dtmIsRect1NotCrossRect2(recStr1, recStr2) > 0)
					bRet = false;
				else
					bRet = true;
				return bRet;
			}
		}
		#endregion 
		#region Polygon

		[return : MarshalAsAttribute(UnmanagedType.U1)]
		public static bool RsPolygonCrossRect(Dot[] Polygon, Rect Rect2)
		{
			unsafe
			{
				int				i;

				RalteTec.RasCommonObj.Interop.D_DOT*		PointList;
				int				iCount;

				RalteTec.RasCommonObj.Interop.D_RECT*		recStr2;

				if(Polygon == null || Polygon.Length < 1 || Rect2 == null)
					return false;
	
				PointList = null;
				iCount = 0;
				recStr2 = null;
 				recStr2 = (RalteTec.RasCommonObj.Interop.D_RECT*)Rect2.Handle.ToPointer();
				if(recStr2 == null)
					return false;

				iCount = Polygon.Length;

				// The buffer size is the point count times the native D_DOT size, computed in 64
				// bits. Convert.ToUInt32 throws OverflowException if the product exceeds the
				// 32-bit range, so a very large array raises an exception rather than returning
				// false.
				PointList = (RalteTec.RasCommonObj.Interop.D_DOT*)Module1.
					bvg(Convert.ToUInt32(Convert.ToUInt64(iCount) *
					Convert.ToUInt64(Module1._sizeof_D_DOT())));

				if(PointList == null)
					return false;
		
				for(i=0; i<iCount; i++)
				{
					PointList[i].x = Polygon[i].X;
					PointList[i].y = Polygon[i].Y;
				}
		
				int iRet = Module1.dtmIsPolygonCrossRect(PointList, iCount, recStr2);
				// The buffer is released before the result is examined, so it is freed on both
				// outcomes. Only a positive native result counts as crossing.
				Module1.bvf(PointList);
				if(iRet <= 0)
					return false;
				else
					return true;
			}
		}
		#endregion 
		#region Dot和Dots
		
		public static double RsCalculateLength(Dots Line)
		{
			unsafe
			{
				RalteTec.RasCommonObj.Interop.D_DOT*		PointList = null;
				int			i, iCount;
				double	dLength;

				Dot MapPoint = null;

				// A line needs at least two points to have a length. Fewer points, or a null line,
				// give 0, which looks the same as a zero-length line or a failed allocation.
				if(Line == null ||Line.Count < 2)
					return 0;

				PointList = null;
				iCount = 0;

				iCount = Line.Count;

				PointList = (RalteTec.RasCommonObj.Interop.D_DOT*)Module1.
					bvg(Convert.ToUInt32(Convert.ToUInt64(iCount) * 
					Convert.ToUInt64(Module1._sizeof_D_DOT())));

				if(PointList == null)
					return 0;
				for(i=0; i<iCount; i++)
				{
					MapPoint = Line.GetItem(i);
					PointList[i].x = MapPoint.X;
					PointList[i].y = MapPoint.Y;
				}

				dLength = Module1._CalculateLength(PointList, iCount);

				if(PointList != null)
					Module1.bvf(PointList);

				return dLength;
			}
		}
		#endregion 

		#region 线样式信息(LineInfo)
		/// <summary>
		/// 获取线样式信息类的默认值
		/// </summary>
		public static LinInfo RsGetDefaultLineInfo()
		{
			unsafe
			{
				LinInfo LineInfo = null;
				LineInfo = new LinInfo();
				RalteTec.GeoObjects.Interop.LINSTYLE_INFOstruct*LinInfoStrc;				

				// The native routine writes the defaults straight into the struct behind the new
				// LinInfo's handle, so the returned object carries them without a copy.
				LinInfoStrc = (RalteTec.GeoObjects.Interop.LINSTYLE_INFOstruct*)LineInfo.Handle.ToPointer();

				Module1.dtmGetLinDefParam(LinInfoStrc);
				return LineInfo;
			}
		}
		#endregion 


		#region DEM分级赋值
		//函数名：快速排序函数
		[return : MarshalAsAttribute(UnmanagedType.U1)]
		public static bool RsQuickSort(RasterDataSet hRsDataSet, int BandNo, int LeftValue, int RightValue)
		{
			unsafe
			{
				void*       hRaster =null; // handle to raster
				void*       hRasterAdaptInst = null; // raster adapt hRasterAdaptInst
				int         lRasterBandCount =0;
				int         lRasterYSize =0;
				int			lRasterXSize =0;
	
				if(hRsDataSet == null)
					return false;
				hRaster = hRsDataSet.Handle.ToPointer();
				if(hRaster == null) 
					return false;
				//波段号
				if(BandNo < 1)
				{
					return false; 
				}
                
				//检查波段号合法性
				lRasterBandCount = Module1.msRSGetRasterCount(hRaster);
				if (BandNo<1 || BandNo>lRasterBandCount) 
				{
					return false;
				}
				lRasterYSize = Module1.msRSGetRasterYSize(hRaster); 
				lRasterXSize = Module1.msRSGetRasterXSize(hRaster); 
				// Both bounds must lie between 0 and the cell count, with Left strictly less than
				// Right. For a raster of 200 lines by 100 cells the count is 20000, so 0..20000
				// passes and 500..500 fails.
				if (LeftValue < 0 || RightValue <0 || LeftValue>= RightValue || LeftValue > lRasterYSize*lRasterXSize || RightValue > lRasterYSize*lRasterXSize) 
					return false; 
				// The sort works through an adapt instance of the raster. Every exit after this
				// point must release it, so a failed pyramid open releases it before returning.
				hRasterAdaptInst = Module1._CreateRasterAdaptInstance(hRaster,0);
				if (hRasterAdaptInst == null)
				{
					return false;
				}

				// open pyramid layer
				if (Module1.v7x_rsOpenPyramidLayer(hRasterAdaptInst, 1) != 0)
				{
					Module1._ReleaseRasterAdaptInstance(hRasterAdaptInst);
					hRasterAdaptInst = null;
					return false;
				}
                //函数名：快速排序
				Module1.QuickSort(hRasterAdaptInst, BandNo, LeftValue, RightValue,lRasterXSize);

				// The pyramid layer is closed before the adapt instance is released, the reverse
				// of the order in which they were opened.
				Module1.v7x_rsClosePyramidLayer(hRasterAdaptInst);
				// release raster
				Module1._ReleaseRasterAdaptInstance(hRasterAdaptInst);
				return true;
		
			}
		}

		#endregion

	}
	#endregion 
}
