/*
 * Runs native DEM checks on a chosen band of a raster dataset. SetData stores the dataset and
 * band. Each check converts its file names with ManagedString2UnmanagedStringA, passes them with
 * the raster handle to Module1, and frees them with bvf. Both checks return 1 only when the native
 * call returns exactly 1, and 0 for missing input or any other result.
 */
using System;
using System.Runtime.InteropServices;

using RalteTec.RasCommonObj;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;
namespace RalteTec.RasAnalysis
{

	//数据检查
	public class RasDataCheck
	{
		RasterDataSet  m_SrcData;			//数据集
		int            m_nBandNo;			//波段号
		SFeatureCls	m_Sfcls;		//最小矩形数据集
		bool		m_showProgressBar;		//是否显示进度条

		public RasDataCheck()
		{
			m_SrcData		= null;
			m_nBandNo		= 0;
			m_showProgressBar = true;
		}
		public void ShowProgressBar([MarshalAs(UnmanagedType.U1)] bool showProgressBar)
		{    
			m_showProgressBar = showProgressBar;
		}
		public void SetData(SFeatureCls Data)
		{
			if(Data != null)
			{
				m_Sfcls = Data;
			}
		}


		public void SetData(RasterDataSet Data, int nBandNo)
		{
			if(Data != null)
			{
				m_SrcData = Data;
				m_nBandNo = nBandNo;
			}
		}

		public int RsCheckDemQuality(String OriginalFile, TextFormat_Stru TextFormat, 
			String DstResFile)
		{
			unsafe
			{
				RalteTec.RasCommonObj.Interop.tagTextFormatStrcT		*pstTextFormatStr;

				sbyte *pchOriginalFile = null;
				sbyte *pchDstResFile = null;
				void*  hRaster = null;
				int iRet = 0;
		
				if(m_SrcData == null || OriginalFile == null || TextFormat == null
					||DstResFile==null)
					return 0;

				hRaster = m_SrcData.Handle.ToPointer();
				if(hRaster == null) 
					return 0;

				pchOriginalFile = (sbyte *)Module1.ManagedString2UnmanagedStringA(OriginalFile);
				if(pchOriginalFile == null) 
					return 0;

				// If the result file name cannot be converted, the native check is skipped and
				// iRet stays 0. The original file name, already converted, is still freed below.
				pchDstResFile = (sbyte *)Module1.ManagedString2UnmanagedStringA(DstResFile);
				if(pchDstResFile != null) 
				{
					pstTextFormatStr = (RalteTec.RasCommonObj.Interop.tagTextFormatStrcT*)
						TextFormat.Handle.ToPointer();
	   			
					iRet = Module1.RasCheckDemQuality(hRaster,(short)m_nBandNo, pchOriginalFile,
						pstTextFormatStr, pchDstResFile);
				}

				if(pchOriginalFile!=null)
					Module1.bvf(pchOriginalFile);

				if(pchDstResFile!=null)
					Module1.bvf(pchDstResFile);

				return (iRet == 1 ? 1:0);
			}
		}

		public int RsCheckDemElev(double dMinValue, double dMaxValue, String ResultFile)
		{
			unsafe
			{
				sbyte*	pchDstFile = null;

				void*  hRaster;
				int iRet;

				hRaster = null;

				if(m_SrcData == null || ResultFile == null)
					return 0;

				hRaster = m_SrcData.Handle.ToPointer();
				if(hRaster == null) 
					return 0;

				pchDstFile = (sbyte*)Module1.ManagedString2UnmanagedStringA(ResultFile);
				// No other string has been converted at this point, so returning early here leaves
				// nothing allocated.
				if(pchDstFile==null) 
					return 0;

				iRet = Module1.RasCheckDemElev(hRaster,
					(short)m_nBandNo, dMinValue, dMaxValue, pchDstFile);
				if(pchDstFile!=null)
					Module1.bvf(pchDstFile);

				// Any native result other than 1, including other positive codes, is reported as
				// 0.
				return iRet==1?1:0;
			}
		}
	}
}
