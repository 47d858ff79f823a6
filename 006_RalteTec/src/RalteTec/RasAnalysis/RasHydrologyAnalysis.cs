/*
 * Runs a flood analysis on one raster band and writes the result into a feature class. The dataset
 * and band come from the two-argument constructor or from SetData. RsFloodRouting passes the
 * raster, the native flood parameters behind FloodParam and the destination class to Module1.
 */
using System.Runtime.InteropServices;

using RalteTec.RasCommonObj;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;
namespace RalteTec.RasAnalysis
{
	public class RasHydrologyAnalysis
	{
		RasterDataSet   m_SrcData;		//数据集
		int				m_nBandNo;			//波段号
		bool			m_showProgressBar;	//是否显示进度条

		public RasHydrologyAnalysis(RasterDataSet Data, int nBandNo)
		{
			m_SrcData	   = null;
			m_nBandNo	   = 0;
			m_showProgressBar = true;

			// A null dataset leaves the object without data, so every RsFloodRouting call returns
			// 0 until SetData supplies a dataset.
			if(Data != null)
			{
				m_SrcData = Data;
				m_nBandNo = nBandNo;
			}
		}
		public RasHydrologyAnalysis()
		{
			m_SrcData	   = null;
			m_nBandNo	   = 0;
			m_showProgressBar = true;
		}

		/// <summary>
		/// 设置是否显示进度条
		/// <paramref name="showProgressBar">bool : 是否显示</paramref>
		/// </summary>
		public void ShowProgressBar([MarshalAs(UnmanagedType.U1)] bool showProgressBar)
		{    
			m_showProgressBar = showProgressBar;
		}
		public void SetData(RasterDataSet Data, int nBandNo)
		{
			if(Data != null)
			{
				m_SrcData = Data;
				m_nBandNo = nBandNo;
			}
		}


		public int RsFloodRouting(FloodAnalyze_Stru FloodParam, SFeatureCls DstSFCls)
		{
			unsafe
			{
				RalteTec.RasCommonObj.Interop.tagFloodAnalyzeStrcT*  pFloodAnalyze;

		    	RalteTec.GeoDataBase.Interop.CSFeatureCls*		pgSFCls;
				void			*hRaster;

				int			iRet;

				if( m_SrcData == null || DstSFCls == null || FloodParam == null)
					return 0;
		
				hRaster = null;
				pgSFCls = null;
				pFloodAnalyze = null;

				hRaster = m_SrcData.Handle.ToPointer();
				if(hRaster == null) 
					return 0;

				pgSFCls = (RalteTec.GeoDataBase.Interop.CSFeatureCls*)DstSFCls.Handle.ToPointer();
				if(pgSFCls == null)
					return 0;

				pFloodAnalyze = (RalteTec.RasCommonObj.Interop.tagFloodAnalyzeStrcT*)
					FloodParam.Handle.ToPointer();

				if(pFloodAnalyze == null)
					return 0;
    	    
				// Only a native result of exactly 1 counts as success; any other value gives 0.
				iRet=Module1.RasFloodMergeAnalyze(hRaster, (short)m_nBandNo,
					pFloodAnalyze, pgSFCls);

				return iRet == 1 ? 1: 0;
			}
		}
	}
}
