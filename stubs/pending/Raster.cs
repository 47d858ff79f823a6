// Stand-in for the native GIS kernel: raster analysis, raster edit and raster statistics (part 006).
internal struct _ViewPntStrcT { }
internal struct AOI
{
    public int plgnum;
}
internal struct CBaseStatisticQty { }
internal struct CGcpErrCalc { }
internal struct CGcpOption { }
internal struct CLASSATTINFO { }
internal struct ClassFieldInfoBase { }
internal struct CLASSFLD_SINGLE_INFO { }
internal struct CRasCtrlPntSet { }
internal struct CRasDataSetClipTool { }
internal struct DistInsStrcT { }
internal struct GcHandleSlot { }
internal struct GdbPathExtra { }
internal struct InBILParam { }
internal struct LOOKUPTBLPAD { }
internal struct LOOKUPTBLSTRU { }
internal struct MathDatFunc { }
internal struct OutBILParam { }
internal struct SCoordTransInfo { }
internal struct SElevDataInfo { }
internal struct SEPRATORSTRU
{
    public sbyte ch;
    public int comma;
    public int other;
    public int semi;
    public int space;
    public int suc;
    public int tab;
}
internal struct SlopLinParam
{
    public float fxScal;
    public float fyScal;
    public short nSltp;
    public sbyte nSubSltp;
}
internal struct SOrthoImgInfo { }
internal struct SRasterFileInfo { }
internal struct SUnGeoImgInfo { }
internal struct tagCalVolumeStrcT { }
internal struct tagClassInfo
{
    public double MaxValue;
    public double MinValue;
    public int Number;
    public double Percent;
    public int SymbolInfo;
    public double SymbolSize;
}
internal struct tagClassStatisticStrcT { }
internal struct tagContourNoteParam
{
    public int LabelFmt;
    public int LabelFnt;
    public float LineWidth;
    public float MaxAngle;
    public int MaxLayer;
    public float MinDist;
    public int NoteFreq;
    public int StartLayer;
}
internal struct tagContourParamStrcT { }
internal struct tagDCPATH_INFO { }
internal struct tagDefaultSymbolInfo
{
    public int ColorNo;
    public int SymbolNo;
}
internal struct tagDemInfoStrcT { }
internal struct tagERROR_DESCTBL
{
    public sbyte cErrorType;
    public int CrossLinNo;
    public int CrossPnt;
    public int LinNo;
    public short MultipleGap;
    public int nErrorCode;
}
internal struct tagErrorCheckSetStrcT { }
internal unsafe struct tagFloodAnalyzeStrcT
{
    public void* BstFileName;
    public void* DikFileName;
    public void* HydFileName;
    public double HydHeight;
    public int IsHydAnalyze;
    public int IsSmoothReg;
    public int IsTraceWaterShed;
    public int MergeColNo;
    public int NoMergeColNo;
    public int WaterColNo;
}
internal struct tagGDBPathInfo { }
internal struct tagGeneralRasterFileAux { }
internal struct tagGraph3DParam { }
internal struct tagKringParmStrcT { }
internal struct tagLabelFont
{
    public int ColorNo;
    public float FixSize;
    public short FontNo;
}
internal unsafe struct tagLabelFormat
{
    public int AbsFlag;
    public int CommaFlag;
    public short DigitNum;
    public int FormatNo;
    public int LogFlag;
    public sbyte* Prefix;
    public sbyte* Suffix;
}
internal struct tagMBSplineParamStrcT
{
    public int bIsCalInValidCtrlPnt;
    public int CalM;
    public int CalN;
    public short nLayerNum;
    public short nXCtrlNum;
    public short nYCtrlNum;
}
internal struct tagMeshingParamStrcT
{
    public int DemInfo;
    public int DistParam;
    public int KringParam;
    public int MBSplineParam;
    public int Method;
    public int SearchParam;
    public double XCellSize;
    public double YCellSize;
}
internal struct tagPostMapInfo { }
internal struct tagRasDataInfoStrcT { }
internal struct tagScaleInfo
{
    public int HeightColumnNo;
    public double MaxSize;
    public double MaxZValue;
    public double MinSize;
    public double MinZValue;
    public int ScaleMethod;
    public int UseLimitFlag;
}
internal struct tagSearchDatStrcT { }
internal struct tagStatShapeParamStrcT
{
    public double AnnulusGRadius;
    public double AnnulusLRadius;
    public double CircleRadius;
    public short nStatShape;
    public double RectHeight;
    public double RectWidth;
    public double WedgeBegAngle;
    public double WedgeEndAngle;
    public double WedgeRadius;
}
internal struct tagTextFormatStrcT
{
    public short BegColNo;
    public short BegRowNo;
    public int SepStru;
}
internal struct tagTinClassInfoStrcT
{
    public int Code;
    public int lRegColorNo;
    public double MaxValue;
    public double MinValue;
}
internal struct tagTraceInfoStrcT { }
internal unsafe struct tagTraceSectionStrcT
{
    public int m_bCLabelOut;
    public int m_bDatAscIIOut;
    public int m_cAxisPrm;
    public int m_cLabelFmt;
    public int m_cLabelFnt;
    public char* m_FileName;
    public double m_InsDlt;
    public short m_OpTypeCod;
    public int m_xAxisPrm;
    public double m_xDeltVal;
    public double m_xDirScal;
    public double m_xDistVal;
    public double m_xEndVal;
    public int m_xLabelFmt;
    public int m_xLabelFnt;
    public double m_xStartVal;
    public int m_yAxisPrm;
    public double m_yDeltVal;
    public double m_yEndVal;
    public int m_yLabelFmt;
    public int m_yLabelFnt;
    public double m_yStartVal;
    public double m_zDirScal;
    public double m_zHeghtVal;
}
internal struct tagViewLineParamStrcT { }
internal struct tagZVelStrcT
{
    public double fZdem;
    public int linf;
    public sbyte mskOn;
    public int rinf;
}
internal struct VecToRasPARAM { }
// C++/CLI start-up support types that the C runtime provides.
internal enum __enative_startup_state
{
    __uninitialized,
    __initializing,
    __initialized,
}
namespace CrtImplementationDetails
{
    internal struct LanguageSupport { }
    internal struct ObjectHandleSlot { }
    internal class ThisModule { }
    internal class Progress
    {
        internal enum State
        {
            NONE,
        }
    }
}
internal enum MSRSDataType
{
    MSDType_Unknown = 0,
    MSDType_Byte = 1,
    MSDType_UInt16 = 2,
    MSDType_SInt16 = 3,
    MSDType_UInt32 = 4,
    MSDType_Int32 = 5,
    MSDType_Float32 = 6,
    MSDType_Float64 = 7,
    MSDType_CInt16 = 8,
    MSDType_CInt32 = 9,
    MSDType_CFloat32 = 10,
    MSDType_CFloat64 = 11,
    MSDType_UInt1 = 12,
    MSDType_UInt4 = 13,
}
internal enum RAS_CELLTYPE
{
    RCT_UINT1,
    RCT_UINT4,
    RCT_UINT8,
    RCT_INT8,
    RCT_UINT16,
    RCT_INT16,
    RCT_UINT32,
    RCT_INT32,
    RCT_FLOAT,
    RCT_DOUBLE,
}
namespace CTools
{
    internal struct CTraceContour { }
    internal struct CSFeatureCls { }
    internal struct CAnnotationCls { }
    internal struct CLinGrid { }
    internal struct D_DOT
    {
        public double x;
        public double y;
    }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 56)]
    internal struct tagContourParamStrcT { }
}
namespace std
{
    internal struct _Container_base { }
    internal struct _Different_checked_iterator_base_type_tag { }
    internal struct _Iterator_base { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Swap_move_tag { }
    internal struct _Unchanged_checked_iterator_base_type_tag { }
    internal struct _Undefined_move_tag { }
    internal struct CheckedIterator { }
    internal struct ElementHandle { }
    internal struct FieldElement { }
    internal struct FieldIterator { }
    internal struct FieldIteratorBase { }
    internal struct FieldVector { }
    internal struct FieldVectorBase { }
    internal struct forward_iterator_tag { }
    internal struct IntIteratorBase { }
    internal struct IntVector { }
    internal struct IntVectorBase { }
    internal struct IntVectorIterator { }
    internal struct IntVectorIteratorBase { }
    internal struct KeyComparer { }
    internal struct NativeBlockA { }
    internal struct NativeCopyOne { }
    internal struct NodeValue { }
    internal struct random_access_iterator_tag { }
    internal struct ShortIteratorBase { }
    internal struct ShortVector { }
    internal struct ShortVectorBase { }
    internal struct ShortVectorIterator { }
    internal struct ShortVectorIteratorBase { }
    internal struct StdEntry { }
    internal struct StdList
    {
        internal struct iterator { }
    }
    internal struct StdListTypes
    {
        internal struct _Node { }
    }
}
internal unsafe partial class Module1
{
    internal static double _CalculateLength(object pointList, int iCount) => default;
    internal static void* _CreateRasterAdaptInstance(void* hRaster, int arg1) => default;
    internal static object _sizeof_D_DOT() => default;
    internal static int _SpatialGetisOrdGi(D_3DOT* pDotArray, double* pAtts, int nDotCount, double* pWeights, double* pGiValues, int arg5) => default;
    internal static int _SpatialGetisOrdGiByRas(D_3DOT* pDotArray, double* pAtts, int nDotCount, void* pDataSet, double* pGiValues, int arg5) => default;
    internal static int _SpatialLocalGearysC(D_3DOT* pDotArray, double* pAtts, int nDotCount, double* pWeights, double* pGearysCs, double* pGearysZScores, int arg6) => default;
    internal static int _SpatialLocalMoransI(D_3DOT* pDotArray, double* pAtts, int nDotCount, double* pWeights, double* pMoranIs, double* pMoranZScores, int arg6) => default;
    internal static int _SpatialLocalMoransIByRas(D_3DOT* pDotArray, double* pAtts, int nDotCount, void* pDataSet, double* pMoranIs, double* pMoranZScores, int arg6) => default;
    internal static int* AllocBuffer(uint bandListSize) => default;
    internal static double* AllocMemory(uint arg0) => default;
    internal static void bez(std.NativeBlockA2* a, std.NativeBlockA2* b) { }
    internal static void bfi(std.NativeBlockB2* a, std.NativeBlockB2* b) { }
    internal static void bjz(CGcpErrCalc* gcpErrCalc, CGcpOption* arg1) { }
    internal static void blf(std.NativeBlockD* a, std.NativeBlockD* b) { }
    internal static void buu(ATL.NativeRecordOps* destination, ATL.NativeRecordOps* source) { }
    internal static void bvf(void* pchOriginalFile) { }
    internal static byte* bvg(uint arg0) => default;
    internal static void bvh(ATL.NativeRecordOps* record) { }
    internal static int cis(object pgrLine) => default;
    internal static int cit(object pgrLine) => default;
    internal static int CLinGrid_DeleteLinGridAI(object pLineGrid) => default;
    internal static void cmDeleteMyMathFuncOBJ(MathDatFunc* mathFuncObj) { }
    internal static MathDatFunc* cmGetMyMathFuncOBJ(sbyte* valueByte, sbyte** nestStr, short length) => default;
    internal static int Conv_6xToTin(sbyte* sz6xname, object pTin) => default;
    internal static int Conv_PntToTinFclsBySFCls(object pPntSFCls, object pTinCls, sbyte* szFieldName, int isConstructNet) => default;
    internal static int Conv_TinTo6x(object pTin, sbyte* sz6xname) => default;
    internal static void CPolygon2CAnyPolygon(CAnyPolygon* pAnyPolygon, CPolygon* pPolygon) { }
    internal static int CreateRsImg(string arg0, int arg1, int arg2, int arg3, object dataType, void** arg5) => default;
    internal static int CTin_GetElv(object pTin, object pDot, int iNum, double* pElv, double* pSlope, double* pAspect) => default;
    internal static void CTrace_GetDefaultParam(object traceContour, object pCP, int arg2) { }
    internal static void CTrace_SetBlkRowCol(object traceContour, int lTraceBlkRowCol) { }
    internal static void CTrace_SetShowProgress(object traceContour, int iShow) { }
    internal static int CTrace_TraceContour(object traceContour, object arg1, object pSLinFcls, object pSSlopeFcls, object pSRegFcls, object pAnnotationCls, int isTrans, int isClipLine) => default;
    internal static int CTrace_TraceGridEdge(object traceContour, object pSLinFcls, object pSRegFcls) => default;
    internal static void dtmGetLinDefParam(object linInfoStrc) { }
    internal static int dtmIsPolygonCrossRect(object pointList, int iCount, object recStr2) => default;
    internal static int dtmIsRect1NotCrossRect2(object recStr1, object recStr2) => default;
    internal static void FreeBuffer(void* szCeffPath) { }
    internal static void FreeString(sbyte* pString) { }
    internal static double* Mem_Alloc(uint size) => default;
    internal static void Mem_Free(double* pDot) { }
    internal static int msAccuracyAppraise(void* hRsSrc, sbyte* szResultFile, sbyte* arg2, sbyte* arg3, void* hRsOriginal, bool arg5, bool arg6, bool arg7, bool arg8) => default;
    internal static int msAppendSrcImageToList(int imgMosaicEngine, void* arg1) => default;
    internal static void msClearCutLines(int nSrcimg) { }
    internal static void msClearSrcImageList(int imgMosaicEngine) { }
    internal static int msCreateMosaicEngine() => default;
    internal static int msDeleteOnePolygonOfAoi(AOI* aoi, uint arg1) => default;
    internal static int msDeleteSrcImageFromList(int imgMosaicEngine, int pos) => default;
    internal static CMultiLine* msGetCutLines(int nSrcimg) => default;
    internal static void* msGetDatasetFromSrcImg(int nSrcIndex_1) => default;
    internal static CMultiPolygon* msGetIntersectPolygons(int nSrcimg) => default;
    internal static byte msGetMosaicFunction(int nSrcimg) => default;
    internal static int msGetSrcImageFromList(int imgMosaicEngine, int pos) => default;
    internal static int msGetSrcImageListSize(int imgMosaicEngine) => default;
    internal static CPolygon* msGetSrcImgBoundary(int nSrcimg) => default;
    internal static int msImgBandsSplit(void* hSrcRs, int* pBandList, int bandNum, int arg3, int arg4, int yOffset, int xOffset, void** ppDstHandle) => default;
    internal static int msInsertSrcImageToList(int imgMosaicEngine, void* pImg, int pos) => default;
    internal static void msReleaseMosaicEngine(int imgMosaicEngine) { }
    internal static int msRsAppendRasClipAoi(void* hRs, int i, double excludeMinVal, double excludeMaxVal, int srchType, int bSearchMulti) => default;
    internal static int msRSFillRaster(void* phBand, double dNullValue, double dNullValue2) => default;
    internal static int msRSGetBandNumber(void* pDstDataset) => default;
    internal static double msRSGetNullCellValueByImageType(int dataType) => default;
    internal static int msSaveKernel(sbyte* szKernelFile, double* pdblKernel, short xSize, short ySize) => default;
    internal static int msSetCutLines(int nSrcimg, CMultiLine* pMultiLine) => default;
    internal static void msSetMosaicFunction(int nSrcimg, byte method) { }
    internal static void msUpdateSrcImageInList(int imgMosaicEngine, void* lphFDataSet_1, int arg2) { }
    internal static int msWriteLutToFile(sbyte* lutFileNameA, void* pLUTBlue, void* pLUTGreen, void* pLUTRed) => default;
    internal static void QuickSort(void* hRasterAdaptInst, int bandNo, int leftValue, int rightValue, int lRasterXSize) { }
    internal static int RasCheckDemElev(void* hRaster, short nBandNo, double dMinValue, double dMaxValue, sbyte* pchDstFile) => default;
    internal static int RasCheckDemQuality(void* hRaster, short nBandNo, sbyte* pchOriginalFile, object pstTextFormatStr, sbyte* pchDstResFile) => default;
    internal static int RasFindRoadAnalyze(void* hRaster, short nBandNo, object pPixelList, int lRouteCount, sbyte type, object pgaSFCls, object pgSFCls, int arg7) => default;
    internal static int RasFloodMergeAnalyze(void* hRaster, short nBandNo, object pFloodAnalyze, object pgSFCls) => default;
    internal static int RasGetDefalutTraceSectionParams(void* hRaster, short nBandNo, object pointList, int iCount, object pstTraceSection, int arg5) => default;
    internal static int RasOutDemClassPostGraph(void* hRaster, short nBandNo, object arg2, object pgSfclsLine, object pgSfclsPnt, object pgAClsTxt, object recWin, int arg7) => default;
    internal static int RasTraceSectionLine(void* hRaster, short nBandNo, object pPixelList, int uiNums, object pstTraceSection, object pgSfclsL, object pgSfclsA, object pSfcwMajorL, object pAclsM, int arg9) => default;
    internal static int RsEdit_BatchQueryPnts(void* pRsDataSet, short rsBandNo, sbyte* pInFileName, sbyte* pOutFileName, CSFeatureCls* arg4, PNTSYMBOL_INFOstruct* arg5) => default;
    internal static int RsSta_ClassStatisticOutFile(void* pSSrcDataSet, int srcRasBandNo, void* pClassDataSet, int classRasBandNo, uint statisticItem, sbyte* pOutFileName, sbyte outFileType, byte arg7) => default;
    internal static int tnAppendPntsIntoTin(CSFeatureCls* ptr, D_3DOT* ptr3, int count, int num4, CSFeatureCls* ptr2) => default;
    internal static int tnBatchQueryPntToSFCls(CSFeatureCls* ptr, sbyte* ptr4, CSFeatureCls* ptr2, PNTSYMBOL_INFOstruct* ptr3) => default;
    internal static int tnBatchQueryPntToTxt(CSFeatureCls* ptr, sbyte* ptr3, sbyte* ptr4) => default;
    internal static int tnDeleteEdgesInRect(CSFeatureCls* ptr, D_RECT arg1) => default;
    internal static int tnDelInvalidTinNet(CSFeatureCls* ptr) => default;
    internal static int tnGetSlopeCellGraphToSFCls(CSFeatureCls* ptr, double minAspect, double maxAspect, tagTinClassInfoStrcT* ptr2, int i, CSFeatureCls* ptr3, CSFeatureCls* ptr4, CAnnotationCls* ptr5, int arg8) => default;
    internal static int tnGetSlopeGraphToSFCls(CSFeatureCls* ptr, short sValueType, double* ptr2, int* ptr3, int count, tagTinClassInfoStrcT* ptr4, int num3, CSFeatureCls* ptr5, CSFeatureCls* ptr6, CAnnotationCls* ptr7, sbyte* ptr8, int arg11) => default;
    internal static int tnGetTinBorderLinToSFCls(CSFeatureCls* ptr, CSFeatureCls* ptr2, CSFeatureCls* ptr3) => default;
    internal static int tnGetTinConvexHullToSFCls(CSFeatureCls* ptr, CSFeatureCls* ptr2, CSFeatureCls* ptr3) => default;
    internal static int tnInitPostMapInfoBySFCls(CSFeatureCls* ptr, tagPostMapInfo* ptr3, CSFeatureCls* ptr2) => default;
    internal static int tnMakeTinVoronoi(CSFeatureCls* ptr, CSFeatureCls* ptr3, D_RECT* ptr2, int arg3) => default;
    internal static int tnOutPutTinPostGraphToSFCls(CSFeatureCls* ptr, CSFeatureCls* ptr3, tagPostMapInfo arg2, CSFeatureCls* ptr5, CSFeatureCls* ptr2, CAnnotationCls* ptr6) => default;
    internal static int tnOutTinClassPostGraphToSFCls(CSFeatureCls* ptr, tagPostMapInfo arg1, CSFeatureCls* ptr3, CSFeatureCls* ptr4, CAnnotationCls* ptr5) => default;
    internal static int tnTraceSectionLineToSFCls(CSFeatureCls* ptr, D_DOT* ptr2, int count, tagTraceSectionStrcT* ptr3, CSFeatureCls* ptr4, CSFeatureCls* ptr5, CSFeatureCls* ptr6, CAnnotationCls* ptr7) => default;
    internal static int tnTrimTinNet(CSFeatureCls* ptr, float limitAngle, short limitMultiple) => default;
    internal static void v7x_rsClosePyramidLayer(void* hRasterAdaptInst) { }
    internal static int v7x_rsOpenPyramidLayer(void* hRasterAdaptInst, int arg1) => default;
}
