// Stand-in for the native GIS kernel (declarations for part 003 GeoMap: styles, symbols, themes, SRS resources,
// sketch, select set, edit utility). A native the code creates is zeroed memory; what only keeps the caller's data
// keeps it in that memory; whatever the kernel would compute gives the neutral result and changes nothing.
using System;
using System.Runtime.InteropServices;

// The kernel's enums that the code casts the public enums of the same names to, value for value.
internal enum LineCapStyle { Round = 0, Flat = 1, Square = 2 }
internal enum LineJoinStyle { Round = 0, Bevel = 1, Miter = 2 }
internal enum DrawMethod { OnlyScreen = 1, OnlyMemeory = 2, DrawBoth = 3, DrawWithUpdate = 4 }
internal enum AllOtherDataItemInfoSource { DefaultThemeInfo = 1, DataItemIntrinsicInfo = 2, DataItemStaticInfo = 3 }
internal enum ClassItemType { Unknown = -1, UniqueTheme = 1, RangeTheme = 2 }
internal enum WorkingState { Editing = 1, Drawing = 2 }
internal enum UnitMode { Pixel = 0, Logic = 1 }
internal enum UnionMode { Add = 0, Sub = 1, Xor = 2, Copy = 3 }
internal enum SmoothMode { ThreeBeizer = 0, ThreeB = 1, ThreeSmooth = 2, TwoSmooth = 3 }
internal enum EditAlignMode { Left = 0, Right = 1, Up = 2, Bottom = 3 }
/// <summary>The kinds of style set in a style library; the values are RalteTec.GeoMap.StyleElementType's.</summary>
internal enum StyleType { UnKnow = -1, Lace = 0, ColorStrip = 1, Chart = 2, Label = 3, MatrixLabel = 4, ScaleBar = 5, NorthArrow = 6, Grid = 7, LegendBoard = 8 }
/// <summary>The shapes a sketch node takes; the values are RalteTec.GeoMap.NodeType's.</summary>
internal enum NodeType { None = 0, Dot = 1, Brokenline = 2, Rect = 3, Rect1 = 4, Cicle = 5, Cicle3In = 6, Cicle3Out = 7, Ellipse = 8, Sinewave = 9, Arc = 10, Arc3 = 11, Anno = 12, Polygon = 13 }

/// <summary>A multi-class theme's sub-item value: int kind at 0, a 256-byte string at 4, a 256-byte string at 260.</summary>
[StructLayout(LayoutKind.Sequential, Size = 516)]
internal struct ClassItemValue { }


/// <summary>A statistics record's list of field names: FldCount is the record's own field, kept apart from the list.</summary>
internal unsafe struct StatFldList
{
    public int FldCount;
    public int Count;
    public int Capacity;
    public sbyte** Items;
}
/// <summary>One series of statistic values.</summary>
internal unsafe struct StatValBlock
{
    public int Count;
    public int Capacity;
    public double* Vals;
}
/// <summary>The statistic values: their count, then 64 series one after another from LinearVal.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8 + 64 * 16)]
internal struct StatVarVals
{
    public int ValCount;
    public StatValBlock LinearVal;
}
/// <summary>A statistics chart's data record (titles, classification and statistic fields, values).</summary>
internal unsafe struct CGStatData
{
    public fixed sbyte TitleName[128];
    public fixed sbyte XAxisName[128];
    public fixed sbyte YAxisName[128];
    public fixed sbyte MainClsFldName[64];
    public fixed sbyte SubClsFldName[64];
    public short ClsFldCount;
    public StatFldList MainClsFlds;
    public StatFldList SubClsFlds;
    public StatFldList VarFlds;
    public StatVarVals VarVals;
    public int StatClrCount;
}

/// <summary>A map tool's event: it keeps the sub type it is given; its geometry is the kernel's.</summary>
internal struct CGToolEventArgs
{
    public int SubType;
}

/// <summary>A sketch list's event: it keeps the node index and the outcome it is given.</summary>
internal struct CGSketchEventArgs
{
    public int NodeIndex;
    public int Success;
}

/// <summary>The editing environment: it keeps the default edit, view and snap parameters it is given.</summary>
internal struct CGisEnvironment
{
    public GEditDefParam Edit;
    public GViewDefParam View;
    public GSnapDefParam Snap;
}

/// <summary>A native property set (name and value pairs) of a map object.</summary>
internal struct CGPropertySet { }

/// <summary>The listener a sketch node tells of its release; whether the node is alive is the kernel's to say.</summary>
internal unsafe struct CSketchListener
{
    internal static bool Internal_IsValid(CSketchListener* listener) => false;
    internal static void Internal_Delete(CSketchListener* listener) => Module1.free(listener);
}

/// <summary>A sketch node of an editing sketch list; its shapes and edits are the kernel's.</summary>
internal unsafe struct CGSketchNode
{
    internal static void AddListener(CGEvents* node, GListener* listener, global::EventType type) { }
    internal static void RemoveListener(CGEvents* node, GListener* listener, global::EventType type) { }
    /// <summary>
    /// Together with SetTypes below, which stores nothing, this stub gives NodeType.None whatever
    /// type was set or asked for at creation, unlike the kernel's node, which reports the shape it
    /// holds.
    /// </summary>
    internal static global::NodeType GetType(CGSketchNode* node) => global::NodeType.None;
    internal static void SetTypes(CGSketchNode* node, global::NodeType type) { }
    internal static GLayer* GetLayerPointerXXX(CGSketchNode* node) => null;
    internal static long GetProID(CGSketchNode* node) => 0;
    internal static int AppendSegment(CGSketchNode* node) => 0;
    internal static int AddDot(CGSketchNode* node, double x, double y, double z) => 0;
    internal static int InsertDot(CGSketchNode* node, int index, double x, double y, double z) => 0;
    internal static int DeleteDot(CGSketchNode* node, int startIdx, int endIdx) => 0;
    internal static int ClearDots(CGSketchNode* node) => 0;
    internal static bool GetRect(CGSketchNode* node, CAnyLine* rect) => false;
    internal static int GetRect(CGSketchNode* node, D_RECT* rect) => 0;
    internal static int Rotate(CGSketchNode* node, double x, double y, double angle, bool logCoord, CGTransformation* trans) => 0;
    internal static int Move(CGSketchNode* node, double dx, double dy, bool logCoord, CGTransformation* trans) => 0;
    internal static int Zoom(CGSketchNode* node, double x, double y, double scaleX, double scaleY, bool logCoord, CGTransformation* trans) => 0;
    internal static int Reverse(CGSketchNode* node) => 0;
    internal static int SetAnnDat(CGSketchNode* node, CAnnDat* ann) => 0;
    internal static bool GetBrokenLine(CGSketchNode* node, CAnyLine* line) => false;
    internal static bool GetMultLine(CGSketchNode* node, CMultiLine* lines) => false;
    internal static bool GetArc(CGSketchNode* node, CAnyLine* line) => false;
    internal static bool GetArc3(CGSketchNode* node, CAnyLine* line) => false;
    internal static bool GetCircle(CGSketchNode* node, CAnyLine* line) => false;
    internal static bool GetCircleIn(CGSketchNode* node, CAnyLine* line) => false;
    internal static bool GetCircleOut(CGSketchNode* node, CAnyLine* line) => false;
    internal static bool GetEllipse(CGSketchNode* node, CAnyLine* line) => false;
    internal static bool GetRect1(CGSketchNode* node, CAnyLine* line) => false;
    internal static bool GetSineWave(CGSketchNode* node, CAnyLine* line) => false;
    internal static void GetPolygon(CGSketchNode* node, CAnyPolygon* polygon) { }
    internal static bool SketchListMerge(CGSketchNode* node, CGSketchNode* other, bool addSegment) => false;
    internal static int SetReduceRate(CGSketchNode* node, double rate) => 0;
    internal static void SetDaoAngleState(CGSketchNode* node, bool state) { }
    internal static void SetDaoAngleRadius(CGSketchNode* node, double radius) { }
    internal static int SetProperty(CGSketchNode* node, sbyte* name, double value) => 0;
    internal static int UpdateDot(CGSketchNode* node, int index, double x, double y, double z) => 0;
    internal static int SetAnlyarc(CGSketchNode* node, CAnyLine* line) => 0;
    internal static int GetPartNum(CGSketchNode* node) => 0;
    internal static int GetPartDotNum(CGSketchNode* node, int part) => 0;
    internal static D_DOT GetPartDot(CGSketchNode* node, int part, int index) => default;
}

internal unsafe partial class Module1
{
    // ---- small C runtime forms: the buffers they free come from ManagedString2UnmanagedStringA (malloc) ----
    internal static void GlobalFree(void* p) => free(p);
    internal static void CS_free(sbyte* p) => free(p);

    /// <summary>A malloc copy of a zero-ended string; null for null.</summary>
    private static sbyte* gm3_StrDup(sbyte* src)
    {
        if (src == null) return null;
        uint n = strlen(src) + 1;
        sbyte* dst = (sbyte*)malloc(n);
        memcpy(dst, src, n);
        return dst;
    }

    /// <summary>Copies one native object over another of the same kind; nothing when either is missing.</summary>
    private static void gm3_Copy<T>(T* dst, T* src) where T : unmanaged
    {
        if (dst != null && src != null && dst != src) *dst = *src;
    }

    // ---- listeners: whether the map a wrapper listens to is still alive is the kernel's to say ----
    internal static bool IsHandleValid(CGeoMapListener* listener) => false;

    // ---- symbols ----
    internal static int GSymbol_GetGeomType(GSymbol* symbol) => symbol == null ? 0 : symbol->GeomType;
    internal static CGVectorSymbol* CGVectorSymbol_New(global::SymbolGeomType geomType)
    {
        CGVectorSymbol* p = (CGVectorSymbol*)@new((uint)sizeof(CGVectorSymbol));
        p->Base.GeomType = (int)geomType;
        return p;
    }
    internal static CGTrueTypeSymbol* CGTrueTypeSymbol_New(global::SymbolGeomType geomType)
    {
        CGTrueTypeSymbol* p = (CGTrueTypeSymbol*)@new((uint)sizeof(CGTrueTypeSymbol));
        p->Base.GeomType = (int)geomType;
        return p;
    }
    internal static void ecm(CGVectorSymbol* dst, CGVectorSymbol* src) => gm3_Copy(dst, src);
    internal static void ech(CGTrueTypeSymbol* dst, CGTrueTypeSymbol* src) => gm3_Copy(dst, src);
    internal static void ecn(CGTTFSymbolItem* dst, CGTTFSymbolItem* src) => gm3_Copy(dst, src);
    internal static void irl(CGTrueTypeSymbol* symbol, ushort code) { if (symbol != null) symbol->Code = code; }
    internal static uint irm(CGTrueTypeSymbol* symbol) => symbol == null ? 0u : symbol->Code;
    internal static int dng(CGVectorSymbol* symbol) => 0;
    internal static int dnf(CGVectorSymbol* symbol, int index) => 0;
    internal static int irr(CGVectorSymbol* symbol, int fromIndex, int toIndex) => 0;
    internal static int irs(CGVectorSymbol* symbol, int index) => 0;
    internal static int irt(CGVectorSymbol* symbol, int index) => 0;
    internal static int iru(CGVectorSymbol* symbol, int index) => 0;
    internal static int irv(CGVectorSymbol* symbol, int index) => 0;
    internal static int irw(CGVectorSymbol* symbol) => 0;
    internal static int irx(CGVectorSymbol* symbol, int index) => 0;
    internal static int VectorSymbol_ToXcls(CGVectorSymbol* symbol, D_RECT* rect, void* linCls, void* regCls, void* annCls, double scale, NativeObjectIdStruct* linIds, NativeObjectIdStruct* regIds, NativeObjectIdStruct* annIds) => 0;
    internal static int djv(CGTTFSymbolItem* item) => 0;
    internal static sbyte* djw(CGTTFSymbolItem* item) => null;
    internal static short dka(CGTTFSymbolItem* item) => 0;
    internal static short dkb(CGTTFSymbolItem* item) => 0;
    internal static S_DOT* dmp(CGTTFSymbolItem* item) => null;

    // ---- styles ----
    internal static CGStyles* CGStyleLibrary_GetStyles(CGStyleLibrary* native, global::StyleType type) => null;

    // ---- SRS resources: an item keeps its name ----
    internal static int CGSRSItem_SetName(CGSRSItem* item, sbyte* name)
    {
        if (item == null) return 0;
        if (item->Name != null) free(item->Name);
        item->Name = gm3_StrDup(name);
        return 1;
    }
    internal static sbyte* CGSRSItem_GetName(CGSRSItem* item) => item == null ? null : item->Name;
    internal static void CGSRSGroup_Clone(CGSRSGroup* dst, CGSRSGroup* src)
    {
        if (dst == null || src == null || dst == src) return;
        CGSRSItem_SetName(&dst->Base, src->Base.Name);
    }
    internal static bool CGSRSItem_IsGroup(CGSRSItem* item) => false;
    internal static CGSRSGroup* CGSRSItem_GetGroup(CGSRSItem* item) => null;
    internal static int CGSRSItem_FromXML(CGSRSItem* item, sbyte* xml) => 0;
    internal static sbyte* CGSRSItem_ToXML(CGSRSItem* item) => null;
    internal static int CGSRSGroup_GetItemCount(CGSRSGroup* group) => 0;
    internal static CGSRSItem* CGSRSGroup_GetItem(CGSRSGroup* group, int index) => null;
    internal static int CGSRSGroup_RemoveItem(CGSRSGroup* group, int index) => 0;
    internal static int CGSRSManager_Open(CGSRSManager* manager, sbyte* path) => 0;
    internal static int CGSRSManager_Close(CGSRSManager* manager) => 0;
    internal static int CGSRSManager_Save(CGSRSManager* manager) => 0;
    internal static int CGSRSManager_GetItemCount(CGSRSManager* manager) => 0;
    internal static CGSRSGroup* CGSRSManager_GetItem(CGSRSManager* manager, int index) => null;
    internal static int CGSRSManager_RemoveItem(CGSRSManager* manager, int index) => 0;
    internal static CGSRSItem* CGSRSManager_GetItemByURL(CGSRSManager* manager, sbyte* url) => null;

    // ---- layers ----
    internal static void GVectorLayer_setSymbolShown(GVectorLayer* layer, bool value) { }
    internal static void GVectorLayer_setFollowZoom(GVectorLayer* layer, bool value) { }
    internal static void GVectorLayer_setMinVisibleGeomSize(GVectorLayer* layer, double value) { }
    internal static void GVectorLayer_setTransparency(GVectorLayer* layer, byte value) { }

    // ---- themes ----
    internal static int CGThemes_Count(CGThemes* themes) => 0;
    internal static GTheme* CGThemes_GetVisibleBaseTheme(CGThemes* themes) => null;
    internal static GTheme* CGThemes_GetVisibleSurfaceTheme(CGThemes* themes) => null;
    internal static int CGThemes_Remove(CGThemes* themes, int index) => 0;
    internal static int CGThemes_Clear(CGThemes* themes) => 0;
    internal static GTheme* CGThemes_GetTheme(CGThemes* themes, int index) => null;
    internal static int GTheme_GetType(GTheme* theme) => -1;
    internal static sbyte* GVectorTheme_ToXML(GVectorTheme* theme) => null;
    internal static int GVectorTheme_FromXML(GVectorTheme* theme, sbyte* xml) => 0;
    internal static GFourClrInfo* FourColorTheme_GetClrInfo(CGFourColorTheme* theme) => null;
    internal static int FourColorTheme_Make(CGFourColorTheme* theme, CAttributeSpace* cls) => 0;
    /// <summary>
    /// The expression passed in is dropped and UniqueTheme_get_Expression gives null, so in this
    /// stub an expression written to a unique theme never reads back; RangeTheme_put_Expression and
    /// DotDensityTheme_put_Expression below drop theirs the same way.
    /// </summary>
    internal static void UniqueTheme_put_Expression(CGUniqueTheme* theme, sbyte* exp) { }
    internal static sbyte* UniqueTheme_get_Expression(CGUniqueTheme* theme) => null;
    internal static int UniqueTheme_Size(CGUniqueTheme* theme) => 0;
    internal static void UniqueTheme_put_AllOtherDataItemInfoSource(CGUniqueTheme* theme, global::AllOtherDataItemInfoSource value) { }
    internal static global::AllOtherDataItemInfoSource UniqueTheme_get_AllOtherDataItemInfoSource(CGUniqueTheme* theme) => global::AllOtherDataItemInfoSource.DefaultThemeInfo;
    internal static int UniqueTheme_RemoveByExpression(CGUniqueTheme* theme, sbyte* exp) => 0;
    internal static int UniqueTheme_RemoveByIndex(CGUniqueTheme* theme, int index) => 0;
    internal static int UniqueTheme_IndexOfByExpression(CGUniqueTheme* theme, sbyte* exp) => -1;
    internal static void RangeTheme_put_Expression(CGRangeTheme* theme, sbyte* exp) { }
    internal static sbyte* RangeTheme_get_Expression(CGRangeTheme* theme) => null;
    internal static int RangeTheme_Size(CGRangeTheme* theme) => 0;
    internal static void RangeTheme_put_AllOtherDataItemInfoSource(CGRangeTheme* theme, global::AllOtherDataItemInfoSource value) { }
    internal static global::AllOtherDataItemInfoSource RangeTheme_get_AllOtherDataItemInfoSource(CGRangeTheme* theme) => global::AllOtherDataItemInfoSource.DataItemIntrinsicInfo;
    internal static int RangeTheme_RemoveByIndex(CGRangeTheme* theme, int index) => 0;
    internal static int RangeTheme_IndexOfByExpression(CGRangeTheme* theme, sbyte* exp) => -1;
    internal static int MultiClassTheme_GetExpCount(CGMultiClassTheme* theme) => 0;
    internal static int MultiClassTheme_GetItemCount(CGMultiClassTheme* theme) => 0;
    internal static void MultiClassTheme_put_AllOtherDataItemInfoSource(CGMultiClassTheme* theme, global::AllOtherDataItemInfoSource value) { }
    internal static global::AllOtherDataItemInfoSource MultiClassTheme_get_AllOtherDataItemInfoSource(CGMultiClassTheme* theme) => global::AllOtherDataItemInfoSource.DataItemIntrinsicInfo;
    internal static int MultiClassTheme_AppendExpression(CGMultiClassTheme* theme, sbyte* exp, global::ClassItemType type) => 0;
    internal static int MultiClassTheme_RemoveExpression(CGMultiClassTheme* theme, sbyte* exp) => 0;
    internal static int MultiClassTheme_IndexOfExpression(CGMultiClassTheme* theme, sbyte* exp) => -1;
    internal static sbyte* MultiClassTheme_GetExpression(CGMultiClassTheme* theme, int index) => null;
    internal static int MultiClassTheme_ExchangeExpressions(CGMultiClassTheme* theme, int index1, int index2) => 0;
    internal static global::ClassItemType MultiClassTheme_GetExpressionClassItemType(CGMultiClassTheme* theme, sbyte* exp) => global::ClassItemType.Unknown;
    internal static int MultiClassTheme_RemoveSubItem(CGMultiClassTheme* theme, sbyte* exp, int index) => 0;
    internal static int MultiClassTheme_MergeSubItem(CGMultiClassTheme* theme, sbyte* exp, int index, int count) => 0;
    internal static int MultiClassTheme_SplitSubItem(CGMultiClassTheme* theme, sbyte* exp, int index, double splitValue) => 0;
    internal static int MultiClassTheme_IndexOfSubItemByValue(CGMultiClassTheme* theme, sbyte* exp, sbyte* itemValue) => -1;
    internal static int MultiClassTheme_ClearSubItems(CGMultiClassTheme* theme, sbyte* exp) => 0;
    internal static int MultiClassTheme_GetSubItemCount(CGMultiClassTheme* theme, sbyte* exp) => 0;
    internal static global::ClassItemValue* MultiClassTheme_GetSubItemValue(CGMultiClassTheme* theme, sbyte* exp, int index) => null;
    internal static int MultiClassTheme_Make(CGMultiClassTheme* theme, bool maintainExistentStyle) => 0;
    internal static void DotDensityTheme_put_Expression(CGDotDensityTheme* theme, sbyte* exp) { }
    internal static sbyte* DotDensityTheme_get_Expression(CGDotDensityTheme* theme) => null;
    /// <summary>
    /// The value is not kept and DotDensityTheme_get_Value gives 0 whatever was set, so a dot
    /// density theme's value never reads back here.
    /// </summary>
    internal static void DotDensityTheme_put_Value(CGDotDensityTheme* theme, double value) { }
    internal static double DotDensityTheme_get_Value(CGDotDensityTheme* theme) => 0;
    internal static PNTSYMBOL_INFOstruct* DotDensityTheme_get_Info(CGDotDensityTheme* theme) => null;
    internal static void DotDensityTheme_put_Info(CGDotDensityTheme* theme, PNTSYMBOL_INFOstruct* info) { }

    // ---- statistics record: name lists and value series keep what they are given ----
    private static void gm3_ClearNames(StatFldList* list)
    {
        if (list == null) return;
        for (int i = 0; i < list->Count; i++) free(list->Items[i]);
        free(list->Items);
        list->Items = null;
        list->Count = 0;
        list->Capacity = 0;
    }
    private static void gm3_ClearVals(StatValBlock* block)
    {
        if (block == null) return;
        free(block->Vals);
        block->Vals = null;
        block->Count = 0;
        block->Capacity = 0;
    }
    internal static int emp(StatFldList* list) => list == null ? 0 : list->Count;
    internal static sbyte* emo(StatFldList* list, int i) => (list == null || i < 0 || i >= list->Count) ? null : list->Items[i];
    internal static void emq(StatFldList* list) => gm3_ClearNames(list);
    internal static void elr(StatFldList* list, sbyte* name)
    {
        if (list == null) return;
        if (list->Count == list->Capacity)
        {
            int cap = list->Capacity == 0 ? 8 : list->Capacity * 2;
            sbyte** items = (sbyte**)malloc((uint)(cap * sizeof(sbyte*)));
            for (int i = 0; i < list->Count; i++) items[i] = list->Items[i];
            free(list->Items);
            list->Items = items;
            list->Capacity = cap;
        }
        list->Items[list->Count++] = gm3_StrDup(name);
    }
    internal static int cys(StatValBlock* block) => block == null ? 0 : block->Count;
    internal static double cyu(StatValBlock* block, int j) => (block == null || j < 0 || j >= block->Count) ? 0 : block->Vals[j];
    internal static void cyt(StatValBlock* block) => gm3_ClearVals(block);
    internal static void cyv(StatValBlock* block, double val)
    {
        if (block == null) return;
        if (block->Count == block->Capacity)
        {
            int cap = block->Capacity == 0 ? 8 : block->Capacity * 2;
            double* vals = (double*)malloc((uint)(cap * sizeof(double)));
            for (int i = 0; i < block->Count; i++) vals[i] = block->Vals[i];
            free(block->Vals);
            block->Vals = vals;
            block->Capacity = cap;
        }
        block->Vals[block->Count++] = val;
    }
    /// <summary>The record's deleting destructor: its lists, its series, then the record.</summary>
    internal static void ctj(CGStatData* data, uint flags)
    {
        if (data == null) return;
        gm3_ClearNames(&data->MainClsFlds);
        gm3_ClearNames(&data->SubClsFlds);
        gm3_ClearNames(&data->VarFlds);
        StatValBlock* blocks = &data->VarVals.LinearVal;
        for (int i = 0; i < 64; i++) gm3_ClearVals(blocks + i);
        free(data);
    }

    // ---- property sets ----
    internal static int CGPropertySet_GetProperty(CGPropertySet* set, sbyte* name, CGVariant* value) => 0;

    // ---- layout elements ----
    internal static int TableElementImportFromExcelFile(CGTableElement* table, sbyte* xlsFile, int sheet) => 0;

    // ---- transformation: the display parameters it is given are kept; converting coordinates is the kernel's ----
    internal static void Transformation_WpToLp(CGTransformation* trans, double wx, double wy, double* lx, double* ly) { }
    /// <summary>
    /// None of these conversions writes through its output pointers, so the caller's variables keep
    /// whatever they held before the call, where the kernel fills them with the converted
    /// coordinates or display parameters.
    /// </summary>
    internal static void Transformation_LpToWp(CGTransformation* trans, double lx, double ly, int* wx, int* wy) { }
    internal static void Transformation_MpToLp(CGTransformation* trans, double mx, double my, double* lx, double* ly) { }
    internal static void Transformation_LpToMp(CGTransformation* trans, double lx, double ly, double* mx, double* my) { }
    internal static void Transformation_GetDispParam(CGTransformation* trans, double* x, double* y, double* xScale, double* yScale) { }

    // ---- screen display ----
    internal static int ScreenDisplay_SetWindowDevice(CGScreenDisplay* display, HDC__* hdc, global::DrawMethod method) => 0;
    internal static CGTransformation* ScreenDisplay_GetTransformation(CGScreenDisplay* display) => null;

    // ---- sketch events ----
    internal static int fge(CGSketchEventArgs* args) => args == null ? 0 : args->NodeIndex;
    internal static int fgd(CGSketchEventArgs* args) => args == null ? 0 : args->Success;
    internal static void SketchEventArgs_Set(CGSketchEventArgs* args, int index, bool success)
    {
        if (args == null) return;
        args->NodeIndex = index;
        args->Success = success ? 1 : 0;
    }

    // ---- tool events ----
    internal static int fgh(CGToolEventArgs* args) => args == null ? 0 : args->SubType;
    internal static void ToolEventArgs_SetSubType(CGToolEventArgs* args, int subType) { if (args != null) args->SubType = subType; }
    internal static int fgi(CGToolEventArgs* args) => 0;

    // ---- edit utility ----
    // The environment's default parameters: set (fmn, fml, fmj) copies in, get (fmo, fmm, fmk) copies out.
    internal static int fmn(CGisEnvironment* env, GEditDefParam* param) { if (env == null || param == null) return 0; env->Edit = *param; return 1; }
    internal static int fmo(CGisEnvironment* env, GEditDefParam* param) { if (env == null || param == null) return 0; *param = env->Edit; return 1; }
    internal static int fml(CGisEnvironment* env, GViewDefParam* param) { if (env == null || param == null) return 0; env->View = *param; return 1; }
    internal static int fmm(CGisEnvironment* env, GViewDefParam* param) { if (env == null || param == null) return 0; *param = env->View; return 1; }
    internal static int fmj(CGisEnvironment* env, GSnapDefParam* param) { if (env == null || param == null) return 0; env->Snap = *param; return 1; }
    internal static int fmk(CGisEnvironment* env, GSnapDefParam* param) { if (env == null || param == null) return 0; *param = env->Snap; return 1; }
    internal static void fjp(CGSnaptor* snaptor, int type) { }
    internal static void fjo(CGSnaptor* snaptor) { }
    internal static void fjl(CGSnaptor* snaptor) { }
    internal static int CGEditXORDraw_GetMirrorMode_10006BC0(CGEditXORDraw* native) => 0;
}

// ---- display drawing (RalteTec.GeoMap.Display): drawing is the kernel's; nothing is drawn here ----
internal unsafe partial class Module1
{
    internal static int Display_Begin(CGDisplay* display) => 0;
    internal static int Display_End(CGDisplay* display) => 0;
    internal static int Display_SetPen(CGDisplay* display, double width, int color) => 0;
    internal static int Display_SetPenMode(CGDisplay* display, int mode) => 0;
    internal static int Display_MoveTo(CGDisplay* display, void* dot) => 0;
    /// <summary>kind: 1 point (PntInfo), 2 line (LinInfo), 3 region (RegInfo).</summary>
    internal static int Display_DrawGeom(CGDisplay* display, int kind, void* geometry, void* info, int mode) => 0;
    internal static int Display_DrawText(CGDisplay* display, void* dot, sbyte* text, void* info) => 0;
    internal static int Display_DispPointSymbol(CGDisplay* display, void* dot, void* info, int locType) => 0;
    /// <summary>kind: 1 rectangle, 2 Bézier curve (param: segments a span), 3 arc; drawn with the current pen.</summary>
    internal static int Display_DrawShape(CGDisplay* display, int kind, void* shape, int param) => 0;
    internal static int Display_Circle(CGDisplay* display, double radius) => 0;
}

internal unsafe partial class Module1
{
    // ---- sketch list: a node the list creates is zeroed memory; the list's shapes are the kernel's ----
    internal static CGSketchNode* CGGisSketchList_CreateNode(CGGisSketchList* native, global::NodeType type)
        => native == null ? null : (CGSketchNode*)@new((uint)sizeof(CGSketchNode));
    // ---- query: a spatial condition sets the query mode; the geometry test is the kernel's ----
    internal static int QueryDef_SetSpatial(QueryDefHandle native, CGeomBase* geom, uint mode)
    {
        // Only the query mode is stored; the geometry is checked for null but not kept in the
        // query definition.
        CGisQueryDef* q = native;
        if (q == null || geom == null) return 0;
        q->data.lQueryMode = mode;
        return 1;
    }
}
