/*
 * Runs a route analysis on a raster band along a sequence of points. SetData keeps the raster only
 * when the band number lies in 1..BandCount; otherwise the previous dataset and band stay.
 * RsRouteAnalyze copies the points into a bvg buffer and passes them with the raster and two
 * feature classes to Module1. It then frees the buffer with bvf and reduces the native result to 1
 * or 0.
 */
using System;
using System.Runtime.InteropServices;

using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;

namespace RalteTec.RasAnalysis
{
	//距离分析
	public class RasDistanceAnalysis
	{
		RasterDataSet	m_SrcData;		//数据集
		int             m_nBandNo;		//波段号
		SFeatureCls	m_Sfcls;		//最小矩形数据集
		String		m_FieldName;	//其属性字段
		bool			m_showProgressBar;	//是否显示进度条	

		public RasDistanceAnalysis()
		{
			m_SrcData	   = null;
			m_nBandNo	   = 0;
			m_Sfcls	   = null;
			m_FieldName = null;
			m_showProgressBar = true;
		}
		public void ShowProgressBar([MarshalAs(UnmanagedType.U1)] bool showProgressBar)
		{    
			m_showProgressBar = showProgressBar;
		}
		public void SetData(SFeatureCls Data, String FieldName)
		{
			if(Data != null)
			{
				m_Sfcls = Data;
				m_FieldName = FieldName;
			}
		}


		public void SetData(RasterDataSet Data, int nBandNo)
		{
			// For a three-band dataset, band 0 or 4 is ignored and band 3 is stored.
			if(Data != null && nBandNo > 0 && nBandNo <= Data.BandCount)
			{
				m_SrcData = Data;
				m_nBandNo = nBandNo;
			}
		}


		// 查找最佳路径
		public int RsRouteAnalyze(RalteTec.GeoObjects.Geometry.Dot[] PntSet, sbyte Type,
			SFeatureCls LineSFCls, SFeatureCls RegSFCls)
		{
			unsafe
			{
				RalteTec.RasCommonObj.Interop.D_DOT*	pPixelList;


		    	RalteTec.GeoDataBase.Interop.CSFeatureCls*		pgSFCls, pgaSFCls;

				void		*hRaster;
				int			lRouteCount;
				int			iRet;

				int			i;
				
				// A route needs at least a start and an end point, so fewer than two points
				// returns 0 before any allocation.
				if(m_SrcData == null || LineSFCls == null ||
					RegSFCls == null || PntSet == null || PntSet.Length < 2 )
					return 0;

				hRaster      = null;
				pPixelList = null;
				pgSFCls = null;
				pgaSFCls = null;

				hRaster = m_SrcData.Handle.ToPointer();
				if(hRaster == null) 
					return 0;

				pgaSFCls = (RalteTec.GeoDataBase.Interop.CSFeatureCls*)LineSFCls.Handle.ToPointer();
				if(pgaSFCls == null) 
					return 0;

				pgSFCls = (RalteTec.GeoDataBase.Interop.CSFeatureCls*)RegSFCls.Handle.ToPointer();
				if(pgSFCls == null) 
					return 0;


				lRouteCount = PntSet.Length;

				pPixelList = (RalteTec.RasCommonObj.Interop.D_DOT*)
					Module1.bvg(Convert.ToUInt32(Convert.ToUInt64(lRouteCount) *
					Convert.ToUInt64(Module1._sizeof_D_DOT())));
				if(pPixelList == null) 
					return 0;

				for(i=0; i<lRouteCount; i++)
				{
					pPixelList[i].x = PntSet[i].X;
					pPixelList[i].y = PntSet[i].Y;
				}

				// The pointer from LineSFCls is passed before the one from RegSFCls; keep that
				// order when editing this call.
				iRet = Module1.RasFindRoadAnalyze(hRaster, (short)m_nBandNo, pPixelList, lRouteCount,
					Type,	pgaSFCls, pgSFCls, 1);

				if(pPixelList != null) 
					Module1.bvf((void *)pPixelList);

				return iRet == 1 ? 1:0;
			}
		}
	}
}
