// Stand-in for the native GIS kernel: native structs and functions that the code calls and no file defines,
// declared from their call sites. A kernel function gives the neutral result and changes nothing.
internal struct AdjacencyParam
{
    public double dArcMin;
    public double dDisNear;
    public double dStep;
    public double dVectorHeightMax;
}
internal struct AggregateParam
{
    public double dMinMedgeDis;
    public double dStep;
}
internal struct Building2PlateletParam
{
    public double dAreaHold;
    public double dLengthHold;
    public double dWidthHold;
}
internal struct CAttStatistic { }
internal struct CEdidtHistoryListener { }
internal struct CG6XFileLayer { }
internal struct CGAnnSymbolItem { }
internal struct CGArcSymbolItem { }
internal struct CGBaseGenOper { }
internal struct CGBaseLegendItemEnum { }
internal struct CGBookMark { }
internal struct CGBookMarks { }
internal struct CGChangeElementOrderArgs { }
internal struct CGChartElement { }
internal struct CGChartRender { }
internal struct CGChartStyle { }
internal struct CGChartTheme { }
internal struct CGChartThemeInfo
{
    public int Expression;
}
internal struct CGChartThemeRepresentInfo { }
internal struct CGCircleSymbolItem { }
internal struct CGClassItemValue
{
    public int EndValue;
    public int StartValue;
    public int Type;
}
internal struct CGColor { }
internal struct CGColorLibrary { }
internal struct CGColorStripStyle { }
internal struct CGCommonEventArgs { }
internal struct CGCommonMapDecoration { }
internal struct CGContourInerInsert { }
internal struct CGCustomRenderManager { }
internal struct CGDataCanvas { }
internal struct CGDataCheck { }
internal struct CGDataEditOper
{
    public int Abstract;
    public int Align;
    public int AnnItemToAtt;
    public int AttributeUpdate;
    public int CheckSelect;
    public int Combinate;
    public int Decompose;
    public int Delete;
    public int GetAttribute;
    public int GetCount;
    public int GetGeomType;
    public int GetLinInfo;
    public int GetPntInfo;
    public int GetRect;
    public int GetRegInfo;
    public int IsAllItemInOneLayer;
    public int MirrorSetlin;
    public int Move;
    public int PushToSketchList;
    public int Rotate;
    public int SaveToCls;
    public int Smooth;
    public int UpdateAnnString;
    public int UpdateGeomPos;
    public int UpdateInfo;
    public int Zoom;
}
internal struct CGDataViewArgs
{
    public int GetContinue;
    public int GetRange;
    public int GetRtn;
    public int SetContinue;
    public int SetRtn;
}
internal struct CGDecorationColorTable { }
internal struct CGDecorationCompound { }
internal struct CGDecorationDecDiagram { }
internal struct CGDecorationGISData { }
internal struct CGDecorationGradeLegend { }
internal struct CGDecorationHeightTable { }
internal struct CGDecorationLine { }
internal struct CGDecorationLinkTable { }
internal struct CGDecorationMapFrame { }
internal struct CGDecorationMarker { }
internal struct CGDecorationNorthArrow { }
internal struct CGDecorationPicture { }
internal struct CGDecorationPolygon { }
internal struct CGDecorationScaleBar { }
internal struct CGDecorationShapeCircle { }
internal struct CGDecorationShapeRectangle { }
internal struct CGDecorationShapeSemicircle { }
internal struct CGDecorationShapeTriangle { }
internal struct CGDecorationSimpleLegend { }
internal struct CGDecorationSimpleTable { }
internal struct CGDecorationSlopeScale { }
internal struct CGDecorationTable { }
internal struct CGDecorationText { }
internal struct CGDecorationTitle { }
internal struct CGDisplay { }
internal struct CGDistributedClip { }
internal struct CGDistributedFile { }
internal struct CGDocument { }
internal struct CGDotDensityTheme { }
internal struct CGDrawTileImageEventArgs { }
internal struct CGEditHistory { }
internal struct CGEditXORDraw { }
internal struct CGElementArgs { }
internal struct CGElementEnum
{
    public int DeletingDestructor;
    public int MoveToFirst;
    public int MoveToLast;
    public int Next;
    public int Prev;
}
internal struct CGElementSelectSet
{
    public int Align;
    public int AppendAll;
    public int ClearAll;
    public int Count;
    public int Distribute;
    public int ElementSelectable;
    public int GetDomainElement;
    public int GetElement;
    public int GetElementEnum;
    public int MakeSame;
}
internal struct CGeoMapListener
{
    public int IsWorking;
    public int SetEventHandler;
}
internal struct CGEvents { }
internal struct CGFontLibrary { }
internal struct CGFourColorTheme { }
internal struct CGFrameViewPort { }
internal struct CGGIFSymbol { }
internal struct CGGisCommonEventArgs { }
internal struct CGGisSketchList { }
internal struct CGGraduatedSymbolTheme { }
internal struct CGGraphicsData { }
internal struct CGGridStyle { }
internal struct CGGroupElement
{
    public int Count;
    public int GetItem;
    public int Remove;
    public int RemoveAll;
}
internal struct CGGroupItem { }
internal struct CGGroupItemEnum { }
internal struct CGGroupLayerEventArgs { }
internal struct CGHistoryEventArgs { }
internal struct CGisEnvironment { }
internal struct CGJoinEdge { }
internal struct CGLabelStyle { }
internal struct CGLace { }
internal struct CGLaceInfo
{
    public bool bCornerSub;
    public byte byAdjustMode;
    public byte byDrawOrder;
    public double fGapBottom;
    public double fGapClose;
    public double fGapLeft;
    public double fGapRight;
    public double fGapTop;
    public int stBottomSub;
    public int stCloseSub;
    public int stCornerSub;
    public int stLeftSub;
    public int stLine;
    public int stRightSub;
    public int stTopSub;
}
internal struct CGLaceStyle { }
internal struct CGLayerEnum { }
internal struct CGLayout { }
internal struct CGLayOutAtomOperData { }
internal struct CGLayoutDispose { }
internal struct CGLayoutPrint { }
internal struct CGLayoutViewPort { }
internal struct CGLegendBoard { }
internal struct CGLegendBoardStyle { }
internal struct CGLegendElement { }
internal struct CGLegendItem { }
internal struct CGLegendLayer { }
internal struct CGLegendLayerEnum { }
internal struct CGLegendTitleItem { }
internal struct CGLineElement
{
    public int GetGeometry;
    public int GetLinInfo;
}
internal struct CGLinePlaceInfo
{
    public double Interval;
    public double Offset;
    public RalteTec.GeoMap.LineRepeatType RepeatType;
    public RalteTec.GeoMap.LineRestrictType RestrictType;
    public int SpreadType;
    public RalteTec.GeoMap.LinePlaceType Type;
}
internal struct CGLineSymbol3D { }
internal struct CGMap { }
internal struct CGMapDecoration { }
internal struct CGMapDispose { }
internal struct CGMapElement
{
    public int GetGridStyle;
    public int GetMap;
    public int GetMapName;
    public int IsAutoSuitToData;
    public int IsGridVisible;
    public int SetIsAutoSuitToData;
    public int SetIsGridVisible;
}
internal struct CGMapEventArgs { }
internal struct CGMapGrid { }
internal struct CGMaps { }
internal struct CGMapsArgs { }
internal struct CGMarkerElement
{
    public int GetPntInfo;
}
internal struct CGMatrixLabelStyle { }
internal struct CGMultiClassTheme { }
internal struct CGMultiClassThemeInfo
{
    public int Array;
}
internal struct CGNewClipStandard { }
internal struct CGNorthArrowElement { }
internal struct CGNorthArrowStyle { }
internal struct CGPictureElement
{
    public int GetFilePath;
    public int IsSavePic;
    public int SetFilePath;
    public int SetIsFixedAspectRatio;
    public int SetIsSavePic;
}
internal unsafe struct CGPointPlaceInfo
{
    public sbyte AvoidPointSymbol;
    public int EightLocationPriority;
    public sbyte FollowPointSymbolBorder;
    public double* LocationPriority;
    public int LocationPriorityCount;
    public double Offset;
    public RalteTec.GeoMap.PointPlaceType Type;
}
internal struct CGPointSymbol3D { }
internal struct CGPolygonElement
{
    public int GetRegInfo;
}
internal struct CGPolygonSymbolItem { }
internal struct CGPolyLinSymbolItem { }
internal struct CGPrefetchTileImageEventArgs { }
internal struct CGPrinter { }
internal struct CGRandomTheme { }
internal struct CGRangeTheme { }
internal struct CGRangeThemeInfo
{
    public int EndValue;
    public int StartValue;
}
internal struct CGRasRangeTheme { }
internal struct CGRasRGBTheme { }
internal struct CGRasterLayer { }
internal struct CGRasterLut { }
internal struct CGRasterSymbol { }
internal struct CGRasterTheme { }
internal struct CGRasUniqueTheme { }
internal struct CGRegionPlaceInfo
{
    public RalteTec.GeoMap.DuplicateType DuplicateType;
    public sbyte LimitLabelSmallRegion;
    public double SmallRegionMaxArea;
    public sbyte TryLabelOutside;
    public RalteTec.GeoMap.RegPlaceType Type;
}
internal struct CGResource3D { }
internal struct CGResource3DClasses { }
internal struct CGResource3DLibrary { }
internal struct CGResource3Ds { }
internal struct CGRvsTool { }
internal struct CGScaleBarElement { }
internal struct CGScaleBarStyle { }
internal struct CGScenes { }
internal struct CGScreenDisplay { }
internal struct CGSelectSet { }
internal struct CGSFeatureLayer { }
internal struct CGSimpleTheme { }
internal struct CGSketchEventArgs { }
internal struct CGSketchNode { }
internal struct CGSnapEventArgs { }
internal struct CGSnaptor { }
internal struct CGSQLBlock { }
internal struct CGSRSGroup { }
internal struct CGSRSItem { }
internal struct CGSRSManager { }
internal struct CGStatData { }
internal struct CGStrArray { }
internal struct CGStyleLibrary { }
internal struct CGStyles { }
internal struct CGSurfaceSymbol3D { }
internal struct CGSurSymbolItem { }
internal struct CGSwitchTmpl { }
internal struct CGSymbol3D { }
internal struct CGSymbol3DLibrary { }
internal struct CGSymbolClasses { }
internal struct CGSymbolLibrary { }
internal struct CGSymbols { }
internal struct CGSysLibConvert { }
internal struct CGSystemLibrary { }
internal struct CGSystemLibrarys { }
internal struct CGTableElement { }
internal struct CGTextElement
{
    public int GetAlign;
    public int GetSpace;
    public int GetText;
    public int GetTextInfo;
    public int SetAlign;
    public int SetSpace;
    public int SetText;
}
internal struct CGThemeCalculator { }
internal struct CGThemeInfo
{
    public int Caption;
    public int IsVisible;
    public int MaxScale;
    public int MinScale;
}
internal struct CGThemes { }
internal struct CGTileCache { }
internal struct CGToolEventArgs { }
internal struct CGTransformation { }
internal struct CGTrueTypeFont { }
internal struct CGTrueTypeSymbol { }
internal struct CGTTFSymbolItem { }
internal struct CGUnGroupLegend { }
internal struct CGUniqueTheme { }
internal struct CGUniqueThemeInfo
{
    public int Value;
}
internal struct CGUserDrawGeoInfo { }
internal struct CGVectorAtomOperData { }
internal struct CGVectorFont { }
internal struct CGVectorSymbol { }
internal struct CGViewPort { }
internal struct ChartThemeRepresentInfo
{
    public int AnnInfoLabel;
    public double BarSpace;
    public int DigitLabel;
    public int DrawAxis;
    public int DrawLegend;
    public int FormatLabel;
    public int IsAvoid;
    public int IsDrawLabel;
    public int IsStepwise;
    public int LineColor;
    public double MaxAttSum;
    public double MaxLength;
    public double MinAttSum;
    public double MinRadius;
    public int PieSizeFixFlag;
    public double PieTiltedAngle;
    public double PlotRadius;
    public double RingabPercent;
    public double StartAngle;
    public int StepAng;
    public int StepType;
    public double ThickPersent;
    public int TxtIndex;
    public int TxtLength;
    public double Width;
}
internal unsafe struct CheckInf
{
    public int bFirstLeft;
    public int bFirstRight;
    public void* c_Info;
    public int gdNearDot;
    public int iLeftId;
    public int iRightId;
    public void* LeftLin;
    public void* RightLin;
}
internal struct CMakeTileListener { }
internal struct CMidAxis2TopReg { }
internal struct CMPStatTable { }
internal struct CrossStruct { }
internal struct CSketchListener { }
internal struct CTileHDF { }
internal struct CurveSimpleParam { }
internal struct GAtomOperData { }
internal struct GBaseLegendItem { }
internal struct GCachDisplayInfo { }
internal struct GCanvas { }
internal struct GColorTransformation { }
internal struct GCustomBaseInfo { }
internal struct GDecoration { }
internal struct GDisplayDevice { }
internal unsafe struct GDistrNodeData
{
    public int BeginLevel;
    public int BeginRow;
    public int EndLevel;
    public int EndRow;
    public int NodeID;
    public int PicNo;
    public int Range;
    public sbyte* Reserve;
}
internal struct GDocumentItem { }
internal struct GEditDefParam { }
internal struct GElement
{
    public int AddListener;
    public int DelListener;
}
internal struct GEventArgs { }
internal struct GFont { }
internal struct GFourClrInfo { }
internal struct GLayer { }
internal struct GLayerRender { }
internal unsafe struct GLegInfo
{
    public int Column;
    public int CreateRule;
    public double GapColumns;
    public double GapFirst;
    public double GapGroups;
    public double GapItems;
    public double GapLayertitleItem;
    public char* GapReserved;
    public double GapSecond;
    public double GapTitleLayertitle;
    public double GapToFrame;
    public double PatchHeight;
    public double PatchWidth;
    public char* Reserved;
}
internal struct GLegItemIndex
{
    public int ID;
    public int LayerID;
    public int Type;
}
internal struct GLegItemInfo { }
internal unsafe struct GLegItemPatchInfo
{
    public int Inf;
    public char* Reserved;
}
internal struct GLegLayerInfo { }
internal unsafe struct GLegPatchCommInfo
{
    public int BackClr;
    public bool ChangePatchHW;
    public int FrameClr;
    public double PatchHeight;
    public double PatchWidth;
    public char* Reserved;
    public bool ShowBackClr;
    public bool ShowPatchFrame;
}
internal struct GLegTitleInfo { }
internal struct GLevelInfo
{
    public int Level;
    public double Scale;
}
internal struct GListener { }
internal struct GMapServer { }
internal struct GMatrixCell { }
internal struct GPictureInfo
{
    public int BackClr;
    public int ChgPal;
    public short GifTranFlag;
    public int GroupSize;
    public int JpgRate;
    public int PicHigh;
    public RalteTec.GeoMap.PictureType PicType;
    public int PicWide;
    public int QualityMode;
    public int Resolution;
}
internal struct Grid_Img_Info { }
internal struct GSimpleChartData { }
internal struct GSimpleChartInfo { }
internal unsafe struct GSnapDefParam
{
    public int CaptureRadius;
    public bool EnableSnaptor;
    public int FONTCOLOR;
    public sbyte* FONTNAME;
    public int FONTSIZE;
    public bool IsShowSnapInfo;
    public sbyte* RES;
    public int SnaptorType;
}
internal struct GStatChartInfo { }
internal struct GStyle { }
internal struct GSymbol { }
internal struct GSymbolItem { }
internal struct GTheme { }
internal struct GTileCache { }
internal struct GTileHeadInfo { }
internal struct GTileLevelInfo { }
internal struct GVectorLabel { }
internal struct GVectorLayer { }
internal struct GVectorTheme { }
internal struct GViewDefParam { }
internal struct HBITMAP__ { }
internal struct HDC__ { }
internal struct HWND__ { }
internal struct LAYERSTYLE_INFO { }
internal struct MapFrmNoInfo { }
internal struct Memory_Info { }
internal struct MidAxisParam { }
internal struct NativeObjectIds { }
internal struct NativeSelectSet
{
    public int GetAt;
    public int GetCount;
}
internal struct ObjectIdsNative { }
internal struct S_DOT
{
    public short X;
    public short Y;
}
internal struct sfcls_Topo_Att { }
internal struct SGBarTeamInfo { }
internal struct SGBaseInfo
{
    public sbyte Show;
    public sbyte ShowFrame;
    public sbyte ShowpFill;
}
internal struct SGBreakLineTeamInfo { }
internal struct SGChartLegendInfo { }
internal unsafe struct SGChartSerialData
{
    public sbyte* SeriesName;
    public sbyte UseSeriesColor;
}
internal struct SGChartValData
{
    public float Value;
}
internal struct SGColorTableInfo
{
    public float BlockHeight;
    public float BlockWidth;
    public int FrameColor;
    public byte Label;
    public int LabelInfo;
    public int LineColor;
    public float OutSpaceLabel;
    public float OutSpaceTitle;
    public byte Title;
    public int TitleInfo;
    public byte Type;
    public byte Unit;
}
internal struct SGCommonDecorationInfo
{
    public byte Coord;
    public byte CoordDigitX;
    public byte CoordDigitY;
    public double DecMagnetic;
    public double DecMeridian;
    public byte Graduate;
    public byte GraduateLen;
    public float GridCrossLineLen;
    public double GridDx;
    public double GridDy;
    public byte GridLine;
    public int GridLineClr;
    public byte GridLineEx;
    public float GridLineWid;
    public short GridNx;
    public short GridNy;
    public byte GridType;
    public byte GridXy;
    public byte MarginCornerLine;
    public byte MarginCornerNote;
    public float MarginDistIn;
    public float MarginDistOut;
    public byte MarginMove;
    public byte MarginRotate;
    public float SlopeInterval;
    public RalteTec.GeoMap.ScaleBarType Type;
}
internal struct SGCoordInfo
{
    public short DigitX;
    public short DigitY;
    public byte InfoX;
    public byte InfoY;
    public byte Note;
    public byte SepX;
    public byte SepY;
    public short Spe;
    public float SpeSpace;
    public byte Style;
    public byte Text;
    public byte Unit;
    public byte Zone;
}
internal struct SGCoordPos
{
    public byte AlignGrid;
    public byte AlignMargin;
    public float SpaceGrid1;
    public float SpaceGrid2;
    public float SpaceMargin;
}
internal struct SGCornerNoteInfo
{
    public int Type;
}
internal struct SGCornerNotePos
{
    public byte AlignMargin;
    public byte SpaceWith;
    public float SpaceX;
    public float SpaceY;
}
internal struct SGDataLabelInfo
{
    public sbyte DispName;
    public sbyte LeadLine;
    public byte Separate;
    public byte Type;
}
internal struct SGDeclinationDiagramInfo
{
    public int DecInfo;
    public double DecMagnetic;
    public double DecMeridian;
    public byte Mil;
    public int NameInfo;
}
internal struct SGFullLineInfo
{
    public int Color;
    public float Width;
}
internal struct SGGradeLegendInfo
{
    public int LabelInfo;
    public float OutSpaceLabel;
    public float OutSpaceShape;
    public float OutSpaceTitle;
    public float OutSpaceUnit;
    public int TitleInfo;
    public int Type;
}
internal struct SGGridInfo
{
    public byte Coord;
    public int Cxy;
    public double Dx;
    public double Dy;
    public double Ex;
    public double Ey;
    public byte Graduate;
    public int GraduateClr;
    public float GraduateLen;
    public byte GraduatePos;
    public float GraduateWid;
    public byte Line;
    public int LineClr;
    public float LineCrossLen;
    public byte LineEx;
    public float LineWid;
    public byte MidNote;
    public byte MidNotePos;
    public byte MidNoteX;
    public byte MidNoteY;
    public short Nx;
    public short Ny;
    public int SubCoord;
    public int SubDigitX;
    public int SubDigitY;
    public int SubGraduate;
    public int SubGraduateClr;
    public int SubGraduateLen;
    public int SubGraduateWid;
    public double Sx;
    public double Sy;
    public int Type;
}
internal struct SGHCoordInfo
{
    public sbyte AutoInterval;
    public float GapGradLines;
    public short GradInterval;
    public float GradLen;
    public byte GradLineStyle;
    public float GradSubLen;
    public byte GridLineStyle;
    public sbyte Is3DMode;
    public sbyte IsDispAxisName;
    public sbyte IsDispLabel;
    public short LabelInterval;
    public float OutSpaceLabel;
    public float OutSpaceName;
    public sbyte TableLegend;
    public float Thick3D;
}
internal struct SGHeightTableInfo
{
    public float BlockHeight;
    public float BlockWidth;
    public byte Division;
    public int LabelInfo;
    public byte Order;
    public float OutSpaceLabel;
    public float OutSpaceTitle;
    public byte Style;
    public int TitleInfo;
    public byte Type;
}
internal struct SGLaceBorderSubInfo
{
    public double Gap;
    public double Offset;
    public int pntinfo;
}
internal struct SGLaceCornerSubInfo
{
    public int pntinfo;
    public double X;
    public double Y;
}
internal struct SGLaceLineInfo
{
    public double Offset;
    public int pntinfo;
    public short Rounding;
}
internal struct SGLinkTableInfo
{
    public byte Cell;
    public float CellHeiMax;
    public float CellHeiMin;
    public float CellWidMax;
    public float CellWidMin;
    public float CenterHei;
    public float CenterWid;
    public byte Fill;
    public float FillAngle;
    public float FillSpace;
    public int LineInfo;
    public byte Text;
    public byte TextAlignX;
    public byte TextAlignY;
    public float TextGapX;
    public float TextGapY;
    public int TextInfo;
    public float TextSpace;
}
internal struct SGMagNorthLineInfo
{
    public double Angle;
    public float Width;
}
internal struct SGMarginLineInfo
{
    public int Color;
    public byte Type;
    public float Width;
}
internal struct SGPieTeamInfo { }
internal struct SGScaleBarInfo
{
    public short Digit;
    public short DigitSub;
    public float DivHei;
    public int Divs;
    public int DivSubs;
    public byte DivSubType;
    public float DivWid;
    public float GapLabel;
    public float GapUnit;
    public byte Grad;
    public float GradLen;
    public byte GradSub;
    public float GradSubLen;
    public byte LabelSub;
    public byte Layout;
    public int LineInfo;
    public int TextInfo;
    public byte Type;
    public byte Unit;
    public byte UnitPos;
    public byte UnitType;
}
internal struct SGSimpleLegendInfo
{
    public int BlockBorderInfo;
    public float BlockHeight;
    public float BlockWidth;
    public byte Frame;
    public int FrameBorderInfo;
    public int LabelInfo;
    public byte Order;
    public float OutSpaceColumns;
    public float OutSpaceLabel;
    public float OutSpaceRows;
    public float OutSpaceTitle;
    public byte OutSpaceType;
    public float OutSpaceXFrame;
    public float OutSpaceYFrame;
    public byte Restrict;
    public int TitleInfo;
    public byte TitlePos;
    public float TitlePosDx;
    public float TitlePosDy;
}
internal struct SGSimpleTableInfo
{
    public float CellHeiMax;
    public float CellHeiMin;
    public float CellWidMax;
    public float CellWidMin;
    public byte Line;
    public int LineInfo;
    public byte Text;
    public byte TextAlignX;
    public byte TextAlignY;
    public float TextGapX;
    public float TextGapY;
    public int TextInfo;
    public float TextSpace;
}
internal struct SGSlopeScaleInfo
{
    public float Interval;
    public float OutSpaceSlope;
    public float OutSpaceSlopeTan;
    public int Scale;
    public int SlopeInfo;
    public float Space;
    public int StatementInfo;
}
internal struct SGVCoordInfo { }
internal struct SGZoneInfo
{
    public int LineClr;
    public float LineWid;
    public byte Style;
    public double X;
    public double Y;
}
internal struct SimpleParam { }
internal struct StatValBlock { }
internal struct Tag_ContourGenStru
{
    public byte bModifyElev;
    public double dAlpha;
    public double dElevDis;
    public double dElevDisDes;
    public int nLayerScaleDes;
    public int nLayerScaleSor;
}
internal struct Tag_CrossPnt
{
    public long id;
    public int nInFlag;
    public double x;
    public double y;
}
internal unsafe struct tag_LEGEND_INFO
{
    public int Code;
    public sbyte* Describe;
    public int FClassID;
    public RalteTec.GeoMap.LegendBoardItemType fType;
    public sbyte* Name;
    public int Record;
    public sbyte* UnUsed;
}
internal unsafe struct tag_LEGENDCLASS_INFO
{
    public int FclassID;
    public sbyte* FcName;
    public int FcRecord;
}
internal unsafe struct tag_PICKUPCLN_INFO
{
    public sbyte* DefaultDesc;
    public sbyte* DefaultName;
    public short DescFldNo;
    public byte DescTye;
    public short NameFldNo;
    public byte NameTye;
    public int player;
}
internal struct Tag_PntCheck
{
    public long id;
    public double x;
    public double xMatch;
    public double y;
    public double yMatch;
}
internal struct tag_VISUALINFO
{
    public int crBackGround;
    public int CurClassID;
    public int dwGridHeight;
    public int dwGridWidth;
    public int GridColor;
    public int SelectFillColor;
    public int SelectLegendID;
}
internal struct tagBITMAPINFO
{
    public int bmiHeader;
}
internal struct tagMSG_LOG { }
namespace std
{
    internal struct DpContainer { }
    internal struct NativeBlockA2 { }
    internal struct NativeBlockB2 { }
    internal struct NativeBlockD { }
}
internal unsafe partial class Module1
{
    internal static double _Cal_2PIAngle(D_DOT* arg0, D_DOT* arg1) => default;
    internal static double _Cal_2PIAngle1(double x0, double y0, double x1, double y1) => default;
    internal static bool _IsTileHDF_V201110(sbyte* pPath) => default;
    internal static void AddListenerCallback(CGeoMapListener* listener, void* arg1, object insertMap) { }
    internal static double* AllocUnmanaged(uint arg0) => default;
    internal static bool API_CalFrmRangeByFrmNo(sbyte* pSrc, D_RECT* pRect) => default;
    internal static sbyte* API_CalMapFrmNoByLonLat(double lon, double lat, object arg2, bool bRight, bool bTop) => default;
    internal static int API_ChartTheme_SetThemePos(CGChartTheme* ptNative, int num, object pPosArray) => default;
    internal static sbyte* API_CvtNewMapFrmNo2Old(sbyte* pSrc) => default;
    internal static sbyte* API_CvtOldMapFrmNo2New(sbyte* pSrc) => default;
    internal static int append_stat_data(NativeChartHandle native, GSimpleChartData* nativeSrc) => default;
    internal static void AppendEventListener(CGEvents* native, GListener* ptr) { }
    internal static int AutoRvs(CGRvsTool* native, CGSFeatureLayer* arg1, LINSTYLE_INFOstruct* arg2, double dMinLinLength, int arg4) => default;
    internal static CGBookMarks* BookMarks(CGLayout* native) => default;
    internal static int CancelDefSymbol(CGSymbolLibrary* native, object nativetype) => default;
    internal static int CG6XFileLayer_save(CG6XFileLayer* pNativeLayer, bool bSave) => default;
    internal static sbyte* CGChartStyle_GetAttName(CGChartStyle* nativeex) => default;
    internal static RalteTec.GeoMap.ChartType CGChartStyle_GetChartType(CGChartStyle* nativeex) => default;
    internal static void CGChartStyle_GetColorArry(CGChartStyle* nativeex, int num, int* pArry) { }
    internal static int CGChartStyle_GetDataCount(CGChartStyle* nativeex) => default;
    internal static void CGChartStyle_SetAttName(CGChartStyle* nativeex, sbyte* ptrSet) { }
    internal static void CGChartStyle_SetChartType(CGChartStyle* nativeex, object value) { }
    internal static bool CGChartStyle_SetColorArry(CGChartStyle* nativeex, int num, int* pArry) => default;
    internal static void CGChartStyle_SetDataCount(CGChartStyle* nativeex, int value) { }
    internal static void CGColorStripStyle_AppendColor(CGColorStripStyle* nativeex, int clrno) { }
    internal static void CGColorStripStyle_Clear(CGColorStripStyle* nativeex) { }
    internal static int CGColorStripStyle_DelColor(CGColorStripStyle* nativeex, int index) => default;
    internal static void CGColorStripStyle_GetAllColors(CGColorStripStyle* nativeex, int* pData, int needclrnum) { }
    internal static int CGColorStripStyle_GetColorByIndex(CGColorStripStyle* nativeex, int index) => default;
    internal static int CGColorStripStyle_GetColorNum(CGColorStripStyle* nativeex) => default;
    internal static int CGColorStripStyle_GetMode(CGColorStripStyle* nativeex) => default;
    internal static int CGColorStripStyle_InsertColor(CGColorStripStyle* nativeex, int index, int clrno) => default;
    internal static int CGColorStripStyle_SetColorByIndex(CGColorStripStyle* nativeex, int index, int clrno) => default;
    internal static void CGColorStripStyle_SetMode(CGColorStripStyle* nativeex, sbyte value) { }
    internal static void CGDataEditOper_DeletingDestructor(CGDataEditOper* cGDataEditOperPtr, uint arg1) { }
    internal static int CGEditXORDraw_Begin_100068C0(CGEditXORDraw* native, HDC__* arg1, object drawWithUpdate) => default;
    internal static int CGEditXORDraw_DrawArc_1000B0A0(CGEditXORDraw* native, double x, double y, double r, double ang1, double ang2, int iMirror) => default;
    internal static int CGEditXORDraw_DrawArrorwOnLine_10008F30(CGEditXORDraw* native, double x, double y, double x2, double y2, double arrowSize) => default;
    internal static int CGEditXORDraw_DrawBezier_100074A0(CGEditXORDraw* native, D_DOT* arg1, object arg2, double rad, int iMirror) => default;
    internal static int CGEditXORDraw_DrawCircle_10006EE0(CGEditXORDraw* native, double x, double y, double rad, int iMirror) => default;
    internal static int CGEditXORDraw_DrawCircleFill_100075E0(CGEditXORDraw* native, double x, double y, double rad, int iMirror) => default;
    internal static int CGEditXORDraw_DrawCross_10007C60(CGEditXORDraw* native, double x, double y, double rad, int iMirror) => default;
    internal static int CGEditXORDraw_DrawDoubleLine_10007530(CGEditXORDraw* native, D_DOT* arg1, object arg2, double dLen, int iMirror) => default;
    internal static int CGEditXORDraw_DrawEllipse_10008650(CGEditXORDraw* native, double x, double y, double a, double b, double ang, int iMirror) => default;
    internal static int CGEditXORDraw_DrawLine_100077F0(CGEditXORDraw* native, double x, double y, double x2, double y2, int iMirror) => default;
    internal static int CGEditXORDraw_DrawParallelogram_10006D80(CGEditXORDraw* native, D_DOT arg1, D_DOT arg2, D_DOT arg3, int iMirror) => default;
    internal static int CGEditXORDraw_DrawPoint_10007630(CGEditXORDraw* native, double x, double y, PNTSYMBOL_INFOstruct* pPntInfo, int color, int iMirror) => default;
    internal static int CGEditXORDraw_DrawPolyPolyLine_100076C0(CGEditXORDraw* native, D_DOT* arg1, object arg2, int iMirror) => default;
    internal static int CGEditXORDraw_DrawRect_10006E80(CGEditXORDraw* native, double xMin, double yMin, double xMax, double yMax, int iMirror) => default;
    internal static int CGEditXORDraw_DrawSelectSet_100090F0(CGEditXORDraw* native, double offsetX, double offsetY, CGSelectSet* pSelectset, bool isProjTrans, MAP_SRSstruct* pSrs, int iMirror) => default;
    internal static int CGEditXORDraw_DrawText_1000ADA0(CGEditXORDraw* native, double x, double y, sbyte* str_ptr_, ANN_STR_INFO* pAnnInfo, int iMirror) => default;
    internal static int CGEditXORDraw_DrawZoomHandle_10006F40(CGEditXORDraw* native, D_RECT* rcPtr, double rad) => default;
    internal static int CGEditXORDraw_EndAndBlt_10006820(CGEditXORDraw* native) => default;
    internal static int CGEditXORDraw_EndNoBlt_10006830(CGEditXORDraw* native) => default;
    internal static RalteTec.GeoMap.EditUtility.MirrorMode CGEditXORDraw_GetMirrorMode_10006BC0(CGEditXORDraw* native) => default;
    internal static int CGEditXORDraw_HighDisplayDotArray_10007690(CGEditXORDraw* native, D_DOT* arg1, object arg2, double radius, int iMirror) => default;
    internal static int CGEditXORDraw_RotateSelectSet_10008BE0(CGEditXORDraw* native, double dCenterX, double dCenterY, double dAngle, CGSelectSet* pSelectset, bool bProjTrans, MAP_SRSstruct* pSrs) => default;
    internal static int CGEditXORDraw_SetBrush_100072E0(CGEditXORDraw* native, int backColor, int patternNo, double patternHeight, int foreColor, float patternAng) => default;
    internal static int CGEditXORDraw_SetOriginPnt_10006870(CGEditXORDraw* native, double x, double y) => default;
    internal static int CGEditXORDraw_SetPen_10006850(CGEditXORDraw* native, double penw, int color) => default;
    internal static short CGEditXORDraw_SetPenMode_100074D0(CGEditXORDraw* native, int arg1) => default;
    internal static int CGEditXORDraw_SetSymmetryLine_100073B0(CGEditXORDraw* native, double x, double y, double x2, double y2) => default;
    internal static int CGEditXORDraw_SetUnitMode_10006B90(CGEditXORDraw* native, object mode) => default;
    internal static int CGEditXORDraw_ZoomSelectSet_100089E0(CGEditXORDraw* native, double dCenterX, double dCenterY, double dZoomScaleX, double dZoomScaleY, CGSelectSet* pSelectset, bool bProjTrans, MAP_SRSstruct* pSrs) => default;
    internal static void CGEvents_registerObserver(CGEvents* arg0, CGeoMapListener* listener, object layerPropertyChanged) { }
    internal static void CGEvents_removeObserver(CGEvents* arg0, CGeoMapListener* listener, object layerPropertyChanged) { }
    internal static CGGroupItem* CGGroupItemEnum_GetNext(CGGroupItemEnum* native) => default;
    internal static CGGroupItem* CGGroupItemEnum_GetPrev(CGGroupItemEnum* native) => default;
    internal static int CGGroupItemEnum_MoveTo_First(CGGroupItemEnum* native) => default;
    internal static int CGGroupItemEnum_MoveTo_Last(CGGroupItemEnum* native) => default;
    internal static void CGLaceStyle_GetLaceInfo(CGLaceStyle* nativeex, CGLaceInfo* pInfo) { }
    internal static int CGNorthArrowStyle_SetInfo(CGNorthArrowStyle* nativeex, GSymbol* pSymbol, int color, float angle) => default;
    internal static int CGStyleLibrary_Close(CGStyleLibrary* native) => default;
    internal static CGStyleLibrary* CGStyleLibrary_Create() => default;
    internal static int CGStyleLibrary_GetStyleNums(CGStyleLibrary* native) => default;
    internal static CGStyles* CGStyleLibrary_GetStyles(CGStyleLibrary* native, int index) => default;
    internal static int CGStyleLibrary_Save(CGStyleLibrary* native) => default;
    internal static int CGStyles_DeleteStyleByIndex(CGStyles* native, int index) => default;
    internal static int CGStyles_DeleteStyleByNo(CGStyles* native, int no) => default;
    internal static void CGStyles_Destroy(CGStyles* ptemp, int arg1) { }
    internal static int CGStyles_GetStyleNum(CGStyles* native) => default;
    internal static RalteTec.GeoMap.StyleElementType CGStyles_GetStyleSetType(void* native) => default;
    internal static int CGStyles_LoadFrommStyleFile(void* native, sbyte* pSet) => default;
    internal static int CGStyles_Save(void* native) => default;
    internal static int CGStyles_SaveAs(void* native, sbyte* pSet) => default;
    internal static int Clear(CGLayout* native) => default;
    internal static int ClearFrameViewPorts(CGLayoutViewPort* native) => default;
    internal static int ClearLegendLayers(CGGroupItem* native) => default;
    internal static void ClearVariant(CGVariant* a) { }
    internal static int Close(CGSymbolLibrary* native) => default;
    internal static void Color_Copy(CGColor* native, CGColor* native2) { }
    internal static byte Color_GetB(CGColor* native) => default;
    internal static byte Color_GetBaseBlack(CGColor* native) => default;
    internal static byte Color_GetBaseCyan(CGColor* native) => default;
    internal static byte Color_GetBaseMagenta(CGColor* native) => default;
    internal static byte Color_GetBaseYellow(CGColor* native) => default;
    internal static byte Color_GetBlack(CGColor* native) => default;
    internal static CGColorLibrary* Color_GetColorLibrary(CGColor* native) => default;
    internal static int Color_GetColorNo(CGColor* native) => default;
    internal static byte Color_GetCyan(CGColor* native) => default;
    internal static byte Color_GetG(CGColor* native) => default;
    internal static byte Color_GetMagenta(CGColor* native) => default;
    internal static sbyte* Color_GetName(CGColor* native) => default;
    internal static byte Color_GetR(CGColor* native) => default;
    internal static uint Color_GetRGBValue(CGColor* native) => default;
    internal static int Color_GetSpecialColorCount(CGColor* native) => default;
    internal static byte Color_GetSpecialColorValue(CGColor* native, int index) => default;
    internal static byte Color_GetYellow(CGColor* native) => default;
    internal static int Color_Restore(CGColor* native) => default;
    internal static int Color_SetBaseCMYK(CGColor* native, byte c, byte m, byte y, byte k) => default;
    internal static int Color_SetCMYK(CGColor* native, byte c, byte m, byte y, byte k) => default;
    internal static void Color_SetColorNo(CGColor* native, int value) { }
    internal static void Color_SetName(CGColor* native, sbyte* text) { }
    internal static int Color_SetRGB(CGColor* native, byte r, byte g, byte b) => default;
    internal static void Color_SetSpecialColorCount(CGColor* native, int value) { }
    internal static int Color_SetSpecialColorValue(CGColor* native, int index, byte val) => default;
    internal static int Color_UpdateToLib(CGColor* native) => default;
    internal static CGMapDecoration* CommonMapDecorationEnterSuperMode(CGCommonMapDecoration* native) => default;
    internal static int CompoundCalculate(CGDecorationCompound* nativeex) => default;
    internal static int CompoundGetNum(CGDecorationCompound* nativeex) => default;
    internal static int CompoundIsValid(CGDecorationCompound* nativeex) => default;
    internal static int CompoundRemove(CGDecorationCompound* nativeex, sbyte* sName) => default;
    internal static void CompoundRemoveAll(CGDecorationCompound* nativeex) { }
    internal static int CompoundSetLocation(CGDecorationCompound* nativeex, sbyte* sName, double px, double py, sbyte* sXi, sbyte* sXj, sbyte* sXiRef, sbyte* sXjRef, double pxref, double dx, sbyte* sYi, sbyte* sYj, sbyte* sYiRef, sbyte* sYjRef, double pyref, double dy, sbyte angle) => default;
    internal static int ContourInsertGetInsertedLine(CGContourInerInsert* arg0, int lIndex, CVarLine* pVarLine, CMultiLine* pContourMultiLin) => default;
    internal static void CopyInternal(GBaseLegendItem* native, GBaseLegendItem* native2) { }
    internal static void CopyNativeTypeFour(std.NativeCopyTypeFour* a, std.NativeCopyTypeFour* t) { }
    internal static void CopyNativeTypeOne(std.NativeCopyTypeOne* a, std.NativeCopyTypeOne* t) { }
    internal static void CopyNativeTypeThree(std.NativeCopyTypeThree* a, std.NativeCopyTypeThree* t) { }
    internal static void CopyNativeTypeTwo(std.NativeCopyTypeTwo* a, std.NativeCopyTypeTwo* t) { }
    internal static void CopyVariant(CGVariant* a, CGVariant* t) { }
    internal static void CoTaskMemFree(void* filePath) { }
    internal static int Count(CGLayout* native) => default;
    internal static void cqz(CGColorLibrary* native, int arg1) { }
    internal static void cra(CGFontLibrary* native, int arg1) { }
    internal static void crb(CGSymbols* pData, uint arg1) { }
    internal static void crc(CGSymbolClasses* pData, uint arg1) { }
    internal static CGChartRender* CreateChartRender() => default;
    internal static GColorTransformation* CreateColorTransformation(sbyte engine) => default;
    internal static void CRecord_Assign(int* arg0, CRecord* pRecord) { }
    internal static bool crm(object listener) => default;
    internal static void crv(CGLayerEnum* ptr, uint arg1) { }
    internal static void crw(CTileHDF* ptr, uint arg1) { }
    internal static void* crx(CGDistributedFile* dist, int arg1) => default;
    internal static void* cry(CGDistributedClip* dist, int arg1) => default;
    internal static void crz(CGNewClipStandard* p, uint arg1) { }
    internal static int csf(NativeSelectSet* items) => default;
    internal static int csg(NativeSelectSet* items, int i) => default;
    internal static void csp(GCustomBaseInfo* arg0, GCustomBaseInfo* native) { }
    internal static void csu(CGMultiClassThemeInfo* ptr, uint arg1) { }
    internal static void ctj(CGStatData* ptr, uint arg1) { }
    internal static void cuw(CGSnaptor* t, uint arg1) { }
    internal static D_DOT* CVarLine_GetBuf(CVarLine* cvarLineStruct) => default;
    internal static int CVarLine_GetNum(CVarLine* cvarLineStruct) => default;
    internal static void cvl(NativeRecord* left, NativeRecord* right) { }
    internal static void cvm(NativeRecord* record) { }
    internal static sbyte* CvtStrToHTML(sbyte* pText, short zt, short zx, double ztHiWi, int ztClr, int space, sbyte hvpl, int bkClr, int angle) => default;
    internal static void cvw(CGEditXORDraw* ptr, uint arg1) { }
    internal static void cvy(CGisEnvironment* ptr, uint arg1) { }
    internal static void cvz(CGJoinEdge* ptr, uint arg1) { }
    internal static int CXChangePatchHW(CGLegendItem* native, double height, double width) => default;
    internal static int CXGetLegItemInfo(CGLegendItem* native, GLegItemInfo* pInfo) => default;
    internal static int CXGetLegItemPatchInfo(CGLegendItem* native, GLegPatchCommInfo* ppatchCommInfo) => default;
    internal static int CXGroupAppendLegendLayer(CGGroupItem* native, CGLegendLayer* arg1) => default;
    internal static int CXGroupClearLegendItem(CGGroupItem* native) => default;
    internal static int CXGroupGetColNum(CGGroupItem* native) => default;
    internal static int CXGroupGetCount(CGGroupItem* native) => default;
    internal static int CXGroupGetLegendLayerCount(CGGroupItem* native) => default;
    internal static CGLegendTitleItem* CXGroupGetLegendTitleItem(CGGroupItem* native) => default;
    internal static bool CXGroupIsNewCol(CGGroupItem* native) => default;
    internal static bool CXGroupIsShowTitle(CGGroupItem* native) => default;
    internal static int CXGroupRemoveItem(CGGroupItem* native, GBaseLegendItem* arg1) => default;
    internal static int CXGroupRemoveLegendLayer(CGGroupItem* native, CGLegendLayer* arg1) => default;
    internal static void CXGroupSetColNum(CGGroupItem* native, short value) { }
    internal static void CXGroupSetIsNewCol(CGGroupItem* native, bool value) { }
    internal static void CXGroupSetIsShowTitle(CGGroupItem* native, bool value) { }
    internal static void* cxi(CGBaseLegendItemEnum* p, uint arg1) => default;
    internal static bool CXIsShowDesp(CGLegendItem* native) => default;
    internal static void* cxk(CGLegendLayer* layer, uint arg1) => default;
    internal static void* cxm(CGUnGroupLegend* p, uint arg1) => default;
    internal static void CXSetGroupName(CGGroupItem* native, sbyte* strName) { }
    internal static void CXSetIsShowDesp(CGLegendItem* native, bool value) { }
    internal static void CXSetIsShowLabel(CGLegendItem* native, bool value) { }
    internal static void CXSetLegItemArrType(CGLegendItem* native, object lABref) { }
    internal static void CXSetLegItemDespOffSet(CGLegendItem* native, double value) { }
    internal static void CXSetLegItemDespText(CGLegendItem* native, sbyte* strDesp) { }
    internal static void CXSetLegItemInfo(CGLegendItem* native, GLegItemInfo* arg1) { }
    internal static void CXSetLegItemLabelText(CGLegendItem* native, sbyte* strLabel) { }
    internal static void CXSetLegItemLabOffSet(CGLegendItem* native, double value) { }
    internal static int CXSetLegItemPatchInfo(CGLegendItem* native, GLegPatchCommInfo* arg1) => default;
    internal static int CXSetPatchBKClr(CGLegendItem* native, uint bKClr) => default;
    internal static int CXSetPatchFrameClr(CGLegendItem* native, uint frameClr) => default;
    internal static bool cyf(CGeoMapListener* listener) => default;
    internal static int cys(StatValBlock* arg0) => default;
    internal static void cyt(StatValBlock* pVarVals) { }
    internal static double cyu(StatValBlock* arg0, int j) => default;
    internal static void cyv(StatValBlock* arg0, double val) { }
    internal static int DataCheck_CheckCrossLine(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret) => default;
    internal static int DataCheck_CheckDangleDotLine(CGDataCheck* native, CSFeatureCls* origClass, ObjectIdsNative* idParts, ObjectIdsNative* ret) => default;
    internal static int DataCheck_CheckDangleLine(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret) => default;
    internal static int DataCheck_CheckGraAttCoe(CGDataCheck* native, CSFeatureCls* checkClass, sbyte* pcDef, ObjectIdsNative* idParts, CSFeatureCls* refVClass, sbyte* pcMapDef, int mapType, int cohType, int sitType, double* pdToleranceArray, int lToleranceLen, ObjectIdsNative* pRtn) => default;
    internal static int DataCheck_CheckIsInvalidReg(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret, int nStyle) => default;
    internal static int DataCheck_CheckLineLineRelation(CGDataCheck* native, CSFeatureCls* pSFclsLineSor, CSFeatureCls* pSFclsLineDes, ObjectIdsNative* ret, int nStyle) => default;
    internal static int DataCheck_CheckLineOcclusive(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret, double dMaxdis) => default;
    internal static int DataCheck_CheckLinePntRelation(CGDataCheck* native, CSFeatureCls* pSFclsLine, CSFeatureCls* pSFclsPnt, ObjectIdsNative* ret, int nMode) => default;
    internal static int DataCheck_CheckLineRegRelation(CGDataCheck* native, CSFeatureCls* pSFclsLine, CSFeatureCls* pSFclsReg, ObjectIdsNative* ret, int nStyle) => default;
    internal static int DataCheck_CheckMinReg(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret, bool isDel, double dMaxArea) => default;
    internal static int DataCheck_CheckMultLine(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret) => default;
    internal static int DataCheck_CheckMultPolygon(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret) => default;
    internal static int DataCheck_CheckOverlapLine(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret, bool isDel) => default;
    internal static int DataCheck_CheckOverlapPnt(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret, bool isDel) => default;
    internal static int DataCheck_CheckOverlapReg(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret) => default;
    internal static int DataCheck_CheckPartOverlapLine(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret) => default;
    internal static int DataCheck_CheckPntLineRelation(CGDataCheck* native, CSFeatureCls* pSFclsPnt, CSFeatureCls* pSFclsLine, ObjectIdsNative* ret, int nStyle) => default;
    internal static int DataCheck_CheckRegGap(CGDataCheck* native, CSFeatureCls* pSFcls, CMultiPolygon* pMulP) => default;
    internal static int DataCheck_CheckRegLineRelation(CGDataCheck* native, CSFeatureCls* pSFclsReg, CSFeatureCls* pSFclsLine, ObjectIdsNative* ret, int nStyle) => default;
    internal static int DataCheck_CheckRegPntRelation(CGDataCheck* native, CSFeatureCls* pSFclsReg, CSFeatureCls* pSFclsPnt, ObjectIdsNative* ret, int nStyle) => default;
    internal static int DataCheck_CheckRegRegRelation(CGDataCheck* native, CSFeatureCls* pSFclsRegSor, CSFeatureCls* pSFclsRegDes, ObjectIdsNative* ret, int nStyle) => default;
    internal static int DataCheck_CheckRepDotLine(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret, bool isDel) => default;
    internal static int DataCheck_CheckRingsRelation(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret, int nStyle) => default;
    internal static int DataCheck_CheckSelfCrossLine(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret) => default;
    internal static int DataCheck_CheckSelfCrossReg(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret) => default;
    internal static int DataCheck_CheckSelfOverlapLine(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret) => default;
    internal static int DataCheck_CheckShortLine(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idParts, ObjectIdsNative* ret, bool isDel, double dMaxLength) => default;
    internal static int DataCheck_EliminatePolygon(CGDataCheck* native, CSFeatureCls* pSF, int nEliminateType, int nType, double dMaxArea, double dThinRegRadius, sbyte* pwhereClause) => default;
    internal static void DataCheck_EnableShowProgress(CGDataCheck* native, bool bShow) { }
    internal static int DataCheck_FixCrossLine_Cut(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList, sbyte* cfieldName, ObjectIdsNative* ret) => default;
    internal static int DataCheck_FixLineLine_NotOverLap_Cut(CGDataCheck* native, CSFeatureCls* sFclsSor, CSFeatureCls* sFclsDes, ObjectIdsNative* laryID, bool cutSorLine) => default;
    internal static int DataCheck_FixLinePnt_AppendPnt(CGDataCheck* native, CSFeatureCls* sFclsL, CSFeatureCls* sFclsP, ObjectIdsNative* idList, ObjectIdsNative* idRet) => default;
    internal static int DataCheck_FixLineReg_MustBeCoverby_Del(CGDataCheck* native, CSFeatureCls* sFclsL, ObjectIdsNative* idList) => default;
    internal static int DataCheck_FixMinReg_Merge(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList, int nType) => default;
    internal static int DataCheck_FixMultLine_Decom(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList, ObjectIdsNative* ret) => default;
    internal static int DataCheck_FixMultPolygon_Decom(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList, ObjectIdsNative* ret) => default;
    internal static int DataCheck_FixOcclusiveLine(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList, bool bAddPntOnHost, double dMaxdis) => default;
    internal static int DataCheck_FixOverLapReg_Create(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList, ObjectIdsNative* ret) => default;
    internal static int DataCheck_FixOverLapReg_Merge(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList) => default;
    internal static int DataCheck_FixOverLapReg_MergeTo(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList) => default;
    internal static int DataCheck_FixOverPnt_Del(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList) => default;
    internal static int DataCheck_FixPntLine_Del(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList) => default;
    internal static int DataCheck_FixPntReg_Del(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList) => default;
    internal static int DataCheck_FixRegLine_BoundCoveredBy_AppendLine(CGDataCheck* native, CSFeatureCls* sFclsR, CSFeatureCls* sFclsL, ObjectIdsNative* idList, ObjectIdsNative* idApd) => default;
    internal static int DataCheck_FixRegLine_BoundCoveredBy_Del(CGDataCheck* native, CSFeatureCls* sFclsR, ObjectIdsNative* idList) => default;
    internal static int DataCheck_FixRegPnt_AppendPnt(CGDataCheck* native, CSFeatureCls* sFclsR, CSFeatureCls* sFclsP, ObjectIdsNative* idList, ObjectIdsNative* idApd, int nType) => default;
    internal static int DataCheck_FixRegReg_CoverByEachOther_Create(CGDataCheck* native, CSFeatureCls* sFclsSor, CSFeatureCls* sFclsDes, ObjectIdsNative* idList, ObjectIdsNative* idApd) => default;
    internal static int DataCheck_FixRegReg_CoverByEachOther_Cut(CGDataCheck* native, CSFeatureCls* sFclsSor, CSFeatureCls* sFclsDes, ObjectIdsNative* idList) => default;
    internal static int DataCheck_FixRegReg_MustCoveredBy_AppendReg(CGDataCheck* native, CSFeatureCls* sFclsSor, CSFeatureCls* sFclsDes, ObjectIdsNative* pIDList, int arg4) => default;
    internal static int DataCheck_FixRegReg_MustCoveredBySingleReg(CGDataCheck* native, CSFeatureCls* sFclsSor, CSFeatureCls* sFclsDes, ObjectIdsNative* idList, ObjectIdsNative* idApd) => default;
    internal static int DataCheck_FixRegReg_NotOverLap_Del(CGDataCheck* native, CSFeatureCls* sFclsSor, CSFeatureCls* sFclsDes, ObjectIdsNative* idList) => default;
    internal static int DataCheck_FixRegReg_NotOverLap_MergeTo(CGDataCheck* native, CSFeatureCls* sFclsSor, CSFeatureCls* sFclsDes, ObjectIdsNative* ret, bool meregeToSor) => default;
    internal static int DataCheck_FixRegSelfError(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList, ObjectIdsNative* ret) => default;
    internal static int DataCheck_FixRepeatDotOnLine_DelPnt(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList) => default;
    internal static int DataCheck_FixSelfCrossLine_Cut(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList, ObjectIdsNative* ret) => default;
    internal static int DataCheck_FixShortLine_Del(CGDataCheck* native, CSFeatureCls* pSFcls, ObjectIdsNative* idList) => default;
    internal static int DataCheck_GetLineLine_CoveredByInfo(CGDataCheck* native, CSFeatureCls* pSFclsSor, CSFeatureCls* pSFclsDes, long objIDSor, CMultiLine* pMulLine) => default;
    internal static int DataCheck_GetLineLine_NotOverLapInfo(CGDataCheck* native, CSFeatureCls* pSFclsSor, CSFeatureCls* pSFclsDes, ObjectIdsNative* idList, CMultiLine* pMulLine) => default;
    internal static int DataCheck_GetRegLine_BoundCoveredByInfo(CGDataCheck* native, CSFeatureCls* pSFclsReg, CSFeatureCls* pSFclsLine, long objID, CMultiLine* pMulLine) => default;
    internal static int DataCheck_GetRegReg_CoverByEachOtherInfo(CGDataCheck* native, CSFeatureCls* sFclsSor, CSFeatureCls* pSFclsDes, long objID, CMultiPolygon* pMulPolygon) => default;
    internal static int DataCheck_GetRegReg_MustCoveredBy(CGDataCheck* native, CSFeatureCls* sFclsSor, CSFeatureCls* sFclsDes, long objID, CMultiPolygon* pMulPolygon) => default;
    internal static int DataCheck_GetRegReg_NotOverLapInfo(CGDataCheck* native, CSFeatureCls* sFclsSor, CSFeatureCls* sFclsDes, ObjectIdsNative* idList, CMultiPolygon* pMulPolygon) => default;
    internal static void DataCheck_SetTolerance(CGDataCheck* native, double tol) { }
    internal static void Delete(GElpTransParam* direct) { }
    internal static void* Delete(CGPrinter* old, uint arg1) => default;
    internal static void delete_arr(CGSwitchTmpl* p) { }
    internal static void delete_voidArray(sbyte* pItemname) { }
    internal static void DeleteBaseLegItemEnum(CGBaseLegendItemEnum* pTmp, uint arg1) { }
    internal static void DeleteChartSerialData(SGChartSerialData* ptr, uint arg1) { }
    internal static void DeleteColor(CGColor* native, uint arg1) { }
    internal static void DeleteColorTransformation(GColorTransformation* native) { }
    internal static void DeleteCommonMapDecoration(CGCommonMapDecoration* native, uint arg1) { }
    internal static void DeleteContourInerInsert(CGContourInerInsert* p, uint arg1) { }
    internal static void DeleteDataCheck(CGDataCheck* native, int arg1) { }
    internal static void DeleteLegLayerEnum(CGLegendLayerEnum* pTmp, uint arg1) { }
    internal static void DeleteMapDecoration(CGMapDecoration* native, uint arg1) { }
    internal static void DeleteStrArray(CGStrArray* ptNative, uint arg1) { }
    internal static void DeleteTransformation(CGTransformation* ptr, uint arg1) { }
    internal static void DeleteUnmanagedPointer(void* arg0) { }
    internal static void DeleteUserDrawGeoInfo(CGUserDrawGeoInfo* p, uint arg1) { }
    internal static void DeletingDestructor(CGBaseGenOper* t, int arg1) { }
    internal static int dhi(int* arg0) => default;
    internal static void dic(void* szPath) { }
    internal static RalteTec.GeoMap.DeviceType Display_GetDeviceType(CGDisplay* arg0) => default;
    internal static void DisposeNative(CGRvsTool* native) { }
    internal static bool dkh(CGCircleSymbolItem* extnative) => default;
    internal static int dkl(CGPolyLinSymbolItem* extnative) => default;
    internal static int dkm(CGPolyLinSymbolItem* extnative) => default;
    internal static int dmz(CGCircleSymbolItem* extnative) => default;
    internal static S_DOT* dna(CGCircleSymbolItem* extnative) => default;
    internal static int dnb(CGPolyLinSymbolItem* extnative) => default;
    internal static int* dnc(CGPolyLinSymbolItem* extnative) => default;
    internal static S_DOT* dnd(CGPolyLinSymbolItem* extnative) => default;
    internal static int dnz(CGPolyLinSymbolItem* extnative, S_DOT* desdot, int* desne, int tempne) => default;
    internal static void doa(CGPolyLinSymbolItem* extnative, object data_value) { }
    internal static void dob(CGPolyLinSymbolItem* extnative, object data_value) { }
    internal static void don(CGCircleSymbolItem* extnative, bool value) { }
    internal static sbyte* dqh(uint len) => default;
    internal static int Draw(NativeChartHandle native, double x, double y, CGDisplay* nativeSrc, int posFlag) => default;
    internal static void ebd(CATT_STRU* arg0, CATT_STRU* ptr) { }
    internal static CGCustomRenderManager* ebf() => default;
    internal static int ebg(CGCustomRenderManager* native, GCustomBaseInfo* info, GLayerRender* render) => default;
    internal static int ebj(CGCustomRenderManager* native, short dataType) => default;
    internal static int ebk(CGCustomRenderManager* native) => default;
    internal static int* ebl(CGCommonEventArgs* native) => default;
    internal static int ebm(CGCommonEventArgs* native) => default;
    internal static GTileCache* ebn() => default;
    internal static void ebo(CGEvents* native, GListener* listener, object selectSetChanged) { }
    internal static void ebp(CGEvents* native, GListener* listener, object selectSetChanged) { }
    internal static NativeSelectSet* ebq(CGSelectSet* native) => default;
    internal static int ECntDecorationMapFrameClearGrid(CGDecorationMapFrame* nativeex) => default;
    internal static int ECntDecorationMapFrameClearInfo(CGDecorationMapFrame* nativeex) => default;
    internal static int ECntDecorationMapFrameClearMarginCornerLine(CGDecorationMapFrame* nativeex) => default;
    internal static int ECntDecorationMapFrameClearMarginLace(CGDecorationMapFrame* nativeex) => default;
    internal static int ECntDecorationMapFrameClearMarginLine(CGDecorationMapFrame* nativeex) => default;
    internal static int ECntDecorationMapFrameClearZone(CGDecorationMapFrame* nativeex) => default;
    internal static byte ECntDecorationMapFrameGetAndSetAngleFlag(CGDecorationMapFrame* nativeex) => default;
    internal static void ECntDecorationMapFrameGetAndSetAngleFlag(CGDecorationMapFrame* nativeex, sbyte value) { }
    internal static byte ECntDecorationMapFrameGetAndSetOriginFlag(CGDecorationMapFrame* nativeex) => default;
    internal static void ECntDecorationMapFrameGetAndSetOriginFlag(CGDecorationMapFrame* nativeex, sbyte value) { }
    internal static int ECntDecorationMapFrameGetAndSetScale(CGDecorationMapFrame* nativeex) => default;
    internal static void ECntDecorationMapFrameGetAndSetScale(CGDecorationMapFrame* nativeex, int value) { }
    internal static sbyte* ECntDecorationMapFrameGetMarginEdgeNote(CGDecorationMapFrame* nativeex, sbyte pos) => default;
    internal static int ECntDecorationMapFrameGetMarginEdgeNoteInfo(CGDecorationMapFrame* nativeex, ANN_STR_INFO* pInfo) => default;
    internal static short ECntDecorationMapFrameGetMarginLineNum(CGDecorationMapFrame* nativeex) => default;
    internal static float ECntDecorationMapFrameGetMarginSpace(CGDecorationMapFrame* nativeex, short margin) => default;
    internal static int ECntDecorationMapFrameGetSrs(CGDecorationMapFrame* nativeex, MAP_SRSstruct* pRef) => default;
    internal static object ECntDecorationMapFrameIsNeibor(CGDecorationMapFrame* nativeex) => default;
    internal static int ECntDecorationMapFrameRemoveGrid(CGDecorationMapFrame* nativeex, short margin) => default;
    internal static int ECntDecorationMapFrameRemoveMagNorthLine(CGDecorationMapFrame* nativeex) => default;
    internal static int ECntDecorationMapFrameRemoveMarginCornerLine(CGDecorationMapFrame* nativeex, short margin) => default;
    internal static int ECntDecorationMapFrameRemoveMarginCornerNote(CGDecorationMapFrame* nativeex) => default;
    internal static int ECntDecorationMapFrameRemoveMarginEdgeNote(CGDecorationMapFrame* nativeex) => default;
    internal static int ECntDecorationMapFrameRemoveMarginLace(CGDecorationMapFrame* nativeex, short margin) => default;
    internal static int ECntDecorationMapFrameRemoveMarginLine(CGDecorationMapFrame* nativeex, short margin) => default;
    internal static int ECntDecorationMapFrameRemoveZone(CGDecorationMapFrame* nativeex, short margin) => default;
    internal static int ECntDecorationMapFrameSetMarginEdgeNote(CGDecorationMapFrame* nativeex, sbyte* pleft, sbyte* pright, sbyte* ptop, sbyte* pbottom) => default;
    internal static int ECntDecorationMapFrameSetMarginSpace(CGDecorationMapFrame* nativeex, short margin, float space) => default;
    internal static int ECntDecorationMapFrameSetNeibor(CGDecorationMapFrame* nativeex, bool bHave) => default;
    internal static int ECntDecorationMapFrameSetProjDen(CGDecorationMapFrame* nativeex, double lonDen, double latDen) => default;
    internal static int ECntDecorationMarkerGetInfo(CGDecorationMarker* nativeex, PNTSYMBOL_INFOstruct* pInfo) => default;
    internal static byte ECntDecorationTextGetAndSetAlign(CGDecorationText* nativeex) => default;
    internal static void ECntDecorationTextGetAndSetAlign(CGDecorationText* nativeex, sbyte value) { }
    internal static int ECntDecorationTextGetAndSetRowNum(CGDecorationText* nativeex) => default;
    internal static float ECntDecorationTextGetAndSetSpace(CGDecorationText* nativeex) => default;
    internal static void ECntDecorationTextGetAndSetSpace(CGDecorationText* nativeex, float value) { }
    internal static int ECntDecorationTextGetInfo(CGDecorationText* nativeex, ANN_STR_INFO* pInfo) => default;
    internal static sbyte* ECntDecorationTextGetRowText(CGDecorationText* nativeex, int index) => default;
    internal static sbyte* ECntDecorationTextGetText(CGDecorationText* nativeex) => default;
    internal static int ECntDecorationTextSetText(CGDecorationText* nativeex, sbyte* ptext) => default;
    internal static int ECntDecorationTitleAddRule(CGDecorationTitle* nativeex, int num, float value, sbyte type) => default;
    internal static int ECntDecorationTitleClearRule(CGDecorationTitle* nativeex) => default;
    internal static int ECntDecorationTitleRemoveRule(CGDecorationTitle* nativeex, int num) => default;
    internal static int ECntDecorationTitleSetRule(CGDecorationTitle* nativeex, int num, float value, sbyte type) => default;
    internal static int ECntGeoGTKeepAt(int* arg0, int i) => default;
    internal static int ECntGeoGTKeepSize(int* arg0) => default;
    internal static int ECntGtKeepAt(int* arg0, int i) => default;
    internal static int ECntGtKeepSize(int* arg0) => default;
    internal static CGLace* ECntLaceClone(CGLace* native) => default;
    internal static int ECntLaceGetInfo(CGLace* native, CGLaceInfo* pInfo) => default;
    internal static void ECntLaceInfoCopy(CGLaceInfo* native, CGLaceInfo* native2) { }
    internal static void ecr(CGCircleSymbolItem* extnative, CGCircleSymbolItem* extnative2) { }
    internal static CGLaceInfo* ECreate(int arg0) => default;
    internal static void ecs(CGPolyLinSymbolItem* extnative, CGPolyLinSymbolItem* extnative2) { }
    internal static void ecw(CGTrueTypeFont* extnative, CGTrueTypeFont* extnative2) { }
    internal static void ecz(CGVectorFont* extnative, CGVectorFont* extnative2) { }
    internal static void* EFree(void* ptext) => default;
    internal static int ela(CGChartElement* ptNative, sbyte style, double ox, double oy, double sx, double sy) => default;
    internal static void elf(CGChartElement* ptNative, double dMinValue, double dMaxValue) { }
    internal static void elh(CGChartElement* ptNative, double dMinValue, double dMaxValue) { }
    internal static void elk(CGChartElement* ptNative, double dMinValue, double dMaxValue) { }
    internal static int ell(CGChartElement* ptNative, sbyte ojbType, void* objInfo) => default;
    internal static void elm(CGChartElement* ptNative, sbyte ojbType, void* objInfo) { }
    internal static int elw(CGChartElement* ptNative) => default;
    internal static int elx(CGChartElement* ptNative, sbyte* str) => default;
    internal static void ely(CGChartElement* ptNative, bool value) { }
    internal static bool elz(CGChartElement* ptNative) => default;
    internal static int eme(CGChartElement* ptNative) => default;
    internal static void emf(CGChartElement* ptNative, int value) { }
    internal static int emh(CGChartElement* ptNative, sbyte seriesCls) => default;
    internal static int emj(CGChartElement* ptNative, double spaceTitle, double spaceLegend) => default;
    internal static char* emo(object arg0, int i) => default;
    internal static int emp(object arg0) => default;
    internal static void ExplicitReleaseObject(void* pTitle) { }
    internal static int fgd(CGSketchEventArgs* ptNative) => default;
    internal static int fge(CGSketchEventArgs* ptNative) => default;
    internal static int fgh(CGToolEventArgs* ptNative) => default;
    internal static int fgi(CGToolEventArgs* ptNative) => default;
    internal static int fgl(CGSnapEventArgs* ptNative) => default;
    internal static long fgm(CGSnapEventArgs* ptNative) => default;
    internal static D_DOT* fgn(CGSnapEventArgs* ptNative) => default;
    internal static int fgo(CGSnapEventArgs* ptNative) => default;
    internal static int fgp(CGSnapEventArgs* ptNative) => default;
    internal static void FireNativeEvent(CGEvents* native, object type, GEventArgs* ptr) { }
    internal static long fiw(CGEditHistory* native, long primerID) => default;
    internal static long fiw(CGEditHistory* native, int space, long primerID) => default;
    internal static int fix(CGEditHistory* native, int space, int primerID, long changedID) => default;
    internal static int fiy(CGEditHistory* native) => default;
    internal static void fiz(CGEditHistory* native) { }
    internal static void fja(CGEditHistory* native) { }
    internal static int fjb(CGEditHistory* native) => default;
    internal static int fjc(CGEditHistory* native) => default;
    internal static int fjd(CGEditHistory* native, GAtomOperData* dataPtr) => default;
    internal static int fje(CGEditHistory* native, sbyte* token) => default;
    internal static int fjh(CGEditHistory* native, void* arg1) => default;
    internal static void fjm(CGSnaptor* arg0) { }
    internal static int fjn(CGSnaptor* arg0) => default;
    internal static void fjq(CGSnaptor* arg0, int type) { }
    internal static void fjr(CGSnaptor* arg0, CGGisSketchList* listPtr) { }
    internal static int fld(CGEditHistory* native) => default;
    internal static void fli(CGSnaptor* arg0, double value) { }
    internal static double flj(CGSnaptor* arg0) => default;
    internal static int fmh(CGisEnvironment* ptr, sbyte* hsa) => default;
    internal static int fmi(CGisEnvironment* ptr, sbyte* hsa) => default;
    internal static int fmm(CGisEnvironment* ptr, GViewDefParam* prd2) => default;
    internal static int fmn(CGisEnvironment* ptr, GEditDefParam* prd2) => default;
    internal static int fmo(CGisEnvironment* ptr, GEditDefParam* prd2) => default;
    internal static int fmp(CGisEnvironment* ptr, ANN_STR_INFO* ppn7, CRecord* prd2) => default;
    internal static int fmq(CGisEnvironment* ptr, PATTERN_INFOstruct* ppn6, CRecord* prd2) => default;
    internal static int fmr(CGisEnvironment* ptr, LINSTYLE_INFOstruct* ppn5, CRecord* prd2) => default;
    internal static int fms(CGisEnvironment* ptr, PNTSYMBOL_INFOstruct* ppn4, CRecord* prd2) => default;
    internal static int fpg(CGisEnvironment* ptr, ANN_STR_INFO* arg1, CRecord* arg2) => default;
    internal static int fph(CGisEnvironment* ptr, PATTERN_INFOstruct* arg1, CRecord* arg2) => default;
    internal static int fpi(CGisEnvironment* ptr, LINSTYLE_INFOstruct* arg1, CRecord* arg2) => default;
    internal static int fpj(CGisEnvironment* ptr, PNTSYMBOL_INFOstruct* arg1, CRecord* arg2) => default;
    internal static GElement* FrameViewPortGetElement(CGFrameViewPort* native) => default;
    internal static int FrameViewPortRestore(CGFrameViewPort* native, bool bRefresh) => default;
    internal static int FrameViewPortUpdateTransformation(CGFrameViewPort* native) => default;
    internal static void free_unmanagedmemory(sbyte* str_ptr_) { }
    internal static int FreeRegMergeOperHandle(CMidAxis2TopReg* arg0) => default;
    internal static void FreeUnmanaged(sbyte* pwhereClause) { }
    internal static void FreeUnmanagedMemory(sbyte* ptr) { }
    internal static void FreeUnManageMemory(void* chrTemp) { }
    internal static int fwc(CGSurfaceSymbol3D* native) => default;
    internal static int fwd(CGSurfaceSymbol3D* native, int index) => default;
    internal static int fwe(CGSurfaceSymbol3D* native, int index, CGSurSymbolItem* res) => default;
    internal static int fwf(CGSurfaceSymbol3D* native, int index, CGSurSymbolItem* res) => default;
    internal static int fwg(CGSurfaceSymbol3D* native, CGSurSymbolItem* res) => default;
    internal static int fwi(CGSurfaceSymbol3D* native) => default;
    internal static CGResource3DClasses* fwz(CGResource3DLibrary* native) => default;
    internal static int fxa(CGResource3DLibrary* native, sbyte* szPath, byte* szParam, int len, CGResource3D* resou) => default;
    internal static int fxb(CGResource3DLibrary* native) => default;
    internal static int fxc(CGResource3DLibrary* native, sbyte* szClassName, object type, CGResource3Ds* res) => default;
    internal static int fxd(CGResource3DLibrary* native, sbyte* szClassName, object type) => default;
    internal static int fxe(CGResource3DLibrary* native, object type, int lNo) => default;
    internal static int fxf(CGResource3DLibrary* native, CGResource3D* res) => default;
    internal static int fxh(CGResource3DLibrary* native, CGResource3D* res) => default;
    internal static int fxh(CGResource3DLibrary* native, int lNo, CGResource3D* res) => default;
    internal static int fxi(CGResource3DLibrary* native) => default;
    internal static int fxj(CGResource3DLibrary* native) => default;
    internal static sbyte* fxk(CGResource3DLibrary* native) => default;
    internal static int fxl(CGResource3DLibrary* native, sbyte* szPath) => default;
    internal static CGResource3DLibrary* fxo(CGResource3DClasses* native) => default;
    internal static int fxp(CGResource3DClasses* native) => default;
    internal static int fxq(CGResource3DClasses* native, int index) => default;
    internal static int fxr(CGResource3DClasses* native, sbyte* szClassName) => default;
    internal static int fxs(CGResource3DClasses* native, sbyte* szClassName) => default;
    internal static sbyte* fxt(CGResource3DClasses* native, int index) => default;
    internal static int fxu(CGResource3DClasses* native) => default;
    internal static CGResource3DLibrary* fxx(CGResource3Ds* native) => default;
    internal static int fxz(CGResource3Ds* native, CGResource3D* res) => default;
    internal static int fxz(CGResource3Ds* native, object resType, int lNo) => default;
    internal static int fya(CGResource3Ds* native, object resType, int lNo, CGResource3D* res) => default;
    internal static RalteTec.GeoMap.Resource3DType fyc(CGResource3Ds* native, int index) => default;
    internal static int fyd(CGResource3Ds* native) => default;
    internal static CGResource3DLibrary* fyg(CGResource3D* native) => default;
    internal static int g_DeleteRepCoordinate(D_DOT* arg0, object arg1) => default;
    internal static int G3DSMP_AddSymbol(CGSymbol3DLibrary* native, CGSymbol3D* p) => default;
    internal static int G3DSMP_AddSymbolEx(CGSymbol3DLibrary* native, int lNo, CGSymbol3D* p) => default;
    internal static int G3DSMP_CancelDefaultSymbol(CGSymbol3DLibrary* native, object value7) => default;
    internal static int G3DSMP_Clear(CGSymbol3DLibrary* native, object value9) => default;
    internal static int G3DSMP_CloseSymbol3DLibrary(CGSymbol3DLibrary* native) => default;
    internal static int G3DSMP_GetDefaultSymbol(CGSymbol3DLibrary* native, object value6) => default;
    internal static sbyte* G3DSMP_GetFilePath(CGSymbol3DLibrary* native) => default;
    internal static sbyte* G3DSMP_GetLibraryFileName(CGSymbol3DLibrary* native) => default;
    internal static int G3DSMP_GetSymbolBaseNum(CGSymbol3DLibrary* native, object value13) => default;
    internal static CGSymbolClasses* G3DSMP_GetSymbolClasses(CGSymbol3DLibrary* native) => default;
    internal static int G3DSMP_GetSymbolCount(CGSymbol3DLibrary* native) => default;
    internal static RalteTec.GeoMap.SymbolType G3DSMP_GetSymbolType(CGSymbol3DLibrary* native, int lNo) => default;
    internal static CGSystemLibrary* G3DSMP_GetSystemLibrary(CGSymbol3DLibrary* native) => default;
    internal static int G3DSMP_OpenSymbol3DLibrary(CGSymbol3DLibrary* native, sbyte* value1) => default;
    internal static int G3DSMP_PermanentRemoveSymbols(CGSymbol3DLibrary* native, object value12) => default;
    internal static int G3DSMP_RemoveSymbol(CGSymbol3DLibrary* native, object value8, int lNo) => default;
    internal static int G3DSMP_ReOpenSymbol3DLibrary(CGSymbol3DLibrary* native) => default;
    internal static int G3DSMP_ReUseSymbol(CGSymbol3DLibrary* native, object value10, int lNo) => default;
    internal static int G3DSMP_ReUseSymbols(CGSymbol3DLibrary* native, object value11) => default;
    internal static int G3DSMP_SaveSymbol3DLibrary(CGSymbol3DLibrary* native) => default;
    internal static int G3DSMP_SetDefaultSymbol(CGSymbol3DLibrary* native, object value5, int lNo) => default;
    internal static int G3DSMP_UpdateSymbol(CGSymbol3DLibrary* native, CGSymbol3D* p) => default;
    internal static void gcm(CGPrefetchTileImageEventArgs* arg0, bool value) { }
    internal static bool gcn(CGPrefetchTileImageEventArgs* arg0) => default;
    internal static void gco(CGPrefetchTileImageEventArgs* arg0, bool value) { }
    internal static bool gcp(CGPrefetchTileImageEventArgs* arg0) => default;
    internal static int gcq(CGPrefetchTileImageEventArgs* arg0) => default;
    internal static int gcr(CGPrefetchTileImageEventArgs* arg0) => default;
    internal static long gcs(CGPrefetchTileImageEventArgs* arg0) => default;
    internal static int gct(CGPrefetchTileImageEventArgs* arg0) => default;
    internal static int gcu(CGPrefetchTileImageEventArgs* arg0) => default;
    internal static int gcv(CGPrefetchTileImageEventArgs* arg0) => default;
    internal static int gcw(CGPrefetchTileImageEventArgs* arg0, D_RECT* arect) => default;
    internal static int gcx(CGDrawTileImageEventArgs* arg0) => default;
    internal static int gcy(CGDrawTileImageEventArgs* arg0) => default;
    internal static long gcz(CGDrawTileImageEventArgs* arg0) => default;
    internal static int gda(CGDrawTileImageEventArgs* arg0) => default;
    internal static int gdr(CGMapsArgs* arg0) => default;
    internal static CGMap* gds(CGMapsArgs* arg0) => default;
    internal static CGMap* gdt(CGMapsArgs* arg0) => default;
    internal static CGMaps* gdu(CGMapsArgs* arg0) => default;
    internal static sbyte* gdw(CGMapEventArgs* arg0) => default;
    internal static CGMap* gdx(CGMapEventArgs* arg0) => default;
    internal static int gdy(CGChangeElementOrderArgs* arg0) => default;
    internal static int gdz(CGChangeElementOrderArgs* arg0) => default;
    internal static CGLayout* geb(CGElementArgs* arg0) => default;
    internal static int gec(object arg0) => default;
    internal static int ged(object arg0) => default;
    internal static int gee(object arg0) => default;
    internal static GLayer* gef(object arg0) => default;
    internal static GLayer* geg(object arg0) => default;
    internal static GLayer* geh(object arg0) => default;
    internal static int GenOperAnomalyPolygonSimple(CGBaseGenOper* arg0, CAnyPolygon* pInPolygon, CAnyPolygon* pOutPolygon, CurveSimpleParam* pExpPolygon) => default;
    internal static int GenOperBuilding2Platelet(CGBaseGenOper* arg0, CAnyPolygon* pInPolygon, Building2PlateletParam* pbuilding2platelet) => default;
    internal static int GenOperContourLinSimple(CGBaseGenOper* arg0, CAnyLine* pInLine, SimpleParam* pContourLinSimpleParam) => default;
    internal static int GenOperCurveLinSimple(CGBaseGenOper* arg0, CAnyLine* pInLine, CurveSimpleParam* pCurveSimpleParam) => default;
    internal static int GenOperExtractMidAxisOfPolygon(CGBaseGenOper* arg0, CAnyPolygon* pPolygon, CSFeatureCls* pSFMidLin, MidAxisParam* pAggRegParam) => default;
    internal static int GenOperSetGenParam(CGBaseGenOper* arg0, sbyte* pParamName, sbyte* pParamValue, bool bSynchronize) => default;
    internal static int get_cSMALLEST(CVarLine* pDotBuf) => default;
    internal static D_DOT* get_dat(CVarLine* pDotBuf) => default;
    internal static int GetBaseNum(CGSymbolLibrary* native, object nativetype) => default;
    internal static double GetBottomMargin(CGPrinter* arg0) => default;
    internal static CGSymbolClasses* GetClasses(CGSymbolLibrary* native) => default;
    internal static CGColorLibrary* GetColorLibrary(CGSystemLibrary* native) => default;
    internal static void* GetCommonEventLParam(CGCommonEventArgs* ptNative) => default;
    internal static int GetCommonEventWParam(CGCommonEventArgs* ptNative) => default;
    internal static int GetConnerDots(CGRvsTool* native, double x, double y, CGSketchNode* arg3) => default;
    internal static int GetCopyCount(CGPrinter* arg0) => default;
    internal static int GetCount(CGSystemLibrarys* native) => default;
    internal static int GetCurPaper(CGPrinter* arg0) => default;
    internal static int GetCurPaperSource(CGPrinter* arg0) => default;
    internal static CGSystemLibrary* GetDefSysLib(CGSystemLibrarys* native) => default;
    internal static CGDisplay* GetDisplay(CGLayoutViewPort* native) => default;
    internal static sbyte* GetFilePath(CGSystemLibrary* native) => default;
    internal static CGFontLibrary* GetFontLibrary(CGSystemLibrary* native) => default;
    internal static CGFrameViewPort* GetFrameViewPort(CGLayoutViewPort* native, int index) => default;
    internal static int GetFrameViewPortCount(CGLayoutViewPort* native) => default;
    internal static int GetFromPage(CGPrinter* arg0) => default;
    internal static int GetGridScale(CGMapGrid* native) => default;
    internal static void GetGridStyle(CGMapGrid* native, CGGridStyle* pGridStyle) { }
    internal static CGLayout* GetLayout(CGLayoutViewPort* native) => default;
    internal static double GetLeftMargin(CGPrinter* arg0) => default;
    internal static sbyte* GetLibraryFileName(CGSymbolLibrary* native) => default;
    internal static CGMap* GetMapAt(CGMaps* maps, int index) => default;
    internal static int GetMapsCount(CGMaps* maps) => default;
    internal static int GetMaxZoomPercent(CGLayoutViewPort* native) => default;
    internal static int GetMemDB() => default;
    internal static int GetMidEdgeDots(CGRvsTool* native, double x, double y, CGSketchNode* arg3) => default;
    internal static double GetMinBottomMargin(CGPrinter* arg0) => default;
    internal static double GetMinLeftMargin(CGPrinter* arg0) => default;
    internal static double GetMinRightMargin(CGPrinter* arg0) => default;
    internal static double GetMinTopMargin(CGPrinter* arg0) => default;
    internal static int GetMinZoomPercent(CGLayoutViewPort* native) => default;
    internal static sbyte* GetName(CGSystemLibrary* native) => default;
    internal static double GetNorthArrowElementAngle(CGNorthArrowElement* ptNative) => default;
    internal static RalteTec.GeoMap.PageOrientation GetOrientation(CGPrinter* arg0) => default;
    internal static int GetOutEdgeDots(CGRvsTool* native, double x, double y, CGSketchNode* arg3) => default;
    internal static int GetPaperCount(CGPrinter* arg0) => default;
    internal static int GetPaperIndex(CGPrinter* arg0, sbyte* s_strPaperName) => default;
    internal static sbyte* GetPaperName(CGPrinter* arg0, int index) => default;
    internal static int GetPaperSourceCount(CGPrinter* arg0) => default;
    internal static int GetPaperSourceIndex(CGPrinter* arg0, sbyte* s_strPaperName) => default;
    internal static sbyte* GetPaperSourceName(CGPrinter* arg0, int index) => default;
    internal static bool GetPartialPrint(CGPrinter* arg0) => default;
    internal static System.IntPtr GetPrintDC(CGPrinter* arg0) => default;
    internal static int GetRelatePolygons(CMidAxis2TopReg* arg0, ObjectIdsNative* prIds) => default;
    internal static CGResource3DClasses* GetRes3DClasses() => default;
    internal static CGResource3DLibrary* GetRes3DLibBySysLib(CGSystemLibrary* native) => default;
    internal static CGResource3DLibrary* GetRes3DLibrary() => default;
    internal static double GetRightMargin(CGPrinter* arg0) => default;
    internal static int GetRvsDots(CGRvsTool* native, double x, double y, CGSketchNode* arg3) => default;
    internal static int GetScaleBarAdjustMode(CGScaleBarElement* ptNative) => default;
    internal static int GetScaleBarScale(CGScaleBarElement* ptNative) => default;
    internal static sbyte* GetState(CGPrinter* arg0) => default;
    internal static int GetStringArraySize(CGStrArray* ptNative) => default;
    internal static sbyte* GetStringAtArray(CGStrArray* ptNative, int index) => default;
    internal static int GetStringRange(double x, double y, double h, double w, sbyte* pstr, sbyte* pFonttmp, double ang, double sp, sbyte pl, D_RECT* rc1) => default;
    internal static CGSymbol3DLibrary* GetSym3DLibBySysLib(CGSystemLibrary* native) => default;
    internal static CGSymbol3DLibrary* GetSym3DLibrary() => default;
    internal static int GetSymbol(CGSymbolLibrary* native, object geomType, int symbolNo, GSymbol* pnativepSymbol, int symbolSubNo) => default;
    internal static int GetSymbolByIndex(CGSymbolLibrary* native, int index, GSymbol* pnativepSymbol) => default;
    internal static int GetSymbolCount(CGSymbolLibrary* native) => default;
    internal static CGSymbolLibrary* GetSymbolLibrary(CGSystemLibrary* native) => default;
    internal static int GetSymbolType(CGSymbolLibrary* native, int index) => default;
    internal static int GetSymbolType(CGSymbolLibrary* native, object geomType, int symbolNo, int symbolSubNo) => default;
    internal static CGSystemLibrary* GetSysLibByID(CGSystemLibrarys* native, int index) => default;
    internal static CGSystemLibrary* GetSystemLibrary(CGSymbolLibrary* native) => default;
    internal static CGSystemLibrarys* GetSystemLibrarys() => default;
    internal static int GetToPage(CGPrinter* arg0) => default;
    internal static double GetTopMargin(CGPrinter* arg0) => default;
    internal static int GetUserDrawColor(CGUserDrawGeoInfo* arg0) => default;
    internal static double GetUserDrawPenWidth(CGUserDrawGeoInfo* arg0) => default;
    internal static int GetZoomPercent(CGLayoutViewPort* native) => default;
    internal static int gff(CGUnGroupLegend* arg0) => default;
    internal static void gfg(CGUnGroupLegend* arg0, GBaseLegendItem* pItem) { }
    internal static GBaseLegendItem* gfh(CGUnGroupLegend* arg0) => default;
    internal static int gfi(CGUnGroupLegend* arg0) => default;
    internal static void gfk(CGLegendLayer* native, int value) { }
    internal static int gfl(CGLegendLayer* native) => default;
    internal static int gfm(CGLegendLayer* native) => default;
    internal static void gfn(CGLegendLayer* native, bool value) { }
    internal static bool gfo(CGLegendLayer* native) => default;
    internal static void gfp(CGLegendLayer* native, bool value) { }
    internal static bool gfq(CGLegendLayer* native) => default;
    internal static void gfr(CGLegendLayer* native, bool value) { }
    internal static bool gfs(CGLegendLayer* native) => default;
    internal static void gft(CGLegendLayer* native, bool value) { }
    internal static bool gfu(CGLegendLayer* native) => default;
    internal static void gfv(CGLegendLayer* native, bool value) { }
    internal static bool gfw(CGLegendLayer* native) => default;
    internal static void gfx(CGLegendLayer* native, bool value) { }
    internal static bool gfy(CGLegendLayer* native) => default;
    internal static void gfz(CGLegendLayer* native, int value) { }
    internal static int gga(CGLegendLayer* native) => default;
    internal static void ggb(CGLegendLayer* native, int value) { }
    internal static int ggc(CGLegendLayer* native) => default;
    internal static void ggd(CGLegendLayer* native, object legItemArrTypePatchLabelDesp) { }
    internal static void ggf(CGLegendLayer* native, sbyte* ptr) { }
    internal static void ggh(CGLegendLayer* native, bool value) { }
    internal static bool ggi(CGLegendLayer* native) => default;
    internal static void ggj(CGLegendLayer* native, short value) { }
    internal static int ggk(CGLegendLayer* native) => default;
    internal static void ggl(CGLegendLayer* native, bool value) { }
    internal static bool ggm(CGLegendLayer* native) => default;
    internal static void gie(CGNewClipStandard* arg0, GPictureInfo* tmp_GPicInfo) { }
    internal static void gif(CGNewClipStandard* arg0, GPictureInfo* arg1) { }
    internal static void gig(CGNewClipStandard* arg0, D_DOT* tmp_Dot) { }
    internal static void gih(CGNewClipStandard* arg0, D_DOT* arg1) { }
    internal static int gii(CGNewClipStandard* arg0, sbyte* szFilePathPtr) => default;
    internal static int gij(CGNewClipStandard* arg0, sbyte* szFilePathPtr) => default;
    internal static int gil(CGDistributedClip* arg0, CGMap* arg1, int iNodeID, sbyte* szSavePtr) => default;
    internal static bool gim(CGDistributedClip* arg0, sbyte* szFilePathPtr) => default;
    internal static int gio(CGDistributedFile* arg0, GCachDisplayInfo arg1) => default;
    internal static int gip(CGDistributedFile* arg0, sbyte* pszPath) => default;
    internal static int giq(CGDistributedFile* arg0, sbyte* pszPath) => default;
    internal static void gir(CGDistributedFile* arg0, D_RECT* prc) { }
    internal static void gis(CGDistributedFile* arg0, D_RECT arg1) { }
    internal static int gis_Arc2Lin(CSFeatureCls* ptrRegClsSt, CSFeatureCls* ptrLinClsSt) => default;
    internal static int gis_ArcsCrossComPos(D_DOT* arg0, object arg1, D_DOT* arg2, object arg3, CrossStruct* cr, short npoint, D_DOT arg6, D_DOT arg7) => default;
    internal static double gis_CaculateRealDis(MAP_SRSstruct* sourceSt, D_DOT* arg1, object arg2) => default;
    internal static double gis_CaculateRrjArea(MAP_SRSstruct* sourceSt, MAP_SRSstruct* targetSt, D_DOT* arg2, object arg3) => default;
    internal static double gis_CaculateRrjDis(MAP_SRSstruct* sourceSt, MAP_SRSstruct* targetSt, D_DOT* arg2, object arg3) => default;
    internal static double gis_CaculateTMDis(D_DOT* arg0, object arg1) => default;
    internal static double gis_CalcOneCRealArea(MAP_SRSstruct* srsSt, D_DOT* arg1, object arg2) => default;
    internal static double gis_CalculateOneArea(D_DOT* arg0, object arg1) => default;
    internal static int gis_CheckIf6xDataSourceSFCls(CSFeatureCls* ptrCSFeatureClsSt) => default;
    internal static int gis_Get_cross_dote2(D_DOT* arg0, D_DOT arg1, D_DOT arg2) => default;
    internal static double gis_GetExperience(GLayer* ptrGLayer) => default;
    internal static int gis_GetMapSRS(CGMap* ptrCGMap, MAP_SRSstruct* ptrMAP_SRsSt) => default;
    internal static int gis_GetPolygonFrmSFCls(CSFeatureCls* cSFclsSt, CPolygon* ptrCPolygonSt) => default;
    internal static int gis_GetSymmetryDot(D_DOT arg0, D_DOT arg1, D_DOT* arg2) => default;
    internal static int gis_IsNodeInRect(D_3DOT arg0, D_RECT arg1) => default;
    internal static bool gis_IsPntOnSegment(D_DOT* arg0, D_DOT* arg1, D_DOT* arg2, double dEps) => default;
    internal static int gis_IsPtAboveLine(double dLineFirstX, double dLineFirstY, double dLineSecondX, double dLineSecondY, double dPointX, double dPointY) => default;
    internal static int gis_JoinLine(CGSketchNode* ptrtargetNode, CGSketchNode* ptrSourceNode) => default;
    internal static double gis_l_AreaOfTriangle(double x1, double y1, double x2, double y2, double x3, double y3) => default;
    internal static double gis_l_DisOfPt2Arc(double centerX, double centerY, double radius, double beginAngle, double endAngle, double ptX, double ptY) => default;
    internal static double gis_l_DisOfPt2Line(double lineX1, double lineY1, double lineX2, double lineY2, double x3, double y3) => default;
    internal static double gis_l_DisOfPt2Segment(double lineX1, double lineY1, double lineX2, double lineY2, double x3, double y3) => default;
    internal static double gis_l_DistanceOf2Pnt(double x1, double y1, double x2, double y2) => default;
    internal static bool gis_l_IsRectIntersect(double xMin, double xMax, double yMin, double yMax, double xMin2, double xMax2, double yMin2, double yMax2) => default;
    internal static bool gis_l_VerticalPtInLine(double lineX1, double lineY1, double lineX2, double lineY2, double x3, double y3) => default;
    internal static int gis_LinePassBox(D_DOT arg0, D_DOT arg1, D_DOT arg2, D_DOT arg3) => default;
    internal static double gis_lineroot(double x1, double x2, double t) => default;
    internal static int gis_LinesNearSegment(object arg0, D_DOT* arg1, D_DOT arg2, D_DOT arg3) => default;
    internal static int gis_MapAddLayer(CGMap* ptrCGMap, sbyte* tmp) => default;
    internal static int gis_NearTo(CGSketchNode* ptrMatherNode, CGSketchNode* ptrChildNode, bool bAddPonitOnMatherLine, short isHead, CrossStruct* ptrCrossSt) => default;
    internal static short gis_NearToPos(D_DOT* arg0, object arg1, D_DOT* arg2, object arg3, D_RECT arg4, short head, CrossStruct* crossStructSt) => default;
    internal static int gis_PutPartRecordToWhole(CRecord* cr1, CRecord* cr2) => default;
    internal static bool gis_StringIsNum(sbyte* ps) => default;
    internal static int gis_Trans2DpDistance(CGTransformation* ptrTransformation, double distance) => default;
    internal static int GISDataAddData(CGDecorationGISData* nativeex, sbyte* pUrl) => default;
    internal static int GISDataClearDatas(CGDecorationGISData* nativeex) => default;
    internal static int GISDataSetSize(CGDecorationGISData* nativeex, double width, double height) => default;
    internal static int git(CGDistributedFile* arg0) => default;
    internal static int giu(CGDistributedFile* arg0, int lIndex) => default;
    internal static int giv(CGDistributedFile* arg0, int lIndex, GDistrNodeData arg2) => default;
    internal static int giw(CGDistributedFile* arg0, int lIndex, GDistrNodeData* pNativeData) => default;
    internal static int gix(CGDistributedFile* arg0, GDistrNodeData arg1) => default;
    internal static int giy(CGDistributedFile* arg0, int lNodeNum, int lBeginLv, int lEndLv, MAP_SRSstruct* pNativeSRS) => default;
    internal static bool giz(CGDistributedFile* arg0, sbyte* pPath) => default;
    internal static bool gja(CGDistributedFile* arg0, sbyte* pPath) => default;
    internal static void gjb(CGDistributedFile* arg0, sbyte* szMapName) { }
    internal static sbyte* gjc(CGDistributedFile* arg0) => default;
    internal static void gjd(CGDistributedFile* arg0, object value) { }
    internal static RalteTec.GeoMap.DistrType gje(CGDistributedFile* arg0) => default;
    internal static int gjf(CGDistributedFile* arg0) => default;
    internal static int gjp(CGTileCache* native, int value) => default;
    internal static int gjq(CGTileCache* native, CGMap* arg1, CTileHDF* arg2, GCachDisplayInfo* arg3, D_RECT* arg4, int lStartLevel, int lEndLevel) => default;
    internal static int gjr(CGTileCache* native, CGMap* arg1, CTileHDF* arg2, GCachDisplayInfo* arg3) => default;
    internal static int gjs(CGTileCache* native, CGMap* map, CTileHDF* tileHDF, GCachDisplayInfo* disInfo) => default;
    internal static int gjv(CTileHDF* arg0, GTileHeadInfo* ptr, int dataLen) => default;
    internal static int gjw(CTileHDF* arg0, GTileHeadInfo* headInfo2, int dataLen) => default;
    internal static long gjx(CTileHDF* arg0, int level) => default;
    internal static bool gjy(CTileHDF* arg0) => default;
    internal static int gjz(CTileHDF* arg0, sbyte* pTemp) => default;
    internal static int gka(CTileHDF* arg0, int level) => default;
    internal static int gkb(CTileHDF* arg0, int level) => default;
    internal static int gkd(CTileHDF* arg0, int level, int row) => default;
    internal static int gke(CTileHDF* arg0, CTileHDF* arg1) => default;
    internal static int gkf(CTileHDF* arg0, CTileHDF* arg1, int lLevel) => default;
    internal static int gkf(CTileHDF* arg0, int lLevel, int lRow, int lCol, sbyte* ptr, int num) => default;
    internal static int gkh(CTileHDF* arg0, sbyte* ptr, int num) => default;
    internal static int gkl(CTileHDF* arg0, int lLevel, int lRow, int lCol, sbyte* ptr, int num) => default;
    internal static int gkm(CTileHDF* arg0) => default;
    internal static int gkn(CTileHDF* arg0, sbyte* value) => default;
    internal static int gko(CTileHDF* arg0, sbyte* value, int lSize) => default;
    internal static int gkq(CGSelectSet* native, double x, double y, double zoomScaleX, double zoomScaleY, bool logCoord, CGTransformation* nativeTrans) => default;
    internal static int gkr(CGSelectSet* native, double x, double y, double angle, bool logCoord, CGTransformation* nativeTrans) => default;
    internal static int gks(CGSelectSet* native, double dx, double dy, bool logCoord, CGTransformation* nativeTrans) => default;
    internal static int gkt(CGSelectSet* native) => default;
    internal static int gku(CGSelectSet* native, CGDisplay* nativeDisplay) => default;
    internal static int gkw(CGSelectSet* native) => default;
    internal static int gkx(CGSelectSet* native, CGSelectSet* other, object mode) => default;
    internal static void gla(CGSelectSet* native) { }
    internal static void GListener_SetEventCallback(CGeoMapListener* listener, void* arg1, object layerPropertyChanged) { }
    internal static GMatrixCell* gly() => default;
    internal static RalteTec.GeoObjects.Geometry.IGeometry gm_GetObjInfo(object arg0) => default;
    internal static GMatrixCell* gmf() => default;
    internal static GMatrixCell* gmm() => default;
    internal static GMatrixCell* gmx() => default;
    internal static GMatrixCell* gng() => default;
    internal static GVectorLabel* gob() => default;
    internal static GVectorLabel* goo() => default;
    internal static GVectorLabel* goz() => default;
    internal static GVectorLabel* gpc() => default;
    internal static int gqc(GVectorLabel* native) => default;
    internal static void gqd(GVectorLabel* native, bool value) { }
    internal static bool gqe(GVectorLabel* native) => default;
    internal static void gqf(GVectorLabel* native, bool value) { }
    internal static bool gqg(GVectorLabel* native) => default;
    internal static void gqh(GVectorLabel* native, int value) { }
    internal static int gqi(GVectorLabel* native) => default;
    internal static void gqj(GVectorLabel* native, int value) { }
    internal static int gqk(GVectorLabel* native) => default;
    internal static void gql(GVectorLabel* native, CGRegionPlaceInfo* hmap) { }
    internal static CGRegionPlaceInfo* gqm(GVectorLabel* native) => default;
    internal static void gqn(GVectorLabel* native, CGLinePlaceInfo* hmap) { }
    internal static CGLinePlaceInfo* gqo(GVectorLabel* native) => default;
    internal static void gqp(GVectorLabel* native, CGPointPlaceInfo* hmap) { }
    internal static CGPointPlaceInfo* gqq(GVectorLabel* native) => default;
    internal static void gqr(GVectorLabel* native, object value) { }
    internal static RalteTec.GeoMap.LabelGeomType gqs(GVectorLabel* native) => default;
    internal static void GradeLegendClearItems(CGDecorationGradeLegend* nativeex) { }
    internal static sbyte* GradeLegendGetTitle(CGDecorationGradeLegend* nativeex) => default;
    internal static sbyte* GradeLegendGetUnit(CGDecorationGradeLegend* nativeex) => default;
    internal static void GradeLegendSetTitle(CGDecorationGradeLegend* nativeex, sbyte* sTitle) { }
    internal static void GradeLegendSetUnit(CGDecorationGradeLegend* nativeex, sbyte* sTitle) { }
    internal static CGGroupElement* GroupSelectSet(CGLayout* native, bool bAlsoSelectable) => default;
    internal static void grt(CGBookMark* native, object value) { }
    internal static RalteTec.GeoMap.BookMarkType gru(CGBookMark* native) => default;
    internal static void grv(CGBookMark* native, sbyte* nameAnsi) { }
    internal static sbyte* grw(CGBookMark* native) => default;
    internal static System.Guid GuidFromGUID(object arg0) => default;
    internal static double GVectorLayer_getMinVisibleGeomSize(GVectorLayer* pLayer) => default;
    internal static byte GVectorLayer_getTransparency(GVectorLayer* pLayer) => default;
    internal static bool GVectorLayer_isFollowZoom(GVectorLayer* pLayer) => default;
    internal static bool GVectorLayer_isSymbolShown(GVectorLayer* pLayer) => default;
    internal static bool hdt(CGUnGroupLegend* arg0) => default;
    internal static bool hdu(CGUnGroupLegend* arg0, GBaseLegendItem* pItem) => default;
    internal static bool hdv(CGUnGroupLegend* arg0, GBaseLegendItem* pItem) => default;
    internal static int hdw(CGUnGroupLegend* arg0, GBaseLegendItem* pItem, bool erase) => default;
    internal static int hdx(CGUnGroupLegend* arg0, GBaseLegendItem* pItem, CGLegendLayer* pLayerItem) => default;
    internal static int hea(CGUnGroupLegend* arg0, double dx, double dy) => default;
    internal static int heb(CGUnGroupLegend* arg0, object legAlignLeft) => default;
    internal static int hec(CGUnGroupLegend* arg0, CGGroupItem* groupItem2) => default;
    internal static int hef(CGLegendLayer* native) => default;
    internal static int heg(CGLegendLayer* native) => default;
    internal static int heh(CGLegendLayer* native, double rate) => default;
    internal static bool hej(CGLegendLayer* native, GBaseLegendItem* pItem) => default;
    internal static bool hek(CGLegendLayer* native, int index, GBaseLegendItem* pItem) => default;
    internal static bool hel(CGLegendLayer* native, GBaseLegendItem* pItem) => default;
    internal static int hem(CGLegendLayer* native, int frameClr) => default;
    internal static int hen(CGLegendLayer* native, int bKClr) => default;
    internal static int heo(CGLegendLayer* native, double height, double width) => default;
    internal static bool hep(CGLegendLayer* native) => default;
    internal static void heq(CGLegendLayer* native, GLegLayerInfo* legLayerInfo) { }
    internal static int her(CGLegendLayer* native, GLegLayerInfo* obj) => default;
    internal static void heu(CGLegendLayer* native, GLegPatchCommInfo* legPatchCommInfo) { }
    internal static int hev(CGLegendLayer* native, GLegPatchCommInfo* obj) => default;
    internal static void hfa(CGLegendLayer* native, GLegLayerInfo* legLayerInfo) { }
    internal static int hfb(CGLegendLayer* native, GLegLayerInfo* obj) => default;
    internal static CGLegendTitleItem* hfe(CGLegendLayer* native) => default;
    internal static void hff(CGLegendLayer* native, CGBaseLegendItemEnum* arg1) { }
    internal static void hhc(CGGraphicsData* pMap, MAP_SRSstruct* sref) { }
    internal static int hhd(CGGraphicsData* pThis, MAP_SRSstruct* arg1) => default;
    internal static void hhf(CGGraphicsData* pMap, object value) { }
    internal static RalteTec.GeoMap.LayerState hhg(CGGraphicsData* ptr) => default;
    internal static GDocumentItem* hhj() => default;
    internal static GLayer* hur(CGLayerEnum* arg0) => default;
    internal static GLayer* hus(CGLayerEnum* arg0) => default;
    internal static int hut(CGLayerEnum* arg0) => default;
    internal static int huu(CGLayerEnum* arg0) => default;
    internal static int InitMergeOperParam(CMidAxis2TopReg* arg0) => default;
    internal static int iqt(CGSymbolClasses* native) => default;
    internal static int iqu(CGSymbolClasses* native, int index) => default;
    internal static int iqv(CGSymbolClasses* native, sbyte* numPtr) => default;
    internal static int iqw(CGSymbolClasses* native, sbyte* numPtr) => default;
    internal static sbyte* iqx(CGSymbolClasses* native, int index) => default;
    internal static int iqy(CGSymbolClasses* native, int index, sbyte* numPtr) => default;
    internal static int iqz(CGSymbolClasses* native) => default;
    internal static CGSymbolLibrary* ira(CGSymbolClasses* native) => default;
    internal static int irc(CGSymbols* native, object geomType, int symbolNo, int symbolSubNo) => default;
    internal static int ird(CGSymbols* native, object geomType, int symbolNo, GSymbol* arg3, int symbolSubNo) => default;
    internal static int ire(CGSymbols* native, int index, GSymbol* arg2) => default;
    internal static RalteTec.GeoMap.SymbolType irf(CGSymbols* native, int index) => default;
    internal static int irg(CGSymbols* native) => default;
    internal static CGSymbolLibrary* irh(CGSymbols* native) => default;
    internal static void isc(CGPolyLinSymbolItem* extnative, bool value) { }
    internal static bool isd(CGPolyLinSymbolItem* extnative) => default;
    internal static bool IsDispPatchFrame(CGLegendItem* native) => default;
    internal static int ise(CGFontLibrary* native) => default;
    internal static int isf(CGFontLibrary* native, int index) => default;
    internal static bool IsGeoMapValid(CGeoMapListener* listener) => default;
    internal static sbyte* isi(CGFontLibrary* native, int index) => default;
    internal static int isj(CGFontLibrary* native, sbyte* pFontNameSc) => default;
    internal static int isk(CGFontLibrary* native, int lNo) => default;
    internal static int isl(CGFontLibrary* native, sbyte* pstrSc, GFont* ptrf) => default;
    internal static bool IsLegItemCanChangePatchHW(CGLegendItem* native) => default;
    internal static bool IsListenerAlive(CGeoMapListener* listener) => default;
    internal static int ism(CGFontLibrary* native, int no, GFont* p1) => default;
    internal static int isn(CGFontLibrary* native) => default;
    internal static void iso(CGFontLibrary* native, object value) { }
    internal static int isp(CGFontLibrary* native) => default;
    internal static CGSystemLibrary* isq(CGFontLibrary* native) => default;
    internal static sbyte* isr(CGFontLibrary* native) => default;
    internal static bool IsRegisted(CGeoMapListener* listener) => default;
    internal static sbyte* iss(CGFontLibrary* native) => default;
    internal static bool IsShowPatchBKClr(CGLegendItem* native) => default;
    internal static int ist(CGFontLibrary* native) => default;
    internal static int isu(CGFontLibrary* native) => default;
    internal static int isv(CGFontLibrary* native, sbyte* pFileNameSc) => default;
    internal static bool IsValid(CGPrinter* arg0) => default;
    internal static sbyte* ita(CGVectorFont* extnative) => default;
    internal static int itb(CGColorLibrary* native) => default;
    internal static int ite(CGColorLibrary* native, byte c, byte m, byte y, byte k) => default;
    internal static int itg(CGColorLibrary* native, int index, byte c, byte m, byte y, byte k) => default;
    internal static int ith(CGColorLibrary* native) => default;
    internal static int iti(CGColorLibrary* native, byte r, byte g, byte b) => default;
    internal static int itj(CGColorLibrary* native, byte c, byte m, byte y, byte k) => default;
    internal static bool itl(CGColorLibrary* native, int lNo) => default;
    internal static int itm(CGColorLibrary* native, int lNo, bool bValid) => default;
    internal static int itn(CGColorLibrary* native) => default;
    internal static int ito(CGColorLibrary* native) => default;
    internal static int itr(CGColorLibrary* native, int index) => default;
    internal static int its(CGColorLibrary* native, int lNo) => default;
    internal static int itt(CGColorLibrary* native, int no, CGColor* pCCgcolor) => default;
    internal static int itu(CGColorLibrary* native, int index, CGColor* r) => default;
    internal static int itv(CGColorLibrary* native) => default;
    internal static CGSystemLibrary* itw(CGColorLibrary* native) => default;
    internal static sbyte* itx(CGColorLibrary* native) => default;
    internal static sbyte* ity(CGColorLibrary* native) => default;
    internal static int itz(CGColorLibrary* native) => default;
    internal static int iua(CGColorLibrary* native) => default;
    internal static int iub(CGColorLibrary* native) => default;
    internal static int iuc(CGColorLibrary* native, sbyte* pfilenameSc) => default;
    internal static void ixr(CGChartTheme* ptNative, ChartThemeRepresentInfo* native) { }
    internal static int ixt(CGChartTheme* ptNative) => default;
    internal static int ixu(CGChartTheme* ptNative, int index1, int index2) => default;
    internal static int ixv(CGChartTheme* ptNative, sbyte* pSource) => default;
    internal static int ixw(CGChartTheme* ptNative, int index) => default;
    internal static void ixz(CGChartTheme* ptNative, object arg1) { }
    internal static RalteTec.GeoMap.ChartType iya(CGChartTheme* ptNative) => default;
    internal static PNTSYMBOL_INFOstruct* iyg(CGGraduatedSymbolTheme* ptNative) => default;
    internal static void iyh(CGGraduatedSymbolTheme* ptNative, bool value) { }
    internal static bool iyi(CGGraduatedSymbolTheme* ptNative) => default;
    internal static PNTSYMBOL_INFOstruct* iyk(CGGraduatedSymbolTheme* ptNative) => default;
    internal static void iyl(CGGraduatedSymbolTheme* ptNative, bool value) { }
    internal static bool iym(CGGraduatedSymbolTheme* ptNative) => default;
    internal static PNTSYMBOL_INFOstruct* iyo(CGGraduatedSymbolTheme* ptNative) => default;
    internal static void iyp(CGGraduatedSymbolTheme* ptNative, double value) { }
    internal static double iyq(CGGraduatedSymbolTheme* ptNative) => default;
    internal static void iyr(CGGraduatedSymbolTheme* ptNative, sbyte* pSource) { }
    internal static sbyte* iys(CGGraduatedSymbolTheme* ptNative) => default;
    internal static CGClassItemValue* jbu(CGMultiClassThemeInfo* ptr2, int index) => default;
    internal static bool l_IsNearer(double dis1, double dis2) => default;
    internal static int MapDecorationCalculate(CGMapDecoration* native) => default;
    internal static int MapDecorationGetNum(CGMapDecoration* native) => default;
    internal static int MapDecorationIsValid(CGMapDecoration* native) => default;
    internal static int MapDecorationRemove(CGMapDecoration* native, sbyte* sName) => default;
    internal static void MapDecorationRemoveAll(CGMapDecoration* native) { }
    internal static int MapDecorationSetLocation(CGMapDecoration* native, sbyte* sName, double px, double py, sbyte* sXi, sbyte* sXj, sbyte* sXiRef, sbyte* sXjRef, double pxref, double dx, sbyte* sYi, sbyte* sYj, sbyte* sYiRef, sbyte* sYjRef, double pyref, double dy, sbyte angle) => default;
    internal static void MyFree(void* strName) { }
    internal static byte* new_voidArray(uint number) => default;
    internal static GElpTransParam* NewGElpTransParam(RalteTec.GeoObjects.SpatialRef.ElpTransParam directParam) => default;
    internal static CGGridStyle* NewGridStyle() => default;
    internal static CGMapGrid* NewMapGrid() => default;
    internal static CGRvsTool* NewNative(CGRasterLayer* arg0) => default;
    internal static int NewSymLibToOld(CGSysLibConvert* native, sbyte* newlib, sbyte* pntlib, sbyte* linlib, sbyte* patlib, sbyte* index) => default;
    internal static int OldSymLibToNew(CGSysLibConvert* native, sbyte* newlib, sbyte* pntlib, sbyte* linlib, sbyte* patlib) => default;
    internal static int OnHScroll(CGLayoutViewPort* native, object code, int pos) => default;
    internal static int OnSize(CGLayoutViewPort* native, int cx, int cy) => default;
    internal static int OnVScroll(CGLayoutViewPort* native, object code, int pos) => default;
    internal static int Open(CGSymbolLibrary* native, sbyte* inName) => default;
    internal static int PermanentRemoveSymbols(CGSymbolLibrary* native, object nativetype) => default;
    internal static int PntChangeDomainElement(CGLayout* native, double x, double y, double tolerance, bool bLogCoord, CGTransformation* cGTransformation) => default;
    internal static GElement* PntMultiSelectTopElement(CGLayout* native, double x, double y, double tolerance, bool bLogCoord, CGTransformation* cGTransformation) => default;
    internal static GElement* PntSelect(CGLayout* native, double x, double y, double tolerance, bool bLogCoord, CGTransformation* cGTransformation) => default;
    internal static GElement* PntSelectTopElement(CGLayout* native, double x, double y, double tolerance, bool bLogCoord, CGTransformation* cGTransformation) => default;
    internal static GElement* PntUnSelectTopElement(CGLayout* native, double x, double y, double tolerance, bool bLogCoord, CGTransformation* cGTransformation) => default;
    internal static int rasRangeTheme_AddItem(CGRasRangeTheme* pRasRangeTheme, object pItemptr) => default;
    internal static int rasRangeTheme_Clear(CGRasRangeTheme* pRasRangeTheme) => default;
    internal static int rasRangeTheme_GetBandNo(CGRasRangeTheme* pRasRangeTheme) => default;
    internal static int rasRangeTheme_GetItem(CGRasRangeTheme* pRasRangeTheme, int index) => default;
    internal static int rasRangeTheme_GetThemeInfor(CGRasRangeTheme* pRasRangeTheme) => default;
    internal static int rasRangeTheme_IndexOf(CGRasRangeTheme* pRasRangeTheme, sbyte* pItemname) => default;
    internal static int rasRangeTheme_Remove(CGRasRangeTheme* pRasRangeTheme, int index) => default;
    internal static void rasRangeTheme_SetBandNo(CGRasRangeTheme* pRasRangeTheme, int bandNo) { }
    internal static int rasRangeTheme_SetItem(CGRasRangeTheme* pRasRangeTheme, int index, object pItemptr) => default;
    internal static void rasRGBTheme_SetRGBBands(CGRasRGBTheme* pRasRGBTheme, int rBandNo, int gBandNo, int bBandNo) { }
    internal static void RasterLut_Clone(NativeLutHandle native, NativeLutHandle native2) { }
    internal static int RasterLut_GetLutByIndex(NativeLutHandle native, int index, byte* data_R, byte* data_G, byte* data_B) => default;
    internal static sbyte* RasterLut_GetLutFileName(NativeLutHandle native, int index) => default;
    internal static int RasterLut_GetLutFileNum(NativeLutHandle native) => default;
    internal static int RasterLut_GetLutNum(NativeLutHandle native) => default;
    internal static void RasterLut_SetLutNum(NativeLutHandle native, int lutNum) { }
    internal static void RasterPrintLayout(object arg0, sbyte* ptr, object style) { }
    internal static int rasUniqueTheme_GetBandNo(CGRasUniqueTheme* pRasUniqueTheme) => default;
    internal static int rasUniqueTheme_GetItem(CGRasUniqueTheme* pRasUniqueTheme, int index) => default;
    internal static int rasUniqueTheme_GetThemeInfor(CGRasUniqueTheme* pRasUniqueTheme) => default;
    internal static int rasUniqueTheme_IndexOf(CGRasUniqueTheme* pRasUniqueTheme, sbyte* pItemname) => default;
    internal static void rasUniqueTheme_SetBandNo(CGRasUniqueTheme* pRasUniqueTheme, int bandNo) { }
    internal static int rasUniqueTheme_SetItem(CGRasUniqueTheme* pRasUniqueTheme, int index, object pItemptr) => default;
    internal static int RectSelect(CGLayout* native, double xMin, double yMin, double xMax, double yMax, bool bLogCoord, CGTransformation* cGTransformation) => default;
    internal static void RegistCallBackFunc(CGLayout* native, void* listener, object en_AddElement) { }
    internal static int Remove(CGLayout* native, int index) => default;
    internal static int RemoveAllSymbol(CGSymbolLibrary* native, object nativetype) => default;
    internal static void RemoveEventListener(CGEvents* native, GListener* ptr) { }
    internal static int RemoveMapAt(CGMaps* maps, int index) => default;
    internal static int RemoveSelectSet(CGLayout* native) => default;
    internal static int RemoveSymbol(CGSymbolLibrary* native, object nativetype, int symbolNo, int symbolSubNo) => default;
    internal static int ReOpen(CGSystemLibrarys* native) => default;
    internal static int ResetUserDrawGeoInfo(CGUserDrawGeoInfo* arg0) => default;
    internal static int Restore(CGLayoutViewPort* native, bool bRefresh) => default;
    internal static int ReUseSymbol(CGSymbolLibrary* native, object nativetype, int symbolNo, int symbolSubNo) => default;
    internal static int ReUseSymbols(CGSymbolLibrary* native, object nativetype) => default;
    internal static int Save(CGSymbolLibrary* native) => default;
    internal static int ScreenDisplay_BackUpMemBitmap(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_BitBlt(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_DrawBkground(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_EndNoBlt(CGScreenDisplay* ptNative) => default;
    internal static uint ScreenDisplay_GetBaseBltTime(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_GetCurrentHDC(CGScreenDisplay* ptNative) => default;
    internal static uint ScreenDisplay_GetEntireDispTime(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_GetHWnd(CGScreenDisplay* ptNative) => default;
    internal static uint ScreenDisplay_GetIntervalBltTime(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_GetMemBitmap(CGScreenDisplay* ptNative) => default;
    internal static bool ScreenDisplay_GetMemBmpValid(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_GetMemHDC(CGScreenDisplay* ptNative) => default;
    internal static bool ScreenDisplay_GetShowElemRect(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_GetWndHDC(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_MiddleBlt(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_MiddleBltByTime(CGScreenDisplay* ptNative) => default;
    internal static int ScreenDisplay_RestoreMemBitmap(CGScreenDisplay* ptNative) => default;
    internal static void ScreenDisplay_SetBaseBltTime(CGScreenDisplay* ptNative, uint value) { }
    internal static void ScreenDisplay_SetCurrentHDC(CGScreenDisplay* ptNative, HDC__* arg1) { }
    internal static void ScreenDisplay_SetEntireDispTime(CGScreenDisplay* ptNative, uint value) { }
    internal static void ScreenDisplay_SetHWnd(CGScreenDisplay* ptNative, HWND__* arg1) { }
    internal static void ScreenDisplay_SetIntervalBltTime(CGScreenDisplay* ptNative, uint value) { }
    internal static void ScreenDisplay_SetMemBitmap(CGScreenDisplay* ptNative, HBITMAP__* arg1) { }
    internal static void ScreenDisplay_SetMemBmpValid(CGScreenDisplay* ptNative, bool value) { }
    internal static void ScreenDisplay_SetShowElemRect(CGScreenDisplay* ptNative, bool value) { }
    internal static int ScreenDisplay_SetWorkingState(CGScreenDisplay* ptNative, object state) => default;
    internal static int ScreenDisplay_TransparentBitBlt(CGScreenDisplay* ptNative, HBITMAP__* arg1) => default;
    internal static int ScreenDisplay_TransparentStretchBlt(CGScreenDisplay* ptNative, int xOriginDest, int yOriginDest, int widthDest, int heightDest, HBITMAP__* arg5, int xOriginSrc, int yOriginSrc, int widthSrc, int heightSrc) => default;
    internal static int ScreenDisplay_UpdateWindow(CGScreenDisplay* ptNative, bool isClearMemBmp) => default;
    internal static CGElementSelectSet* SelectSet(CGLayout* native) => default;
    internal static int set_chart_info(NativeChartHandle native, GSimpleChartInfo* nativeSrc) => default;
    internal static int set_chart_type(NativeChartHandle native, object chartType) => default;
    internal static void SetBottomMargin(CGPrinter* arg0, double value) { }
    internal static void SetCopyCount(CGPrinter* arg0, short value) { }
    internal static void SetCurPaper(CGPrinter* arg0, int value) { }
    internal static void SetCurPaperSource(CGPrinter* arg0, int value) { }
    internal static int SetDefaultSymbol(CGSymbolLibrary* native, object nativetype, int symbolNo, int symbolSubNo) => default;
    internal static void SetFromPage(CGPrinter* arg0, short value) { }
    internal static void SetGridScale(CGMapGrid* native, int value) { }
    internal static int SetIsDispPatchFrame(CGLegendItem* native, bool value) => default;
    internal static void SetIsShowPatchBKClr(CGLegendItem* native, bool value) { }
    internal static void SetLayoutSize(CGLayout* native, double wid, double hei) { }
    internal static void SetLeftMargin(CGPrinter* arg0, double value) { }
    internal static void SetLegendLayers(CGGroupItem* native, CGLegendLayerEnum* arg1) { }
    internal static void SetMaxZoomPercent(CGLayoutViewPort* native, int value) { }
    internal static void SetMinZoomPercent(CGLayoutViewPort* native, int value) { }
    internal static void SetName(CGPrinter* arg0, sbyte* s_strname) { }
    internal static void SetNorthArrowElementAngle(CGNorthArrowElement* ptNative, double value) { }
    internal static int SetOpposite(CGRvsTool* native, int arg1) => default;
    internal static void SetOrientation(CGPrinter* arg0, object value) { }
    internal static void SetPartialPrint(CGPrinter* arg0, bool value) { }
    internal static int SetPrintProperty(CGPrinter* arg0) => default;
    internal static int SetReduceRadius(CGRvsTool* native, double dRadius) => default;
    internal static void SetRightMargin(CGPrinter* arg0, double value) { }
    internal static void SetScaleBarAdjustMode(CGScaleBarElement* ptNative, sbyte value) { }
    internal static void SetScaleBarScale(CGScaleBarElement* ptNative, int value) { }
    internal static int SetSetp(CGRvsTool* native, double dstep) => default;
    internal static void SetStringArrayNull(CGStrArray* ptNative) { }
    internal static void SetToPage(CGPrinter* arg0, short value) { }
    internal static void SetTopMargin(CGPrinter* arg0, double value) { }
    internal static void SetUserDrawColor(CGUserDrawGeoInfo* arg0, int value) { }
    internal static void SetUserDrawLinInfo(CGUserDrawGeoInfo* arg0, LINSTYLE_INFOstruct* pInfo) { }
    internal static void SetUserDrawPenWidth(CGUserDrawGeoInfo* arg0, double value) { }
    internal static void SetUserDrawPntInfo(CGUserDrawGeoInfo* arg0, PNTSYMBOL_INFOstruct* pInfo) { }
    internal static void SetUserDrawRegInfo(CGUserDrawGeoInfo* arg0, PATTERN_INFOstruct* pInfo) { }
    internal static sbyte ShapeTriangleGetType(CGDecorationShapeTriangle* nativeex) => default;
    internal static int ShapeTriangleSetType(CGDecorationShapeTriangle* nativeex, sbyte type) => default;
    internal static int SimpleLegendAddItem(CGDecorationSimpleLegend* nativeex, sbyte* pLabel, int color, bool border) => default;
    internal static int SimpleLegendClearItems(CGDecorationSimpleLegend* nativeex) => default;
    internal static double SimpleLegendGetBlockHeight(CGDecorationSimpleLegend* nativeex, int num) => default;
    internal static double SimpleLegendGetBlockWidth(CGDecorationSimpleLegend* nativeex, int num) => default;
    internal static int SimpleLegendGetNum(CGDecorationSimpleLegend* nativeex) => default;
    internal static sbyte* SimpleLegendGetTitle(CGDecorationSimpleLegend* nativeex) => default;
    internal static int SimpleLegendSetBlockHeight(CGDecorationSimpleLegend* nativeex, int num, double height) => default;
    internal static int SimpleLegendSetBlockWidth(CGDecorationSimpleLegend* nativeex, int num, double width) => default;
    internal static int SimpleLegendSetLimitColumns(CGDecorationSimpleLegend* nativeex, int columns) => default;
    internal static int SimpleLegendSetLimitHeight(CGDecorationSimpleLegend* nativeex, double height) => default;
    internal static int SimpleLegendSetLimitWidth(CGDecorationSimpleLegend* nativeex, double width) => default;
    internal static void SimpleLegendSetTitle(CGDecorationSimpleLegend* nativeex, sbyte* sTitle) { }
    internal static int SplitAndMergeReg(CMidAxis2TopReg* arg0) => default;
    internal static int SymLibToXMLFile(sbyte* inFileName, CGSymbolLibrary* native) => default;
    internal static void SysFreeString(sbyte* value1) { }
    internal static int TableElementAddColumns(CGTableElement* ptNative, int count) => default;
    internal static int TableElementAddRows(CGTableElement* ptNative, int count) => default;
    internal static int TableElementCreate(CGTableElement* ptNative, int row, int column) => default;
    internal static int TableElementDelAllCells(CGTableElement* ptNative) => default;
    internal static int TableElementDelColumns(CGTableElement* ptNative, int index, int count) => default;
    internal static int TableElementDelRows(CGTableElement* ptNative, int index, int count) => default;
    internal static int TableElementGetColumnCount(CGTableElement* ptNative) => default;
    internal static double TableElementGetColumnWidth(CGTableElement* ptNative, int index) => default;
    internal static int TableElementGetRowCount(CGTableElement* ptNative) => default;
    internal static double TableElementGetRowHeight(CGTableElement* ptNative, int index) => default;
    internal static int TableElementImportFromExcelFile(CGTableElement* ptNative, sbyte* pXLSFile, sbyte* sheet) => default;
    internal static int TableElementInsertColumns(CGTableElement* ptNative, int index, int count) => default;
    internal static int TableElementInsertRows(CGTableElement* ptNative, int index, int count) => default;
    internal static int TableElementSaveAsExcelFile(CGTableElement* ptNative, sbyte* pXLSFile) => default;
    internal static int TableElementSetCellTextInfo(CGTableElement* ptNative, int lRowIndex, int lColumnIndex, sbyte* pFontName, double dSize, uint color, bool bBold, bool bItalic) => default;
    internal static int TableElementSetColumnWidth(CGTableElement* ptNative, int index, double wid) => default;
    internal static int TableElementSetRowHeight(CGTableElement* ptNative, int index, double hei) => default;
    internal static bool ThemeCanTheme(void* pData, object rgbThemeT) => default;
    internal static double Transformation_GetDispScale(CGTransformation* arg0) => default;
    internal static bool Transformation_GetIsProjTrans(CGTransformation* arg0) => default;
    internal static double Transformation_GetRotateAngle(CGTransformation* arg0) => default;
    internal static MAP_SRSstruct* Transformation_GetSourceSRef(CGTransformation* arg0) => default;
    internal static MAP_SRSstruct* Transformation_GetTargetSRef(CGTransformation* arg0) => default;
    internal static void Transformation_SetClientRect(CGTransformation* arg0, D_RECT* arg1) { }
    internal static void Transformation_SetDeviceOrigin(CGTransformation* arg0, double x, double y) { }
    internal static void Transformation_SetDeviceRect(CGTransformation* arg0, D_RECT* arg1) { }
    internal static void Transformation_SetDispParam(CGTransformation* arg0, double x, double y, double xScale, double yScale) { }
    internal static void Transformation_SetDispRect(CGTransformation* arg0, D_RECT* arg1) { }
    internal static void Transformation_SetIsProjTrans(CGTransformation* arg0, bool value) { }
    internal static void Transformation_SetMapRange(CGTransformation* arg0, D_RECT* arg1) { }
    internal static void Transformation_SetRotateAngle(CGTransformation* arg0, double value) { }
    internal static void Transformation_SetRotateCenter(CGTransformation* arg0, double x, double y) { }
    internal static void Transformation_SetSourceSRef(CGTransformation* arg0, MAP_SRSstruct* arg1) { }
    internal static int Transformation_SetSRSIndex(CGTransformation* arg0, GElpTransParam* direct, GElpTransParam* reverse) => default;
    internal static void Transformation_SetTargetSRef(CGTransformation* arg0, MAP_SRSstruct* sref) { }
    internal static void UnmanagedStringClear(void* pUnmanTitle) { }
    internal static void UnManagedStringFreeA(sbyte* pParamName) { }
    internal static void UnRegistCallBackFunc(CGLayout* native, CGeoMapListener* listener, object en_AddElement) { }
    internal static int UpdateAllFrameTransformation(CGLayoutViewPort* native) => default;
    internal static int UpdateTransformation(CGLayoutViewPort* native) => default;
    internal static int XMLFileToSymbol(sbyte* inFileName, CGSymbolLibrary* native) => default;
    internal static int ZoomToBookMark(CGLayoutViewPort* native, sbyte* s_markName) => default;
    internal static int ZoomToHeight(CGLayoutViewPort* native) => default;
    internal static int ZoomToPercent(CGLayoutViewPort* native, int percent) => default;
    internal static int ZoomToSelectSet(CGLayoutViewPort* native) => default;
    internal static int ZoomToWhole(CGLayoutViewPort* native) => default;
    internal static int ZoomToWidth(CGLayoutViewPort* native) => default;
}
