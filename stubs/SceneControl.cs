// Stand-in for the native GIS kernel (the 3D scene view, its tools and render nodes) and for the C runtime that part 007 (SceneControl) calls.
using System.Runtime.InteropServices;

#region native structs of the 3D view, its tools and analysis records
// Sizes follow the byte offsets the code reads and writes.

/// <summary>The kernel's 3D scene view; the code reads its window handle 32 bytes in.</summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct CScene3DView { }
internal struct CGSceneView { }
internal struct CGViewOper { }
/// <summary>Public because the public tool classes keep it in a protected field.</summary>
public struct CG3DBaseTool { }
internal struct CG3DDisplayTool { }
internal struct CG3DCatchBaseTool { }
internal struct CG3DXORLineisplay { }
internal struct CG3DGraphics { }
internal struct CG3DRenderNode { }
internal struct CG3DResultSet { }
internal struct CKMLGMLParseObject { }
/// <summary>Public because the public analysis records keep it in a protected field.</summary>
public struct CAnalyzeData { }

/// <summary>One pick result: render node, local and world position, model flag and model ids.</summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct CG3DResult { }

/// <summary>The pick tool; the code clears a flag byte 12 bytes in.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CGIS3DPickTool { }

/// <summary>A 3D box of floats: minimum x, y, z then maximum x, y, z.</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct SCENE_3DBOX { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct G3D_Quat { }

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct G_TEXCOORD { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct G_DTEXCOORD { }

[StructLayout(LayoutKind.Explicit, Size = 56)]
internal struct CFloodAnalyzeInfo
{
    [FieldOffset(0)] public int dwIndex;
    [FieldOffset(4)] public int dwRegPos;
    [FieldOffset(8)] public double dfHeightDis;
    [FieldOffset(16)] public double dfHeightMin;
    [FieldOffset(24)] public double dfHeightMax;
    [FieldOffset(32)] public double dfRegZoom;
    [FieldOffset(40)] public double dfConnectTolerance;
    [FieldOffset(52)] public int dwConnectivity;
}

[StructLayout(LayoutKind.Explicit, Size = 72)]
internal struct CCutFillInfo
{
    [FieldOffset(0)] public int dwRegPos;
    [FieldOffset(8)] public double dfHeightDis;
    [FieldOffset(16)] public double dfHeightMin;
    [FieldOffset(24)] public double dfHeightMax;
    [FieldOffset(48)] public double dfPlaneArea;
    [FieldOffset(56)] public double dfFillVol;
    [FieldOffset(64)] public double dfCutVol;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct CViewShedInfo { }

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct CBombInfo { }

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CModelEditInfo { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CMeasureType { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CSurfaceAreaType { }

/// <summary>Area at offset 0 and projected area at offset 8.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CSurfaceAreaInfo { }

internal struct CLinLengthInfo { }

[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct CTerSectInfo { }

[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct CSunLightInfo { }

[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct CPointQueryInfo { }

[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct CVisibleInfo { }

/// <summary>The measuring tool keeps its measurement (m_hit) and how many it holds (m_size).</summary>
internal struct GISAreaMeasureTool
{
    public CSurfaceAreaInfo m_hit;
    public int m_size;
}

internal struct GISLengthMeasureTool
{
    public CLinLengthInfo m_hit;
    public int m_size;
}

internal struct GISTerrainAnalyzeTool { }

/// <summary>The callback table of a tool: fourteen 4-byte slots, offsets 0 to 52.</summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct ToolCallbackNative { }

/// <summary>The kernel's 3D label display; what it is given is kept, what it would compute is neutral.</summary>
internal unsafe struct CG3DLabelDisplay
{
    private CGSceneView* m_view;

    public void SetView(CGSceneView* view) => m_view = view;

    public int LoadFile(sbyte* file) => 0;

    public int SaveFile(sbyte* file) => 0;

    public void CloseFile(int save) { }

    public int RemoveText(sbyte* name) => 0;

    public void Clear() { }

    public sbyte* Pick(int x, int y) => null;
}

// Native enums the 3D tools pass on; they share the numbering of the managed enums they are cast from.
internal enum ShapeType
{
    LINES = 0,
    RECTANGLE = 1,
    POLYGON = 2,
    ELLIPSE = 3,
    LABEL = 4,
}

internal enum LineType
{
    SOLID = 0,
    DASH = 1,
    DOT = 2,
    DASHDOT = 3,
    DASHDOTDOT = 4,
}

internal enum ModelOperType
{
    AppendMdl = 1,
    DeleteMdl = 2,
    UpdateMdl = 3,
}

internal enum LayerOperType
{
    SetLayerDelete = 1,
    SetLayerAppend = 2,
    SetLayerVisible = 3,
    SetLayerUnVisible = 4,
    SetLayerActive = 5,
    SetLayerUpdate = 6,
}

internal struct GModelInfo { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _SYSTEMTIME
{
    public ushort wYear;
    public ushort wMonth;
    public ushort wDayOfWeek;
    public ushort wDay;
    public ushort wHour;
    public ushort wMinute;
    public ushort wSecond;
    public ushort wMilliseconds;
}

internal struct HKEY__ { }

internal struct IUnknown { }

internal struct tagVARIANT { }

internal struct TiXmlNode { }
internal struct TiXmlDocument { }
internal struct TiXmlElement { }
internal struct TiXmlComment { }
internal struct TiXmlUnknown { }
internal struct TiXmlText { }
internal struct TiXmlDeclaration { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct TiXmlHandle { }

#endregion
#region the 3D kernel's own namespaces

namespace G3D
{
    /// <summary>A shader parameter definition: 60 bytes per element in the vectors that hold them.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 60)]
    internal struct ParameterDef { }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct VertexBufferPair { }

    internal struct Renderable { }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct Vector4 { }

    /// <summary>Four rows of four floats.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct Matrix4 { }
}

namespace Gdiplus
{
    internal enum Status
    {
        Ok = 0,
        GenericError = 1,
        InvalidParameter = 2,
        OutOfMemory = 3,
        ObjectBusy = 4,
        InsufficientBuffer = 5,
        NotImplemented = 6,
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct SizeF { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct Size { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct PointF { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct Point { }

    /// <summary>The native format handle, then the last status.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct StringFormat { }

    internal struct GpStringFormat { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct GraphicsPath { }

    internal struct GpPath { }
}

#endregion
#region types of the C++/CLI start-up (namespace b), ATL, and the std containers

namespace b
{
    /// <summary>Holds the handle of the module's load-stage message.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct LanguageSupport { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct NativeHandleSlot { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ManagedValueSlot { }

    internal class Progress
    {
        internal enum State
        {
            NotStarted,
            Started,
            Finished,
        }
    }
}

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CHandle { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CRegKey { }

    internal struct CAtlReleaseManagedClassFactories { }
}

namespace std
{
    /// <summary>vector of D_3DOT: owner at 0, begin at 4, end at 8, capacity end at 12.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct ci { }

    /// <summary>vector of doubles, same layout as ci.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct ii { }

    /// <summary>vector of ParameterDef, same layout as ci.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct ix { }

    /// <summary>vector of Renderable pointers, same layout as ci.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct kl { }

    // Checked iterators: owner at 0, element pointer at 4.
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct dh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct di { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct dr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ij { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ik { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct si { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct sj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct sy { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct lf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct pj { }

    /// <summary>
    /// An ordered tree: head (sentinel) node at 4, size at 8. Its nodes (ml._Node) hold left,
    /// parent and right links at 0, 4 and 8, the value at 12 and the nil flag at 45.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct dl
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct iterator { }

        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct const_iterator { }
    }

    internal struct ml
    {
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        internal struct _Node { }
    }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct fn { }

    /// <summary>The value a tree node holds, 33 bytes from offset 12.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 33)]
    internal struct iy { }

    // Allocators and the other empty helper objects of the containers.
    internal struct mh { }
    internal struct mi { }
    internal struct mk { }
    internal struct op { }
    internal struct qa { }
    internal struct qb { }
    internal struct NativeBuffer { }
    internal struct NativeCursor { }
    internal struct NativeJoint { }
    internal struct NativeMatrix { }
    internal struct NativeNode { }
    internal struct NativeOption { }
    internal struct NativeOutput { }
    internal struct NativeQueue { }
    internal struct NativeRange { }
    internal struct NativeRing { }
    internal struct NativeStack { }
    internal struct NativeStream { }
    internal struct NativeTable { }
    internal struct NativeTimer { }
    internal struct NativeWindow { }
}

#endregion
#region types of the HTTP client, COM and string containers that 007's Module1 works on
// Module1.2.cs reads these through `using ATL; using std; using HttpSupport;`.

namespace std
{
    /// <summary>
    /// A string: the character buffer's pointer at 4 (in the 16-byte buffer area), the length at 20
    /// and the capacity at 24.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal struct StringValue { }

    /// <summary>An ordered map of strings: head node at 4, size at 8.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct StringMap
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct iterator { }

        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct const_iterator { }
    }

    internal struct StringMapTree
    {
        /// <summary>Left, parent and right links at 0, 4 and 8, key and value from 12, colour at 69.</summary>
        [StructLayout(LayoutKind.Sequential, Size = 72)]
        internal struct _Node { }
    }

    /// <summary>An ordered set of strings, same layout as StringMap.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct StringSet
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct iterator { }

        [StructLayout(LayoutKind.Sequential, Size = 8)]
        internal struct const_iterator { }
    }

    internal struct StringSetTree
    {
        [StructLayout(LayoutKind.Sequential, Size = 72)]
        internal struct _Node { }
    }

    internal struct stringlessnocase { }
    internal struct NodeAllocator { }
    internal struct NodePtrAllocator { }
    internal struct SetNodeAllocator { }
    internal struct SetNodePtrAllocator { }
    internal struct NativeHandle { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct IteratorBase { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct Stamp { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct LockState { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct LockBase { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct Handle { }

    /// <summary>A vector of 320-byte records: begin at 4, end at 8, capacity end at 12.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct RecordVector { }

    internal struct NativeZone { }
    internal struct Allocator { }

    /// <summary>A buffer of elements: data at 0, element size at 4, count at 8.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct CountedBuffer { }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct ModelList { }
}

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct BstrWrapper { }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct CComVariant { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ComPointerBase { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ComReference { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ComHolder { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ComRelease { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ComSlot { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CFileTimeSpan { }

    internal struct CDumpContext { }
    internal struct ArchiveBase { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct PointerHolder { }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct ActHandle { }

    internal struct NativeAdapter { }
}

namespace HttpSupport
{
    /// <summary>The parsed URI: its text first, the don't-escape flag at 336.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 340)]
    internal struct CUri { }

    /// <summary>User name, then the password 28 bytes on.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 56)]
    internal struct CCredential { }

    /// <summary>Address, port at 28, credential at 32.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 88)]
    internal struct CProxy { }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct HeaderCollection { }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct VzCollection { }

    /// <summary>
    /// Headers at 4, URL at 44, URI at 72, method at 412, timeout at 440, proxy at 444, credential
    /// at 532, body at 588, response status at 624, text at 628, length at 656, body at 660.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 688)]
    internal struct CHttpClient { }
}

#endregion

#region kernel: the 3D scene view, its tools, graphics, render nodes and pick results
// A native object the code creates is zeroed memory of its struct's size, deleting frees it; what the
// 3D renderer and scene kernel would compute gives the neutral result and changes nothing.
internal unsafe partial class Module1
{
    // --- the scene view ---

    internal static CScene3DView* Scene3DView_New() => (CScene3DView*)@new((uint)sizeof(CScene3DView));

    /// <summary>Creates the view's window in the given parent: no renderer here, so no window.</summary>
    internal static void Scene3DView_Create(CScene3DView* view, HWND__* parent) { }

    internal static void Scene3DView_SetToolCallback(CScene3DView* view, ToolCallbackNative* callback) { }

    internal static void Scene3DView_Resize(CScene3DView* view, int width, int height) { }

    internal static void Scene3DView_Delete(CScene3DView* view) => @delete(view);

    /// <summary>Appends a model as a scene entity and gives its entity ID: 0, no entity.</summary>
    internal static uint Scene3DView_AppendModel(CGSceneView* view, CGModel* model) => 0;

    /// <summary>Key down and key up sent to the view.</summary>
    internal static void cvo(CScene3DView* view, uint key, int repeat, int flags) { }

    internal static void cvp(CScene3DView* view, uint key, int repeat, int flags) { }

    /// <summary>Loads a mesh with its material script: 0, nothing loaded.</summary>
    internal static uint eho(CGSceneView* view, sbyte* meshFile, sbyte* materialScript) => 0;

    /// <summary>Removes all scene entities: 0.</summary>
    internal static int ehl(CGSceneView* view) => 0;

    /// <summary>Removes one scene entity: 0.</summary>
    internal static int ehm(CGSceneView* view, uint entity) => 0;

    /// <summary>Updates a scene layer from a property set.</summary>
    internal static void efs(CGSceneView* view, uint sceneID, uint layerIndex, CGPropertySet* propSet) { }

    /// <summary>Updates one model of a scene layer.</summary>
    internal static void efs(CGSceneView* view, uint sceneID, uint layerIndex, uint modelID, ModelOperType type) { }

    /// <summary>Changes the state of a scene layer.</summary>
    internal static void efs(CGSceneView* view, uint sceneID, uint layerIndex, LayerOperType type) { }

    /// <summary>Window to scene coordinates: the dot is left as it is.</summary>
    internal static void ehk(CGSceneView* view, int x, int y, D_3DOT* dot) { }

    /// <summary>Window to world coordinates: the dot is left as it is.</summary>
    internal static void ehj(CGSceneView* view, int x, int y, D_3DOT* dot) { }

    /// <summary>The view's camera operator: none.</summary>
    internal static CGViewOper* ehc(CGSceneView* view) => null;

    /// <summary>Resets the camera.</summary>
    internal static void egv(CGViewOper* oper) { }

    /// <summary>Installs a tool in the view (null removes it).</summary>
    internal static void efx(CGSceneView* view, CG3DBaseTool* tool) { }

    /// <summary>Starts a scripted tool by name.</summary>
    internal static void dwd(CGSceneView* view, sbyte* toolName, sbyte* funcName) { }

    /// <summary>Stops the view's current tool.</summary>
    internal static void dwc(CGSceneView* view) { }

    /// <summary>The render node of a model: none.</summary>
    internal static CG3DRenderNode* efw(CGSceneView* view, uint sceneID, uint layerIndex, uint geomID) => null;

    internal static void efu(CGSceneView* view, int show) { }

    internal static void eft(CGSceneView* view, int show) { }

    internal static void efr(CGSceneView* view, int show) { }

    internal static void efq(CGSceneView* view, int show) { }

    internal static void efp(CGSceneView* view, sbyte* keyName, sbyte* filePath, int x, int y, float xScale, float yScale) { }

    internal static void efo(CGSceneView* view, sbyte* keyName) { }

    /// <summary>Renders the view into an image file: 0, nothing written.</summary>
    internal static int efn(CGSceneView* view, sbyte* fileName, int width, int height) => 0;

    /// <summary>Stops the custom display (flash, highlight, translucence): false, none running.</summary>
    internal static bool efl(CGSceneView* view) => false;

    /// <summary>The view's 3D graphics layer: none.</summary>
    internal static CG3DGraphics* efk(CGSceneView* view) => null;

    internal static void ehp(CGSceneView* view, bool enable) { }

    // --- 3D graphics ---

    internal static int efh(CG3DGraphics* graphics, uint entity) => 0;

    internal static int efg(CG3DGraphics* graphics) => 0;

    internal static int efc(CG3DGraphics* graphics, uint index, bool visible) => 0;

    internal static int efa(CG3DGraphics* graphics, uint index, bool isShow) => 0;

    internal static int eey(CG3DGraphics* graphics, uint index, bool isShow) => 0;

    // --- render nodes and pick results ---

    internal static bool SetRenderNodeVisible(CG3DRenderNode* node, bool visible) => false;

    internal static int FlashRenderNode(CG3DRenderNode* node, bool isShow) => 0;

    internal static int HighlightRenderNode(CG3DRenderNode* node, bool isShow, sbyte* materialName) => 0;

    internal static int HalfDisplayRenderNode(CG3DRenderNode* node, bool isShow) => 0;

    internal static int DisplayRenderNodeBox(CG3DRenderNode* node, bool display) => 0;

    internal static int SetRenderNodeTransparency(CG3DRenderNode* node, short transparency) => 0;

    internal static int GetResultSetNum(CG3DResultSet* set) => 0;

    internal static CG3DResult* GetResultSetItem(CG3DResultSet* set, int index) => null;

    // --- tools ---

    internal static CG3DDisplayTool* G3DDisplayTool_New() => (CG3DDisplayTool*)@new((uint)sizeof(CG3DDisplayTool));

    internal static CGIS3DPickTool* GIS3DPickTool_New(CGSceneView* view) => (CGIS3DPickTool*)@new((uint)sizeof(CGIS3DPickTool));

    internal static GISAreaMeasureTool* GISAreaMeasureTool_New() => (GISAreaMeasureTool*)@new((uint)sizeof(GISAreaMeasureTool));

    internal static GISLengthMeasureTool* GISLengthMeasureTool_New() => (GISLengthMeasureTool*)@new((uint)sizeof(GISLengthMeasureTool));

    internal static GISTerrainAnalyzeTool* GISTerrainAnalyzeTool_New() => (GISTerrainAnalyzeTool*)@new((uint)sizeof(GISTerrainAnalyzeTool));

    internal static CG3DLabelDisplay* G3DLabelDisplay_New() => (CG3DLabelDisplay*)@new((uint)sizeof(CG3DLabelDisplay));

    /// <summary>Runs the terrain analysis of the given kind into the record: 0, no analysis.</summary>
    internal static int GISTerrainAnalyzeTool_GetAnalyzeData(GISTerrainAnalyzeTool* tool, short type, CAnalyzeData* data) => 0;

    /// <summary>Picks at the last click: no result set.</summary>
    internal static CG3DResultSet* ctm(CGIS3DPickTool* tool) => null;

    internal static void ctn(CGIS3DPickTool* tool) { }

    internal static void dwz(CG3DDisplayTool* tool, CGSceneView* view) { }

    internal static void dwx(CG3DDisplayTool* tool, int enable) { }

    internal static void dwy(CG3DDisplayTool* tool, int enable) { }

    internal static void dww(CG3DDisplayTool* tool, ShapeType type) { }

    internal static int dwv(CG3DDisplayTool* tool, uint borderColor, uint fillColor, float opacity, float lineWidth, LineType lineType) => 0;

    internal static int dwu(CG3DDisplayTool* tool, sbyte* name) => 0;

    internal static void dwt(CG3DDisplayTool* tool, sbyte* imageName) { }

    internal static int dws(CG3DDisplayTool* tool, sbyte* labelName) => 0;

    internal static int dwr(CG3DDisplayTool* tool) => 0;

    /// <summary>Releases what an XOR preview line holds: nothing here.</summary>
    internal static void dwm(CG3DXORLineisplay* line) { }

    /// <summary>Releases what a length measurement holds: nothing here.</summary>
    internal static void cfy(CLinLengthInfo* info) { }

    // --- cut surfaces ---

    /// <summary>Extends the fold line to the sides of the box: kernel geometry, the dots stay.</summary>
    internal static void ExtendFoldLinToBoxF(SCENE_3DBOX* box, std.ci* dots, int count) { }

    /// <summary>The centre of a cut surface: kernel geometry, the dot stays.</summary>
    internal static void CalCutSurfaceCenterDot(CAnySurface* surface, D_3DOT* center) { }

    /// <summary>The surface of a model, made on first use by the model: none here.</summary>
    internal static CAnySurface* dwo(CGModel* model) => null;

    /// <summary>Makes dst a copy of src.</summary>
    internal static void dwn(CAnySurface* dst, CAnySurface* src) => AnySurface_Assign(dst, src);

    /// <summary>
    /// Sets a surface to the given points and triangles (three indices each), with no colours and
    /// no texture coordinates. 1 on success, 0 for a null surface or negative counts.
    /// </summary>
    internal static int dxs(CAnySurface* surface, uint pntNum, D_3DOT* points, uint triangleNum, uint* triangles, uint colorNum, void* colors, uint textureNum, void* textureCoors, int flag)
    {
        if (surface == null || (int)pntNum < 0 || (int)triangleNum < 0)
            return 0;
        if (AnySurface_New(surface, (int)pntNum, (int)triangleNum, 0) == 0)
            return 0;
        if (points != null && pntNum > 0)
            memcpy(surface->points, points, pntNum * (uint)sizeof(D_3DOT));
        if (triangles != null && triangleNum > 0)
            memcpy(surface->triangles, triangles, triangleNum * 3 * sizeof(uint));
        return 1;
    }

    // --- the dots of a line (CVarLine, 8 bytes into a CAnyLine) ---

    internal static int dyb(CVarLine* line) => GetVarLineCount(line);

    internal static void* dya(CVarLine* line) => GetVarLineData(line);

    /// <summary>Replaces the dots of a line by count dots of dim coordinates; gives the count kept.</summary>
    internal static int dxz(CVarLine* line, void* dots, int count, int dim, int flag)
    {
        if (line == null)
            return 0;
        ClearVarLine(line);
        line->nDim = dim;
        return AppendVarDataLine(line, dots, count, dim, flag);
    }
}
#endregion
#region C runtime: C++/CLI start-up of this module, Win32 and GDI+ helpers, vector arithmetic
internal unsafe partial class Module1
{
    // --- C++/CLI module start-up state of this module ---

    internal static int akk;
    internal static int aku;
    internal static int alf;
    internal static bool alc;
    internal static bool ald;
    internal static bool ale;
    internal static bool aln;
    internal static b.Progress.State akn;
    internal static b.Progress.State aks;
    internal static b.Progress.State akx;
    internal static b.Progress.State ala;

    internal static bool caz() => IsDefaultDomain();

    internal static bool cba() => IsNativeDllLoaded();

    internal static void cbd() => InitializeDefaultDomainCore();

    internal static void cbr(b.LanguageSupport* support) { }

    internal static void cbu() => CleanupDefaultDomain();

    internal static void cce() => InitializeAtexitTable();

    internal static bool ccf() => IsAtexitTableReady();

    /// <summary>The function this module registers to run at app-domain exit: nothing to undo here.</summary>
    internal static void ccj() { }

    internal static void ccr(b.ManagedValueSlot* slot, object value)
    {
        *(int*)slot = value == null ? 0 : (int)GCHandle.ToIntPtr(GCHandle.Alloc(value));
    }

    internal static void dvf(string message, System.Exception innerException) => RaiseModuleLoadException(message, innerException);

    internal static void dvh(System.Exception innerException, System.Exception cleanupException) => RaiseCleanupException(innerException, cleanupException);

    internal static void dvi(System.EventHandler handler) => RegisterUnloadHandler(handler);

    // --- Win32 and GDI+ ---

    /// <summary>Key state as GetKeyState reports it: negative while the key is down.</summary>
    internal static short GetKeyState(int nVirtKey)
    {
        System.Windows.Forms.Keys key = (System.Windows.Forms.Keys)nVirtKey;
        System.Windows.Forms.Keys mods = System.Windows.Forms.Control.ModifierKeys;
        bool down = (key == System.Windows.Forms.Keys.ShiftKey && (mods & System.Windows.Forms.Keys.Shift) != 0)
            || (key == System.Windows.Forms.Keys.ControlKey && (mods & System.Windows.Forms.Keys.Control) != 0)
            || (key == System.Windows.Forms.Keys.Menu && (mods & System.Windows.Forms.Keys.Alt) != 0);
        return down ? (short)-128 : (short)0;
    }

    /// <summary>Gives the keyboard focus to the control of a window handle; null for the previous focus.</summary>
    internal static HWND__* SetFocus(HWND__* hWnd)
    {
        if (hWnd != null)
        {
            System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle((System.IntPtr)hWnd);
            if (control != null)
                control.Focus();
        }
        return null;
    }

    internal static void GetLocalTime(_SYSTEMTIME* time)
    {
        System.DateTime now = System.DateTime.Now;
        time->wYear = (ushort)now.Year;
        time->wMonth = (ushort)now.Month;
        time->wDayOfWeek = (ushort)now.DayOfWeek;
        time->wDay = (ushort)now.Day;
        time->wHour = (ushort)now.Hour;
        time->wMinute = (ushort)now.Minute;
        time->wSecond = (ushort)now.Second;
        time->wMilliseconds = (ushort)now.Millisecond;
    }

    /// <summary>GDI+ is not here: no clone is made.</summary>
    internal static Gdiplus.Status GdipCloneStringFormat(Gdiplus.GpStringFormat* format, Gdiplus.GpStringFormat** clone)
    {
        if (clone != null)
            *clone = null;
        return format == null ? Gdiplus.Status.InvalidParameter : Gdiplus.Status.NotImplemented;
    }

    /// <summary>Sets the four components of a vector.</summary>
    internal static G3D.Vector4* dvm(G3D.Vector4* v, float x, float y, float z, float w)
    {
        float* f = (float*)v;
        f[0] = x;
        f[1] = y;
        f[2] = z;
        f[3] = w;
        return v;
    }

    /// <summary>Row <paramref name="row"/> of a 4x4 matrix: four floats.</summary>
    internal static float* dvp(G3D.Matrix4* mat, uint row) => (float*)mat + row * 4;

    /// <summary>malloc: null when the memory cannot be had.</summary>
    internal static void* dyg(uint size)
    {
        try
        {
            return malloc(size);
        }
        catch (System.OutOfMemoryException)
        {
            return null;
        }
    }

    /// <summary>free.</summary>
    internal static void dyh(void* p) => free(p);

    internal static void FreeUnmanaged(void* p) => free(p);
}
#endregion

#region C runtime: the std containers, strings, COM and archive helpers that 007's Module1 calls
// Small and real, on the layouts 007's Module1 reads: vectors keep begin, end and capacity end at 4, 8
// and 12; trees keep their head (sentinel) node at 4 and their size at 8, nodes their left, parent and
// right links at 0, 4 and 8; iterators their owner at 0 and their element or node at 4.
internal unsafe partial class Module1
{
    // --- vectors ---

    /// <summary>The allocator's limit: the element count whose bytes still fit in 32 bits.</summary>
    private static uint MaxElements(uint size) => uint.MaxValue / size;

    /// <summary>Allocates count elements; the vector's length error for too many.</summary>
    private static void* AllocateElements(uint count, uint size)
    {
        if (count > MaxElements(size))
            throw new System.OutOfMemoryException("bad allocation");
        return @new(count * size);
    }

    private static void VectorTooLong() => throw new System.ArgumentOutOfRangeException("vector<T> too long");

    internal static void cji() => VectorTooLong();

    internal static void cjo() => VectorTooLong();

    internal static void ckb() => VectorTooLong();

    internal static void clg() => VectorTooLong();

    internal static uint clm(std.NativeBuffer* al) => MaxElements(24);

    internal static uint cln(std.NativeCursor* al) => MaxElements(8);

    internal static uint cls(std.NativeRange* al) => MaxElements(60);

    internal static uint cmd(std.NativeStack* al) => MaxElements(4);

    internal static D_3DOT* cnb(uint count, int unused) => (D_3DOT*)AllocateElements(count, 24);

    internal static double* cng(uint count, int unused) => (double*)AllocateElements(count, 8);

    internal static G3D.ParameterDef* cni(uint count, int unused) => (G3D.ParameterDef*)AllocateElements(count, 60);

    internal static G3D.Renderable** cnk(uint count, int unused) => (G3D.Renderable**)AllocateElements(count, (uint)sizeof(void*));

    /// <summary>Fills count elements with copies of *val.</summary>
    internal static void cmt(D_3DOT* ptr, uint count, D_3DOT* val, std.NativeBuffer* al)
    {
        D_3DOT v = *val;
        for (uint i = 0; i < count; i++)
            ptr[i] = v;
    }

    internal static void cmv(double* ptr, uint count, double* val, std.NativeCursor* al)
    {
        double v = *val;
        for (uint i = 0; i < count; i++)
            ptr[i] = v;
    }

    // The elements are plain data: destroying a range has nothing to do.
    internal static void cmx(D_3DOT* first, D_3DOT* last, std.NativeBuffer* al) { }

    internal static void cnc(double* first, double* last, std.NativeCursor* al) { }

    internal static void cmw(G3D.ParameterDef* first, G3D.ParameterDef* last, std.NativeRange* al) { }

    internal static void cnl(G3D.Renderable** first, G3D.Renderable** last, std.NativeStack* al) { }

    /// <summary>Appends a copy of *val, growing the storage by half when it is full.</summary>
    internal static void cgf(std.ci* c, D_3DOT* val)
    {
        D_3DOT v = *val;
        uint count = GetDotCount(c);
        if (count >= GetDotCapacity(c))
        {
            if (count >= GetDotMaxCount(c))
                cji();
            uint capacity = count + count / 2;
            if (capacity < count + 1)
                capacity = count + 1;
            D_3DOT* data = AllocateDots((std.NativeBuffer*)c, capacity);
            if (count > 0)
            {
                memcpy(data, (void*)*(int*)((byte*)c + 4), count * 24);
                FreeDots((std.NativeBuffer*)c, (D_3DOT*)*(int*)((byte*)c + 4), GetDotCapacity(c));
            }
            *(int*)((byte*)c + 4) = (int)data;
            *(int*)((byte*)c + 8) = (int)data + (int)(count * 24);
            *(int*)((byte*)c + 12) = (int)data + (int)(capacity * 24);
        }
        *(D_3DOT*)*(int*)((byte*)c + 8) = v;
        *(int*)((byte*)c + 8) += 24;
    }

    /// <summary>Empties the vector and keeps its storage.</summary>
    internal static void cgg(std.ci* c)
    {
        DestroyDotRange(c, (D_3DOT*)*(int*)((byte*)c + 4), (D_3DOT*)*(int*)((byte*)c + 8));
        *(int*)((byte*)c + 8) = *(int*)((byte*)c + 4);
    }

    /// <summary>The element of a checked iterator; an iterator without owner or at the end is reported.</summary>
    private static void* DereferenceChecked(int* it)
    {
        if (it[0] == 0 || (uint)it[1] >= (uint)*(int*)((byte*)it[0] + 8))
            _invalid_parameter_noinfo();
        return (void*)it[1];
    }

    internal static D_3DOT* chx(std.ij* it) => (D_3DOT*)DereferenceChecked((int*)it);

    internal static double* cia(std.ik* it) => (double*)DereferenceChecked((int*)it);

    /// <summary>The distance between two iterators of one vector, in elements.</summary>
    private static int IteratorDistance(int* a, int* b, int size)
    {
        if (a[0] == 0 || a[0] != b[0])
            _invalid_parameter_noinfo();
        return (a[1] - b[1]) / size;
    }

    internal static int clp(std.ij* a, std.ij* b) => IteratorDistance((int*)a, (int*)b, 24);

    internal static int clr(std.ik* a, std.ik* b) => IteratorDistance((int*)a, (int*)b, 8);

    // An iterator that goes away has nothing to release.
    internal static void cju(std.ij* it) { }

    internal static void cjy(std.ik* it) { }

    internal static void cqn(std._Iterator_base* it) => InitIteratorBase(it);

    // --- the tree of std.dl (nodes std.ml._Node: value at 12, colour at 44, nil flag at 45) ---

    private static std.ml._Node* ListHead(std.dl* c) => *(std.ml._Node**)((byte*)c + 4);

    /// <summary>A zeroed node.</summary>
    internal static std.ml._Node* clz(std.dl* c) => (std.ml._Node*)@new((uint)sizeof(std.ml._Node));

    /// <summary>Frees the subtree under a node: right subtrees by recursion, left links by loop.</summary>
    internal static void clw(std.dl* c, std.ml._Node* root)
    {
        while (*GetNodeNilFlag(root) == 0)
        {
            clw(c, *GetNodeThirdLink(root));
            std.ml._Node* left = *GetNodeFirstLink(root);
            ReleaseNodeAllocator(GetNodeValueStorage(root));
            @delete(root);
            root = left;
        }
    }

    /// <summary>Copies the subtree under root into this tree under wherenode, and gives the copy's root.</summary>
    internal static std.ml._Node* cil(std.dl* c, std.ml._Node* root, std.ml._Node* wherenode)
    {
        std.ml._Node* head = ListHead(c);
        if (*GetNodeNilFlag(root) != 0)
            return head;
        std.ml._Node* node = clz(c);
        *GetNodeFirstLink(node) = head;
        *GetNodeSecondLink(node) = wherenode;
        *GetNodeThirdLink(node) = head;
        AssignString((std.StringValue*)GetNodeValueStorage(node), (std.StringValue*)GetNodeValueStorage(root));
        *(int*)((byte*)node + 40) = *(int*)((byte*)root + 40);
        *((byte*)node + 44) = *((byte*)root + 44);
        *GetNodeFirstLink(node) = cil(c, *GetNodeFirstLink(root), node);
        *GetNodeThirdLink(node) = cil(c, *GetNodeThirdLink(root), node);
        return node;
    }

    /// <summary>Makes c a copy of right.</summary>
    internal static void cki(std.dl* c, std.dl* right)
    {
        if (c == right)
            return;
        ClearList(c);
        AssignNodeList(c, right);
    }

    /// <summary>Frees every node and the head.</summary>
    internal static void cim(std.dl* c)
    {
        if (ListHead(c) == null)
            return;
        ClearList(c);
        @delete(ListHead(c));
        *(std.ml._Node**)((byte*)c + 4) = null;
    }

    /// <summary>Steps a tree iterator to the next node in order.</summary>
    internal static void cmc(std.dl.const_iterator* it)
    {
        std.ml._Node* node = *(std.ml._Node**)((byte*)it + 4);
        if (*GetNodeNilFlag(node) != 0)
        {
            _invalid_parameter_noinfo();
            return;
        }
        if (*GetNodeNilFlag(*GetNodeThirdLink(node)) == 0)
        {
            node = *GetNodeThirdLink(node);
            while (*GetNodeNilFlag(*GetNodeFirstLink(node)) == 0)
                node = *GetNodeFirstLink(node);
        }
        else
        {
            std.ml._Node* parent;
            while (*GetNodeNilFlag(parent = *GetNodeSecondLink(node)) == 0 && node == *GetNodeThirdLink(parent))
                node = parent;
            node = parent;
        }
        *(std.ml._Node**)((byte*)it + 4) = node;
    }

    internal static void cnj(std.ml._Node** link) { }

    // --- strings: buffer pointer at 4, length at 20, capacity at 24 ---

    private static sbyte** StringBuffer(std.StringValue* s) => (sbyte**)((byte*)s + 4);

    private static int* StringLength(std.StringValue* s) => (int*)((byte*)s + 20);

    internal static void ClearString(std.StringValue* s)
    {
        free(*StringBuffer(s));
        *StringBuffer(s) = null;
        *StringLength(s) = 0;
        *(int*)((byte*)s + 24) = 0;
    }

    /// <summary>The string's destructor.</summary>
    internal static void dyf(std.StringValue* s) => ClearString(s);

    internal static void AssignString(std.StringValue* d, std.StringValue* s)
    {
        if (d == s)
            return;
        int length = *StringLength(s);
        sbyte* buffer = (sbyte*)@new((uint)length + 1);
        if (length > 0)
            memcpy(buffer, *StringBuffer(s), (uint)length);
        ClearString(d);
        *StringBuffer(d) = buffer;
        *StringLength(d) = length;
        *(int*)((byte*)d + 24) = length;
    }

    internal static bool IsStringEmpty(std.StringValue* s) => *StringLength(s) == 0;

    private static int CompareStrings(std.StringValue* x, std.StringValue* y, bool ignoreCase)
    {
        int lx = *StringLength(x);
        int ly = *StringLength(y);
        sbyte* px = *StringBuffer(x);
        sbyte* py = *StringBuffer(y);
        int n = lx < ly ? lx : ly;
        for (int i = 0; i < n; i++)
        {
            int a = (byte)px[i];
            int b = (byte)py[i];
            if (ignoreCase)
            {
                if (a >= 'A' && a <= 'Z') a += 32;
                if (b >= 'A' && b <= 'Z') b += 32;
            }
            if (a != b)
                return a - b;
        }
        return lx - ly;
    }

    internal static int CompareNoCase(std.StringValue* x, std.StringValue* y) => CompareStrings(x, y, true);

    internal static bool StringLess(std.StringValue* x, std.StringValue* y) => CompareStrings(x, y, false) < 0;

    // --- the string map (header collection) and the string set: nodes of 72 bytes, the key at 12,
    // the mapped string at 40, the nil flag at 69 ---

    private static std.StringMapTree._Node* MapHead(std.StringMap* map) => *(std.StringMapTree._Node**)((byte*)map + 4);

    internal static std.StringMapTree._Node* AllocateHeadNode(std.StringMap* map) => (std.StringMapTree._Node*)@new((uint)sizeof(std.StringMapTree._Node));

    internal static void DestroyNodeValue(std.StringMapTree._Node* node)
    {
        ClearString((std.StringValue*)GetNodeValuePtr(node));
        ClearString((std.StringValue*)((byte*)GetNodeValuePtr(node) + 28));
    }

    internal static void DestroyNodeLink(std.StringMapTree._Node** link) { }

    internal static void EraseAllMapNodes(std.StringMap* map) => ResetMap(map);

    internal static uint GetHandleMaxSize(std.NativeHandle* al) => MaxElements(56);

    /// <summary>The node of a key, or the head when the map does not hold it.</summary>
    internal static std.StringMapTree._Node* FindNode(std.StringMap* map, std.StringValue* key)
    {
        std.StringMapTree._Node* node = LowerBoundNode(map, key);
        if (node == MapHead(map) || LessNoCase((std.stringlessnocase*)map, key, GetNodeKey(node)))
            return MapHead(map);
        return node;
    }

    /// <summary>The value of a key, added empty when the map does not hold the key yet.</summary>
    internal static std.StringValue* GetHeaderValue(HttpSupport.HeaderCollection* headers, std.StringValue* key)
    {
        std.StringMap* map = (std.StringMap*)headers;
        std.StringMapTree._Node* node = FindNode(map, key);
        if (node == MapHead(map))
            node = InsertMapNode(map, key);
        return (std.StringValue*)((byte*)GetNodeValuePtr(node) + 28);
    }

    /// <summary>Puts a new node for key in its place in the tree, keeping leftmost and rightmost.</summary>
    private static std.StringMapTree._Node* InsertMapNode(std.StringMap* map, std.StringValue* key)
    {
        std.StringMapTree._Node* head = MapHead(map);
        std.StringMapTree._Node* parent = head;
        std.StringMapTree._Node* node = *GetRootLink(map);
        bool left = true;
        while (*GetNodeColorPtr(node) == 0)
        {
            parent = node;
            left = LessNoCase((std.stringlessnocase*)map, key, GetNodeKey(node));
            node = left ? *GetNodeLeftLink(node) : *GetNodeRightLink(node);
        }
        node = (std.StringMapTree._Node*)@new((uint)sizeof(std.StringMapTree._Node));
        *GetNodeLeftLink(node) = head;
        *GetNodeRightLink(node) = head;
        *GetNodeParentLink(node) = parent;
        AssignString(GetNodeKey(node), key);
        if (parent == head)
        {
            *GetRootLink(map) = node;
            *GetLeftmostLink(map) = node;
            *GetRightmostLink(map) = node;
        }
        else if (left)
        {
            *GetNodeLeftLink(parent) = node;
            if (parent == *GetLeftmostLink(map))
                *GetLeftmostLink(map) = node;
        }
        else
        {
            *GetNodeRightLink(parent) = node;
            if (parent == *GetRightmostLink(map))
                *GetRightmostLink(map) = node;
        }
        *(int*)((byte*)map + 8) += 1;
        return node;
    }

    /// <summary>Puts v where u was, under u's parent.</summary>
    private static void ReplaceMapNode(std.StringMap* map, std.StringMapTree._Node* u, std.StringMapTree._Node* v)
    {
        std.StringMapTree._Node* parent = *GetNodeParentLink(u);
        if (parent == MapHead(map))
            *GetRootLink(map) = v;
        else if (u == *GetNodeLeftLink(parent))
            *GetNodeLeftLink(parent) = v;
        else
            *GetNodeRightLink(parent) = v;
        if (*GetNodeColorPtr(v) == 0)
            *GetNodeParentLink(v) = parent;
    }

    /// <summary>Removes the node of a key, if the map holds it.</summary>
    internal static void EraseKey(std.StringMap* map, std.StringValue* key)
    {
        std.StringMapTree._Node* head = MapHead(map);
        std.StringMapTree._Node* z = FindNode(map, key);
        if (z == head)
            return;
        if (*GetNodeColorPtr(*GetNodeLeftLink(z)) != 0)
            ReplaceMapNode(map, z, *GetNodeRightLink(z));
        else if (*GetNodeColorPtr(*GetNodeRightLink(z)) != 0)
            ReplaceMapNode(map, z, *GetNodeLeftLink(z));
        else
        {
            std.StringMapTree._Node* y = *GetNodeRightLink(z);
            while (*GetNodeColorPtr(*GetNodeLeftLink(y)) == 0)
                y = *GetNodeLeftLink(y);
            if (*GetNodeParentLink(y) != z)
            {
                ReplaceMapNode(map, y, *GetNodeRightLink(y));
                *GetNodeRightLink(y) = *GetNodeRightLink(z);
                *GetNodeParentLink(*GetNodeRightLink(y)) = y;
            }
            ReplaceMapNode(map, z, y);
            *GetNodeLeftLink(y) = *GetNodeLeftLink(z);
            *GetNodeParentLink(*GetNodeLeftLink(y)) = y;
        }
        std.StringMapTree._Node* root = *GetRootLink(map);
        if (*GetLeftmostLink(map) == z)
            *GetLeftmostLink(map) = *GetNodeColorPtr(root) != 0 ? head : MaximumNode(root);
        if (*GetRightmostLink(map) == z)
            *GetRightmostLink(map) = *GetNodeColorPtr(root) != 0 ? head : MinimumNode(root);
        DestroyNodeValue(z);
        @delete(z);
        *(int*)((byte*)map + 8) -= 1;
    }

    internal static std.NodeValue* DereferenceMapConstIteratorValue(std.StringMap.const_iterator* it)
    {
        std.StringMapTree._Node* node = GetMapConstIteratorNode(it);
        if (*GetNodeColorPtr(node) != 0)
            _invalid_parameter_noinfo();
        return GetNodeValuePtr(node);
    }

    internal static void ResetMapConstIterator(std.StringMap.const_iterator* it)
    {
        InitIteratorBase((std.IteratorBase*)it);
        *(std.StringMapTree._Node**)((byte*)it + 4) = null;
    }

    internal static void IncrementMapConstIterator(std.StringMap.const_iterator* it)
    {
        *(std.StringMapTree._Node**)((byte*)it + 4) = (std.StringMapTree._Node*)TreeNext((byte*)GetMapConstIteratorNode(it), 69);
    }

    internal static void DecrementMapConstIterator(std.StringMap.const_iterator* it)
    {
        *(std.StringMapTree._Node**)((byte*)it + 4) = (std.StringMapTree._Node*)TreePrevious((byte*)GetMapConstIteratorNode(it), 69);
    }

    // Tree steps on raw nodes: left, parent and right links at 0, 4 and 8, the nil flag at nilOffset.
    private static byte* TreeLink(byte* node, int offset) => *(byte**)(node + offset);

    private static bool TreeIsNil(byte* node, int nilOffset) => *(node + nilOffset) != 0;

    /// <summary>The next node in order; stepping past the end is reported.</summary>
    private static byte* TreeNext(byte* node, int nilOffset)
    {
        if (TreeIsNil(node, nilOffset))
        {
            _invalid_parameter_noinfo();
            return node;
        }
        if (!TreeIsNil(TreeLink(node, 8), nilOffset))
        {
            node = TreeLink(node, 8);
            while (!TreeIsNil(TreeLink(node, 0), nilOffset))
                node = TreeLink(node, 0);
            return node;
        }
        byte* parent;
        while (!TreeIsNil(parent = TreeLink(node, 4), nilOffset) && node == TreeLink(parent, 8))
            node = parent;
        return parent;
    }

    /// <summary>The previous node in order; from the end (the head) that is the rightmost node.</summary>
    private static byte* TreePrevious(byte* node, int nilOffset)
    {
        if (TreeIsNil(node, nilOffset))
            return TreeLink(node, 8);
        if (!TreeIsNil(TreeLink(node, 0), nilOffset))
        {
            node = TreeLink(node, 0);
            while (!TreeIsNil(TreeLink(node, 8), nilOffset))
                node = TreeLink(node, 8);
            return node;
        }
        byte* parent;
        while (!TreeIsNil(parent = TreeLink(node, 4), nilOffset) && node == TreeLink(parent, 0))
            node = parent;
        if (TreeIsNil(parent, nilOffset))
            _invalid_parameter_noinfo();
        return parent;
    }

    internal static std.StringSetTree._Node* AllocateSetHeadNode(std.StringSet* set) => (std.StringSetTree._Node*)@new((uint)sizeof(std.StringSetTree._Node));

    internal static std.StringSetTree._Node** GetSetHeadParentLink(std.StringSet* set) => GetSetNodeParentLink(*(std.StringSetTree._Node**)((byte*)set + 4));

    internal static std.StringSetTree._Node** GetSetLeftmostLink(std.StringSet* set) => GetSetNodeLeftLink(*(std.StringSetTree._Node**)((byte*)set + 4));

    internal static void DestroySetNodeLink(std.StringSetTree._Node** link) { }

    /// <summary>Frees every node of the set and leaves it empty.</summary>
    internal static void EraseAllSetNodes(std.StringSet* set)
    {
        std.StringSetTree._Node* head = *(std.StringSetTree._Node**)((byte*)set + 4);
        EraseSetSubtree(*GetSetHeadParentLink(set));
        *GetSetHeadParentLink(set) = head;
        *GetSetLeftmostLink(set) = head;
        *GetSetRootLink(set) = head;
        *(int*)((byte*)set + 8) = 0;
    }

    private static void EraseSetSubtree(std.StringSetTree._Node* node)
    {
        while (*GetSetNodeColorPtr(node) == 0)
        {
            EraseSetSubtree(*GetSetNodeRightLink(node));
            std.StringSetTree._Node* left = *GetSetNodeLeftLink(node);
            ClearString(GetSetNodeKey(node));
            @delete(node);
            node = left;
        }
    }

    internal static std.NodeValue* DereferenceSetConstIterator(std.StringSet.const_iterator* it)
    {
        std.StringSetTree._Node* node = GetConstIteratorNode(it);
        if (*GetSetNodeColorPtr(node) != 0)
            _invalid_parameter_noinfo();
        return GetSetNodeValuePtr(node);
    }

    internal static void ResetSetConstIterator(std.StringSet.const_iterator* it)
    {
        InitIteratorBase((std.IteratorBase*)it);
        *(std.StringSetTree._Node**)((byte*)it + 4) = null;
    }

    internal static void IncrementSetConstIterator(std.StringSet.const_iterator* it)
    {
        *(std.StringSetTree._Node**)((byte*)it + 4) = (std.StringSetTree._Node*)TreeNext((byte*)GetConstIteratorNode(it), 69);
    }

    internal static void DecrementSetConstIterator(std.StringSet.const_iterator* it)
    {
        *(std.StringSetTree._Node**)((byte*)it + 4) = (std.StringSetTree._Node*)TreePrevious((byte*)GetConstIteratorNode(it), 69);
    }

    internal static void ConstructIteratorBase(std._Iterator_base* it) => InitIteratorBase(it);

    internal static void InitLockBase(std.LockBase* lockBase) => *(int*)lockBase = 0;

    internal static std.LockState* ConstructLockState(std.LockState* state) => ClearLockState(state);

    // --- record vectors and counted buffers ---

    // The 320-byte records are plain data: destroying a range has nothing to do.
    internal static void DestroyRecordRange(std.RecordVector* records, int first, int last) { }

    internal static void DeallocateRecords(std.NativeZone* zone, int records, uint count) => @delete((void*)records);

    /// <summary>Moves the write position of the kernel's memory stream: the stream is the kernel's, nothing here.</summary>
    internal static int ReserveBuffer(int stream, int position, uint origin) => 0;

    /// <summary>Writes into the kernel's memory stream: the stream is the kernel's, nothing here.</summary>
    internal static int CopyBytes(int stream, void* data, uint length) => 0;

    // --- COM pointers, BSTR, VARIANT ---

    internal static void AssignComSlot(ATL.ComSlot* slot, int p) => *(int*)slot = p;

    internal static void SetComPointer(ATL.ComRelease* holder, IUnknown* p) => *(int*)holder = (int)p;

    internal static void ReleaseComPointer(ATL.ComRelease* holder) => *(int*)holder = 0;

    internal static void AddRefAct(ATL.ActHandle* handle) { }

    internal static void ReleaseAct(ATL.ActHandle* handle) => *(int*)handle = 0;

    /// <summary>The byte length a BSTR keeps in the 4 bytes before its text.</summary>
    internal static uint SysStringByteLen(int bstr) => bstr == 0 ? 0u : *(uint*)((byte*)bstr - 4);

    /// <summary>A new BSTR of len bytes copied from psz (zeroed without psz), with its length and a terminator.</summary>
    internal static char* SysAllocStringByteLen(int psz, uint len)
    {
        byte* p = (byte*)@new(len + 6);
        *(uint*)p = len;
        if (psz != 0 && len > 0)
            memcpy(p + 4, (void*)psz, len);
        return (char*)(p + 4);
    }

    /// <summary>Copies a 16-byte VARIANT as it is.</summary>
    internal static int VariantCopy(tagVARIANT* dst, tagVARIANT* src)
    {
        if (dst != src)
            memcpy(dst, src, 16);
        return 0;
    }

    internal static void ThrowHResult(int hr) => throw (System.Runtime.InteropServices.Marshal.GetExceptionForHR(hr) ?? new System.Runtime.InteropServices.COMException(null, hr));

    /// <summary>The archive base holds nothing that needs resetting here.</summary>
    internal static void ResetArchiveBase(ATL.ArchiveBase* archiveBase) { }

    /// <summary>Parses the URI text into its parts: the HTTP library is not here, so false.</summary>
    internal static bool ParseUri(HttpSupport.CUri* uri) => false;
}
#endregion
