/*
 * Produces a graded-colour DEM map from one raster band into line, point and annotation classes
 * supplied by the caller. SetData stores the raster and band. RsDemClassPostGraph resolves each
 * managed object to its native pointer and returns 0 if any is null. It then passes them, with the
 * posting parameters and the progress flag, to Module1 and returns 1 only on a native result of 1.
 */
using System.Runtime.InteropServices;

using RalteTec.RasCommonObj;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;

namespace RalteTec.RasAnalysis
{
	public class RasGraphOut
	{
		RasterDataSet  m_SrcData;		//数据集
		int            m_nBandNo;		//波段号
		bool			m_showProgressBar;	//是否显示进度条

		
		/// <summary>
		/// m_showProgressBar is not set here, so it keeps the bool default of false until
		/// ShowProgressBar is called.
		/// </summary>
		public RasGraphOut()
		{
			m_SrcData		= null;
			m_nBandNo		= 0;
		}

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
		//DEM分级设色出图(DEM数据 )
		public int RsDemClassPostGraph(PostMapInfo_Stru PostInfo, Rect PostRect, 
			SFeatureCls DstLine, SFeatureCls DstPnt, AnnotationCls DstNote)
		{
			unsafe
			{
				RalteTec.RasCommonObj.Interop.D_RECT	*recWin;
				RalteTec.RasCommonObj.Interop.tagPostMapInfo			*pstPostInfo;

		    	RalteTec.GeoDataBase.Interop.CSFeatureCls*		pgSfclsPnt;
				RalteTec.GeoDataBase.Interop.CAnnotationCls*	pgAClsTxt;
		    	RalteTec.GeoDataBase.Interop.CSFeatureCls*		pgSfclsLine;
		
				void*			hRaster;
				int				iRet;

				if(m_SrcData == null || PostInfo == null || DstLine == null
					|| DstPnt == null || DstNote == null)
					return 0;

				recWin = null;
				pstPostInfo = null;

				hRaster=null;

				iRet = 0;
				pgSfclsLine = null;
				pgSfclsPnt = null;
				pgAClsTxt = null;

				hRaster = m_SrcData.Handle.ToPointer();
				if(hRaster == null) 
					return 0;

				pstPostInfo = (RalteTec.RasCommonObj.Interop.tagPostMapInfo*)PostInfo.Handle.ToPointer();
				if(pstPostInfo==null) 
					return 0;

				// PostRect is optional. When it is null, recWin stays null and is passed to the
				// native call as null.
				if(PostRect != null)
				{
					recWin = (RalteTec.RasCommonObj.Interop.D_RECT*)PostRect.Handle.ToPointer();
					if(recWin == null)
						return 0;
				}
                
				pgSfclsLine = (RalteTec.GeoDataBase.Interop.CSFeatureCls*)DstLine.Handle.ToPointer();
				if(pgSfclsLine == null)
					return 0;

				pgSfclsPnt = (RalteTec.GeoDataBase.Interop.CSFeatureCls*)DstPnt.Handle.ToPointer();
				if(pgSfclsPnt == null)
					return 0;

				pgAClsTxt = (RalteTec.GeoDataBase.Interop.CAnnotationCls*)DstNote.Handle.ToPointer();
				if(pgAClsTxt == null)
					return 0;
		

				// The posting parameters are dereferenced and passed by value, so the native call
				// gets a copy of the struct behind PostInfo.
				iRet = Module1.RasOutDemClassPostGraph(hRaster, (short)m_nBandNo, (RalteTec.RasCommonObj.Interop.tagPostMapInfo)(*pstPostInfo),
					pgSfclsLine, pgSfclsPnt,
					pgAClsTxt, recWin, m_showProgressBar ? 1 : 0);

				return (iRet == 1 ? 1:0);
			}
		}


	}
}
