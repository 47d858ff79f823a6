/*
 * Surface analyses on one raster band: default section parameters, section lines along a trace,
 * and cut-and-fill volumes. Each method resolves managed objects to native pointers through their
 * Handle, returns 0 for missing input, and passes the band number as short to a Module1 routine.
 * RsCalVolumeBySFCls builds on RsCalVolumeByPolygon. It runs that method for every polygon of
 * every record and adds the results up per record.
 */
using System;
using System.Runtime.InteropServices;

using RalteTec.RasCommonObj;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;
namespace RalteTec.RasAnalysis
{

	public partial class RasSurfaceAnalysis
	{
		RasterDataSet	m_SrcData;			//数据集
		int				m_nBandNo;			//波段号
		bool			m_showProgressBar;	//是否显示进度条

		public RasSurfaceAnalysis(RasterDataSet Data, int nBandNo)
		{
			m_SrcData	   = null;
			m_nBandNo	   = 0;
			m_showProgressBar = true;

			if(Data != null)
			{
				m_SrcData = Data;
				m_nBandNo = nBandNo;
			}
		}
		public RasSurfaceAnalysis()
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


		public int RsGetDefaultSectionParams(Dots PntSet,
			ref RalteTec.RasCommonObj.TraceSection_Stru TraceSectionParam)
		{
			unsafe
			{
				RalteTec.RasCommonObj.Interop.D_DOT*		PointList;
            	int				iCount;
		
				RalteTec.RasCommonObj.Interop.tagTraceSectionStrcT*	pstTraceSection;
			
				void* hRaster;
			
				Dot MapPoint = null;

				// A single point is enough here, while RsTraceSectionLine needs at least two.
				if(m_SrcData == null || PntSet == null || PntSet.Count < 1)
					return 0;

				hRaster = m_SrcData.Handle.ToPointer();
				if(hRaster == null)
					return 0;

				pstTraceSection = null;
				// The native routine fills the struct behind TraceSectionParam in place; the ref
				// argument itself is never replaced.
				pstTraceSection = (RalteTec.RasCommonObj.Interop.tagTraceSectionStrcT*)
					TraceSectionParam.Handle.ToPointer();

				if(pstTraceSection == null)
					return 0;

				PointList = null;
				iCount = 0;
				iCount = PntSet.Count;
				PointList = (RalteTec.RasCommonObj.Interop.D_DOT*)Module1.
					bvg(Convert.ToUInt32(Convert.ToUInt64(iCount) * 
					Convert.ToUInt64(Module1._sizeof_D_DOT())));

				if(PointList == null)
					return 0;

				for(int i=0; i<iCount; i++)
				{
					MapPoint = PntSet.GetItem(i);
					PointList[i].x = MapPoint.X;
					PointList[i].y = MapPoint.Y;
				}

				int iRet = Module1.RasGetDefalutTraceSectionParams(
					hRaster, (short)m_nBandNo, PointList, iCount,
					pstTraceSection, 1);
				// The point buffer is freed before the result is checked, so both the success path
				// and the failure path release it.
				Module1.bvf(PointList);
				if(iRet != 1)
				{
					return 0;
				}

				return 1;
				
			}
		}

		public int RsTraceSectionLine(Dots PntSet,
			RalteTec.RasCommonObj.TraceSection_Stru TraceSectionParam,
			SFeatureCls LineScls, SFeatureCls RegScls,
			SFeatureCls DstLine, AnnotationCls DstAcls)
		{
			unsafe
			{
				RalteTec.GeoDataBase.Interop.CVarLine*	pgrLine;
				int				uiNums;
				RalteTec.RasCommonObj.Interop.D_DOT*		pPixelList;

				RalteTec.RasCommonObj.Interop.tagTraceSectionStrcT*	pstTraceSection;

				RalteTec.GeoDataBase.Interop.CSFeatureCls*		pgSfclsA, pgSfclsL;
				RalteTec.GeoDataBase.Interop.CSFeatureCls*		pSfcwMajorL;
				RalteTec.GeoDataBase.Interop.CAnnotationCls*	pAclsM;

				void*			hRaster; 
				int				iRet;

				if(m_SrcData == null || PntSet == null ||
					TraceSectionParam == null || DstLine == null || DstAcls  == null)
				{
					return 0;
				}

				hRaster=null;
				pgrLine = null;
				pPixelList = null;
				uiNums=0;
				pgSfclsL = null; 
				pgSfclsA = null;
				pstTraceSection = null;
				pSfcwMajorL=null;
				pAclsM = null;

				hRaster = m_SrcData.Handle.ToPointer();
				if(hRaster == null) 
					return 0;

				// The point pointer and count come from cit and cis on the native line behind
				// PntSet. This method neither allocates nor frees a point buffer.
				pgrLine = (RalteTec.GeoDataBase.Interop.CVarLine*)PntSet.Handle.ToPointer();

				pstTraceSection = (RalteTec.RasCommonObj.Interop.tagTraceSectionStrcT*)
					TraceSectionParam.Handle.ToPointer();

				if(pgrLine == null || pstTraceSection == null)
					return 0;

				// LineScls and RegScls are optional and are passed as null when absent. A non-null
				// class whose handle is null makes the method return 0.
				if(LineScls != null)
				{
					pgSfclsL = (RalteTec.GeoDataBase.Interop.CSFeatureCls* )LineScls.Handle.ToPointer();
					if(pgSfclsL == null) 
						return 0;
				}

				if(RegScls != null)
				{
					pgSfclsA = (RalteTec.GeoDataBase.Interop.CSFeatureCls*  )RegScls.Handle.ToPointer();
					if( pgSfclsA == null) 
						return 0;
				}

				pSfcwMajorL = (RalteTec.GeoDataBase.Interop.CSFeatureCls*)DstLine.Handle.ToPointer();
				if(pSfcwMajorL == null) 
					return 0;

				pAclsM =  (RalteTec.GeoDataBase.Interop.CAnnotationCls*)DstAcls.Handle.ToPointer();
				if( pAclsM == null) 
					return 0;
		
				iRet = 0;

				pPixelList = (RalteTec.RasCommonObj.Interop.D_DOT*)
					Module1.cit(pgrLine);
				if(pPixelList == null) 
					return 0;

				uiNums = Module1.cis(pgrLine);
				
				// A section needs at least two points; a shorter trace returns 0.
				if(uiNums < 2)
					return 0;

				iRet = Module1.RasTraceSectionLine(hRaster, (short)m_nBandNo, 
					pPixelList, uiNums, pstTraceSection,
					pgSfclsL, pgSfclsA, pSfcwMajorL, pAclsM, m_showProgressBar ? 1 : 0);

				return (iRet == 1 ? 1 : 0);
			}
		}

		/// <summary>
		/// Computes cut and fill inside one polygon into CalVolStru, which first takes the density and
		/// height. CalRect is optional and passed as null when absent. Returns 1 on success and 0 for
		/// missing data or a native failure.
		/// </summary>
		public int RsCalVolumeByPolygon(GeoPolygon Polygon, sbyte chCellMethodNo, double dzFactor,
			double dCalDensity, double dCalHeight,
			ref RalteTec.RasCommonObj.CalVolume_Stru CalVolStru, Rect CalRect)
		{
			unsafe
			{
				void*			hRaster;
				CAnyPolygon*	pPolygon;
				D_RECT*			recWin = null;
				int				iRet;

				if(m_SrcData == null || Polygon == null || CalVolStru == null)
					return 0;

				hRaster = m_SrcData.Handle.ToPointer();
				if(hRaster == null)
					return 0;

				pPolygon = (CAnyPolygon*)Polygon.Handle.ToPointer();
				if(pPolygon == null)
					return 0;

				if(CalRect != null)
				{
					recWin = (D_RECT*)CalRect.Handle.ToPointer();
					if(recWin == null)
						return 0;
				}

				// These writes go to the caller's CalVolStru, so its CalDensity and CalHeight
				// change even if the native call then fails.
				CalVolStru.CalDensity = dCalDensity;
				CalVolStru.CalHeight  = dCalHeight;

				iRet = Module1.RasCalVolumeByPolygon(hRaster, (short)m_nBandNo, pPolygon,
					chCellMethodNo, dzFactor, (tagCalVolumeStrcT*)CalVolStru.Handle.ToPointer(),
					recWin, m_showProgressBar ? 1 : 0);

				return (iRet == 1 ? 1 : 0);
			}
		}

		public int RsCalVolumeBySFCls(SFeatureCls RegSfcls,
			sbyte chCellMethodNo, double dzFactor,
			double dCalDensity, double dCalHeight,
			out long[] TresList, out RalteTec.RasCommonObj.CalVolume_Stru[]CalVolStruArray)
		{
			unsafe
			{
				RalteTec.RasCommonObj.CalVolume_Stru TmpStru;

				RecordSet   Rst = null;
				int			iCount,i;
				GeoPolygons  TmpGPolygons = null;

				TresList = null;
				CalVolStruArray = null;

				if(m_SrcData == null || RegSfcls == null)
					return 0;

				int nIndex = 0;

				iCount = 0;
				// Rst.Count sizes both output arrays, and nIndex advances once per record.
				// TresList[k] therefore holds the ID of the record whose totals are in
				// CalVolStruArray[k].
				Rst = RegSfcls.Select(null);
				if(Rst == null || Rst.Count < 1)
					return 0;
				
				CalVolStruArray = new RalteTec.RasCommonObj.CalVolume_Stru[Rst.Count];

				TresList = new long[Rst.Count];
				Rst.MoveFirst();

				while(!Rst.IsEOF)
				{
					// Every area and volume field starts at 0.0. A record with no usable polygon,
					// or whose parts all fail, keeps zero totals.
					CalVolStruArray[nIndex] = new RalteTec.RasCommonObj.CalVolume_Stru();
					CalVolStruArray[nIndex].HorzDrugArea  = 0.0;
					CalVolStruArray[nIndex].HorzFillArea  = 0.0;
					CalVolStruArray[nIndex].HorzPlaneArea = 0.0;
					CalVolStruArray[nIndex].HorzInvaArea  = 0.0;
					CalVolStruArray[nIndex].TerrDrugArea  = 0.0;
					CalVolStruArray[nIndex].TerrFillArea  = 0.0;
					CalVolStruArray[nIndex].DrugVolume    = 0.0;
					CalVolStruArray[nIndex].FillVolume    = 0.0;

					TresList[nIndex] = Rst.CurrentID;
					GeoPolygon TmpGPolygon=null;
					// A single polygon is computed straight into this record's entry. If the
					// native call fails, the entry keeps the zeros set above.
					TmpGPolygon = Rst.Geometry as GeoPolygon;
					if(TmpGPolygon != null)
					{
						RsCalVolumeByPolygon(TmpGPolygon, chCellMethodNo, 
							dzFactor, dCalDensity, dCalHeight,
							ref CalVolStruArray[nIndex], null);
					}

					// Both casts run on every record. A geometry that is neither GeoPolygon nor
					// GeoPolygons leaves the entry at zero, but its ID is still recorded.
					TmpGPolygons = Rst.Geometry as GeoPolygons;
					if(TmpGPolygons != null)
					{
						for(i=0; i<TmpGPolygons.Count; i++)
						{
							// Each part of a multi-polygon is computed into a new temporary
							// struct. A part that returns anything other than 1 is skipped and
							// does not touch the totals.
							TmpStru = new CalVolume_Stru();
							if(RsCalVolumeByPolygon(TmpGPolygons[i], chCellMethodNo, 
								dzFactor, dCalDensity, dCalHeight,
								ref TmpStru, null) != 1)
								continue;
 

							// Density and height are overwritten by each successful part, while
							// areas and volumes add up. For example, two parts with fill volumes
							// 3.5 and 1.5 give a FillVolume of 5.0.
							CalVolStruArray[nIndex].CalDensity    = TmpStru.CalDensity;
							CalVolStruArray[nIndex].CalHeight     = TmpStru.CalHeight;

							CalVolStruArray[nIndex].HorzDrugArea  += TmpStru.HorzDrugArea;
							CalVolStruArray[nIndex].HorzFillArea  += TmpStru.HorzFillArea;
							CalVolStruArray[nIndex].HorzPlaneArea += TmpStru.HorzPlaneArea;
							CalVolStruArray[nIndex].HorzInvaArea  += TmpStru.HorzInvaArea;
							CalVolStruArray[nIndex].TerrDrugArea  += TmpStru.TerrDrugArea;
							CalVolStruArray[nIndex].TerrFillArea  += TmpStru.TerrFillArea;
							CalVolStruArray[nIndex].DrugVolume    += TmpStru.DrugVolume;
							CalVolStruArray[nIndex].FillVolume    += TmpStru.FillVolume;
						}
					}
					nIndex++;
					Rst.MoveNext();
				}
				// Returns 1 whenever the record set was non-empty, however many polygons failed
				// along the way.
				return 1;
			}
		}
	}
}
