// Stand-in for the native GIS kernel: raster analysis, raster edit and raster statistics (part 006), and the
// C runtime pieces 006's Module1 calls. What only keeps the caller's data keeps it in native memory; what the
// kernel would compute gives the neutral result and changes nothing.
using System;
using System.Runtime.InteropServices;

#region raster parameter records (fields the code reads by name; offsets as the wrappers and Reset functions use them)

/// <summary>Image AOI record (the record 002 calls NativeAoi); only the polygon count at 4 is read here.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
internal struct AOI
{
    [FieldOffset(4)] public int plgnum;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagDefaultSymbolInfo
{
    public int SymbolNo;
    public int ColorNo;
}

/// <summary>Label font: font number at 0, colour at 4, fixed size at 8 (12 bytes).</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
internal struct tagLabelFont
{
    [FieldOffset(0)] public short FontNo;
    [FieldOffset(4)] public int ColorNo;
    [FieldOffset(8)] public float FixSize;
}

/// <summary>Label format (36 bytes): two ints, prefix and suffix texts, the digit count, two flags.</summary>
[StructLayout(LayoutKind.Explicit, Size = 36)]
internal unsafe struct tagLabelFormat
{
    [FieldOffset(0)] public int FormatNo;
    [FieldOffset(4)] public int LogFlag;
    [FieldOffset(8)] public fixed sbyte Prefix[9];
    [FieldOffset(17)] public fixed sbyte Suffix[9];
    [FieldOffset(26)] public short DigitNum;
    [FieldOffset(28)] public int AbsFlag;
    [FieldOffset(32)] public int CommaFlag;
}

/// <summary>Contour note parameters, laid out as ResetContourNoteParam writes them (72 bytes).</summary>
[StructLayout(LayoutKind.Explicit, Size = 72)]
internal struct tagContourNoteParam
{
    [FieldOffset(0)] public int NoteFreq;
    [FieldOffset(4)] public int StartLayer;
    [FieldOffset(8)] public int MaxLayer;
    [FieldOffset(12)] public tagLabelFormat LabelFmt;
    [FieldOffset(48)] public tagLabelFont LabelFnt;
    [FieldOffset(60)] public float MaxAngle;
    [FieldOffset(64)] public float MinDist;
    [FieldOffset(68)] public float LineWidth;
}

/// <summary>Slope line parameters (the record ContourParam points at, offset 52).</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
internal struct SlopLinParam
{
    [FieldOffset(0)] public short nSltp;
    [FieldOffset(2)] public sbyte nSubSltp;
    [FieldOffset(4)] public float fxScal;
    [FieldOffset(8)] public float fyScal;
}

/// <summary>Contour parameters: Z-level buffer address at 0, level count at 4, up to the slope-line pointer at 52.</summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct tagContourParamStrcT { }

/// <summary>One Z level (104 bytes apart in the level buffer): line info at 0, region info at 43, value at 88, mask at 96.</summary>
[StructLayout(LayoutKind.Explicit, Size = 104)]
internal struct tagZVelStrcT
{
    [FieldOffset(0)] public LINSTYLE_INFOstruct linf;
    [FieldOffset(43)] public PATTERN_INFOstruct rinf;
    [FieldOffset(88)] public double fZdem;
    [FieldOffset(96)] public sbyte mskOn;
}

/// <summary>DEM info: two ints and five doubles (56 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct tagDemInfoStrcT { }

/// <summary>Search parameters: four shorts and a double (16 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct tagSearchDatStrcT { }

/// <summary>Distance-weighting parameters: a short and three doubles (32 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct DistInsStrcT { }

/// <summary>Kriging parameters: two shorts and six doubles (56 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct tagKringParmStrcT { }

[StructLayout(LayoutKind.Explicit, Size = 20)]
internal struct tagMBSplineParamStrcT
{
    [FieldOffset(0)] public short nLayerNum;
    [FieldOffset(2)] public short nXCtrlNum;
    [FieldOffset(4)] public short nYCtrlNum;
    [FieldOffset(8)] public int bIsCalInValidCtrlPnt;
    [FieldOffset(12)] public int CalM;
    [FieldOffset(16)] public int CalN;
}

/// <summary>Gridding parameters, laid out as ResetMeshingParam writes them.</summary>
[StructLayout(LayoutKind.Explicit, Size = 208)]
internal struct tagMeshingParamStrcT
{
    [FieldOffset(0)] public tagDemInfoStrcT DemInfo;
    [FieldOffset(56)] public double XCellSize;
    [FieldOffset(64)] public double YCellSize;
    [FieldOffset(72)] public int Method;
    [FieldOffset(80)] public tagSearchDatStrcT SearchParam;
    [FieldOffset(96)] public DistInsStrcT DistParam;
    [FieldOffset(128)] public tagKringParmStrcT KringParam;
    [FieldOffset(184)] public tagMBSplineParamStrcT MBSplineParam;
}

[StructLayout(LayoutKind.Explicit, Size = 72)]
internal struct tagStatShapeParamStrcT
{
    [FieldOffset(0)] public short nStatShape;
    [FieldOffset(8)] public double RectWidth;
    [FieldOffset(16)] public double RectHeight;
    [FieldOffset(24)] public double CircleRadius;
    [FieldOffset(32)] public double WedgeRadius;
    [FieldOffset(40)] public double WedgeBegAngle;
    [FieldOffset(48)] public double WedgeEndAngle;
    [FieldOffset(56)] public double AnnulusGRadius;
    [FieldOffset(64)] public double AnnulusLRadius;
}

internal struct SEPRATORSTRU
{
    public int tab;
    public int space;
    public int comma;
    public int semi;
    public int other;
    public sbyte ch;
    public int suc;
}

internal struct tagTextFormatStrcT
{
    public SEPRATORSTRU SepStru;
    public short BegColNo;
    public short BegRowNo;
}

internal unsafe struct tagFloodAnalyzeStrcT
{
    public int IsHydAnalyze;
    public fixed sbyte DikFileName[260];
    public fixed sbyte HydFileName[260];
    public fixed sbyte BstFileName[260];
    public double HydHeight;
    public int MergeColNo;
    public int NoMergeColNo;
    public int IsTraceWaterShed;
    public int WaterColNo;
    public int IsSmoothReg;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct tagClassInfo
{
    public double MinValue;
    public double MaxValue;
    public double Percent;
    public double SymbolSize;
    public int Number;
    public tagDefaultSymbolInfo SymbolInfo;
}

internal struct tagScaleInfo
{
    public int ScaleMethod;
    public int HeightColumnNo;
    public int UseLimitFlag;
    public double MinSize;
    public double MaxSize;
    public double MinZValue;
    public double MaxZValue;
}

/// <summary>Post map parameters; ClassInf is the embedded table of 30 class records.</summary>
internal unsafe struct tagPostMapInfo
{
    public int XCoorColNo;
    public int YCoorColNo;
    public int LabelColNo;
    public int SymbolColNo;
    public int AngleColNo;
    public tagLabelFormat LabelFmt;
    public tagLabelFont LabelFnt;
    public tagDefaultSymbolInfo DefSymInf;
    public double DefSymAngle;
    public int SizeType;
    public double FixSize;
    public tagScaleInfo ScaleSizeInf;
    public int LabelPosType;
    public double LabelXMove;
    public double LabelYMove;
    public double LabelAngle;
    public int PostXInterval;
    public int PostYInterval;
    public int OutputToAttrFlag;
    public int LabelExtremumFlag;
    public int ShowLegendFlag;
    public int ClassColNo;
    public int ClassMethod;
    public int ClassNum;
    private fixed byte _classInf[30 * 48];

    /// <summary>The first of the 30 embedded class records.</summary>
    public tagClassInfo* ClassInf
    {
        get
        {
            fixed (byte* p = _classInf)
                return (tagClassInfo*)p;
        }
    }
}

internal unsafe struct tagTraceSectionStrcT
{
    public double m_InsDlt;
    public double m_xDirScal;
    public double m_zDirScal;
    public double m_xDistVal;
    public double m_zHeghtVal;
    public double m_xStartVal;
    public double m_yStartVal;
    public double m_xEndVal;
    public double m_yEndVal;
    public double m_xDeltVal;
    public double m_yDeltVal;
    public int m_bCLabelOut;
    public int m_bDatAscIIOut;
    public fixed sbyte m_FileName[260];
    public tagLabelFormat m_xLabelFmt;
    public tagLabelFormat m_yLabelFmt;
    public tagLabelFormat m_cLabelFmt;
    public tagLabelFont m_xLabelFnt;
    public tagLabelFont m_yLabelFnt;
    public tagLabelFont m_cLabelFnt;
    public LINSTYLE_INFOstruct m_xAxisPrm;
    public LINSTYLE_INFOstruct m_yAxisPrm;
    public LINSTYLE_INFOstruct m_cAxisPrm;
    public short m_OpTypeCod;
}

internal struct tagERROR_DESCTBL
{
    public int LinNo;
    public sbyte cErrorType;
    public int nErrorCode;
    public int CrossLinNo;
    public D_DOT CrossPnt;
    public short MultipleGap;
}

internal struct tagTinClassInfoStrcT
{
    public double MinValue;
    public double MaxValue;
    public int Code;
    public int lRegColorNo;
}

/// <summary>Cut-and-fill volume record: ten doubles.</summary>
[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct tagCalVolumeStrcT { }

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct tagClassStatisticStrcT { }

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct tagErrorCheckSetStrcT { }

[StructLayout(LayoutKind.Sequential, Size = 112)]
internal struct tagGraph3DParam { }

[StructLayout(LayoutKind.Sequential, Size = 280)]
internal struct tagTraceInfoStrcT { }

[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct tagViewLineParamStrcT { }

/// <summary>View point: the dot at 0, four doubles from 16.</summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct _ViewPntStrcT { }

[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct VecToRasPARAM { }

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct InBILParam { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct OutBILParam { }

/// <summary>Class attribute: a byte, a 128-byte name, three bytes, a 128-byte description.</summary>
[StructLayout(LayoutKind.Sequential, Size = 260)]
internal struct CLASSATTINFO { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct LOOKUPTBLPAD { }

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct LOOKUPTBLSTRU { }

#endregion

#region raster kernel records that only Module1's own functions touch (sizes as those functions write them)

[StructLayout(LayoutKind.Sequential, Size = 360)]
internal struct tagRasDataInfoStrcT { }

[StructLayout(LayoutKind.Sequential, Size = 884)]
internal struct SRasterFileInfo { }

[StructLayout(LayoutKind.Sequential, Size = 944)]
internal struct SOrthoImgInfo { }

[StructLayout(LayoutKind.Sequential, Size = 1472)]
internal struct SUnGeoImgInfo { }

[StructLayout(LayoutKind.Sequential, Size = 1960)]
internal struct SCoordTransInfo { }

internal struct SElevDataInfo { }

[StructLayout(LayoutKind.Sequential, Size = 616)]
internal struct tagDCPATH_INFO { }

internal struct GdbPathExtra { }

internal struct tagGDBPathInfo { }

internal struct tagGeneralRasterFileAux { }

/// <summary>Geometric correction options: the method selector at 0, up to the int at 948.</summary>
[StructLayout(LayoutKind.Sequential, Size = 952)]
internal struct CGcpOption { }

/// <summary>A CGcpOption followed by the control-point set pointer at 952.</summary>
[StructLayout(LayoutKind.Sequential, Size = 960)]
internal struct CGcpErrCalc { }

internal struct CRasCtrlPntSet { }

internal struct CBaseStatisticQty { }

internal struct CRasDataSetClipTool { }

internal struct MathDatFunc { }

internal struct ClassFieldInfoBase { }

internal struct CLASSFLD_SINGLE_INFO { }

/// <summary>A GC handle kept as a 32-bit int.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct GcHandleSlot { }

#endregion

#region the same records under the names RasCommonObj and GeoDataBase/GeoObjects code gives them

namespace RalteTec.RasCommonObj.Interop
{
    internal struct D_DOT
    {
        public double x;
        public double y;
    }

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct D_RECT { }

    internal struct tagFloodAnalyzeStrcT
    {
        private global::tagFloodAnalyzeStrcT _record;
    }

    internal struct tagPostMapInfo
    {
        private global::tagPostMapInfo _record;
    }

    internal struct tagTextFormatStrcT
    {
        private global::tagTextFormatStrcT _record;
    }

    internal struct tagTraceSectionStrcT
    {
        private global::tagTraceSectionStrcT _record;
    }
}

namespace RalteTec.GeoDataBase.Interop
{
    internal struct CSFeatureCls { }
    internal struct CAnnotationCls { }
    internal struct CVarLine
    {
        private global::CVarLine _record;
    }
}

namespace RalteTec.GeoObjects.Interop
{
    internal struct LINSTYLE_INFOstruct
    {
        private global::LINSTYLE_INFOstruct _record;
    }
}

#endregion
#region types the C runtime provides (C++/CLI start-up, std containers) and the kernel's own namespaces

// C++/CLI start-up support types.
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
/// <summary>The raster engine's cell types.</summary>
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
// The contour-tracing and TIN tools' own names for the kernel's records.
namespace CTools
{
    internal struct CTraceContour
    {
        public int ShowProgress;
        public int BlkRowCol;
    }
    internal struct CSFeatureCls { }
    internal struct CAnnotationCls { }
    internal struct CLinGrid { }
    internal struct D_DOT
    {
        public double x;
        public double y;
    }
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    internal struct tagContourParamStrcT { }
}
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct _Container_base { }
    internal struct _Different_checked_iterator_base_type_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct _Iterator_base { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Swap_move_tag { }
    internal struct _Unchanged_checked_iterator_base_type_tag { }
    internal struct _Undefined_move_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CheckedIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct ElementHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct FieldElement { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct FieldIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct FieldIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct FieldVector { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct FieldVectorBase { }
    internal struct forward_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct IntIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct IntVector { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct IntVectorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct IntVectorIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct IntVectorIteratorBase { }
    internal struct KeyComparer { }
    internal struct NativeBlockA { }
    internal struct NativeCopyOne { }
    internal struct NodeValue { }
    internal struct random_access_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ShortIteratorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct ShortVector { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct ShortVectorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ShortVectorIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ShortVectorIteratorBase { }
    internal struct StdEntry { }
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct StdList
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct iterator { }
    }
    internal struct StdListTypes
    {
        internal struct _Node { }
    }
}
#endregion

#region raster kernel functions
internal unsafe partial class Module1
{
    // --- memory the raster code allocates and frees through the kernel's allocators (C runtime) ---

    /// <summary>The kernel's operator new[]: zeroed memory of the given size.</summary>
    internal static byte* bvg(uint size) => (byte*)@new(size);

    /// <summary>The kernel's operator delete[].</summary>
    internal static void bvf(void* p) => @delete(p);

    internal static uint _sizeof_D_DOT() => (uint)sizeof(D_DOT);

    internal static double* Mem_Alloc(uint size) => (double*)TryAlloc(size);

    internal static void Mem_Free(void* p) => free(p);

    internal static double* AllocMemory(uint size) => (double*)TryAlloc(size);

    internal static int* AllocBuffer(uint size) => (int*)TryAlloc(size);

    internal static void FreeBuffer(void* p) => free(p);

    internal static void FreeString(sbyte* p) => free(p);

    /// <summary>malloc that gives null when the size cannot be had, as the C runtime does.</summary>
    private static void* TryAlloc(uint size)
    {
        try
        {
            return malloc(size);
        }
        catch (OutOfMemoryException)
        {
            return null;
        }
    }

    // --- records that only keep what they are given ---

    /// <summary>The dot buffer of a line (the caller's own data, not a copy).</summary>
    internal static RalteTec.RasCommonObj.Interop.D_DOT* cit(RalteTec.GeoDataBase.Interop.CVarLine* line)
        => (RalteTec.RasCommonObj.Interop.D_DOT*)GetVarLineData((CVarLine*)line);

    /// <summary>The dot count of a line.</summary>
    internal static int cis(RalteTec.GeoDataBase.Interop.CVarLine* line) => GetVarLineCount((CVarLine*)line);

    /// <summary>Copies the options into the calculator, which begins with a CGcpOption.</summary>
    internal static void bjz(CGcpErrCalc* errCalc, CGcpOption* option)
    {
        if (errCalc != null && option != null)
            memcpy(errCalc, option, (uint)sizeof(CGcpOption));
    }

    /// <summary>Copies n AOI records (the records are 002's NativeAoi).</summary>
    internal static int msCopyAois(AOI* a, AOI* b, uint n) => msCopyAois((NativeAoi*)a, (NativeAoi*)b, n);

    internal static CTools.CTraceContour* CTrace_New(void* hRaster, int bandNo) => (CTools.CTraceContour*)@new((uint)sizeof(CTools.CTraceContour));

    internal static void CTrace_SetShowProgress(CTools.CTraceContour* trace, int show)
    {
        if (trace != null)
            trace->ShowProgress = show;
    }

    internal static void CTrace_SetBlkRowCol(CTools.CTraceContour* trace, int blkRowCol)
    {
        if (trace != null)
            trace->BlkRowCol = blkRowCol;
    }

    /// <summary>Copies the 4-byte ATL record.</summary>
    internal static void buu(ATL.NativeRecordOps* destination, ATL.NativeRecordOps* source)
    {
        if (destination != null && source != null)
            memcpy(destination, source, (uint)sizeof(ATL.NativeRecordOps));
    }

    internal static void bvh(ATL.NativeRecordOps* record) { }

    // The std allocators are stateless: assigning one to another copies nothing.
    internal static void bez(std.ElementHandleAllocator* a, std.ElementHandleAllocator* b) { }
    internal static void bfi(std.Dot3DAllocator* a, std.Dot3DAllocator* b) { }
    internal static void bkw(std.PointerAllocator* a, std.PointerAllocator* b) { }
    internal static void blf(std.ShortAllocator* a, std.ShortAllocator* b) { }

    // --- analysis the kernel computes: neutral results ---

    internal static double _CalculateLength(RalteTec.RasCommonObj.Interop.D_DOT* dots, int count) => 0;
    internal static int dtmIsRect1NotCrossRect2(RalteTec.RasCommonObj.Interop.D_RECT* rect1, RalteTec.RasCommonObj.Interop.D_RECT* rect2) => 0;
    internal static int dtmIsPolygonCrossRect(RalteTec.RasCommonObj.Interop.D_DOT* dots, int count, RalteTec.RasCommonObj.Interop.D_RECT* rect) => 0;
    internal static void dtmGetLinDefParam(RalteTec.GeoObjects.Interop.LINSTYLE_INFOstruct* lineInfo) { }
    internal static void* _CreateRasterAdaptInstance(void* hRaster, int flag) => null;
    internal static int v7x_rsOpenPyramidLayer(void* hRasterAdaptInst, int layer) => 0;
    internal static void v7x_rsClosePyramidLayer(void* hRasterAdaptInst) { }
    internal static void QuickSort(void* hRasterAdaptInst, int bandNo, int left, int right, int xSize) { }

    internal static int RasCheckDemQuality(void* hRaster, short bandNo, sbyte* originalFile, RalteTec.RasCommonObj.Interop.tagTextFormatStrcT* textFormat, sbyte* dstResFile) => 0;
    internal static int RasCheckDemElev(void* hRaster, short bandNo, double minValue, double maxValue, sbyte* dstFile) => 0;
    internal static int RasFindRoadAnalyze(void* hRaster, short bandNo, RalteTec.RasCommonObj.Interop.D_DOT* dots, int count, sbyte type, RalteTec.GeoDataBase.Interop.CSFeatureCls* lineCls, RalteTec.GeoDataBase.Interop.CSFeatureCls* regCls, int showProgress) => 0;
    internal static int RasFloodMergeAnalyze(void* hRaster, short bandNo, RalteTec.RasCommonObj.Interop.tagFloodAnalyzeStrcT* flood, RalteTec.GeoDataBase.Interop.CSFeatureCls* cls) => 0;
    internal static int RasGetDefalutTraceSectionParams(void* hRaster, short bandNo, RalteTec.RasCommonObj.Interop.D_DOT* dots, int count, RalteTec.RasCommonObj.Interop.tagTraceSectionStrcT* section, int flag) => 0;
    internal static int RasTraceSectionLine(void* hRaster, short bandNo, RalteTec.RasCommonObj.Interop.D_DOT* dots, int count, RalteTec.RasCommonObj.Interop.tagTraceSectionStrcT* section, RalteTec.GeoDataBase.Interop.CSFeatureCls* lineCls, RalteTec.GeoDataBase.Interop.CSFeatureCls* regCls, RalteTec.GeoDataBase.Interop.CSFeatureCls* majorLineCls, RalteTec.GeoDataBase.Interop.CAnnotationCls* noteCls, int showProgress) => 0;
    internal static int RasOutDemClassPostGraph(void* hRaster, short bandNo, RalteTec.RasCommonObj.Interop.tagPostMapInfo postInfo, RalteTec.GeoDataBase.Interop.CSFeatureCls* lineCls, RalteTec.GeoDataBase.Interop.CSFeatureCls* pntCls, RalteTec.GeoDataBase.Interop.CAnnotationCls* noteCls, RalteTec.RasCommonObj.Interop.D_RECT* window, int showProgress) => 0;
    internal static int RasCalVolumeByPolygon(void* hRaster, short bandNo, CAnyPolygon* polygon, sbyte cellMethodNo, double zFactor, tagCalVolumeStrcT* result, D_RECT* window, int showProgress) => 0;

    internal static int rsWriteGeoCorrectBoc(short modelType, int polyOrder, SUnGeoImgInfo* unGeoImg, SOrthoImgInfo* orthoImg, SCoordTransInfo* coordTrans, SElevDataInfo* elevData, sbyte* gcpPath) => 0;
    internal static int msImgColorCorrect(void* hSrcDataset, sbyte* dstUrl, int allImages, void** hDstDataset) => 0;
    internal static int CreateRsImg(string url, int lines, int cells, int bands, MSRSDataType dataType, void** dstHandle) => 0;
    internal static double msRSGetNullCellValueByImageType(int dataType) => 0;
    internal static int msImgBandsSplit(void* hSrcRs, int* bandList, int bandNum, int lines, int cells, int yOffset, int xOffset, void** dstHandles) => 0;
    internal static int msAccuracyAppraise(void* hRsSrc, sbyte* resultFile, sbyte* arg2, sbyte* arg3, void* hRsOriginal, bool arg5, bool arg6, bool arg7, bool arg8) => 0;
    internal static int msRsAppendRasClipAoi(void* hRs, int i, double excludeMinVal, double excludeMaxVal, int srchType, int bSearchMulti) => 0;
    internal static int msDeleteOnePolygonOfAoi(AOI* aoi, uint polygonNo) => 0;
    internal static int msWriteLutToFile(sbyte* lutFile, void* lutBlue, void* lutGreen, void* lutRed) => 0;
    internal static int msSaveKernel(sbyte* kernelFile, double* kernel, short xSize, short ySize) => 0;
    internal static int msRSFillRaster(void* hBand, double value, double imagValue) => 0;
    internal static int msRSGetBandNumber(void* hDataset) => 0;
    internal static int msGetLUTInfoByComImg(void* hDataset, int count, byte* r, byte* g, byte* b) => 0;
    internal static int msSetLUTInfoByComImg(void* hDataset, int count, byte* r, byte* g, byte* b) => 0;

    internal static int msCreateMosaicEngine() => 0;
    internal static void msReleaseMosaicEngine(int engine) { }
    internal static int msAppendSrcImageToList(int engine, void* hDataset) => 0;
    internal static int msInsertSrcImageToList(int engine, void* hDataset, int pos) => 0;
    internal static int msDeleteSrcImageFromList(int engine, int pos) => 0;
    internal static void msClearSrcImageList(int engine) { }
    internal static int msGetSrcImageListSize(int engine) => 0;
    internal static int msGetSrcImageFromList(int engine, int pos) => 0;
    internal static void msUpdateSrcImageInList(int engine, void* hDataset, int pos) { }
    internal static void* msGetDatasetFromSrcImg(int srcImg) => null;
    internal static CPolygon* msGetSrcImgBoundary(int srcImg) => null;
    internal static byte msGetMosaicFunction(int srcImg) => 0;
    internal static void msSetMosaicFunction(int srcImg, byte method) { }
    internal static int msSetCutLines(int srcImg, CMultiLine* lines) => 0;
    internal static CMultiLine* msGetCutLines(int srcImg) => null;
    internal static void msClearCutLines(int srcImg) { }
    internal static CMultiPolygon* msGetIntersectPolygons(int srcImg) => null;
    internal static void CPolygon2CAnyPolygon(CAnyPolygon* anyPolygon, CPolygon* polygon) { }

    internal static int RsEdit_BatchQueryPnts(void* hDataset, short bandNo, sbyte* inFile, sbyte* outFile, CSFeatureCls* pntCls, PNTSYMBOL_INFOstruct* pntInfo) => 0;
    internal static int RsSta_ClassStatisticOutFile(void* hSrcDataset, int srcBandNo, void* hClassDataset, int classBandNo, uint statisticItem, sbyte* outFile, sbyte outFileType, byte showProgress) => 0;

    internal static int _SpatialLocalMoransI(D_3DOT* dots, double* atts, int count, double* weights, double* moranIs, double* zScores, int showProgress) => 0;
    internal static int _SpatialLocalMoransIByRas(D_3DOT* dots, double* atts, int count, void* hDataset, double* moranIs, double* zScores, int showProgress) => 0;
    internal static int _SpatialLocalGearysC(D_3DOT* dots, double* atts, int count, double* weights, double* gearysCs, double* zScores, int showProgress) => 0;
    internal static int _SpatialLocalGearysCByRas(D_3DOT* dots, double* atts, int count, void* hDataset, double* gearysCs, double* zScores, int showProgress) => 0;
    internal static int _SpatialGetisOrdGi(D_3DOT* dots, double* atts, int count, double* weights, double* giValues, int showProgress) => 0;
    internal static int _SpatialGetisOrdGiByRas(D_3DOT* dots, double* atts, int count, void* hDataset, double* giValues, int showProgress) => 0;

    internal static MathDatFunc* cmGetMyMathFuncOBJ(sbyte* expression, sbyte** nestStr, short length) => null;
    internal static void cmDeleteMyMathFuncOBJ(MathDatFunc* func) { }

    internal static void CTrace_GetDefaultParam(CTools.CTraceContour* trace, CTools.tagContourParamStrcT* param, int flag) { }
    internal static int CTrace_TraceContour(CTools.CTraceContour* trace, CTools.tagContourParamStrcT param, CTools.CSFeatureCls* lineCls, CTools.CSFeatureCls* slopeCls, CTools.CSFeatureCls* regCls, CTools.CAnnotationCls* noteCls, int isTrans, int isClipLine) => 0;
    internal static int CTrace_TraceGridEdge(CTools.CTraceContour* trace, CTools.CSFeatureCls* lineCls, CTools.CSFeatureCls* regCls) => 0;
    internal static int CTin_GetElv(CTools.CSFeatureCls* tin, CTools.D_DOT* dots, int count, double* elv, double* slope, double* aspect) => 0;
    internal static int CLinGrid_DeleteLinGridAI(CTools.CLinGrid* lineGrid) => 0;
    internal static int Conv_PntToTinFclsBySFCls(CTools.CSFeatureCls* pntCls, CTools.CSFeatureCls* tinCls, sbyte* fieldName, int constructNet) => 0;
    internal static int Conv_6xToTin(sbyte* name6x, CTools.CSFeatureCls* tin) => 0;
    internal static int Conv_TinTo6x(CTools.CSFeatureCls* tin, sbyte* name6x) => 0;

    internal static int tnAppendPntsIntoTin(CSFeatureCls* tin, D_3DOT* dots, int count, int flag, CSFeatureCls* pntCls) => 0;
    internal static int tnBatchQueryPntToSFCls(CSFeatureCls* tin, sbyte* inFile, CSFeatureCls* pntCls, PNTSYMBOL_INFOstruct* pntInfo) => 0;
    internal static int tnBatchQueryPntToTxt(CSFeatureCls* tin, sbyte* inFile, sbyte* outFile) => 0;
    internal static int tnDeleteEdgesInRect(CSFeatureCls* tin, D_RECT rect) => 0;
    internal static int tnDelInvalidTinNet(CSFeatureCls* tin) => 0;
    internal static int tnGetSlopeCellGraphToSFCls(CSFeatureCls* tin, double minAspect, double maxAspect, tagTinClassInfoStrcT* classInfo, int classNum, CSFeatureCls* lineCls, CSFeatureCls* regCls, CAnnotationCls* noteCls, int showProgress) => 0;
    internal static int tnGetSlopeGraphToSFCls(CSFeatureCls* tin, short valueType, double* values, int* codes, int count, tagTinClassInfoStrcT* classInfo, int classNum, CSFeatureCls* lineCls, CSFeatureCls* regCls, CAnnotationCls* noteCls, sbyte* fieldName, int showProgress) => 0;
    internal static int tnGetTinBorderLinToSFCls(CSFeatureCls* tin, CSFeatureCls* lineCls, CSFeatureCls* regCls) => 0;
    internal static int tnGetTinConvexHullToSFCls(CSFeatureCls* tin, CSFeatureCls* lineCls, CSFeatureCls* regCls) => 0;
    internal static int tnInitPostMapInfoBySFCls(CSFeatureCls* tin, tagPostMapInfo* postInfo, CSFeatureCls* pntCls) => 0;
    internal static int tnMakeTinVoronoi(CSFeatureCls* tin, CSFeatureCls* regCls, D_RECT* rect, int showProgress) => 0;
    internal static int tnOutPutTinPostGraphToSFCls(CSFeatureCls* tin, CSFeatureCls* pntCls, tagPostMapInfo postInfo, CSFeatureCls* lineCls, CSFeatureCls* symCls, CAnnotationCls* noteCls) => 0;
    internal static int tnOutTinClassPostGraphToSFCls(CSFeatureCls* tin, tagPostMapInfo postInfo, CSFeatureCls* lineCls, CSFeatureCls* pntCls, CAnnotationCls* noteCls) => 0;
    internal static int tnTraceSectionLineToSFCls(CSFeatureCls* tin, D_DOT* dots, int count, tagTraceSectionStrcT* section, CSFeatureCls* lineCls, CSFeatureCls* regCls, CSFeatureCls* majorLineCls, CAnnotationCls* noteCls) => 0;
    internal static int tnTrimTinNet(CSFeatureCls* tin, float limitAngle, short limitMultiple) => 0;
}
#endregion
#region C runtime: C++/CLI module start-up state, the std containers' helpers, string functions
// Stand-in for the C runtime that 006's Module1 calls (module start-up bookkeeping, the std::vector and
// std::list helpers of its native structs, strchr, strcmp, memmove_s), small and real.
internal unsafe partial class Module1
{
    // --- C++/CLI module start-up bookkeeping ---

    /// <summary>4294967295: no DllMain / loader-lock reason recorded.</summary>
    internal static uint __native_dllmain_reason = 4294967295;
    internal static uint __native_vcclrit_reason = 4294967295;
    internal static __enative_startup_state __native_startup_state = __enative_startup_state.__uninitialized;
    internal static bool initializedPerProcess;
    internal static bool initializedNative;
    internal static bool initializedNativeFromCctor;
    internal static bool running;
    internal static bool pendingFlag;
    internal static int exitCount;
    internal static int exitOnceFlag;
    internal static int liveDomainCount;
    internal static CrtImplementationDetails.Progress.State stateP;
    internal static CrtImplementationDetails.Progress.State stateL;
    internal static CrtImplementationDetails.Progress.State stateT;
    internal static CrtImplementationDetails.Progress.State stateG;
    internal static delegate*<void>* onExitBeginM;
    internal static delegate*<void>* onExitEndM;
    internal static int exitListSizeM;
    internal static delegate*<void>* __onexitbegin_app_domain;
    internal static delegate*<void>* __onexitend_app_domain;
    internal static int __exit_list_size_app_domain;

    private static readonly System.Collections.Generic.List<System.IntPtr> appDomainExitList = new System.Collections.Generic.List<System.IntPtr>();
    private static bool atexitTableReady;

    internal static bool IsDefaultDomain() => System.AppDomain.CurrentDomain.IsDefaultAppDomain();

    /// <summary>No native DLL of this module is loaded: it is all managed here.</summary>
    internal static bool IsNativeDllLoaded() => false;

    internal static void InitializeDefaultDomainCore() { }

    internal static void InitializeCore(CrtImplementationDetails.LanguageSupport* a) { }

    internal static void RegisterUnloadHandler(System.EventHandler handler) => System.AppDomain.CurrentDomain.DomainUnload += handler;

    internal static bool IsAtexitTableReady() => atexitTableReady;

    internal static void InitializeAtexitTable() => atexitTableReady = true;

    /// <summary>Pointer encoding is only obfuscation; the pointer is kept as it is.</summary>
    internal static void* _encode_pointer(void* p) => p;

    internal static int _atexit_m_appdomain(delegate*<void> function)
    {
        appDomainExitList.Add((System.IntPtr)function);
        return 0;
    }

    /// <summary>Runs the functions registered for this app domain's exit, last first, once.</summary>
    internal static void _app_exit_callback()
    {
        for (int i = appDomainExitList.Count - 1; i >= 0; i--)
        {
            var function = (delegate*<void>)appDomainExitList[i];
            appDomainExitList.RemoveAt(i);
            function();
        }
    }

    internal static void _exit_callback() { }

    /// <summary>
    /// Empty in this stub. The C runtime's _cexit runs the registered atexit functions and flushes
    /// open streams without ending the process.
    /// </summary>
    internal static void _cexit() { }

    internal static void RunAppDomainExit() { }

    internal static void CleanupDefaultDomain() { }

    internal static void RaiseCleanupException(System.Exception innerException, System.Exception cleanupException)
        => throw new System.InvalidOperationException("The C++ module failed to clean up.", cleanupException ?? innerException);

    internal static void RaiseModuleLoadException(string message, System.Exception innerException)
        => throw new System.TypeLoadException(message, innerException);

    internal static void AssignObjectHandle(CrtImplementationDetails.ObjectHandleSlot* slot, object value)
    {
        *(int*)slot = value == null ? 0 : (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value));
    }

    /// <summary>The C runtime's invalid-parameter report.</summary>
    internal static void _invalid_parameter_noinfo() => throw new System.ArgumentException("Invalid parameter passed to a C runtime function.");

    // --- C strings ---

    internal static int memmove_s(void* dst, uint dstSize, void* src, uint count)
    {
        // A count above dstSize gives 34 (ERANGE), as the C runtime's memmove_s does. Unlike the C
        // runtime, this stub does not report the invalid parameter first, and it does not check
        // for null pointers, where the C runtime returns EINVAL.
        if (count > dstSize)
            return 34;
        System.Buffer.MemoryCopy(src, dst, dstSize, count);
        return 0;
    }

    internal static sbyte* FindCharInString(sbyte* s, int ch)
    {
        for (; ; s++)
        {
            if (*s == (sbyte)ch)
                return s;
            if (*s == 0)
                return null;
        }
    }

    internal static int strcmp(sbyte* a, sbyte* b)
    {
        while (*a != 0 && *a == *b)
        {
            a++;
            b++;
        }
        return (byte)*a - (byte)*b;
    }

    /// <summary>ATL string compare: the record keeps the text's address in its 32-bit word.</summary>
    internal static int CompareString(ATL.NativeRecordOps* str, sbyte* psz) => strcmp((sbyte*)*(int*)str, psz);

    // --- std::vector helpers (32-bit layout: first at +4, last at +8, end of storage at +12) ---

    private static void ThrowVectorTooLong() => throw new System.InvalidOperationException("vector<T> too long");

    /// <summary>
    /// std::vector raises std::length_error here. This stub throws an InvalidOperationException
    /// carrying the same text, so it does not match a catch that expects the standard exception
    /// type.
    /// </summary>
    internal static void ThrowLengthError() => ThrowVectorTooLong();
    internal static void ThrowShortLengthError() => ThrowVectorTooLong();
    internal static void ThrowFieldLengthError() => ThrowVectorTooLong();

    /// <summary>
    /// count * 4 is multiplied without an overflow check. The standard allocator throws bad_alloc
    /// when the count is larger than it can hold. Here a huge count wraps around to a small block.
    /// </summary>
    internal static void** AllocateArray(uint count, void** hint) => (void**)@new(count * 4);
    internal static short* AllocateShortArray(uint count, short* hint) => (short*)@new(count * 2);
    internal static std.FieldElement* AllocateFieldArray(uint count, std.FieldElement* hint) => (std.FieldElement*)@new(count * 28);

    // vector<D_3DOT> (24-byte elements)
    internal static uint GetElementCount(std.ElementHandle* v) => *(int*)((byte*)v + 4) == 0 ? 0u : (uint)((*(int*)((byte*)v + 8) - *(int*)((byte*)v + 4)) / 24);
    internal static uint GetElementCapacity(std.ElementHandle* v) => *(int*)((byte*)v + 4) == 0 ? 0u : (uint)((*(int*)((byte*)v + 12) - *(int*)((byte*)v + 4)) / 24);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AllocateElements(std.ElementHandle* v, uint count)
    {
        *(int*)((byte*)v + 4) = 0;
        *(int*)((byte*)v + 8) = 0;
        *(int*)((byte*)v + 12) = 0;
        if (count == 0)
            return false;
        int first = (int)@new(count * 24);
        *(int*)((byte*)v + 4) = first;
        *(int*)((byte*)v + 8) = first;
        *(int*)((byte*)v + 12) = first + (int)count * 24;
        return true;
    }

    internal static void ClearElements(std.ElementHandle* v) => *(int*)((byte*)v + 8) = *(int*)((byte*)v + 4);

    internal static D_3DOT* CopyPointerRange(D_3DOT* first, D_3DOT* last, D_3DOT* dest)
    {
        for (; first != last; first++, dest++)
            *dest = *first;
        return dest;
    }

    internal static D_3DOT* UninitCopyValues(D_3DOT* first, D_3DOT* last, D_3DOT* dest, std.Dot3DAllocator* allocator) => CopyPointerRange(first, last, dest);

    internal static void DestroyElementRange(std.ElementHandle* v, D_3DOT* first, D_3DOT* last) { }

    internal static void FreeElementBlock(std.Dot3DAllocator* allocator, D_3DOT* p, uint count) => @delete(p);

    internal static void ConstructValueInPlace(D_3DOT* p, D_3DOT* value) => *p = *value;

    /// <summary>Copy-constructs a vector&lt;D_3DOT&gt; into raw storage.</summary>
    internal static void ConstructInPlace(std.ElementHandle* p, std.ElementHandle* value)
    {
        memset(p, 0, (uint)sizeof(std.ElementHandle));
        AssignFrom(p, value);
    }

    internal static void MoveElementContents(std.ElementHandle* left, std.ElementHandle* right) => AssignFrom(left, right);

    /// <summary>Destroys a vector&lt;D_3DOT&gt;: frees its storage.</summary>
    internal static void DestroyHandle(std.ElementHandle* v)
    {
        if (*(int*)((byte*)v + 4) != 0)
            @delete((void*)*(int*)((byte*)v + 4));
        *(int*)((byte*)v + 4) = 0;
        *(int*)((byte*)v + 8) = 0;
        *(int*)((byte*)v + 12) = 0;
    }

    // vector<void*> and vector<short>
    internal static void** UninitCopyPointers(void** first, void** last, void** dest, std.PointerAllocator* allocator)
    {
        for (; first != last; first++, dest++)
            *dest = *first;
        return dest;
    }

    internal static void** UninitMoveElements(void** first, void** last, void** dest, std.PointerAllocator* allocator) => UninitCopyPointers(first, last, dest, allocator);

    internal static short* UninitCopyShortPointers(short* first, short* last, short* dest, std.ShortAllocator* allocator)
    {
        for (; first != last; first++, dest++)
            *dest = *first;
        return dest;
    }

    internal static short* UninitMoveShorts(short* first, short* last, short* dest, std.ShortAllocator* allocator) => UninitCopyShortPointers(first, last, dest, allocator);

    internal static void FillElementsN(void** first, uint count, void** value)
    {
        for (; count > 0; count--, first++)
            *first = *value;
    }

    internal static void FillShortsN(short* first, uint count, short* value)
    {
        for (; count > 0; count--, first++)
            *first = *value;
    }

    internal static void UninitFillElements(void** first, uint count, void** value, std.PointerAllocator* allocator) => FillElementsN(first, count, value);

    internal static void UninitFillShorts(short* first, uint count, short* value, std.ShortAllocator* allocator) => FillShortsN(first, count, value);

    internal static void UninitFillFields(std.FieldElement* first, uint count, std.FieldElement* value, std.NativeCopyOne* allocator)
    {
        for (; count > 0; count--, first = (std.FieldElement*)((byte*)first + 28))
            memcpy(first, value, 28);
    }

    internal static void DestroyElements(void** first, void** last, std.PointerAllocator* allocator) { }
    internal static void DestroyShorts(short* first, short* last, std.ShortAllocator* allocator) { }
    internal static void DestroyFieldElements(std.FieldElement* first, std.FieldElement* last, std.NativeCopyOne* allocator) { }

    // checked iterators: owning container at +0, element address at +4
    internal static std._Iterator_base* InitIteratorBase(std._Iterator_base* it)
    {
        *(int*)it = 0;
        return it;
    }

    internal static void AdvanceIterator(std.IntVectorIteratorBase* it, int offset) => *(int*)((byte*)it + 4) += offset * 4;
    internal static void AdvanceShortIterator(std.ShortVectorIteratorBase* it, int offset) => *(int*)((byte*)it + 4) += offset * 2;
    internal static void AdvanceFieldIterator(std.FieldIteratorBase* it, int offset) => *(int*)((byte*)it + 4) += offset * 28;

    internal static std.FieldIteratorBase* InitFieldVectorIterator(std.FieldIteratorBase* it, std.FieldElement* p, std._Container_base* container)
    {
        *(std._Container_base**)it = container;
        *(std.FieldElement**)((byte*)it + 4) = p;
        return it;
    }

    internal static int FieldIteratorDifference(std.FieldIteratorBase* it, std.FieldIteratorBase* right)
        => (*(int*)((byte*)it + 4) - *(int*)((byte*)right + 4)) / 28;

    // --- std::list helpers (head node address at +4; a node's second link at +8, its value at +12) ---

    internal static std.StdListTypes._Node** GetBeginSlot(std.StdList* list) => NodeAsPointer((std.StdListTypes._Node*)*((int*)list + 1));

    internal static std.StdListTypes._Node** GetNodeLinkSlot(int node) => NodeLinkSlot((std.StdListTypes._Node*)node);

    internal static std.NodeValue* GetNodeValue(std.StdListTypes._Node* node) => (std.NodeValue*)((byte*)node + 12);

    internal static std.StdList.iterator* InitIterator(std.StdList.iterator* it, int node, std.StdList* list)
    {
        *(std.StdList**)it = list;
        *(int*)((byte*)it + 4) = node;
        return it;
    }

    /// <summary>Frees the list's nodes and its head node.</summary>
    internal static void TidyStdList(std.StdList* list)
    {
        int head = *((int*)list + 1);
        if (head == 0)
            return;
        int node = *(int*)head;
        while (node != head && node != 0)
        {
            int next = *(int*)node;
            @delete((void*)node);
            node = next;
        }
        @delete((void*)head);
        *((int*)list + 1) = 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool KeyLess(std.FieldElement* left, std.FieldElement* right) => strcmp((sbyte*)left, (sbyte*)right) < 0;
}
#endregion

#region raster kernel object teardown and defaults (neutral)
internal unsafe partial class Module1
{
    internal static int _CreateProjTransCls() => 0;
    internal static tagRasDataInfoStrcT* ResetRasDataInfo(tagRasDataInfoStrcT* info)
    {
        memset(info, 0, (uint)sizeof(tagRasDataInfoStrcT));
        return info;
    }
    internal static GdbPathExtra* ResetGdbPathExtra(GdbPathExtra* extra) => extra;
    internal static void RasterFileAuxDestructor(tagGeneralRasterFileAux* aux) { }
    internal static void StatisticQtyDestructor(CBaseStatisticQty* qty) { }
    internal static void ClipToolDestructor(CRasDataSetClipTool* tool) { }
    internal static void DestroyClassFieldBase(ClassFieldInfoBase* info) { }
    internal static void DestroyCtrlPntSet(CRasCtrlPntSet* set) { }
    internal static void CalcErrMethod0(CGcpErrCalc* errCalc, void* hDataset, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool writeCeffFile) { }
    internal static void CalcErrMethod1(CGcpErrCalc* errCalc, void* hDataset, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool writeCeffFile) { }
    internal static void CalcErrMethod2(CGcpErrCalc* errCalc, void* hDataset, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool writeCeffFile) { }
    internal static void CalcErrMethod3(CGcpErrCalc* errCalc, void* hDataset, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool writeCeffFile) { }
}
#endregion
