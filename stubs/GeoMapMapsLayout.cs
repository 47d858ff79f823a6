// Stand-in for the native GIS kernel (part 003 GeoMap, files H-R): native enums, structs and functions their code calls and no other file declares.
// What only keeps and hands back what the caller gave does so in the native object's memory; what the kernel would compute gives the neutral result.
using System;
using System.Runtime.InteropServices;

// ---- the kernel's enums that the code casts the public enums of the same names to ----
internal enum PageType { }
internal enum PageOrientation { }
internal enum Resource3DType { }
internal enum ScrollBarCode { }
internal enum StandardScale { }

/// <summary>The kernel's theme kinds, as the raster themes ask whether a data set can be themed.</summary>
internal enum ThemeType
{
    RangeThemeT = 1,
    UniqueThemeT = 2,
    RgbThemeT = 3,
}

/// <summary>Order of patch, label and description in a legend item: horizontal, then vertical. Two naming
/// schemes stand for the same values (the legend item and the legend layer use one each).</summary>
internal enum LegItemArrType
{
    LABref = 0,
    LDBrfA = 1,
    LBRFA = 2,
    LDABr = 3,
    LADBr = 4,
    LSrbA = 5,
    LBrAU = 6,
    LDArB = 7,
    LBADr = 8,
    LDBAr = 9,
    LBDAr = 10,
    LDBrAU = 11,
    legItemArrTypePatchLabelDesp = 0,
    legItemArrTypePatchDespLabel = 1,
    legItemArrTypeLabelPatchDesp = 2,
    legItemArrTypeDespPatchLabel = 3,
    legItemArrTypeDespLabelPatch = 4,
    legItemArrTypeLabelDespPatch = 5,
    legItemArrTypePatchLabelDespV = 6,
    legItemArrTypePatchDespLabelV = 7,
    legItemArrTypeLabelPatchDespV = 8,
    legItemArrTypeDespPatchLabelV = 9,
    legItemArrTypeLabelDespPatchV = 10,
    legItemArrTypeDespLabelPatchV = 11,
}

/// <summary>Alignment of the items of an ungrouped legend.</summary>
internal enum LegItemAlignType
{
    legAlignLeft = 0,
    legAlignRight = 1,
    legAlignTop = 2,
    legAlignBottom = 3,
}

// ---- native records ----
/// <summary>A bitmap's header; the code reads its width and height.</summary>
[StructLayout(LayoutKind.Explicit, Size = 40)]
internal struct tagBITMAPINFOHEADER
{
    /// <summary>
    /// Only biWidth and biHeight are declared, at offsets 4 and 8 as in the Windows
    /// BITMAPINFOHEADER. The other Windows fields are left out: biSize at offset 0, then the
    /// planes, bit count, compression, image size, resolution and colour-count fields from offset
    /// 12 on. The struct still has the full 40-byte size, so a header copied into it keeps its
    /// length, but only width and height can be read by name.
    /// </summary>
    [FieldOffset(4)] public int biWidth;
    [FieldOffset(8)] public int biHeight;
}

/// <summary>A Windows GUID, as a legend layer keeps it.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal unsafe struct _GUID
{
    public uint Data1;
    public ushort Data2;
    public ushort Data3;
    public fixed byte Data4[8];
}

/// <summary>The head of a raster theme item: colour, visibility, note and caption.</summary>
public unsafe struct RasThemeInfo
{
    public byte R;
    public byte G;
    public byte B;
    public byte IsVisible;
    public fixed sbyte Note[256];
    public fixed sbyte Caption[256];
}

/// <summary>A range item of a raster range theme: the common head, then the value range.</summary>
internal struct RasRangeThemeInfo
{
    public RasThemeInfo Head;
    public double MinVal;
    public double MaxVal;
}

/// <summary>A value item of a raster unique theme: the common head, then the class value.</summary>
internal struct RasUniqueThemeInfo
{
    public RasThemeInfo Head;
    public byte ClsVal;
}

/// <summary>A label cell of a legend matrix: the common cell head, expressions, precision and annotation style.</summary>
internal unsafe struct LabelCellInfo
{
    public BaseCellInfo Head;
    public fixed sbyte SimpleExp[256];
    public fixed sbyte Format[256];
    public int Precision;
    public fixed byte info[48];
}

/// <summary>An image cell of a legend matrix.</summary>
internal unsafe struct ImageCellInfo
{
    public BaseCellInfo Head;
    public int CustomSize;
    public double CustomWidth;
    public double CustomHeight;
    public double Ang;
    public fixed sbyte Field[256];
}

/// <summary>A symbol cell of a legend matrix.</summary>
internal unsafe struct SymbolCellInfo
{
    public BaseCellInfo Head;
    public fixed sbyte IdField[256];
}

/// <summary>A separator cell of a legend matrix.</summary>
internal struct SeperatorCellInfo
{
    public BaseCellInfo Head;
    public int Orientation;
    public double Width;
    public int Clr;
}

/// <summary>A blank cell of a legend matrix.</summary>
internal struct BlankCellInfo
{
    public BaseCellInfo Head;
    public double Width;
    public double Height;
}

/// <summary>A map: the names, ranges, scales and flags set on it, and the list of its layers.</summary>
internal unsafe partial struct CGMap
{
    public sbyte* Name;
    public sbyte* Desc;
    public D_RECT EntireRange;
    public D_RECT ViewRange;
    public double MinScale;
    public double MaxScale;
    public int FixedScalesDisplay;
    public int FixedScalesCount;
    public double* FixedScales;
    public int DisplayOnLayout;
    public int CustomEntireRange;
    public int ProjTrans;
    public MAP_SRSstruct* Proj;
    public double RotateX;
    public double RotateY;
    public double RotateAngle;
    public GLayer** Layers;
    public int LayerCount;
    public int LayerCapacity;
}

/// <summary>A map layer: the name and state set on it; its kind is the kernel's.</summary>
internal unsafe partial struct GLayer
{
    public sbyte* Name;
    public int State;
}

/// <summary>A walk over a map's layers: the map and the position.</summary>
internal unsafe partial struct CGLayerEnum
{
    public CGMap* Map;
    public int Pos;
}

/// <summary>A chart element of a layout: the layout type, series mode and colour index set on it.</summary>
internal partial struct CGChartElement
{
    public sbyte LayoutType;
    public sbyte SeriesClsMode;
    public int SeriesModeClrIndex;
}

internal unsafe partial class Module1
{
    // ---- C runtime ----
    internal static void delete_voidArray(byte* p) => free(p);
    /// <summary>A GUID's 16 bytes read into a managed Guid; the empty Guid for null.</summary>
    internal static Guid GuidFromGUID(_GUID* guid)
    {
        if (guid == null) return Guid.Empty;
        byte[] bytes = new byte[16];
        Marshal.Copy(new IntPtr(guid), bytes, 0, 16);
        return new Guid(bytes);
    }

    // ---- listeners: a listener works until it is marked dead ----
    internal static bool MapIsPriorityListeners(CGEvents* listener) => listener != null && ((CGeoMapListener*)listener)->IsWorking();
    internal static void MapSetEnableFireEvent(CGEvents* listener, bool enable) { }
    internal static void GListener_setForbidDelete(CGeoMapListener* listener, bool forbid) { }
    internal static void SetPriorityListener(CGEvents* events, GListener* listener, global::EventType type) { }
    internal static void RemovePriorityListener(CGEvents* events, GListener* listener, global::EventType type) { }
    internal static void RegisterMapEventCallBack(CGeoMapListener* listener, void* handler, global::EventType type)
    {
        if (listener != null) listener->SetEventHandler(handler, type);
    }
    internal static void RegistCallBackFunc(CGeoMapListener* listener, void* handler, global::EventType type)
    {
        if (listener != null) listener->SetEventHandler(handler, type);
    }

    // ---- document items ----
    internal static RalteTec.GeoMap.DocItemType GDocumentItem_GetType(GDocumentItem* native) => default;
    internal static RalteTec.GeoMap.ElementType GElement_GetType(GElement* element) => default;

    // ---- maps ----
    internal static GDocumentItem* MapCreate() => (GDocumentItem*)@new((uint)sizeof(CGMap));
    /// <summary>Frees the map with what it keeps (names, scales, projection, layer list); the layers are not its.</summary>
    internal static void MapDelete(CGMap* map)
    {
        if (map == null) return;
        free(map->Name);
        free(map->Desc);
        free(map->FixedScales);
        free(map->Proj);
        free(map->Layers);
        @delete(map);
    }
    /// <summary>Frees a string the map functions were given (the caller's ANSI copy).</summary>
    internal static void MapFree(sbyte* text) => free(text);
    static sbyte* MapKeepString(sbyte* old, sbyte* text)
    {
        free(old);
        if (text == null) return null;
        uint len = strlen(text) + 1;
        sbyte* copy = (sbyte*)malloc(len);
        memcpy(copy, text, len);
        return copy;
    }
    internal static void MapSetName(CGMap* map, sbyte* name) { if (map != null) map->Name = MapKeepString(map->Name, name); }
    internal static sbyte* MapGetName(CGMap* map) => map == null ? null : map->Name;
    internal static void MapSetDesc(CGMap* map, sbyte* desc) { if (map != null) map->Desc = MapKeepString(map->Desc, desc); }
    internal static sbyte* MapGetDesc(CGMap* map) => map == null ? null : map->Desc;
    internal static void MapSetEntireRange(CGMap* map, D_RECT* rc) { if (map != null && rc != null) map->EntireRange = *rc; }
    internal static void MapGetEntireRange(CGMap* map, D_RECT* rc) { if (map != null && rc != null) *rc = map->EntireRange; }
    internal static void MapSetViewRange(CGMap* map, D_RECT* rc) { if (map != null && rc != null) map->ViewRange = *rc; }
    internal static void MapSetMinScale(CGMap* map, double value) { if (map != null) map->MinScale = value; }
    internal static double MapGetMinScale(CGMap* map) => map == null ? 0.0 : map->MinScale;
    internal static void MapSetMaxScale(CGMap* map, double value) { if (map != null) map->MaxScale = value; }
    internal static double MapGetMaxScale(CGMap* map) => map == null ? 0.0 : map->MaxScale;
    internal static void MapSetFixedScalesDisplay(CGMap* map, bool value) { if (map != null) map->FixedScalesDisplay = value ? 1 : 0; }
    internal static bool MapIsFixedScalesDisplay(CGMap* map) => map != null && map->FixedScalesDisplay != 0;
    /// <summary>Sizes the fixed-scale table; scales kept at indexes that stay are kept, new ones are 0.</summary>
    internal static void MapSetFixedScalesCount(CGMap* map, int count)
    {
        if (map == null || count < 0) return;
        double* scales = count == 0 ? null : (double*)@new((uint)(count * sizeof(double)));
        int keep = Math.Min(count, map->FixedScalesCount);
        for (int i = 0; i < keep; i++) scales[i] = map->FixedScales[i];
        free(map->FixedScales);
        map->FixedScales = scales;
        map->FixedScalesCount = count;
    }
    internal static int MapGetFixedScalesCount(CGMap* map) => map == null ? 0 : map->FixedScalesCount;
    internal static void MapSetFixedScale(CGMap* map, int index, double value)
    {
        if (map != null && index >= 0 && index < map->FixedScalesCount) map->FixedScales[index] = value;
    }
    internal static double MapGetFixedScale(CGMap* map, int index) =>
        map != null && index >= 0 && index < map->FixedScalesCount ? map->FixedScales[index] : 0.0;
    internal static void MapSetDisplayOnLayout(CGMap* map, bool value) { if (map != null) map->DisplayOnLayout = value ? 1 : 0; }
    internal static bool MapIsDisplayOnLayout(CGMap* map) => map != null && map->DisplayOnLayout != 0;
    internal static void MapSetIsCustomEntireRange(CGMap* map, bool value) { if (map != null) map->CustomEntireRange = value ? 1 : 0; }
    internal static bool MapIsCustomEntireRange(CGMap* map) => map != null && map->CustomEntireRange != 0;
    internal static void MapSetProjTrans(CGMap* map, bool value) { if (map != null) map->ProjTrans = value ? 1 : 0; }
    internal static bool MapIsProjTrans(CGMap* map) => map != null && map->ProjTrans != 0;
    /// <summary>Keeps a copy of the projection parameters; MapReadProj hands them back.</summary>
    internal static void MapSetProjTrans(CGMap* map, MAP_SRSstruct* srs)
    {
        if (map == null || srs == null) return;
        if (map->Proj == null) map->Proj = (MAP_SRSstruct*)@new((uint)sizeof(MAP_SRSstruct));
        *map->Proj = *srs;
    }
    internal static int MapReadProj(CGMap* map, MAP_SRSstruct* srs)
    {
        if (map == null || srs == null || map->Proj == null) return 0;
        *srs = *map->Proj;
        return 1;
    }
    internal static int MapReadSRS(CGMap* map, MAP_SRSstruct* srs) => 0;
    internal static double MapGetSymbolScale(CGMap* map) => 0.0;
    internal static int MapSetRotateCenter(CGMap* map, double x, double y)
    {
        if (map == null) return 0;
        map->RotateX = x;
        map->RotateY = y;
        return 1;
    }
    internal static int MapSetRotateAngle(CGMap* map, double angle)
    {
        if (map == null) return 0;
        map->RotateAngle = angle;
        return 1;
    }
    internal static double MapGetRotateAngle(CGMap* map) => map == null ? 0.0 : map->RotateAngle;

    // the map's layers: appended, counted, read back, moved and removed in its list
    internal static int MapAppendLayer(CGMap* map, GLayer* layer)
    {
        if (map == null || layer == null) return -1;
        if (map->LayerCount == map->LayerCapacity)
        {
            int capacity = map->LayerCapacity == 0 ? 8 : map->LayerCapacity * 2;
            GLayer** layers = (GLayer**)@new((uint)(capacity * sizeof(GLayer*)));
            for (int i = 0; i < map->LayerCount; i++) layers[i] = map->Layers[i];
            free(map->Layers);
            map->Layers = layers;
            map->LayerCapacity = capacity;
        }
        map->Layers[map->LayerCount] = layer;
        return map->LayerCount++;
    }
    internal static int MapGetLayerCount(CGMap* map) => map == null ? 0 : map->LayerCount;
    internal static GLayer* MapGetLayer(CGMap* map, int index) =>
        map != null && index >= 0 && index < map->LayerCount ? map->Layers[index] : null;
    internal static int MapRemoveLayerByIndexEx(CGMap* map, int fromIndex, int count)
    {
        if (map == null || fromIndex < 0 || count <= 0 || fromIndex + count > map->LayerCount) return 0;
        for (int i = fromIndex + count; i < map->LayerCount; i++) map->Layers[i - count] = map->Layers[i];
        map->LayerCount -= count;
        return 1;
    }
    internal static int MapRemoveLayerByIndex(CGMap* map, int index) => MapRemoveLayerByIndexEx(map, index, 1);
    internal static int MapRemoveAll(CGMap* map)
    {
        if (map == null) return 0;
        map->LayerCount = 0;
        return 1;
    }
    internal static int MapMoveLayerFromIndexToIndex(CGMap* map, int fromIndex, int toIndex)
    {
        if (map == null || fromIndex < 0 || fromIndex >= map->LayerCount || toIndex < 0 || toIndex >= map->LayerCount) return 0;
        GLayer* moved = map->Layers[fromIndex];
        if (fromIndex < toIndex)
            for (int i = fromIndex; i < toIndex; i++) map->Layers[i] = map->Layers[i + 1];
        else
            for (int i = fromIndex; i > toIndex; i--) map->Layers[i] = map->Layers[i - 1];
        map->Layers[toIndex] = moved;
        return 1;
    }
    internal static int MapMoveToTop(CGMap* map, int index) => MapMoveLayerFromIndexToIndex(map, index, 0);
    internal static int MapMoveToBottom(CGMap* map, int index) => map == null ? 0 : MapMoveLayerFromIndexToIndex(map, index, map->LayerCount - 1);
    internal static int MapMoveToUp(CGMap* map, int index) => MapMoveLayerFromIndexToIndex(map, index, index - 1);
    internal static int MapMoveToDown(CGMap* map, int index) => MapMoveLayerFromIndexToIndex(map, index, index + 1);
    /// <summary>The index of the first layer whose kept name matches; -1 when none does.</summary>
    internal static int MapGetLayerIndexByName(CGMap* map, sbyte* name)
    {
        if (map == null || name == null) return -1;
        for (int i = 0; i < map->LayerCount; i++)
        {
            sbyte* layerName = map->Layers[i] == null ? null : map->Layers[i]->Name;
            if (layerName == null) continue;
            int k = 0;
            while (layerName[k] == name[k] && name[k] != 0) k++;
            if (layerName[k] == name[k]) return i;
        }
        return -1;
    }
    /// <summary>Sets the walk over the map's layers to its start.</summary>
    internal static int MapGetLayerEnum(CGMap* map, CGLayerEnum* layerEnum)
    {
        if (map == null || layerEnum == null) return 0;
        layerEnum->Map = map;
        layerEnum->Pos = -1;
        return 1;
    }
    internal static CGBookMarks* MapGetBookMarks(CGMap* map) => null;
    internal static CGSelectSet* MapGetSelectSet(CGMap* map) => null;
    internal static CGGraphicsData* MapGetGraphicsData(CGMap* map) => null;
    internal static CPolygon* MapGetOutputDataRange(CGMap* map) => null;
    internal static void CAnyPolygonInitFromPolygon(CAnyPolygon* anyPolygon, CPolygon* polygon) { }
    internal static int MapDrawTheme(CGMap* map, CGDisplay* display) => 0;
    internal static int MapDrawLabel(CGMap* map, CGDisplay* display) => 0;
    internal static CGSelectSet* MapSelect(CGMap* map, void* queryDef, int bLogCoord, void* trans, int layerCtrl, int dataType, int selMode, int unMode) => null;

    // ---- layers ----
    internal static RalteTec.GeoMap.LayerType GLayer_GetType(GLayer* layer) => default;
    internal static void GLayer_SetName(GLayer* layer, sbyte* name) { if (layer != null) layer->Name = MapKeepString(layer->Name, name); }
    internal static sbyte* GLayer_GetName(GLayer* layer) => layer == null ? null : layer->Name;
    internal static void GLayer_SetState(GLayer* layer, int state) { if (layer != null) layer->State = state; }
    internal static RalteTec.GeoMap.LayerState GLayer_GetState(GLayer* layer) => layer == null ? default : (RalteTec.GeoMap.LayerState)layer->State;
    internal static int GLayer_GetSrefInfo(GLayer* layer, MAP_SRSstruct* srs) => 0;

    // ---- layout ----
    internal static int LayoutOutputToEPSFile(CGLayout* layout, sbyte* file, double wid, double hei, int embedPS) => 0;
    internal static int LayoutOutputToRasterFile(CGLayout* layout, sbyte* file, double wid, double hei, double dpi, int mode) => 0;
    internal static int LayoutOutputToImageFile(CGLayout* layout, sbyte* file, int wid, int hei, int type, int transparent, int bcolor, int antialiasing) => 0;
    internal static int LayoutOutputToStream(CGLayout* layout, int wid, int hei, int type, int transparent, int bcolor, int antialiasing, byte** buf, int* len)
    {
        if (buf != null) *buf = null;
        if (len != null) *len = 0;
        return 0;
    }
    internal static void RasterPrintLayout(CGLayoutPrint* print, sbyte* file, global::PrintStyle style) { }
    internal static void* Delete(CGLayoutDispose* dispose, uint flags)
    {
        @delete(dispose);
        return dispose;
    }
    internal static bool GetStretchElement(CGLayoutDispose* dispose) => false;
    internal static void SetStretchElement(CGLayoutDispose* dispose, bool value) { }
    internal static uint SetStandardSize(CGLayoutDispose* dispose, global::PageType type, double wid, double hei, bool bDispose) => 0;
    internal static uint SetCustomSize(CGLayoutDispose* dispose, double wid, double hei, bool bDispose) => 0;
    internal static uint SetSizeToAllElementsRect(CGLayoutDispose* dispose, bool bDispose) => 0;
    internal static int ChangeWidthAndHeight(CGLayoutDispose* dispose, bool bDispose) => 0;
    internal static int OnDispose(CGLayoutDispose* dispose) => 0;
    internal static int ChangeWidthAndHeight(CGMapDispose* dispose, bool bDispose, bool bRestore) => 0;
    internal static int OnDispose(CGMapDispose* dispose, bool bRestore) => 0;
    internal static int SetCustomSize(CGMapDispose* dispose, double wid, double hei, bool bDispose, bool bRestore) => 0;
    internal static int SetSizeFromDataRange(CGMapDispose* dispose, bool bDispose, bool bRestore) => 0;
    internal static int SetSizeFromZoomDataRange(CGMapDispose* dispose, double dZoomScale, bool bDispose, bool bRestore) => 0;
    internal static int SetSizeToStandardScale(CGMapDispose* dispose, global::StandardScale scale, bool bDispose, bool bRestore) => 0;

    // ---- decorations ----
    internal static int DecorationShapeHaveBaseLine(GDecoration* decoration) => 0;

    // ---- chart element: the layout type, series mode and colour index are kept in the element ----
    internal static sbyte eml(CGChartElement* element) => element == null ? (sbyte)0 : element->LayoutType;
    internal static void emk(CGChartElement* element, sbyte layoutType) { if (element != null) element->LayoutType = layoutType; }
    internal static sbyte emg(CGChartElement* element) => element == null ? (sbyte)0 : element->SeriesClsMode;
    internal static void emc(CGChartElement* element, global::ChartType type) { }
    internal static void eld(CGChartElement* element, sbyte style, D_DOT* dot) { }

    // ---- legend element ----
    internal static int AppendGroupItem(CGLegendElement* element, CGGroupItem* item) => 0;
    internal static int AppendLayerItem(CGLegendElement* element, CGLegendLayer* item) => 0;
    internal static int InsertGroupItem(CGLegendElement* element, int index, CGGroupItem* item) => 0;
    internal static int InsertLayerItem(CGLegendElement* element, int index, CGLegendLayer* item) => 0;
    internal static int RemoveGroupItem(CGLegendElement* element, CGGroupItem* item) => 0;
    internal static int RemoveLayerItem(CGLegendElement* element, CGLegendLayer* item) => 0;
    internal static int RemoveLayerItem(CGLegendElement* element, int index) => 0;
    internal static CGGroupItem* GetGroupItem(CGLegendElement* element, CGLegendLayer* layer) => null;
    internal static CGGroupItem* GetGroupItem(CGLegendElement* element, int index) => null;
    internal static int GetGroupItemIndex(CGLegendElement* element, CGGroupItem* item) => -1;
    internal static CGLegendLayer* GetLayerItem(CGLegendElement* element, int index) => null;
    internal static int GetLayerItemCount(CGLegendElement* element) => 0;
    internal static int GetLayerItemIndex(CGLegendElement* element, CGLegendLayer* item) => -1;
    internal static CGLegendTitleItem* GetLegendTitleItem(CGLegendElement* element) => null;
    internal static void SetLegendGroupList(CGLegendElement* element, CGGroupItemEnum* list) { }
    internal static void SetLegendLayerList(CGLegendElement* element, CGLegendLayerEnum* list) { }
    internal static int UndoGroupByLayer(CGLegendElement* element, CGGroupItem* item, CGLegendLayerEnum* list) => 0;
    internal static bool UnGroup(CGLegendElement* element) => false;
    internal static bool IsUnGroup(CGLegendElement* element) => false;
    internal static bool IsGroupByLayer(CGLegendElement* element) => false;
    internal static bool IsFixed(CGLegendElement* element) => false;
    internal static void SetFixed(CGLegendElement* element, bool value) { }
    internal static bool IsShowTitle(CGLegendElement* element) => false;
    internal static void SetShowTitle(CGLegendElement* element, bool value) { }
    internal static double GetFrameGap(CGLegendElement* element) => 0.0;
    internal static void SetFrameGap(CGLegendElement* element, double value) { }
    internal static uint GetLegendColumn(CGLegendElement* element) => 0;
    internal static void SetLegendColumn(CGLegendElement* element, uint value) { }
    internal static int GetLegInfo(CGLegendElement* element, GLegInfo* info) => 0;
    internal static void SetLegInfo(CGLegendElement* element, GLegInfo* info) { }
    internal static bool GetLegTitleInfo(CGLegendElement* element, GLegTitleInfo* info) => false;
    internal static void SetLegTitleInfo(CGLegendElement* element, GLegTitleInfo* info) { }
    internal static int LoadDefaultInfo(CGLegendElement* element) => 0;
    internal static int SaveDefaultInfo(CGLegendElement* element) => 0;
    internal static int GetTitleInfo(CGLegendTitleItem* title, GLegTitleInfo* info) => 0;
    internal static void SetTitleInfo(CGLegendTitleItem* title, GLegTitleInfo* info) { }
    internal static void SetTitle(CGLegendTitleItem* title, sbyte* text) { }
    internal static bool hej(CGLegendLayer* layer, int index) => false;

    // ---- legend board and its records ----
    internal static void Free(CGLegendBoard* board, bool bDelete) { if (bDelete) @delete(board); }
    internal static void Free(tag_LEGEND_INFO* info, bool bDelete) { if (bDelete) @delete(info); }
    internal static void Free(tag_LEGENDCLASS_INFO* info, bool bDelete) { if (bDelete) @delete(info); }
    internal static int CGLegendBoard_Open(CGLegendBoard* board, sbyte* path) => 0;
    internal static int CGLegendBoard_SavedMap(CGLegendBoard* board, sbyte* path) => 0;
    internal static int CGLegendBoard_Close(CGLegendBoard* board) => 0;
    internal static sbyte* CGLegendBoard_GetFileName(CGLegendBoard* board) => null;
    internal static int CGLegendBoard_GetVisualParm(CGLegendBoard* board, tag_VISUALINFO* info) => 0;
    internal static int CGLegendBoard_SetVisualParm(CGLegendBoard* board, tag_VISUALINFO* info) => 0;
    internal static RalteTec.GeoMap.LegendBoardVersion CGLegendBoard_GetVersion(CGLegendBoard* board) => default;
    internal static int CGLegendBoard_IsModifyArea(CGLegendBoard* board) => 0;
    internal static int CGLegendBoard_GetCount(CGLegendBoard* board) => 0;
    internal static int CGLegendBoard_Add(CGLegendBoard* board, tag_LEGEND_INFO* info) => 0;
    internal static int CGLegendBoard_Insert(CGLegendBoard* board, int index, tag_LEGEND_INFO* info) => 0;
    internal static int CGLegendBoard_Delete(CGLegendBoard* board, int index) => 0;
    internal static byte CGLegendBoard_Clear(CGLegendBoard* board) => 0;
    internal static int CGLegendBoard_GetInfo(CGLegendBoard* board, int index, tag_LEGEND_INFO* info) => 0;
    internal static int CGLegendBoard_SetInfo(CGLegendBoard* board, int index, tag_LEGEND_INFO* info) => 0;
    internal static int CGLegendBoard_GetIndex(CGLegendBoard* board, tag_LEGEND_INFO* info) => -1;
    internal static int CGLegendBoard_GetClassCount(CGLegendBoard* board) => 0;
    internal static int CGLegendBoard_AddClass(CGLegendBoard* board, tag_LEGENDCLASS_INFO* info) => 0;
    internal static int CGLegendBoard_InsertClass(CGLegendBoard* board, int index, tag_LEGENDCLASS_INFO* info) => 0;
    internal static byte CGLegendBoard_DeleteClass(CGLegendBoard* board, int index) => 0;
    internal static byte CGLegendBoard_ClearClass(CGLegendBoard* board) => 0;
    internal static int CGLegendBoard_GetClassInfo(CGLegendBoard* board, int index, tag_LEGENDCLASS_INFO* info) => 0;
    internal static int CGLegendBoard_SetClassInfo(CGLegendBoard* board, int index, tag_LEGENDCLASS_INFO* info) => 0;
    internal static int CGLegendBoard_GetClassIndex(CGLegendBoard* board, tag_LEGENDCLASS_INFO* info) => -1;

    // ---- matrix label: the cell settings of a label are the kernel's ----
    internal static int CGMatrixLabel_GetCellInfo(GVectorLabel* label, BaseCellInfo* info) => 0;
    internal static void CGMatrixLabel_SetCellInfo(GVectorLabel* label, BaseCellInfo* info) { }

    // ---- edit history event args ----
    internal static long CGHistoryEventArgs_GetOID(CGHistoryEventArgs* args) => 0;
    internal static GLayer* CGHistoryEventArgs_GetLayer(CGHistoryEventArgs* args) => null;
    internal static int CGHistoryEventArgs_GetOperType(CGHistoryEventArgs* args) => 0;
    internal static int CGHistoryEventArgs_GetDataType(CGHistoryEventArgs* args) => 0;

    // ---- symbols ----
    internal static CGRasterSymbol* CGRasterSymbol_New(global::SymbolGeomType geomType)
    {
        CGRasterSymbol* p = (CGRasterSymbol*)@new((uint)sizeof(CGRasterSymbol));
        p->Base.GeomType = (int)geomType;
        return p;
    }
    internal static void eck(CGRasterSymbol* dst, CGRasterSymbol* src) { if (dst != null && src != null && dst != src) *dst = *src; }
    internal static void ecq(CGPolygonSymbolItem* dst, CGPolygonSymbolItem* src) { if (dst != null && src != null && dst != src) *dst = *src; }
    internal static int irq(CGRasterSymbol* symbol, sbyte* file) => 0;
    internal static tagBITMAPINFO* irp(CGRasterSymbol* symbol) => null;
    internal static int iro(CGRasterSymbol* symbol, byte r, byte g, byte b) => 0;
    internal static int dmw(CGPolygonSymbolItem* item) => 0;
    internal static int* dmx(CGPolygonSymbolItem* item) => null;
    internal static S_DOT* dmy(CGPolygonSymbolItem* item) => null;
    internal static int dog(CGPolygonSymbolItem* item, S_DOT* dots, int* ne, int length) => 0;

    // ---- raster themes ----
    internal static int GRasterTheme_FromXML(CGRasterTheme* theme, sbyte* xml) => 0;
    internal static sbyte* GRasterTheme_ToXML(CGRasterTheme* theme) => null;
    internal static int rasRangeTheme_AddItem(CGRasRangeTheme* theme, RasRangeThemeInfo* item) => 0;
    internal static int rasRangeTheme_SetItem(CGRasRangeTheme* theme, int index, RasRangeThemeInfo* item) => 0;
    internal static int rasUniqueTheme_SetItem(CGRasUniqueTheme* theme, int index, RasUniqueThemeInfo* item) => 0;

    // ---- misc ----
    internal static int Close(CGRvsTool* tool) => 0;
    internal static sbyte* GetName(CGPrinter* printer) => null;
    internal static void crn(LAYERSTYLE_INFO* info, uint flags) { if ((flags & 1) != 0) @delete(info); }
    internal static CGGridStyle* Jmem_CreateGridStyle() => (CGGridStyle*)@new((uint)sizeof(CGGridStyle));
}

/// <summary>A network class layer: a map layer and the network class attached to it.</summary>
internal unsafe partial struct CGNetClsLayer
{
    public GLayer Layer;
    public void* Cls;
}

internal unsafe partial class Module1
{
    internal static CGNetClsLayer* CGNetClsLayer_New() => (CGNetClsLayer*)@new((uint)sizeof(CGNetClsLayer));
    internal static int CGNetClsLayer_AttachData(CGNetClsLayer* layer, void* cls)
    {
        if (layer == null || cls == null) return 0;
        layer->Cls = cls;
        return 1;
    }
}
