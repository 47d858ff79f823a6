// Stand-in for the native GIS kernel: native structs and functions that the code calls and no file defines,
// declared from their call sites. An object the code creates is zeroed memory of its size; a native that only keeps what it is
// given keeps it there; what the kernel would compute gives the neutral result and changes nothing.
using System.Runtime.InteropServices;

/// <summary>
/// Declares the native structs and Module1 functions that the wrappers call. Most structs are empty
/// or carry only the fields the wrappers read, and most functions return zero or null or do
/// nothing. Every string a setter here keeps goes through KeepString, which frees the copy it
/// replaces, so Color_Copy re-keeps the name instead of sharing the source's pointer, and
/// DeleteColor frees the name before the colour. Listeners count as working while Dead is zero,
/// which cyf, IsListenerAlive and GListener_isProValid all test, and DocumentCreate gives each
/// document a maps list that DocumentDelete releases with it.
/// </summary>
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
internal struct CEdidtHistoryListener { }
internal struct CG6XFileLayer { }
internal struct CGAnnSymbolItem { }
internal struct CGArcSymbolItem { }
internal struct CGBaseGenOper { }
internal struct CGBaseLegendItemEnum { }
public struct CGBookMark { }
internal struct CGBookMarks { }
internal struct CGChangeElementOrderArgs { }
internal partial struct CGChartElement { }
internal struct CGChartRender { }
internal struct CGChartStyle { }
internal struct CGChartTheme { }
/// <summary>A chart theme item: the theme item head, then a 256-byte expression.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 536)]
internal struct CGChartThemeInfo
{
    [System.Runtime.InteropServices.FieldOffset(280)] public sbyte Expression;
}
internal struct CGChartThemeRepresentInfo { }
internal struct CGCircleSymbolItem { }
/// <summary>A class item of a multi-class theme: its kind, then 256-character wide start and end values.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 1028)]
internal struct CGClassItemValue
{
    [System.Runtime.InteropServices.FieldOffset(0)] public int Type;
    [System.Runtime.InteropServices.FieldOffset(4)] public char StartValue;
    [System.Runtime.InteropServices.FieldOffset(516)] public char EndValue;
}
/// <summary>
/// A colour: it keeps its RGB and CMYK values, base CMYK values, number, name and up to 16 special
/// colour values, each as set (turning one colour model into another is the kernel's).
/// </summary>
internal unsafe struct CGColor
{
    public byte R, G, B;
    public byte C, M, Y, K;
    public byte BaseC, BaseM, BaseY, BaseK;
    public int ColorNo;
    public sbyte* Name;
    public int SpecialCount;
    public fixed byte Special[16];
}
internal struct CGColorLibrary { }
internal struct CGColorStripStyle { }
public partial struct CGCommonEventArgs { }
internal struct CGCommonMapDecoration { }
internal struct CGContourInerInsert { }
internal struct CGCustomRenderManager { }
internal struct CGDataCanvas { }
internal struct CGDataCheck { }
/// <summary>The editing of the selected map data: every operation is the kernel's.</summary>
internal unsafe struct CGDataEditOper
{
    public int Abstract(double eps, MAP_SRSstruct* srs) => 0;
    public int Align(D_DOT* dot, global::EditAlignMode mode, MAP_SRSstruct* srs) => 0;
    public int Align(GLayer* layer, long id, global::EditAlignMode mode) => 0;
    public int AnnItemToAtt(int index) => 0;
    public int AttributeUpdate(CRecord* record) => 0;
    public int AttributeUpdate(GLayer* layer, long id, CRecord* record) => 0;
    public NativeSelectSet* CheckSelect() => null;
    public int Combinate(long refID, int bNew) => 0;
    public int Decompose() => 0;
    public int Delete() => 0;
    public CRecord* GetAttribute(GLayer* layer, long id) => null;
    public int GetCount() => 0;
    public int GetGeomType(GLayer* layer, long id) => 0;
    public LINSTYLE_INFOstruct* GetLinInfo(GLayer* layer, long id) => null;
    public PNTSYMBOL_INFOstruct* GetPntInfo(GLayer* layer, long id) => null;
    public int GetRect(D_RECT* rect, bool bProjTrans, MAP_SRSstruct* srs) => 0;
    public PATTERN_INFOstruct* GetRegInfo(GLayer* layer, long id) => null;
    public int IsAllItemInOneLayer(GLayer* layer) => 0;
    public int MirrorSetlin(D_DOT dot1, D_DOT dot2, bool isMapCoord, CGTransformation* trans) => 0;
    public int Move(double x, double y, bool bMapCoord, CGTransformation* trans) => 0;
    public int PushToSketchList(CGGisSketchList* sketchList) => 0;
    public int Rotate(double x, double y, double angle, bool bMapCoord, CGTransformation* trans) => 0;
    public int SaveToCls(CSFeatureCls* sfcls, CAnnotationCls* annCls, int transInfo, int transAtt) => 0;
    public int Smooth(double radius, global::SmoothMode mode, MAP_SRSstruct* srs) => 0;
    public int UpdateAnnString(GLayer* layer, long id, CAnnDat* ann) => 0;
    public int UpdateGeomPos(GLayer* layer, long id, D_DOT* dots, int* lineDotNums, int* partLineNums, int partNum) => 0;
    public int UpdateInfo(PNTSYMBOL_INFOstruct* pntInfo, LINSTYLE_INFOstruct* linInfo, PATTERN_INFOstruct* regInfo, CAnnDat* ann) => 0;
    public int UpdateInfo(GLayer* layer, long id, CAnnDat* ann) => 0;
    public int UpdateInfo(GLayer* layer, long id, PATTERN_INFOstruct* info) => 0;
    public int UpdateInfo(GLayer* layer, long id, LINSTYLE_INFOstruct* info) => 0;
    public int UpdateInfo(GLayer* layer, long id, PNTSYMBOL_INFOstruct* info) => 0;
    public int Zoom(double x, double y, double scaleX, double scaleY, bool bMapCoord, CGTransformation* trans) => 0;
}
/// <summary>A data view event's arguments: whether to go on and a return value are kept as set; the range is the view's.</summary>
public unsafe struct CGDataViewArgs
{
    public int Continue;
    public int Rtn;
    public bool GetContinue() => Continue != 0;
    public void SetContinue(bool value) => Continue = value ? 1 : 0;
    public int GetRtn() => Rtn;
    public void SetRtn(int value) => Rtn = value;
    internal void GetRange(D_RECT* rect) { }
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
/// <summary>A display: keeps whether point symbols keep their pen width and their size at every scale.</summary>
internal struct CGDisplay
{
    public int m_fixedPntPenWidth;
    public int m_fixedPntSize;
}
internal struct CGDistributedClip { }
internal struct CGDistributedFile { }
/// <summary>A document: the list of its maps; its event source is at 12.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal unsafe struct CGDocument
{
    public CGMaps* Maps;
}
internal struct CGDotDensityTheme { }
internal struct CGDrawTileImageEventArgs { }
internal struct CGEditHistory { }
internal struct CGEditXORDraw { }
internal struct CGElementArgs { }
/// <summary>An enumerator over layout elements; the elements are the kernel's.</summary>
internal unsafe struct CGElementEnum
{
    /// <summary>The kernel's deleting destructor: frees the enumerator.</summary>
    public void DeletingDestructor(uint flags)
    {
        fixed (CGElementEnum* self = &this) Module1.delete(self);
    }
    public int MoveToFirst() => 0;
    public int MoveToLast() => 0;
    public GElement* Next() => null;
    public GElement* Prev() => null;
}
/// <summary>A layout's selected elements; selecting, aligning and arranging them is the kernel's.</summary>
internal unsafe struct CGElementSelectSet
{
    public int Align(global::ElementAlignType type) => 0;
    public int AppendAll() => 0;
    public int ClearAll() => 0;
    public int Count() => 0;
    public int Distribute(global::ElementDistributeType type) => 0;
    public bool ElementSelectable(GElement* element) => false;
    public GElement* GetDomainElement() => null;
    public GElement* GetElement(int index) => null;
    public int GetElementEnum(CGElementEnum* elementEnum) => 0;
    public int MakeSame(global::ElementMakeSameType type) => 0;
}
/// <summary>
/// A listener that the wrappers create for the kernel's events. It keeps its stop-message flag and the
/// handler it is given; it works until the kernel marks it dead, which the stand-in never does.
/// </summary>
public unsafe struct CGeoMapListener
{
    public int StopMsg;
    public int Dead;
    public void* Handler;
    internal global::EventType HandlerType;
    public bool IsWorking() => Dead == 0;
    internal void SetEventHandler(void* handler, global::EventType type)
    {
        Handler = handler;
        HandlerType = type;
    }
}
internal partial struct CGEvents { }
internal struct CGFontLibrary
{
    public FontLibraryType LibType;
}
internal struct CGFourColorTheme { }
internal struct CGFrameViewPort { }
internal struct CGGIFSymbol { public GSymbol Base; }
internal struct CGGisCommonEventArgs { }
/// <summary>A layer's sketch list.</summary>
internal unsafe struct CGGisSketchList
{
    /// <summary>The kernel's deleting destructor: frees the list.</summary>
    public static void Internal_Delete(CGGisSketchList* list, uint flags) => Module1.delete(list);
}
internal struct CGGraduatedSymbolTheme { }
internal struct CGGraphicsData { }
internal struct CGGridStyle { }
/// <summary>A group of layout elements; its members are the kernel's.</summary>
internal unsafe struct CGGroupElement
{
    public int Count() => 0;
    public GElement* GetItem(int index) => null;
    public int Remove(int index) => 0;
    public int RemoveAll() => 0;
}
internal struct CGGroupItem { }
internal struct CGGroupItemEnum { }
internal struct CGGroupLayerEventArgs { }
internal struct CGHistoryEventArgs { }
internal struct CGJoinEdge { }
internal struct CGLabelStyle { }
internal struct CGLace { }
internal unsafe struct CGLaceInfo
{
    public bool bCornerSub;
    public sbyte byAdjustMode;
    public sbyte byDrawOrder;
    public double fGapBottom;
    public double fGapClose;
    public double fGapLeft;
    public double fGapRight;
    public double fGapTop;
    public int stBottomSub;
    public int stCloseSub;
    public void* stCornerSub;
    public int stLeftSub;
    public int stLine;
    public int stRightSub;
    public int stTopSub;
}
internal struct CGLaceStyle { }
internal partial struct CGLayerEnum { }
public struct CGLayout { }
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
/// <summary>A line element of a layout; its geometry and line style are the kernel's.</summary>
internal unsafe struct CGLineElement
{
    public int GetGeometry(CAnyLine* line) => 0;
    public void GetLinInfo(LINSTYLE_INFOstruct* info) { }
}
internal struct CGLinePlaceInfo
{
    public double Interval;
    public double Offset;
    public int RepeatType;
    public int RestrictType;
    public int SpreadType;
    public int Type;
}
public struct CGLineSymbol3D { }
internal partial struct CGMap { }
internal struct CGMapDecoration { }
internal struct CGMapDispose { }
/// <summary>A map frame element of a layout: it keeps its flags; its map, name and grid are the kernel's.</summary>
internal unsafe struct CGMapElement
{
    public int AutoSuitToData;
    public int GridVisible;
    public CGMap* GetMap() => null;
    public sbyte* GetMapName() => null;
    public bool IsAutoSuitToData() => AutoSuitToData != 0;
    public void SetIsAutoSuitToData(bool value) => AutoSuitToData = value ? 1 : 0;
    public bool IsGridVisible() => GridVisible != 0;
    public void SetIsGridVisible(bool value) => GridVisible = value ? 1 : 0;
    public void GetGridStyle(CGGridStyle* style) { }
}
internal struct CGMapEventArgs { }
internal struct CGMapGrid { }
/// <summary>A document's list of maps; its event source is at 12. Filling it from a document file is the kernel's.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
internal struct CGMaps { }
internal struct CGMapsArgs { }
/// <summary>A marker element of a layout; its point style is the kernel's.</summary>
internal unsafe struct CGMarkerElement
{
    public void GetPntInfo(PNTSYMBOL_INFOstruct* info) { }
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
/// <summary>A picture element of a layout: it keeps its file path and flags.</summary>
internal unsafe struct CGPictureElement
{
    public sbyte* FilePath;
    public int SavePic;
    public int FixedAspectRatio;
    public sbyte* GetFilePath() => FilePath;
    public void SetFilePath(sbyte* path) => Module1.KeepString(ref FilePath, path);
    public bool IsSavePic() => SavePic != 0;
    public void SetIsSavePic(bool value) => SavePic = value ? 1 : 0;
    public void SetIsFixedAspectRatio(bool value) => FixedAspectRatio = value ? 1 : 0;
}
internal unsafe struct CGPointPlaceInfo
{
    public sbyte AvoidPointSymbol;
    public fixed int EightLocationPriority[8];
    public sbyte FollowPointSymbolBorder;
    public double* LocationPriority;
    public int LocationPriorityCount;
    public double Offset;
    public int Type;
}
public struct CGPointSymbol3D { }
/// <summary>A polygon element of a layout; its fill style is the kernel's.</summary>
internal unsafe struct CGPolygonElement
{
    public void GetRegInfo(PATTERN_INFOstruct* info) { }
}
internal struct CGPolygonSymbolItem { }
internal struct CGPolyLinSymbolItem { }
internal struct CGPrefetchTileImageEventArgs { }
internal struct CGPrinter { }
internal struct CGRandomTheme { }
internal struct CGRangeTheme { }
/// <summary>A range theme item: the theme item head, then 256-byte start and end values.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 792)]
internal struct CGRangeThemeInfo
{
    [System.Runtime.InteropServices.FieldOffset(280)] public sbyte StartValue;
    [System.Runtime.InteropServices.FieldOffset(536)] public sbyte EndValue;
}
internal struct CGRasRangeTheme { }
internal struct CGRasRGBTheme { }
internal struct CGRasterLayer { }
internal struct CGRasterLut { }
internal struct CGRasterSymbol { public GSymbol Base; }
public struct CGRasterTheme { }
internal struct CGRasUniqueTheme { }
internal struct CGRegionPlaceInfo
{
    public int DuplicateType;
    public sbyte LimitLabelSmallRegion;
    public double SmallRegionMaxArea;
    public sbyte TryLabelOutside;
    public int Type;
}
public struct CGResource3D { }
public struct CGResource3DClasses { }
public struct CGResource3DLibrary { }
public struct CGResource3Ds { }
internal struct CGRvsTool { }
internal struct CGScaleBarElement { }
internal struct CGScaleBarStyle { }
internal struct CGScenes { }
/// <summary>The display of a window: a CGDisplay first.</summary>
internal unsafe struct CGScreenDisplay
{
    public CGDisplay Base;
    public void* MemBitmap;
}
internal struct CGSelectSet { }
internal struct CGSFeatureLayer { }
internal struct CGSimpleTheme { }
internal struct CGSnapEventArgs { }
internal struct CGSnaptor { }
internal struct CGSRSGroup { public CGSRSItem Base; }
/// <summary>A resource item keeps its name (a malloc copy) as the kernel's item does.</summary>
public unsafe struct CGSRSItem { public sbyte* Name; }
public struct CGSRSManager { }
internal struct CGStrArray { }
public struct CGStyleLibrary { }
public struct CGStyles { }
public struct CGSurfaceSymbol3D { }
public struct CGSurSymbolItem { }
internal struct CGSwitchTmpl { }
public struct CGSymbol3D { }
public struct CGSymbol3DLibrary { }
internal struct CGSymbolClasses { }
internal struct CGSymbolLibrary { }
internal struct CGSymbols { }
internal struct CGSysLibConvert { }
internal struct CGSystemLibrary { }
internal struct CGSystemLibrarys { }
internal struct CGTableElement { }
/// <summary>A text element of a layout: it keeps its text, spacing and alignment; its text style is the kernel's.</summary>
internal unsafe struct CGTextElement
{
    public sbyte* Text;
    public float Space;
    public sbyte Align;
    public sbyte* GetText() => Text;
    public void SetText(sbyte* text) => Module1.KeepString(ref Text, text);
    public float GetSpace() => Space;
    public void SetSpace(float value) => Space = value;
    public sbyte GetAlign() => Align;
    public void SetAlign(sbyte value) => Align = value;
    public int GetTextInfo(ANN_STR_INFO* info) => 0;
}
internal struct CGThemeCalculator { }
/// <summary>A theme item: a 256-byte caption, then visibility and the scale range (the code reads each by address).</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 280)]
public struct CGThemeInfo
{
    [System.Runtime.InteropServices.FieldOffset(0)] public sbyte Caption;
    [System.Runtime.InteropServices.FieldOffset(256)] public sbyte IsVisible;
    [System.Runtime.InteropServices.FieldOffset(264)] public double MinScale;
    [System.Runtime.InteropServices.FieldOffset(272)] public double MaxScale;
}
internal struct CGThemes { }
internal struct CGTileCache { }
internal struct CGTrueTypeFont { }
internal struct CGTrueTypeSymbol { public GSymbol Base; public ushort Code; }
internal struct CGTTFSymbolItem { }
internal struct CGUnGroupLegend { }
internal struct CGUniqueTheme { }
/// <summary>A unique theme item: the theme item head, then a 256-byte value.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 536)]
internal struct CGUniqueThemeInfo
{
    [System.Runtime.InteropServices.FieldOffset(280)] public sbyte Value;
}
internal struct CGUserDrawGeoInfo { }
internal struct CGVectorAtomOperData { }
internal struct CGVectorFont { }
internal struct CGVectorSymbol { public GSymbol Base; }
public struct CGViewPort { }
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
    public sbyte* c_Info;
    public D_DOT gdNearDot;
    public int iLeftId;
    public int iRightId;
    public void* LeftLin;
    public void* RightLin;
}
internal struct CMakeTileListener { }
internal struct CMidAxis2TopReg { }
/// <summary>A crossing record: cross point at 0, two ints at 16 and 20, two points at 24 and 40, two ints at 56 and 60.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
internal struct CrossStruct { }
internal struct CTileHDF { }
internal struct CurveSimpleParam { }
public struct GAtomOperData { }
public struct GBaseLegendItem { }
/// <summary>Display settings of a tile cache: flags and numbers, a 64-byte name at 16.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 80)]
internal struct GCachDisplayInfo { }
public struct GCanvas { }
internal struct GColorTransformation { }
public struct GDecoration { }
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
public struct GDocumentItem { }
/// <summary>The default edit parameters: doubles from 0, short at 0x34, ints at 0x40 to 0x48, a 64-byte text at 0x4c.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 144)]
internal struct GEditDefParam { }
/// <summary>A layout element; the listeners it tells of its events are the kernel's.</summary>
public unsafe struct GElement
{
    internal void AddListener(CGeoMapListener* listener, global::EventType type) { }
    internal void DelListener(CGeoMapListener* listener, global::EventType type) { }
}
public struct GEventArgs { }
public struct GFont { }
internal struct GFourClrInfo { }
internal partial struct GLayer { }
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
    public fixed sbyte GapReserved[64];
    public double GapSecond;
    public double GapTitleLayertitle;
    public double GapToFrame;
    public double PatchHeight;
    public double PatchWidth;
    public fixed sbyte Reserved[64];
}
internal struct GLegItemIndex
{
    public int ID;
    public int LayerID;
    public int Type;
}
[StructLayout(LayoutKind.Sequential, Size = 680)]
internal struct GLegItemInfo { }
internal unsafe struct GLegItemPatchInfo
{
    public int Inf;
    public fixed sbyte Reserved[64];
}
[StructLayout(LayoutKind.Sequential, Size = 840)]
internal struct GLegLayerInfo { }
internal unsafe struct GLegPatchCommInfo
{
    public int BackClr;
    public bool ChangePatchHW;
    public int FrameClr;
    public double PatchHeight;
    public double PatchWidth;
    public fixed sbyte Reserved[64];
    public bool ShowBackClr;
    public bool ShowPatchFrame;
}
[StructLayout(LayoutKind.Sequential, Size = 220)]
internal struct GLegTitleInfo { }
internal struct GLevelInfo
{
    public int Level;
    public double Scale;
}
internal struct GListener { }
public struct GMapServer { }
/// <summary>A legend matrix cell: it keeps its format, frame and interior settings as set.</summary>
internal struct GMatrixCell
{
    public int FormatType;
    public int DispFrame;
    public int FrameClr;
    public double FrameWidth;
    public int DispInterior;
    public int InteriorClr;
}
internal struct GPictureInfo
{
    public int BackClr;
    public int ChgPal;
    public short GifTranFlag;
    public int GroupSize;
    public int JpgRate;
    public int PicHigh;
    public int PicType;
    public int PicWide;
    public int QualityMode;
    public int Resolution;
}
/// <summary>A grid image's settings: a short kind at 0, numbers from 4 to 52, 32 bytes of text at 56.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 88)]
internal struct Grid_Img_Info { }
internal struct GSimpleChartData { }
internal struct GSimpleChartInfo { }
internal unsafe struct GSnapDefParam
{
    public int CaptureRadius;
    public bool EnableSnaptor;
    public int FONTCOLOR;
    public fixed sbyte FONTNAME[64];
    public int FONTSIZE;
    public bool IsShowSnapInfo;
    public fixed sbyte RES[64];
    public int SnaptorType;
}
internal struct GStatChartInfo { }
public struct GStyle { }
/// <summary>Every native symbol starts with its geometry type (a SymbolGeomType), given when it is made.</summary>
public struct GSymbol { public int GeomType; }
public struct GSymbolItem { }
internal struct GTheme { }
public struct GTileCache { }
/// <summary>A tile cache head: levels from 72, 21 of 64 bytes; title, author and remark texts of 128 bytes from 1448.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1832)]
internal struct GTileHeadInfo { }
/// <summary>One level of a tile cache head.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 64)]
internal struct GTileLevelInfo { }
/// <summary>
/// A vector label. It keeps what it is given: its kind (set when it is made), visibility, name,
/// priority, geometry kind, offsets, flags, the placement settings and the leader line style.
/// </summary>
internal unsafe struct GVectorLabel
{
    public int Type;
    public int Visible;
    public sbyte* Name;
    public int Priority;
    public int GeomType;
    public int XOffset;
    public int YOffset;
    public int ClientOutSide;
    public int LeaderLine;
    public CGPointPlaceInfo PntPlace;
    public CGLinePlaceInfo LinPlace;
    public CGRegionPlaceInfo RegPlace;
    public LINSTYLE_INFOstruct LeaderLinInfo;
}
internal struct GVectorLayer { }
public struct GVectorTheme { }
/// <summary>The default view parameters: flags from 0, an int at 4 and 8, a double at 0x10, a 64-byte text at 0x18.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 88)]
internal struct GViewDefParam { }
internal struct HBITMAP__ { }
internal struct HDC__ { }
internal struct HWND__ { }
internal struct LAYERSTYLE_INFO { }
internal struct MapFrmNoInfo { }
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct Memory_Info { }
internal struct MidAxisParam { }
/// <summary>A selection of map data: layer and ID pairs, filled by the kernel.</summary>
internal unsafe struct NativeSelectSet
{
    public int GetCount() => 0;
    public SelectSetItem* GetAt(int index) => null;
}
/// <summary>One selected item: its layer and its ID.</summary>
internal struct SelectSetItem
{
    public long ID;
    public System.IntPtr LayPtr;
}
internal struct ObjectIdsNative { }
internal struct S_DOT
{
    public short X;
    public short Y;
}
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
    public sbyte AlignGrid;
    public sbyte AlignMargin;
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
    public sbyte AlignMargin;
    public sbyte SpaceWith;
    public float SpaceX;
    public float SpaceY;
}
internal struct SGDataLabelInfo
{
    public sbyte DispName;
    public sbyte LeadLine;
    public sbyte Separate;
    public sbyte Type;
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
internal unsafe struct SGGridInfo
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
    public fixed sbyte SubCoord[3];
    public fixed short SubDigitX[3];
    public fixed short SubDigitY[3];
    public fixed sbyte SubGraduate[3];
    public fixed int SubGraduateClr[3];
    public fixed float SubGraduateLen[3];
    public fixed float SubGraduateWid[3];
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
    public sbyte GradLineStyle;
    public float GradSubLen;
    public sbyte GridLineStyle;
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
/// <summary>A corner note of a lace: its position and point style; LaceInfo steps over the corners 72 bytes at a time.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 72)]
internal struct SGLaceCornerSubInfo
{
    public double X;
    public double Y;
    public PNTSYMBOL_INFOstruct pntinfo;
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
    public sbyte Type;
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
    public sbyte Style;
    public double X;
    public double Y;
}
internal struct SimpleParam { }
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
    public int fType;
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
    public sbyte DescTye;
    public short NameFldNo;
    public sbyte NameTye;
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
    public tagBITMAPINFOHEADER bmiHeader;
}
/// <summary>A map set log message: text pointer (32 bits) at 0, polygon number at 4, current number at 8.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
internal struct tagMSG_LOG { }
/// <summary>The kernel's event numbers; they run as the public RalteTec.GeoMap.EventType's (FireEvent casts one to the
/// other). The document items' events count from emEvtDocumentItem; those the public enum lacks have the stand-in's own numbers.</summary>
internal enum EventType
{
    en_AddElement = 36,
    en_PreRemoveElement = 37,
    emEvtDocumentItem = 37,
    en_PostRemoveElement = 38,
    en_ChangeElementOrder = 39,
    enumMapPropertyChanged = 40,
    LayerPropertyChanged = 40,
    enumMapInsertLayer = 41,
    GroupLayerInsertLayer = 41,
    enumMapRemoveLayer = 42,
    GroupLayerRemoveLayer = 42,
    enumMapMoveLayer = 43,
    GroupLayerMoveLayer = 43,
    SelectSetChanged = 51,
    EVENT_SELECT_SET_CHANGED = 51,
    BeforeRedoUndo = 52,
    AfterRedoUndo = 53,
    EventClassLayerNFeature = 54,
    EventElementBeDeath = 55,
    InsertMap = 56,
    RemoveMap = 57,
    enumMapEvents = 58,
    sketchnode_free = 59,
}
/// <summary>Kind of a font library; its values are those of RalteTec.GeoMap.FontLibType, cast to each other.</summary>
internal enum FontLibraryType
{
    VectorFont = 1,
    TrueTypeFont = 2,
}
/// <summary>The kernel's standard map scales, as RalteTec.GeoMap.ScaleType passes them (narrowed to short).</summary>
internal enum StdScaleType : short { }
/// <summary>The kernel's symbol kinds; cast value for value to RalteTec.GeoMap.SymbolType.</summary>
internal enum SymbolType
{
    PntVector = 257,
    PntRaster = 258,
    PntTrueType = 260,
    PntGIF = 264,
    LinVector = 513,
    RegVector = 1025,
    RegRaster = 1026,
    RegTrueType = 1028,
}
// The kernel's enums that the code only casts the public enums of the same names to and from.
internal enum SymbolGeomType { }
internal enum ChartType { }
internal enum BookMarkType { }
internal enum ElementAlignType { }
internal enum ElementMakeSameType { }
internal enum ElementDistributeType { }
internal enum PrintStyle { }
internal enum LayerState { }
internal enum DistrType { }
internal enum LabelGeomType { }
/// <summary>A theme's label position: int id at 0, double x at 8, double y at 16 (ChartTheme writes it by offset).</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
internal struct ThemePos { }
/// <summary>The common head of a legend matrix cell's record.</summary>
internal struct BaseCellInfo
{
    public int Type;
    public int FType;
    public byte DispFrame;
    public int FrameClr;
    public int FrameWidth;
    public byte DrawBack;
    public int BackClr;
}
internal unsafe partial class Module1
{
    internal static double _Cal_2PIAngle(D_DOT* arg0, D_DOT* arg1) => default;
    internal static double _Cal_2PIAngle1(double x0, double y0, double x1, double y1) => default;
    internal static bool _IsTileHDF_V201110(sbyte* pPath) => default;
    internal static void AddListenerCallback(CGeoMapListener* listener, void* arg1, object insertMap) { }
    internal static double* AllocUnmanaged(uint size) => (double*)malloc(size);
    internal static bool API_CalFrmRangeByFrmNo(sbyte* pSrc, D_RECT* pRect) => default;
    internal static sbyte* API_CalMapFrmNoByLonLat(double lon, double lat, StdScaleType scale, bool bRight, bool bTop) => default;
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
    internal static CGStyleLibrary* CGStyleLibrary_Create() => (CGStyleLibrary*)@new((uint)sizeof(CGStyleLibrary));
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
    /// <summary>Copies a colour over another, with its own copy of the name.</summary>
    internal static void Color_Copy(CGColor* dest, CGColor* src)
    {
        if (dest == null || src == null || dest == src) return;
        sbyte* name = dest->Name;
        *dest = *src;
        dest->Name = name;
        KeepString(ref dest->Name, src->Name);
    }
    internal static byte Color_GetB(CGColor* native) => native == null ? (byte)0 : native->B;
    internal static byte Color_GetBaseBlack(CGColor* native) => native == null ? (byte)0 : native->BaseK;
    internal static byte Color_GetBaseCyan(CGColor* native) => native == null ? (byte)0 : native->BaseC;
    internal static byte Color_GetBaseMagenta(CGColor* native) => native == null ? (byte)0 : native->BaseM;
    internal static byte Color_GetBaseYellow(CGColor* native) => native == null ? (byte)0 : native->BaseY;
    internal static byte Color_GetBlack(CGColor* native) => native == null ? (byte)0 : native->K;
    internal static CGColorLibrary* Color_GetColorLibrary(CGColor* native) => default;
    internal static int Color_GetColorNo(CGColor* native) => native == null ? 0 : native->ColorNo;
    internal static byte Color_GetCyan(CGColor* native) => native == null ? (byte)0 : native->C;
    internal static byte Color_GetG(CGColor* native) => native == null ? (byte)0 : native->G;
    internal static byte Color_GetMagenta(CGColor* native) => native == null ? (byte)0 : native->M;
    internal static sbyte* Color_GetName(CGColor* native) => native == null ? null : native->Name;
    internal static byte Color_GetR(CGColor* native) => native == null ? (byte)0 : native->R;
    /// <summary>The RGB value packed with red in the low byte, then green, then blue.</summary>
    internal static uint Color_GetRGBValue(CGColor* native) => native == null ? 0u : (uint)(native->R | (native->G << 8) | (native->B << 16));
    internal static int Color_GetSpecialColorCount(CGColor* native) => native == null ? 0 : native->SpecialCount;
    internal static byte Color_GetSpecialColorValue(CGColor* native, int index) => native == null || index < 0 || index >= native->SpecialCount ? (byte)0 : native->Special[index];
    internal static byte Color_GetYellow(CGColor* native) => native == null ? (byte)0 : native->Y;
    internal static int Color_Restore(CGColor* native) => default;
    internal static int Color_SetBaseCMYK(CGColor* native, byte c, byte m, byte y, byte k)
    {
        if (native == null) return 0;
        native->BaseC = c; native->BaseM = m; native->BaseY = y; native->BaseK = k;
        return 1;
    }
    internal static int Color_SetCMYK(CGColor* native, byte c, byte m, byte y, byte k)
    {
        if (native == null) return 0;
        native->C = c; native->M = m; native->Y = y; native->K = k;
        return 1;
    }
    internal static void Color_SetColorNo(CGColor* native, int value) { if (native != null) native->ColorNo = value; }
    internal static void Color_SetName(CGColor* native, sbyte* text) { if (native != null) KeepString(ref native->Name, text); }
    internal static int Color_SetRGB(CGColor* native, byte r, byte g, byte b)
    {
        if (native == null) return 0;
        native->R = r; native->G = g; native->B = b;
        return 1;
    }
    /// <summary>Sets how many special colour values there are (0 to 16).</summary>
    internal static void Color_SetSpecialColorCount(CGColor* native, int value) { if (native != null && value >= 0 && value <= 16) native->SpecialCount = value; }
    internal static int Color_SetSpecialColorValue(CGColor* native, int index, byte val)
    {
        if (native == null || index < 0 || index >= native->SpecialCount) return 0;
        native->Special[index] = val;
        return 1;
    }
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
    internal static void CopyNativeTypeFour(std.NativeCopyTypeFour* a, std.NativeCopyTypeFour* t) { if (a != null && t != null && a != t) *a = *t; }
    internal static void CopyNativeTypeOne(std.NativeCopyTypeOne* a, std.NativeCopyTypeOne* t) { if (a != null && t != null && a != t) *a = *t; }
    internal static void CopyNativeTypeThree(std.NativeCopyTypeThree* a, std.NativeCopyTypeThree* t) { if (a != null && t != null && a != t) *a = *t; }
    internal static void CopyNativeTypeTwo(std.NativeCopyTypeTwo* a, std.NativeCopyTypeTwo* t) { if (a != null && t != null && a != t) *a = *t; }
    internal static void CopyVariant(CGVariant* a, CGVariant* t) { }
    /// <summary>
    /// The Windows CoTaskMemFree frees the block it is given, and null is allowed; this one ignores
    /// its argument and frees nothing, so a block passed here stays allocated.
    /// </summary>
    internal static void CoTaskMemFree(void* filePath) { }
    internal static int Count(CGLayout* native) => default;
    internal static void cqz(CGColorLibrary* native, int arg1) { }
    internal static void cra(CGFontLibrary* native, int arg1) { }
    internal static void crb(CGSymbols* pData, uint arg1) { }
    internal static void crc(CGSymbolClasses* pData, uint arg1) { }
    internal static CGChartRender* CreateChartRender() => (CGChartRender*)@new((uint)sizeof(CGChartRender));
    internal static GColorTransformation* CreateColorTransformation(sbyte engine) => (GColorTransformation*)@new((uint)sizeof(GColorTransformation));
    internal static void CRecord_Assign(int* arg0, CRecord* pRecord) { }
    internal static bool crm(CSelectSetListener* listener) => listener != null && listener->IsValid();
    internal static void crv(CGLayerEnum* ptr, uint arg1) => free(ptr);
    internal static void crw(CTileHDF* ptr, uint arg1) { }
    internal static void* crx(CGDistributedFile* dist, int arg1) => default;
    internal static void* cry(CGDistributedClip* dist, int arg1) => default;
    internal static void crz(CGNewClipStandard* p, uint arg1) { if ((arg1 & 1) != 0) @delete(p); }
    internal static int csf(NativeSelectSet* items) => default;
    internal static SelectSetItem* csg(NativeSelectSet* items, int i) => default;
    internal static void csp(GCustomBaseInfo* arg0, GCustomBaseInfo* native) { if (arg0 != null && native != null && arg0 != native) *arg0 = *native; }
    internal static void csu(CGMultiClassThemeInfo* ptr, uint arg1) { }
    internal static void cuw(CGSnaptor* t, uint arg1) { }
    internal static D_DOT* CVarLine_GetBuf(CVarLine* cvarLineStruct) => default;
    internal static int CVarLine_GetNum(CVarLine* cvarLineStruct) => default;
    internal static void cvl(NativeRecord* left, NativeRecord* right) { }
    internal static void cvm(NativeRecord* record) { }
    internal static sbyte* CvtStrToHTML(sbyte* pText, short zt, short zx, double ztHiWi, int ztClr, int space, sbyte hvpl, int bkClr, int angle) => default;
    internal static void cvw(CGEditXORDraw* ptr, uint arg1) { }
    internal static void cvy(CGisEnvironment* ptr, uint arg1) => free(ptr);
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
    /// <summary>Whether a wrapper's listener is there and working.</summary>
    internal static bool cyf(CGeoMapListener* listener) => listener != null && listener->IsWorking();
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
    internal static int DataCheck_CheckPntRegRelation(CGDataCheck* native, CSFeatureCls* pSFclsPnt, CSFeatureCls* pSFclsReg, ObjectIdsNative* ret, int nStyle) => default;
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
    internal static void Delete(GElpTransParam* direct) => @delete(direct);
    internal static void* Delete(CGPrinter* old, uint arg1) => default;
    internal static void delete_arr(CGSwitchTmpl* p) { }
    internal static void delete_voidArray(sbyte* pItemname) { }
    internal static void DeleteBaseLegItemEnum(CGBaseLegendItemEnum* pTmp, uint arg1) { }
    internal static void DeleteChartSerialData(SGChartSerialData* ptr, uint arg1) { }
    /// <summary>The kernel's deleting destructor of a colour: frees its name and itself.</summary>
    internal static void DeleteColor(CGColor* native, uint flags)
    {
        if (native == null) return;
        if (native->Name != null) free(native->Name);
        @delete(native);
    }
    internal static void DeleteColorTransformation(GColorTransformation* native) => @delete(native);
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
    internal static int Display_GetFixedPntPenWidth(CGDisplay* display) => display == null ? 0 : display->m_fixedPntPenWidth;
    internal static void Display_SetFixedPntPenWidth(CGDisplay* display, int value) { if (display != null) display->m_fixedPntPenWidth = value; }
    internal static int Display_GetFixedPntSize(CGDisplay* display) => display == null ? 0 : display->m_fixedPntSize;
    internal static void Display_SetFixedPntSize(CGDisplay* display, int value) { if (display != null) display->m_fixedPntSize = value; }
    internal static void DisposeNative(CGRvsTool* native) { }
    internal static bool dkh(CGCircleSymbolItem* extnative) => default;
    internal static global::LineCapStyle dkl(CGPolyLinSymbolItem* extnative) => default;
    internal static global::LineJoinStyle dkm(CGPolyLinSymbolItem* extnative) => default;
    internal static int dmz(CGCircleSymbolItem* extnative) => default;
    internal static S_DOT* dna(CGCircleSymbolItem* extnative) => default;
    internal static int dnb(CGPolyLinSymbolItem* extnative) => default;
    internal static int* dnc(CGPolyLinSymbolItem* extnative) => default;
    internal static S_DOT* dnd(CGPolyLinSymbolItem* extnative) => default;
    internal static int dnz(CGPolyLinSymbolItem* extnative, S_DOT* desdot, int* desne, int tempne) => default;
    internal static void doa(CGPolyLinSymbolItem* extnative, global::LineCapStyle data_value) { }
    internal static void dob(CGPolyLinSymbolItem* extnative, global::LineJoinStyle data_value) { }
    internal static void don(CGCircleSymbolItem* extnative, bool value) { }
    internal static sbyte* dqh(uint len) => default;
    internal static int Draw(NativeChartHandle native, double x, double y, CGDisplay* nativeSrc, int posFlag) => default;
    internal static void ebd(CATT_STRU* arg0, CATT_STRU* ptr) { }
    internal static CGCustomRenderManager* ebf() => (CGCustomRenderManager*)@new((uint)sizeof(CGCustomRenderManager));
    internal static int ebg(CGCustomRenderManager* native, GCustomBaseInfo* info, GLayerRender* render) => default;
    internal static int ebj(CGCustomRenderManager* native, short dataType) => default;
    internal static int ebk(CGCustomRenderManager* native) => default;
    internal static int* ebl(CGCommonEventArgs* native) => default;
    internal static int ebm(CGCommonEventArgs* native) => default;
    internal static GTileCache* ebn() => (GTileCache*)@new((uint)sizeof(GTileCache));
    internal static void ebo(CGEvents* native, GListener* listener, global::EventType type) { }
    internal static void ebp(CGEvents* native, GListener* listener, global::EventType type) { }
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
    internal static void* ECntGeoGTKeepAt(int* arg0, int i) => default;
    internal static int ECntGeoGTKeepSize(int* arg0) => default;
    internal static void* ECntGtKeepAt(int* arg0, int i) => default;
    internal static int ECntGtKeepSize(int* arg0) => default;
    internal static CGLace* ECntLaceClone(CGLace* native) => default;
    internal static int ECntLaceGetInfo(CGLace* native, CGLaceInfo* pInfo) => default;
    internal static void ECntLaceInfoCopy(CGLaceInfo* native, CGLaceInfo* native2) { }
    internal static void ecr(CGCircleSymbolItem* extnative, CGCircleSymbolItem* extnative2) { }
    internal static CGLaceInfo* ECreate(int size) => (CGLaceInfo*)@new((uint)size);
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
    internal static int eme(CGChartElement* ptNative) => ptNative == null ? 0 : ptNative->SeriesModeClrIndex;
    internal static void emf(CGChartElement* ptNative, int value) { if (ptNative != null) ptNative->SeriesModeClrIndex = value; }
    internal static int emh(CGChartElement* ptNative, sbyte seriesCls)
    {
        if (ptNative == null) return 0;
        ptNative->SeriesClsMode = seriesCls;
        return 1;
    }
    internal static int emj(CGChartElement* ptNative, double spaceTitle, double spaceLegend) => default;
    internal static void ExplicitReleaseObject(void* pTitle) { }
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
    internal static void FreeUnmanaged(sbyte* pwhereClause) => free(pwhereClause);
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
    internal static int fya(CGResource3Ds* native, object resType, int lNo, CGResource3D** res) => default;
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
    internal static int gec(CGGroupLayerEventArgs* arg0) => default;
    internal static int ged(CGGroupLayerEventArgs* arg0) => default;
    internal static int gee(CGGroupLayerEventArgs* arg0) => default;
    internal static GLayer* gef(CGGroupLayerEventArgs* arg0) => default;
    internal static GLayer* geg(CGGroupLayerEventArgs* arg0) => default;
    internal static GLayer* geh(CGGroupLayerEventArgs* arg0) => default;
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
    internal static global::SymbolType GetSymbolType(CGSymbolLibrary* native, int index) => default;
    internal static int GetSymbolType(CGSymbolLibrary* native, global::SymbolGeomType geomType, int symbolNo, int symbolSubNo) => default;
    internal static CGSystemLibrary* GetSysLibByID(CGSystemLibrarys* native, int index) => default;
    internal static CGSystemLibrary* GetSysLibByGuid(CGSystemLibrarys* native, _GUID* guid) => default;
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
    internal static int gis_GetAVectDot(D_DOT arg0, D_DOT arg1, D_DOT arg2, D_DOT* arg3) => default;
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
    internal static GMatrixCell* gly() => NewCell();
    internal static RalteTec.GeoObjects.Geometry.IGeometry gm_GetObjInfo(object arg0) => default;
    internal static GMatrixCell* gmf() => NewCell();
    internal static GMatrixCell* gmm() => NewCell();
    internal static GMatrixCell* gmx() => NewCell();
    internal static GMatrixCell* gng() => NewCell();
    private static GMatrixCell* NewCell() => (GMatrixCell*)@new((uint)sizeof(GMatrixCell));
    internal static GVectorLabel* gob() => NewLabel(RalteTec.GeoMap.LabelType.MultiClassLabel);
    internal static GVectorLabel* goo() => NewLabel(RalteTec.GeoMap.LabelType.RangeLabel);
    internal static GVectorLabel* goz() => NewLabel(RalteTec.GeoMap.LabelType.UniqueLabel);
    internal static GVectorLabel* gpc() => NewLabel(RalteTec.GeoMap.LabelType.SimpleLabel);
    /// <summary>A new label of the given kind, visible.</summary>
    private static GVectorLabel* NewLabel(RalteTec.GeoMap.LabelType type)
    {
        GVectorLabel* p = (GVectorLabel*)@new((uint)sizeof(GVectorLabel));
        p->Type = (int)type;
        p->Visible = 1;
        return p;
    }
    internal static LINSTYLE_INFOstruct* gqc(GVectorLabel* native) => native == null ? null : &native->LeaderLinInfo;
    internal static void gqd(GVectorLabel* native, bool value) { if (native != null) native->LeaderLine = value ? 1 : 0; }
    internal static bool gqe(GVectorLabel* native) => native != null && native->LeaderLine != 0;
    internal static void gqf(GVectorLabel* native, bool value) { if (native != null) native->ClientOutSide = value ? 1 : 0; }
    internal static bool gqg(GVectorLabel* native) => native != null && native->ClientOutSide != 0;
    internal static void gqh(GVectorLabel* native, int value) { if (native != null) native->YOffset = value; }
    internal static int gqi(GVectorLabel* native) => native == null ? 0 : native->YOffset;
    internal static void gqj(GVectorLabel* native, int value) { if (native != null) native->XOffset = value; }
    internal static int gqk(GVectorLabel* native) => native == null ? 0 : native->XOffset;
    internal static void gql(GVectorLabel* native, CGRegionPlaceInfo* hmap) { if (native != null && hmap != null) native->RegPlace = *hmap; }
    internal static CGRegionPlaceInfo* gqm(GVectorLabel* native) => native == null ? null : &native->RegPlace;
    internal static void gqn(GVectorLabel* native, CGLinePlaceInfo* hmap) { if (native != null && hmap != null) native->LinPlace = *hmap; }
    internal static CGLinePlaceInfo* gqo(GVectorLabel* native) => native == null ? null : &native->LinPlace;
    internal static void gqp(GVectorLabel* native, CGPointPlaceInfo* hmap) { if (native != null && hmap != null) native->PntPlace = *hmap; }
    internal static CGPointPlaceInfo* gqq(GVectorLabel* native) => native == null ? null : &native->PntPlace;
    internal static void gqr(GVectorLabel* native, global::LabelGeomType value) { if (native != null) native->GeomType = (int)value; }
    internal static RalteTec.GeoMap.LabelGeomType gqs(GVectorLabel* native) => native == null ? default : (RalteTec.GeoMap.LabelGeomType)native->GeomType;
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
    internal static GDocumentItem* hhj() => (GDocumentItem*)@new((uint)sizeof(GDocumentItem));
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
    internal static int irc(CGSymbols* native, global::SymbolGeomType geomType, int symbolNo, int symbolSubNo) => default;
    internal static int ird(CGSymbols* native, global::SymbolGeomType geomType, int symbolNo, GSymbol* arg3, int symbolSubNo) => default;
    internal static int ire(CGSymbols* native, int index, GSymbol* arg2) => default;
    internal static global::SymbolType irf(CGSymbols* native, int index) => default;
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
    internal static bool IsListenerAlive(CGeoMapListener* listener) => listener != null && listener->IsWorking();
    internal static int ism(CGFontLibrary* native, int no, GFont* p1) => default;
    internal static int isn(CGFontLibrary* native) => default;
    /// <summary>A font library keeps its kind as set.</summary>
    internal static void iso(CGFontLibrary* native, FontLibraryType value)
    {
        if (native != null) native->LibType = value;
    }
    internal static FontLibraryType isp(CGFontLibrary* native) => native == null ? default : native->LibType;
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
    internal static CGGridStyle* NewGridStyle() => (CGGridStyle*)@new((uint)sizeof(CGGridStyle));
    internal static CGMapGrid* NewMapGrid() => (CGMapGrid*)@new((uint)sizeof(CGMapGrid));
    internal static CGRvsTool* NewNative(CGRasterLayer* layer) => (CGRvsTool*)@new((uint)sizeof(CGRvsTool));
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
    internal static RasRangeThemeInfo* rasRangeTheme_GetItem(CGRasRangeTheme* pRasRangeTheme, int index) => default;
    internal static RasRangeThemeInfo* rasRangeTheme_GetThemeInfor(CGRasRangeTheme* pRasRangeTheme) => default;
    internal static int rasRangeTheme_IndexOf(CGRasRangeTheme* pRasRangeTheme, sbyte* pItemname) => default;
    internal static int rasRangeTheme_Remove(CGRasRangeTheme* pRasRangeTheme, int index) => default;
    internal static void rasRangeTheme_SetBandNo(CGRasRangeTheme* pRasRangeTheme, int bandNo) { }
    internal static int rasRangeTheme_SetItem(CGRasRangeTheme* pRasRangeTheme, int index, object pItemptr) => default;
    internal static void rasRGBTheme_SetRGBBands(CGRasRGBTheme* pRasRGBTheme, int rBandNo, int gBandNo, int bBandNo) { }
    internal static void RasterLut_Clone(NativeLutHandle native, NativeLutHandle native2)
    {
        CGRasterLut* dst = native;
        CGRasterLut* src = native2;
        if (dst != null && src != null && dst != src) *dst = *src;
    }
    internal static int RasterLut_GetLutByIndex(NativeLutHandle native, int index, byte* data_R, byte* data_G, byte* data_B) => default;
    internal static sbyte* RasterLut_GetLutFileName(NativeLutHandle native, int index) => default;
    internal static int RasterLut_GetLutFileNum(NativeLutHandle native) => default;
    internal static int RasterLut_GetLutNum(NativeLutHandle native) => default;
    internal static void RasterLut_SetLutNum(NativeLutHandle native, int lutNum) { }
    internal static void RasterPrintLayout(object arg0, sbyte* ptr, object style) { }
    internal static int rasUniqueTheme_GetBandNo(CGRasUniqueTheme* pRasUniqueTheme) => default;
    internal static RasUniqueThemeInfo* rasUniqueTheme_GetItem(CGRasUniqueTheme* pRasUniqueTheme, int index) => default;
    internal static RasUniqueThemeInfo* rasUniqueTheme_GetThemeInfor(CGRasUniqueTheme* pRasUniqueTheme) => default;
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
    internal static void* ScreenDisplay_GetMemBitmap(CGScreenDisplay* ptNative) => ptNative == null ? null : ptNative->MemBitmap;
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
    internal static void ScreenDisplay_SetMemBitmap(CGScreenDisplay* ptNative, HBITMAP__* arg1)
    {
        if (ptNative != null) ptNative->MemBitmap = arg1;
    }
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
    /// <summary>
    /// The Windows SysFreeString frees the string it is given, and null is allowed; this one has an
    /// empty body and frees nothing.
    /// </summary>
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
    internal static CGBookMark* CG_BookMarks_GetItem(CGBookMarks* native, int index) => default;
    internal static int CG_BookMarks_GetMarksCount(CGBookMarks* native) => default;
    internal static int CG_BookMarks_IndexOf(CGBookMarks* native, sbyte* uname) => default;
    internal static int CG_BookMarks_MoveTo(CGBookMarks* native, int fromIndex, int toIndex) => default;
    internal static int CG_BookMarks_RemoveAllItems(CGBookMarks* native) => default;
    internal static int CG_BookMarks_RemoveItem(CGBookMarks* native, int index) => default;
    internal static int CG_BookMarks_RemoveItemByName(CGBookMarks* native, sbyte* uname) => default;
    internal static int CGDecorationColorTable_AddColor(CGDecorationColorTable* nativeex, int color) => default;
    internal static int CGDecorationColorTable_AddLabel(CGDecorationColorTable* nativeex, sbyte* sLabel) => default;
    internal static int CGDecorationColorTable_ClearColors(CGDecorationColorTable* nativeex) => default;
    internal static int CGDecorationColorTable_ClearLabels(CGDecorationColorTable* nativeex) => default;
    internal static int CGDecorationColorTable_GetColor(CGDecorationColorTable* nativeex, int index) => default;
    internal static int CGDecorationColorTable_GetColorNum(CGDecorationColorTable* nativeex) => default;
    internal static sbyte* CGDecorationColorTable_GetLabel(CGDecorationColorTable* nativeex, int index) => default;
    internal static int CGDecorationColorTable_GetLabelNum(CGDecorationColorTable* nativeex) => default;
    internal static sbyte* CGDecorationColorTable_GetTitle(CGDecorationColorTable* nativeex) => default;
    internal static sbyte* CGDecorationColorTable_GetUnit(CGDecorationColorTable* nativeex) => default;
    internal static void CGDecorationColorTable_SetTitle(CGDecorationColorTable* nativeex, sbyte* bstr) { }
    internal static void CGDecorationColorTable_SetUnit(CGDecorationColorTable* nativeex, sbyte* bstr) { }
    internal static int CGDecorationHeightTable_AddItem(CGDecorationHeightTable* nativeex, int height, int color) => default;
    internal static int CGDecorationHeightTable_ClearItems(CGDecorationHeightTable* nativeex) => default;
    internal static sbyte* CGDecorationHeightTable_GetTitle(CGDecorationHeightTable* nativeex) => default;
    internal static int CGDecorationHeightTable_SetItemEx(CGDecorationHeightTable* nativeex, int color, sbyte flag) => default;
    internal static void CGDecorationHeightTable_SetTitle(CGDecorationHeightTable* nativeex, sbyte* bstr) { }
    internal static int CGDecorationLine_GetInfo(CGDecorationLine* nativeex, LINSTYLE_INFOstruct* inf) => default;
    internal static sbyte* CGDecorationLinkTable_GetText(CGDecorationLinkTable* nativeex, short index) => default;
    internal static int CGDecorationLinkTable_SetText(CGDecorationLinkTable* nativeex, sbyte* o_lefttop, sbyte* o_centertop, sbyte* o_righttop, sbyte* o_leftcenter, sbyte* o_rightcenter, sbyte* o_leftbottom, sbyte* o_centerbottom, sbyte* o_rightbottom) => default;
    internal static sbyte* CGDecorationPicture_GetFilePath(CGDecorationPicture* nativeex) => default;
    internal static int CGDecorationPicture_SetFilePath(CGDecorationPicture* nativeex, sbyte* filePath) => default;
    internal static int CGDecorationPicture_SetFixedAspectRatio(CGDecorationPicture* nativeex, bool bFixed) => default;
    internal static int CGDecorationPicture_SetSize(CGDecorationPicture* nativeex, double width, double height) => default;
    internal static int CGDecorationPolygon_GetInfo(CGDecorationPolygon* nativeex, PATTERN_INFOstruct* inf) => default;
    internal static byte CGDecorationScaleBar_GetBarAdjustMode(CGDecorationScaleBar* nativeex) => default;
    internal static int CGDecorationScaleBar_GetScaleDenominator(CGDecorationScaleBar* nativeex) => default;
    internal static void CGDecorationScaleBar_PutBarAdjustMode(CGDecorationScaleBar* nativeex, sbyte value) { }
    internal static void CGDecorationScaleBar_PutScaleDenominator(CGDecorationScaleBar* nativeex, int value) { }
    internal static sbyte* CGDecorationSimpleTable_GetCellText(CGDecorationSimpleTable* nativeex, int rowindex, int columnindex) => default;
    internal static int CGDecorationSimpleTable_GetColumnNum(CGDecorationSimpleTable* nativeex) => default;
    internal static double CGDecorationSimpleTable_GetColumnWidth(CGDecorationSimpleTable* nativeex, int index) => default;
    internal static double CGDecorationSimpleTable_GetRowHeight(CGDecorationSimpleTable* nativeex, int index) => default;
    internal static int CGDecorationSimpleTable_GetRowNum(CGDecorationSimpleTable* nativeex) => default;
    internal static int CGDecorationSimpleTable_New(CGDecorationSimpleTable* nativeex, int rownum, int columnnum) => default;
    internal static int CGDecorationSimpleTable_SetCellText(CGDecorationSimpleTable* nativeex, int rowindex, int columnindex, sbyte* o_text) => default;
    internal static int CGDecorationSimpleTable_SetColumnWidth(CGDecorationSimpleTable* nativeex, int index, double width) => default;
    internal static int CGDecorationSimpleTable_SetRowHeight(CGDecorationSimpleTable* nativeex, int index, double height) => default;
    internal static int CGDecorationTable_AddColumns(CGDecorationTable* nativeex, int num) => default;
    internal static int CGDecorationTable_AddRows(CGDecorationTable* nativeex, int num) => default;
    internal static sbyte* CGDecorationTable_GetCellText(CGDecorationTable* nativeex, int rowindex, int columnindex) => default;
    internal static int CGDecorationTable_GetColumnNum(CGDecorationTable* nativeex) => default;
    internal static double CGDecorationTable_GetColumnWidth(CGDecorationTable* nativeex, int index) => default;
    internal static double CGDecorationTable_GetRowHeight(CGDecorationTable* nativeex, int index) => default;
    internal static int CGDecorationTable_GetRowNum(CGDecorationTable* nativeex) => default;
    internal static int CGDecorationTable_ImportFromExcelFile(CGDecorationTable* nativeex, sbyte* fileName, sbyte* sheetindex) => default;
    internal static int CGDecorationTable_InsertColumns(CGDecorationTable* nativeex, int index, int num) => default;
    internal static int CGDecorationTable_InsertRows(CGDecorationTable* nativeex, int index, int num) => default;
    internal static int CGDecorationTable_New(CGDecorationTable* nativeex, int lRowNum, int lColumnNum) => default;
    internal static int CGDecorationTable_RemoveAllCells(CGDecorationTable* nativeex) => default;
    internal static int CGDecorationTable_RemoveColumns(CGDecorationTable* nativeex, int index, int num) => default;
    internal static int CGDecorationTable_RemoveRows(CGDecorationTable* nativeex, int index, int num) => default;
    internal static int CGDecorationTable_SaveAsExcelFile(CGDecorationTable* nativeex, sbyte* fileName) => default;
    internal static int CGDecorationTable_SetCellText(CGDecorationTable* nativeex, int rowindex, int columnindex, sbyte* text) => default;
    internal static int CGDecorationTable_SetCellTextInfo(CGDecorationTable* nativeex, int rowindex, int columnindex, sbyte* fontName, double size, uint o_color, bool bold, bool italic) => default;
    internal static int CGDecorationTable_SetColumnWidth(CGDecorationTable* nativeex, int index, double width) => default;
    internal static int CGDecorationTable_SetRowHeight(CGDecorationTable* nativeex, int index, double height) => default;
    internal static int CGGisSketchList_DeleteAllNode(CGGisSketchList* native) => default;
    internal static int CGGisSketchList_DeleteNode(CGGisSketchList* native, int index) => default;
    internal static int CGGisSketchList_GetActiveNode(CGGisSketchList* native) => default;
    internal static CGSketchNode* CGGisSketchList_GetAt(CGGisSketchList* native, int index) => default;
    internal static int CGGisSketchList_GetCount(CGGisSketchList* native) => default;
    internal static int CGGisSketchList_GetIndex(CGGisSketchList* native, CGSketchNode* arg1) => default;
    internal static void CGGisSketchList_SetActiveNode(CGGisSketchList* native, int value) { }
    internal static int CGGisSketchList_UpdateLayerSketch(CGGisSketchList* native) => default;
    internal static sbyte* dkc(CGAnnSymbolItem* extnative) => default;
    internal static ANN_STR_INFO* dmq(CGAnnSymbolItem* extnative) => default;
    internal static S_DOT* dmr(CGAnnSymbolItem* extnative) => default;
    internal static double dms(CGArcSymbolItem* extnative) => default;
    internal static double dmt(CGArcSymbolItem* extnative) => default;
    internal static int dmu(CGArcSymbolItem* extnative) => default;
    internal static S_DOT* dmv(CGArcSymbolItem* extnative) => default;
    internal static int Document_Close(CGDocument* pDoc, bool save) => default;
    internal static sbyte* Document_GetAuthor(CGDocument* pDoc) => default;
    internal static sbyte* Document_GetCategory(CGDocument* pDoc) => default;
    internal static sbyte* Document_GetComments(CGDocument* pDoc) => default;
    internal static sbyte* Document_GetFilePath(CGDocument* pDoc) => default;
    internal static sbyte* Document_GetKeywords(CGDocument* pDoc) => default;
    internal static CGLayout* Document_GetLayout(CGDocument* pDoc) => default;
    internal static CGMaps* Document_GetMaps(CGDocument* pDoc) => pDoc == null ? null : pDoc->Maps;
    /// <summary>A new document with its own empty maps list.</summary>
    internal static CGDocument* DocumentCreate()
    {
        CGDocument* doc = (CGDocument*)@new((uint)sizeof(CGDocument));
        if (doc != null) doc->Maps = (CGMaps*)@new((uint)sizeof(CGMaps));
        return doc;
    }
    internal static void DocumentDelete(CGDocument* doc)
    {
        if (doc == null) return;
        delete(doc->Maps);
        delete(doc);
    }
    internal static CGScenes* Document_GetScenes(CGDocument* pDoc) => default;
    internal static sbyte* Document_GetSubject(CGDocument* pDoc) => default;
    internal static sbyte* Document_GetTitle(CGDocument* pDoc) => default;
    internal static sbyte* Document_GetVersion(CGDocument* pDoc) => default;
    internal static bool Document_IsNew(CGDocument* pDoc) => default;
    internal static int Document_New(CGDocument* pDoc) => default;
    internal static int Document_Open(CGDocument* pDoc, sbyte* filePre) => default;
    internal static int Document_Save(CGDocument* pDoc) => default;
    internal static int Document_SaveAs(CGDocument* pDoc, sbyte* pFilePath) => default;
    internal static void Document_SetAuthor(CGDocument* pDoc, sbyte* pAuthor) { }
    internal static void Document_SetCategory(CGDocument* pDoc, sbyte* pCategory) { }
    internal static void Document_SetComments(CGDocument* pDoc, sbyte* pComments) { }
    internal static void Document_SetKeywords(CGDocument* pDoc, sbyte* pKeywords) { }
    internal static void Document_SetSubject(CGDocument* pDoc, sbyte* pSubject) { }
    internal static void Document_SetTitle(CGDocument* pDoc, sbyte* pTitle) { }
    internal static void ece(CGGIFSymbol* extnative, CGGIFSymbol* extnative2) { }
    internal static void eco(CGArcSymbolItem* extnative, CGArcSymbolItem* extnative2) { }
    internal static void ecp(CGAnnSymbolItem* extnative, CGAnnSymbolItem* extnative2) { }
    internal static void ElementSelectSet_real_delete(CGElementSelectSet* ptr, int arg1) { }
    internal static void GeoEventsConnect(CGEvents* arg0, GListener* listener, global::EventType type) { }
    internal static void GeoEventsDisConnect(CGEvents* arg0, GListener* listener, global::EventType type) { }
    internal static bool GListener_isProValid(CGeoMapListener* listener) => listener != null && listener->IsWorking();
    internal static void GListenerAttachCallback(CGeoMapListener* listener, void* arg1, global::EventType type) { }
    internal static bool GListenerIsStopMsg(CGeoMapListener* listener) => listener != null && listener->StopMsg != 0;
    internal static void GListenerSetStopMsg(CGeoMapListener* listener, bool stop)
    {
        if (listener != null) listener->StopMsg = stop ? 1 : 0;
    }
    internal static int irj(CGGIFSymbol* extnative, byte* numPtr, int num) => default;
    internal static int irk(CGGIFSymbol* extnative, sbyte* numPtr) => default;
    internal static int MoveToFirst(CGLegendLayerEnum* arg0) => default;
    internal static int MoveToLast(CGLegendLayerEnum* arg0) => default;
    internal static CGLegendLayer* Next(CGLegendLayerEnum* arg0) => default;
    internal static CGLegendLayer* Prev(CGLegendLayerEnum* arg0) => default;
    internal static int Size(CGBaseLegendItemEnum* arg0) => default;
    internal static S_DOT* TlsAlloc(uint size) => (S_DOT*)malloc(size);
    internal static void TlsFree(void* numPtr) => free(numPtr);
    /// <summary>Whether the history listener is there to use.</summary>
    internal static bool cum(CEdidtHistoryListener* listener) => listener != null;
    internal static int fjg(CGEditHistory* native, int index) => default;
    internal static bool fjf(CGEditHistory* native, void* env) => default;
    internal static void cuo(CEdidtHistoryListener* listener, void* callback, global::EventType type) { }
    /// <summary>The kernel's deleting destructor: frees the object and hands back its address.</summary>
    internal static void* delete(void* ptr, uint flags)
    {
        @delete(ptr);
        return ptr;
    }
    internal static void Delete(CGBaseLegendItemEnum* native) => @delete(native);
    internal static void Delete(CGGroupItemEnum* native) => @delete(native);
    internal static void Delete(CGLegendLayerEnum* native) => @delete(native);
    internal static void* Delete(CGMapDispose* native, uint flags) => delete(native, flags);
    internal static int API_ChartTheme_SetThemePos(CGChartTheme* ptNative, int num, ThemePos* pPosArray) => default;
    internal static int ReOpen(CGSymbolLibrary* native) => default;
    internal static int ReOpen(CGSystemLibrary* native) => default;
    /// <summary>The kernel's copy of a decoration: a new object with the same memory.</summary>
    internal static GDecoration* DecorationClone(GDecoration* native)
    {
        if (native == null) return null;
        GDecoration* copy = (GDecoration*)@new((uint)sizeof(GDecoration));
        memcpy(copy, native, (uint)sizeof(GDecoration));
        return copy;
    }
    internal static int DecorationGetSize(GDecoration* native, double* width, double* height) => default;
    internal static void DecorationDelete(GDecoration* native) => @delete(native);
    internal static int GStyle_FromXML(GStyle* native, sbyte* xml) => default;
    internal static sbyte* GStyle_ToXML(GStyle* native) => default;
    internal static int MoveToFirst(CGBaseLegendItemEnum* native) => default;
    internal static int MoveToLast(CGBaseLegendItemEnum* native) => default;
    internal static GBaseLegendItem* Next(CGBaseLegendItemEnum* native) => default;
    internal static GBaseLegendItem* Prev(CGBaseLegendItemEnum* native) => default;
    internal static int PrintToRasterFileByDll(sbyte* fileName, global::PrintStyle style) => default;
    internal static long GCanvas_Draw(GCanvas* canvas, int kind, void* geometry, sbyte* text, void* info, sbyte* tag, sbyte* reserve) => default;
    internal static double GetMapScaleByDisplayScale(MAP_SRSstruct* srs, double displayScale, int dpi) => default;
    internal static double GetDisplayScaleByMapScale(MAP_SRSstruct* srs, double mapScale, int dpi) => default;
    internal static int isl(CGFontLibrary* native, int index, GFont* font) => default;
    internal static sbyte* GetFilePath(CGSymbolLibrary* native) => default;
    internal static void FreeUnmanaged(double* ptr) => free(ptr);
    internal static int CGDecorationTable_ImportFromExcelFile(CGDecorationTable* nativeex, sbyte* fileName, int sheetIndex) => default;
    internal static int isj(CGFontLibrary* native, int index) => default;
    /// <summary>A new GIF symbol of the given geometry type.</summary>
    internal static CGGIFSymbol* CGGIFSymbol_New(global::SymbolGeomType geomType)
    {
        CGGIFSymbol* p = (CGGIFSymbol*)@new((uint)sizeof(CGGIFSymbol));
        p->Base.GeomType = (int)geomType;
        return p;
    }
    /// <summary>Keeps a malloc copy of a zero-ended string in slot, freeing the one kept before.</summary>
    internal static void KeepString(ref sbyte* slot, sbyte* value)
    {
        sbyte* old = slot;
        if (value == null)
        {
            slot = null;
        }
        else
        {
            uint n = strlen(value) + 1;
            slot = (sbyte*)malloc(n);
            memcpy(slot, value, n);
        }
        if (old != null) free(old);
    }
    internal static double CalcTileLogicSizeByMapScale(MAP_SRSstruct* srs, int tileWidth, double mapScale, int dpi) => default;
}
