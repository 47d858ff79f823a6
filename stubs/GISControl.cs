// Stand-in for the native GIS kernel (map view, data view, display, tools, hotkeys, grid) and the few Win32/MFC
// helpers that part 005 (MapControl and its tools) calls. Objects the code creates are zeroed memory of their size;
// what only keeps and hands back what the caller gave keeps it there; whatever the kernel would compute is neutral.
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GISControl
{
    /// <summary>The kernel's event numbers that the control's listeners register for (one number per name).</summary>
    public enum EventType
    {
        Click = 1,
        Destroy,
        DblClick,
        CurrentTool,
        KeyDown,
        KeyPress,
        KeyUp,
        MouseDown,
        MouseHover,
        MouseMove,
        MouseUp,
        Resize,
        Size,
        OnDraw,
        Paint,
        SetFocus,
        KillFocus,
        MouseClick,
        PointToPoint,
        DragDrop,
        GoogleAddressToPoint,
        GetPolygonArea,
        eventtype_premove = 101,
        eventype_postmove,
        eventtype_prezoominmap,
        eventtype_postzoominmap,
        eventtype_prezoomoutmap,
        eventtype_postzoomoutmap,
        eventtype_doingwheel,
        eventtype_prefinishwheel,
        eventtype_dataviewbeginDrawing,
        eventtype_dataviewfinishDrawing,
        eventtype_dataviewpreRefresh,
        eventtype_dataviewpostRefresh,
        eventtype_refreshstatebarDisplayscale,
        eventtype_refreshstatebarPositiondot,
        eventtype_enddraw,
        eventtype_dataviewpreDrawtheme,
        eventtype_dataviewpreDrawLable,
        eventtype_dataviewgetbound,
        CDVP_PreMoveMap = 201,
        CDVP_PostMoveMap,
        CDVP_PreZoomInMap,
        CDVP_PostZoomInMap,
        CDVP_PreZoomOutMap,
        CDVP_PostZoomOutMap,
        CDVP_DoingWheel,
        CDVP_PreFinishWheel,
        CDVP_PreRefreshWindow,
        CDVP_PostRefreshWindow,
        CDVP_RefreshStateBarDisplayScale,
        CDVP_RefreshStateBarPositionDot,
        CDVP_EndDraw,
        CDVP_PreDrawTheme,
        CDVP_PreDrawLable,
        CDVP_GetDataViewBound,
        LAYOUTVIEWPREREFRESH = 301,
        LAYOUTVIEWPOSTREFRESH,
        REFRESHSTATEBARDISPLAYSCALE,
        REFRESHSTATEBARPOSITIONDOT,
        refreshStateBarDisplayScaleEvent,
        refreshStateBarPositionDotEvent,
    }

    /// <summary>The kernel's splash window, handed to OnSplash callbacks.</summary>
    public struct CGSplashWnd { }
}

/// <summary>Refresh mode of the kernel's screen display: CRM_ as the map view names it, mode as the layout view does.</summary>
internal enum RefreshMode
{
    CRM_General = 1,
    CRM_Intelligent = 2,
    CRM_RealTime = 3,
    modeGeneral = 1,
    modeIntelligent = 2,
    modeRealTime = 3,
}

/// <summary>The kernel's sketch snap types: a snap type above enumSketchNoSnap means a point was snapped.</summary>
internal enum eSketchSnapType
{
    enumSketchNoSnap = 0,
}

/// <summary>The kernel's sketch edit types; a finished new sketch is reported as enumSketchAppend, the sub-type 0
/// that the other tools report their finished sketches with.</summary>
internal enum eSketchEditType
{
    enumSketchAppend = 0,
}

/// <summary>The kernel's hotkey list; public because the control's public callback types name it.</summary>
public struct CGHotKey { }
/// <summary>Search-word help event of the kernel, passed to UpHelpBySearWord callbacks.</summary>
public struct UpHelpBySearWordEvent { }
/// <summary>The kernel's icon category library, passed through OnGetIconNameAfterSearchAtServer callbacks.</summary>
public struct CGCategoryLib { }

/// <summary>Hotkey value record (Module1.ResetHotKeyValue clears 204 bytes).</summary>
[StructLayout(LayoutKind.Sequential, Size = 204)]
internal struct GHotKeyVal { }

/// <summary>MFC object roots; the code reads no field of them.</summary>
internal struct CObject { }
internal struct CDumpContext { }
internal struct CDataExchange { }
internal struct CRuntimeClass { }
internal struct AFX_MSGMAP { }
internal struct COleDataObject { }
internal struct CView { }

/// <summary>MFC window: its HWND is at offset 32 (Module1.GetWindowHandle).</summary>
[StructLayout(LayoutKind.Explicit, Size = 36)]
internal struct CWnd
{
    [FieldOffset(32)] public int m_hWnd;
}

/// <summary>MFC device context: the HDC is at offset 4.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
internal struct CDC
{
    [FieldOffset(4)] public int m_hDC;
}

/// <summary>MFC GDI objects: the handle is at offset 4.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
internal struct CGdiObject
{
    [FieldOffset(4)] public int m_hObject;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CBitmap { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CBrush { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CFont { }

/// <summary>MFC menu: the HMENU is at offset 4.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
internal struct CMenu
{
    [FieldOffset(4)] public int m_hMenu;
}

/// <summary>MFC point and rectangle: x, y and left, top, right, bottom as 4-byte values (Module1 reads them by offset).</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct CPoint { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CRect { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct tagPOINT { }
internal struct tagRECT
{
    public int left;
    public int top;
    public int right;
    public int bottom;
}
internal struct HFONT__ { }
internal struct HBRUSH__ { }
internal struct HICON__ { }

/// <summary>The map view window (a CWnd: HWND at 32); the ruler flag is the int at 100 (Module1.SetField).</summary>
[StructLayout(LayoutKind.Explicit, Size = 160)]
internal unsafe struct CMapView
{
    [FieldOffset(32)] public int m_hWnd;
    [FieldOffset(100)] public int m_ismap;
    [FieldOffset(104)] public CGDataViewPort* pDataViewPort;
    [FieldOffset(112)] public CGEditHistory* pEditHistory;
    [FieldOffset(120)] public CGGisSketchList* pSketchList;
    [FieldOffset(128)] public CGMap* pActiveMap;
    [FieldOffset(136)] public ToolCallbackNative* pToolCallback;
    [FieldOffset(144)] public int m_showContextMenu;
    [FieldOffset(148)] public int m_backColor;
    [FieldOffset(152)] public int m_bigCrossCursor;
}

/// <summary>The map view's frame (scroll bars, rulers) that holds the map view; the drop flags are the bytes at
/// 468, 469 and 470.</summary>
[StructLayout(LayoutKind.Explicit, Size = 480)]
internal unsafe struct CMapViewEx
{
    [FieldOffset(472)] public CMapView* pMapView;
}

/// <summary>The view port that shows a map in the map view: its window, screen display, transformation and
/// wheel-zoom mode.</summary>
internal unsafe struct CGDataViewPort
{
    public CWnd* pWnd;
    public CGScreenDisplay* pDisplay;
    public CGTransformation* pTransformation;
    public int m_wheelZoom;
}

/// <summary>The layout view window (HWND at 32, ruler flag at 100 as in the map view), its view and view port.</summary>
[StructLayout(LayoutKind.Explicit, Size = 152)]
internal unsafe struct CGLayoutView
{
    [FieldOffset(32)] public int m_hWnd;
    [FieldOffset(100)] public int m_ismap;
    [FieldOffset(104)] public CWnd* view;
    [FieldOffset(112)] public CGLayoutViewPort* pViewPort;
    [FieldOffset(120)] public CGScreenDisplay* pDisplay;
    [FieldOffset(128)] public CGEditHistory* pEditHistory;
    [FieldOffset(136)] public ToolCallbackNative* pToolCallback;
    [FieldOffset(144)] public int m_showContextMenu;
}
/// <summary>The MFC side of the layout view: the same object as CGLayoutView.</summary>
internal struct CLayoutView { }
/// <summary>The layout view's frame (scroll bars, rulers) that holds the layout view.</summary>
internal unsafe struct CLayoutViewEx
{
    public CLayoutView* pLayoutView;
}
internal struct CGLayoutViewEx { }

/// <summary>The print preview view (HWND at 32) with its transformation.</summary>
[StructLayout(LayoutKind.Explicit, Size = 56)]
internal unsafe struct CPreView
{
    [FieldOffset(32)] public int m_hWnd;
    [FieldOffset(40)] public CGTransformation* pTransformation;
    [FieldOffset(48)] public ToolCallbackNative* pToolCallback;
}
/// <summary>The kernel side of the preview view: the same object as CPreView.</summary>
internal struct CGPrePrintView { }

/// <summary>Layout tool: its state is the int at 36, the reactivation flag the int at 108.</summary>
[StructLayout(LayoutKind.Sequential, Size = 112)]
internal struct CLayoutTool
{
    /// <summary>Operation state (Module1.ResetOperState writes offsets 0 to 28).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct Oper_State { }
}
internal struct CIABaseTool { }

/// <summary>The kernel's window drawing device; public because the public tool base class keeps it in a protected field.</summary>
public struct CGWindowDevice { }

/// <summary>The grid window (HWND at 32, AttControl.Handle1) and the display settings it keeps.</summary>
[StructLayout(LayoutKind.Explicit, Size = 88)]
internal struct CGridCtrl
{
    [FieldOffset(32)] public int m_hWnd;
    [FieldOffset(36)] public int m_selectionAlways;
    [FieldOffset(40)] public int m_rowHeight;
    [FieldOffset(44)] public int m_columnWidth;
    [FieldOffset(48)] public uint m_gridLineColor;
    [FieldOffset(52)] public uint m_bkColor;
    [FieldOffset(56)] public uint m_textColor;
    [FieldOffset(60)] public uint m_textBkColor;
    [FieldOffset(64)] public uint m_focusTextColor;
    [FieldOffset(68)] public uint m_focusTextBkColor;
    [FieldOffset(72)] public uint m_selectTextColor;
    [FieldOffset(76)] public uint m_selectTextBkColor;
    [FieldOffset(80)] public int m_allowHideCol;
}
/// <summary>The attribute grid: a CGridCtrl that also keeps whether it can be edited.</summary>
internal struct CGisGridCtrl
{
    public CGridCtrl Base;
    public int m_editEnable;
}

/// <summary>Native dynamic array: storage handle at 0, element size at 4, count at 8.</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct ac { }
/// <summary>Select-set item array, laid out as ac.</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct fo { }

namespace std
{
    /// <summary>std::vector of tagRECT: allocator at 0, first/last/end pointers at 4, 8 and 12.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct fu { }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct fx { }
    /// <summary>Checked iterators: container at 0, pointer at 4.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ft { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct fy { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct fz { }
    internal struct StdHandleBlock { }
    internal struct cg { }
    internal struct logic_error { }
    internal struct runtime_error { }
}

// MFC strings: the character buffer pointer comes first (Module1.bos, Module1.bei).
namespace ATL
{
    internal struct cd { }
    internal struct dh { }
}

internal unsafe partial class Module1
{
    #region Win32 and MFC helpers (window, device context, menu, cursor, keyboard)

    /// <summary>The RGB macro: red in the low byte, then green, then blue.</summary>
    internal static int RGB(int r, int g, int b) => (r & 0xFF) | ((g & 0xFF) << 8) | ((b & 0xFF) << 16);

    /// <summary>Writes a 4-byte value at a byte offset of a native object.</summary>
    internal static void SetField(void* p, int offset, int value) => *(int*)((byte*)p + offset) = value;

    /// <summary>The WinForms control behind a window handle kept in 32 bits, or null.</summary>
    private static System.Windows.Forms.Control ControlOf(int hWnd) =>
        hWnd == 0 ? null : System.Windows.Forms.Control.FromHandle(new IntPtr(hWnd));

    internal static int EnableWindow(int hWnd, int bEnable)
    {
        System.Windows.Forms.Control c = ControlOf(hWnd);
        if (c == null) return 0;
        bool wasDisabled = !c.Enabled;
        c.Enabled = bEnable != 0;
        return wasDisabled ? 1 : 0;
    }

    internal static int GetClientRect(int hWnd, tagRECT* lpRect)
    {
        System.Windows.Forms.Control c = ControlOf(hWnd);
        if (c == null || lpRect == null) return 0;
        lpRect->left = 0;
        lpRect->top = 0;
        lpRect->right = c.ClientSize.Width;
        lpRect->bottom = c.ClientSize.Height;
        return 1;
    }

    internal static HWND__* GetParent(int hWnd)
    {
        System.Windows.Forms.Control c = ControlOf(hWnd);
        return c == null || c.Parent == null ? null : (HWND__*)c.Parent.Handle.ToPointer();
    }

    /// <summary>
    /// A window's device context: a new handle number for each call. Callers keep handles in 32 bits
    /// (CDC.m_hDC), so the stand-in hands out numbers, not addresses.
    /// </summary>
    internal static HDC__* GetDC(int hWnd) =>
        hWnd == 0 ? null : (HDC__*)System.Threading.Interlocked.Add(ref s_lastDeviceContext, 4);

    private static int s_lastDeviceContext = 0x10000;

    /// <summary>CDC::FromHandle: a CDC object that holds the device context.</summary>
    internal static CDC* bgw(HDC__* hDC)
    {
        if (hDC == null) return null;
        CDC* dc = (CDC*)@new((uint)sizeof(CDC));
        dc->m_hDC = (int)hDC;
        return dc;
    }

    /// <summary>CDC::Attach: the CDC takes the device context.</summary>
    internal static int bfu(CDC* d, HDC__* hDC)
    {
        if (d == null || hDC == null) return 0;
        d->m_hDC = (int)hDC;
        return 1;
    }

    /// <summary>Deletes a CDC object that the control took from its window.</summary>
    internal static void DeleteDC(CDC* pDc) => ReleaseDeviceContext(pDc);

    internal static void DisposeDC(CDC* pDc) => ReleaseDeviceContext(pDc);

    private static void ReleaseDeviceContext(CDC* pDc)
    {
        if (pDc != null) @delete(pDc);
    }

    /// <summary>CGdiObject::Attach: the object takes the handle.</summary>
    internal static int bft(CGdiObject* d, void* hObject)
    {
        if (d == null || hObject == null) return 0;
        d->m_hObject = (int)hObject;
        return 1;
    }

    internal static HDC__* CreateCompatibleDC(HDC__* hDC) => null;
    internal static void* CreateCompatibleBitmap(int hDC, int nWidth, int nHeight) => null;
    internal static CBitmap* bfs(int hDC, void* hBitmap) => null;

    /// <summary>CGdiObject::FromHandle: a GDI object that holds the handle.</summary>
    internal static CGdiObject* bfr(void* hObject)
    {
        if (hObject == null) return null;
        CGdiObject* obj = (CGdiObject*)@new((uint)sizeof(CGdiObject));
        obj->m_hObject = (int)hObject;
        return obj;
    }
    internal static int Ellipse(int hDC, int x1, int y1, int x2, int y2) => 0;
    internal static int Polygon(int hDC, tagPOINT* lpPoints, int nCount) => 0;
    internal static int Rectangle(int hDC, int x1, int y1, int x2, int y2) => 0;
    internal static int BitBlt(int hDC, int x, int y, int nWidth, int nHeight, HDC__* hSrcDC, int xSrc, int ySrc, uint dwRop) => 0;

    /// <summary>CWnd::FromHandle: a window object that holds the handle.</summary>
    internal static CWnd* bct(HWND__* hWnd)
    {
        if (hWnd == null) return null;
        CWnd* wnd = (CWnd*)@new((uint)sizeof(CWnd));
        wnd->m_hWnd = (int)hWnd;
        return wnd;
    }
    internal static void* GetSubMenu(int hMenu, int nPos) => null;
    internal static CMenu* bjx(void* hMenu) => null;
    internal static void* AfxFindResourceHandle(ushort lpszName, int lpszType) => null;
    internal static void* LoadMenuA(void* hInstance, ushort lpMenuName) => null;
    internal static int bjy(CMenu* d, void* hMenu) => 0;
    internal static int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam) => 0;

    internal static uint GetClassLong(HWND__* hWnd, int nIndex) => 0;
    internal static uint SetClassLong(HWND__* hWnd, int nIndex, IntPtr dwNewLong) => 0;
    internal static uint SetClassLongA(HWND__* hWnd, int nIndex, HICON__* dwNewLong) => 0;
    internal static int ShowCursor(int bShow) => 0;
    internal static HICON__* SetCursor(HICON__* hCursor) => null;
    internal static HICON__* GetCursor() => null;

    /// <summary>Frees a string that ManagedString2UnmanagedStringA made.</summary>
    internal static void DeleteUnmanagedStringA(sbyte* p) => free(p);

    #endregion

    #region MFC runtime: message handlers, runtime classes, strings, OLE drag and drop, C++ library

    internal static void bnq(CWnd* d) { }
    internal static CRuntimeClass* bnz() => null;
    internal static CRuntimeClass* boc() => null;
    internal static CRuntimeClass* boq() => null;
    internal static CRuntimeClass* bpb() => null;
    internal static CRuntimeClass* bpf() => null;
    internal static AFX_MSGMAP* asq() => null;
    internal static AFX_MSGMAP* atm() => null;
    internal static AFX_MSGMAP* atv() => null;
    internal static AFX_MSGMAP* aus() => null;
    internal static AFX_MSGMAP* avi() => null;
    internal static int box(COleDataObject* pDataObject, int cfFormat, int lpFormatEtc) => 0;
    internal static uint bov(CView* d, COleDataObject* pDataObject, uint dropDefault, uint dropList, CPoint point) => 0;
    internal static uint bow(CView* d, COleDataObject* pDataObject, uint dwKeyState, CPoint point) => 0;

    /// <summary>CString::Compare: 0 when both strings are equal.</summary>
    internal static int bos(ATL.cd* str1, sbyte* psz)
    {
        sbyte* a = (sbyte*)*(void**)str1;
        if (a == null || psz == null) return a == psz ? 0 : (a == null ? -1 : 1);
        int i = 0;
        for (; a[i] != 0 && a[i] == psz[i]; i++) { }
        return a[i] - psz[i];
    }

    /// <summary>The CString's buffer.</summary>
    internal static sbyte* bei(ATL.dh* str) => (sbyte*)*(void**)str;

    /// <summary>The message text of a C++ exception.</summary>
    internal static sbyte* beo(std.cg* what) => (sbyte*)*(void**)what;

    /// <summary>Vector size check failed: the C++ library throws length_error.</summary>
    internal static void apj() => throw new InvalidOperationException("vector<T> too long");

    internal static tagRECT* aqa(uint count, int unused) => (tagRECT*)@new(count * (uint)sizeof(tagRECT));

    internal static void apv(tagRECT* ptr, uint count, tagRECT* val, std.StdHandleBlock* al)
    {
        for (uint i = 0; i < count; i++) ptr[i] = *val;
    }

    internal static void apw(tagRECT* first, tagRECT* last, std.StdHandleBlock* al) { }

    internal static tagRECT* aqd(tagRECT* first, tagRECT* last, tagRECT* dest, std.StdHandleBlock* al)
    {
        for (; first != last; first++, dest++) *dest = *first;
        return dest;
    }

    internal static void aqn(tagRECT* ptr, tagRECT* val) => *ptr = *val;

    internal static tagRECT* aqp(tagRECT* first, tagRECT* last, tagRECT* dest, std.StdHandleBlock* al) => aqd(first, last, dest, al);

    internal static void apu(std.fy* d, int off) => *(int*)((byte*)d + 4) += off * sizeof(tagRECT);

    /// <summary>Native block storage: seek to a byte position, write, read.</summary>
    internal static void bcj(int hBlock, int pos, uint origin) { }
    internal static void bch(int hBlock, void* data, uint size) { }
    internal static void* beu(int hBlock, uint size) => null;

    internal static void bcg(std.NativeLinkHelper* target, std.NativeLinkHelper* source) => *target = *source;
    internal static void bpg(std.NativeEntryHelper* target, std.NativeEntryHelper* source) => *target = *source;

    #endregion
}

internal unsafe partial class Module1
{
    #region Map view: the view window, its data view port, display, transformation, edit history and sketch list

    /// <summary>
    /// Creates the kernel's map view in the given parent window: the frame, the map view inside it, its
    /// data view port with a screen display and a transformation, its edit history and sketch list, all
    /// zeroed. The stand-in view has no window of its own; it stands in the parent's.
    /// </summary>
    internal static CMapViewEx* MV_Create(HWND__* hParent)
    {
        CMapViewEx* frame = (CMapViewEx*)@new((uint)sizeof(CMapViewEx));
        CMapView* view = (CMapView*)@new((uint)sizeof(CMapView));
        view->m_hWnd = (int)hParent;
        CGDataViewPort* dataView = (CGDataViewPort*)@new((uint)sizeof(CGDataViewPort));
        dataView->pWnd = (CWnd*)view;
        dataView->pDisplay = (CGScreenDisplay*)@new((uint)sizeof(CGScreenDisplay));
        // The renderer's back buffer: a blank bitmap that the stand-in never draws on.
        dataView->pDisplay->MemBitmap = (void*)new System.Drawing.Bitmap(1, 1).GetHbitmap();
        dataView->pTransformation = (CGTransformation*)@new((uint)sizeof(CGTransformation));
        view->pDataViewPort = dataView;
        view->pEditHistory = (CGEditHistory*)@new((uint)sizeof(CGEditHistory));
        view->pSketchList = (CGGisSketchList*)@new((uint)sizeof(CGGisSketchList));
        frame->pMapView = view;
        return frame;
    }

    /// <summary>Destroys a map view that MV_Create made, with everything it holds.</summary>
    internal static void MV_Destroy(CMapViewEx* frame)
    {
        if (frame == null) return;
        CMapView* view = frame->pMapView;
        if (view != null)
        {
            CGDataViewPort* dataView = view->pDataViewPort;
            if (dataView != null)
            {
                @delete(dataView->pDisplay);
                @delete(dataView->pTransformation);
                @delete(dataView);
            }
            @delete(view->pEditHistory);
            @delete(view->pSketchList);
            @delete(view);
        }
        @delete(frame);
    }

    internal static CMapView* MV_GetMapView(CMapViewEx* frame) => frame == null ? null : frame->pMapView;
    internal static CGDataViewPort* MV_GetDataView(CMapView* view) => view == null ? null : view->pDataViewPort;
    internal static CGEditHistory* MV_GetEditHistory(CMapView* view) => view == null ? null : view->pEditHistory;
    internal static CGGisSketchList* MV_GetSketchList(CMapView* view) => view == null ? null : view->pSketchList;
    internal static CGMap* MV_GetActiveMap(CMapView* view) => view == null ? null : view->pActiveMap;

    internal static void MV_SetActiveMap(CMapView* view, CGMap* map)
    {
        if (view != null) view->pActiveMap = map;
    }

    internal static void MV_IsShowContextMenu(CMapView* view, bool show)
    {
        if (view != null) view->m_showContextMenu = show ? 1 : 0;
    }

    internal static void MV_SetBackColor(CMapView* view, int color)
    {
        if (view != null) view->m_backColor = color;
    }

    internal static int MV_GetBigCrossCursor(CMapView* view) => view == null ? 0 : view->m_bigCrossCursor;

    internal static void MV_SetBigCrossCursor(CMapView* view, int show)
    {
        if (view != null) view->m_bigCrossCursor = show;
    }

    internal static CWnd* DV_GetWnd(CGDataViewPort* dataView) => dataView == null ? null : dataView->pWnd;
    internal static CGDisplay* DV_GetDisplay(CGDataViewPort* dataView) => dataView == null ? null : (CGDisplay*)dataView->pDisplay;
    internal static CGTransformation* DV_GetTransformation(CGDataViewPort* dataView) => dataView == null ? null : dataView->pTransformation;
    internal static int GetMouseWheelZoomMode(CGDataViewPort* dataView) => dataView == null ? 0 : dataView->m_wheelZoom;

    internal static void SetMouseWheelZoomMode(CGDataViewPort* dataView, bool value)
    {
        if (dataView != null) dataView->m_wheelZoom = value ? 1 : 0;
    }

    /// <summary>Hands the view the callbacks of the control's tool interface.</summary>
    internal static void MV_SetToolCallback(CMapView* view, ToolCallbackNative* callback)
    {
        if (view != null) view->pToolCallback = callback;
    }

    // What the kernel computes or draws: neutral here.
    internal static void MV_Resize(CMapViewEx* frame, int width, int height) { }
    internal static void MV_Restore(CMapView* view) { }
    internal static int DV_TryRefreshWindow(CGDataViewPort* dataView) => 0;
    internal static void DataViewPort_AddEvent(CGDataViewPort* dataView, GListener* listener, RalteTec.GISControl.EventType type) { }
    internal static void DataViewPort_RemoveEvent(CGDataViewPort* dataView, GListener* listener, RalteTec.GISControl.EventType type) { }
    internal static bool MV_HasScrollBar(CMapViewEx* frame) => false;
    internal static bool MV_HasRuler(CMapViewEx* frame) => false;
    internal static bool MV_GetRambleFlag(CMapView* view) => false;
    internal static int MV_GetRambleStep(CMapView* view) => 0;
    internal static double MV_GetZoomStep(CMapView* view) => 0;
    internal static double MV_GetPreferScale(CMapView* view) => 0;
    internal static double MV_GetScale(CMapView* view) => 0;
    internal static int MV_SetScale(CMapView* view, double scale, bool isRefresh) => 0;
    internal static int MV_IsWndToolOper(CMapView* view) => 0;
    internal static void DeactiveMapTool(CMapView* view) { }
    internal static void EditHistory_UnRegMap(CGEditHistory* history, CGMap* map) { }
    internal static void GSL_SetEnvironment(CGGisSketchList* sketchList, CGisEnvironment* env) { }
    internal static int IsFlashState(CMapView* view) => 0;
    internal static int StartFlash(CMapView* view, GLayer* layer, long oid, int elapseTime, int firstClr, int secondClr) => 0;
    internal static uint StartFlash(CMapView* view, int elapseTime, int firstClr, int secondClr, int highClr, bool bSlow) => 0;
    internal static void StopFlash(CMapView* view, bool bAll) { }
    internal static int SetFlashCount(CMapView* view, int count) => 0;
    internal static void EndSlowFlash(CMapView* view, int reserved) { }
    internal static void HoldOnSlowFlash(CMapView* view, int reserved) { }
    internal static void PushFocusData(CMapView* view, GLayer* layer, long oid, int type) { }
    internal static void PushFocusData(CMapView* view, CGeomBase* geom, void* info, _GUID* slibGuid, int type) { }
    internal static void FlashSelectSet(CMapView* view, int elapseTime, int firstClr, int secondClr, int type) { }
    internal static void ClearFocusData(CMapView* view, int type) { }
    internal static void BindWindow(CMapView* view, HWND__* hWnd) { }
    internal static void BindDlgItem(CMapView* view, CWnd* dlg, int resid) { }
    internal static void UnbindWindow(CMapView* view) { }
    internal static RefreshMode SDIS_GetFlashMode(CGScreenDisplay* display) => 0;
    internal static void SDIS_SetFlashMode(CGScreenDisplay* display, RefreshMode mode) { }

    #endregion

    #region Layout view, print preview, attribute grid

    /// <summary>Creates the kernel's layout view in the given parent window, zeroed like MV_Create's view.</summary>
    internal static CLayoutViewEx* LV_Create(HWND__* hParent)
    {
        CLayoutViewEx* frame = (CLayoutViewEx*)@new((uint)sizeof(CLayoutViewEx));
        CGLayoutView* view = (CGLayoutView*)@new((uint)sizeof(CGLayoutView));
        view->m_hWnd = (int)hParent;
        view->view = (CWnd*)view;
        view->pViewPort = (CGLayoutViewPort*)@new((uint)sizeof(CGLayoutViewPort));
        view->pDisplay = (CGScreenDisplay*)@new((uint)sizeof(CGScreenDisplay));
        view->pEditHistory = (CGEditHistory*)@new((uint)sizeof(CGEditHistory));
        frame->pLayoutView = (CLayoutView*)view;
        return frame;
    }

    internal static void LV_Destroy(CLayoutViewEx* frame)
    {
        if (frame == null) return;
        CGLayoutView* view = (CGLayoutView*)frame->pLayoutView;
        if (view != null)
        {
            @delete(view->pViewPort);
            @delete(view->pDisplay);
            @delete(view->pEditHistory);
            @delete(view);
        }
        @delete(frame);
    }

    internal static CLayoutView* LV_GetLayoutView(CLayoutViewEx* frame) => frame == null ? null : frame->pLayoutView;
    internal static CGLayoutViewPort* GetLayoutViewPort(CGLayoutView* view) => view == null ? null : view->pViewPort;
    internal static CGDisplay* LV_GetDisplay(CGLayoutView* view) => view == null ? null : (CGDisplay*)view->pDisplay;
    internal static CGEditHistory* GetEditHistory(CGLayoutView* view) => view == null ? null : view->pEditHistory;

    /// <summary>A CView is a CWnd: the view's window is the view itself.</summary>
    internal static CWnd* GetViewWindow(CWnd* view) => view;

    // Which layout the view port shows is the kernel's: none here.
    internal static CGLayout* GetActiveLayout(CGLayoutViewPort* viewPort) => null;
    internal static void SetActiveIndex(CGLayoutViewPort* viewPort, CGLayout* layout) { }
    internal static void LoadLayout(CGLayoutView* view, CGLayout* layout) { }

    internal static void SetShowContextMenu(CGLayoutView* view, bool show)
    {
        if (view != null) view->m_showContextMenu = show ? 1 : 0;
    }

    internal static void LV_SetToolCallback(CGLayoutView* view, ToolCallbackNative* callback)
    {
        if (view != null) view->pToolCallback = callback;
    }

    internal static void LV_Resize(CLayoutViewEx* frame, int width, int height) { }
    internal static void LV_SetBackColor(CGLayoutView* view, int color) { }
    internal static void AddLayout(CGEditHistory* history, CGLayout* layout) { }
    internal static void SetActiveLayout(CGEditHistory* history, CGLayout* layout) { }
    internal static void Redo(CGEditHistory* history) { }
    internal static void Undo(CGEditHistory* history) { }
    internal static void AddListener(CGEvents* events, GListener* listener, RalteTec.GISControl.EventType type) { }
    internal static void RemoveListener(CGEvents* events, GListener* listener, RalteTec.GISControl.EventType type) { }
    internal static int GetArrowMode(CGLayoutView* view) => 0;
    internal static void CancelTool(CGLayoutView* view, bool bRefresh) { }
    internal static void BindWindow(CGLayoutView* view, HWND__* hWnd) { }
    internal static void BindDlgItem(CGLayoutView* view, CWnd* dlg, int resid) { }
    internal static void UnbindWindow(CGLayoutView* view) { }
    internal static bool IsShowScrollBar(CGLayoutViewEx* frame) => false;
    internal static void SetShowScrollBar(CGLayoutViewEx* frame, bool value) { }
    internal static bool IsShowRuler(CGLayoutViewEx* frame) => false;
    internal static void SetShowRuler(CGLayoutViewEx* frame, bool value) { }
    internal static RefreshMode GetRefreshMode(CGScreenDisplay* display) => 0;
    internal static void SetRefreshMode(CGScreenDisplay* display, RefreshMode mode) { }

    /// <summary>Creates the kernel's print preview view in the given parent window (zeroed).</summary>
    internal static CPreView* PV_Create(HWND__* hParent)
    {
        CPreView* view = (CPreView*)@new((uint)sizeof(CPreView));
        view->m_hWnd = (int)hParent;
        view->pTransformation = (CGTransformation*)@new((uint)sizeof(CGTransformation));
        return view;
    }

    internal static void PV_Destroy(CPreView* view)
    {
        if (view == null) return;
        @delete(view->pTransformation);
        @delete(view);
    }

    internal static void PV_SetToolCallback(CPreView* view, ToolCallbackNative* callback)
    {
        if (view != null) view->pToolCallback = callback;
    }

    internal static CGTransformation* CGPrePrintView_GetTransformation(CGPrePrintView* view) =>
        view == null ? null : ((CPreView*)view)->pTransformation;

    internal static void PV_Resize(CPreView* view, int width, int height) { }
    internal static void CGPrePrintView_Relayout(CGPrePrintView* view, int bRefresh) { }
    internal static void CGPrePrintView_SetMapOutPutRect(CGPrePrintView* view, int x, int y, int width, int height) { }

    /// <summary>Creates the kernel's attribute grid in the given parent window (zeroed).</summary>
    internal static CGisGridCtrl* GRID_Create(HWND__* hParent)
    {
        CGisGridCtrl* grid = (CGisGridCtrl*)@new((uint)sizeof(CGisGridCtrl));
        grid->Base.m_hWnd = (int)hParent;
        return grid;
    }

    internal static void GRID_Destroy(CGisGridCtrl* grid) => @delete(grid);
    internal static void GRID_Resize(CGisGridCtrl* grid, int width, int height) { }

    // The grid keeps its settings as set.
    internal static int beg(CGisGridCtrl* g) => g->m_editEnable;
    internal static void bef(CGisGridCtrl* g, int v) => g->m_editEnable = v;
    internal static int bee(CGridCtrl* g) => g->m_selectionAlways;
    internal static void bed(CGridCtrl* g, int v) => g->m_selectionAlways = v;
    internal static int bec(CGridCtrl* g) => g->m_rowHeight;
    internal static void beb(CGridCtrl* g, int v) => g->m_rowHeight = v;
    internal static int bea(CGridCtrl* g) => g->m_columnWidth;
    internal static void bdz(CGridCtrl* g, int v) => g->m_columnWidth = v;
    internal static uint bdy(CGridCtrl* g) => g->m_gridLineColor;
    internal static void bdx(CGridCtrl* g, uint v) => g->m_gridLineColor = v;
    internal static uint bdw(CGridCtrl* g) => g->m_bkColor;
    internal static void bdv(CGridCtrl* g, uint v) => g->m_bkColor = v;
    internal static uint bdu(CGridCtrl* g) => g->m_textColor;
    internal static void bdt(CGridCtrl* g, uint v) => g->m_textColor = v;
    internal static uint bds(CGridCtrl* g) => g->m_textBkColor;
    internal static void bdr(CGridCtrl* g, uint v) => g->m_textBkColor = v;
    internal static uint bdq(CGridCtrl* g) => g->m_focusTextColor;
    internal static void bdp(CGridCtrl* g, uint v) => g->m_focusTextColor = v;
    internal static uint bdo(CGridCtrl* g) => g->m_focusTextBkColor;
    internal static void bdn(CGridCtrl* g, uint v) => g->m_focusTextBkColor = v;
    internal static uint bdm(CGridCtrl* g) => g->m_selectTextColor;
    internal static void bdl(CGridCtrl* g, uint v) => g->m_selectTextColor = v;
    internal static uint bdk(CGridCtrl* g) => g->m_selectTextBkColor;
    internal static void bdj(CGridCtrl* g, uint v) => g->m_selectTextBkColor = v;
    internal static int bdi(CGridCtrl* g) => g->m_allowHideCol;
    internal static void bdh(CGridCtrl* g, int v) => g->m_allowHideCol = v;

    // Showing a class's records in the grid is the kernel's: no columns here.
    internal static int bda(CGridCtrl* g) => 0;
    internal static int bcw(CGridCtrl* g, int col) => 0;
    internal static int bcv(CGridCtrl* g, int col) => 0;
    internal static int bdc(CGisGridCtrl* g, CAttributeSpace* pSpace, CAttributeSpace* pRept) => 0;

    #endregion

    #region Tools, hotkeys, snapping, element highlighting

    /// <summary>The base tool's button-down handling is the kernel's: not handled here.</summary>
    internal static int anj(CIABaseTool* tool, int button, int shift, int x, int y) => 0;

    /// <summary>The hotkey list's destructor: the list holds nothing of its own here.</summary>
    internal static void bck(CGHotKey* d) { }

    // The hotkey list: nothing adds hotkeys here, so it stays empty; reading and writing its XML file is the kernel's.
    internal static int GetCount(CGHotKey* d) => 0;
    internal static int Clear(CGHotKey* d) => 0;
    internal static int Remove(CGHotKey* d, sbyte* group, sbyte* name) => 0;
    internal static int Save(CGHotKey* d, sbyte* xmlFilePath) => 0;
    internal static int Load(CGHotKey* d, sbyte* xmlFilePath) => 0;

    internal static void bhg(CGSnaptor* d) { }
    internal static void bli(CGDataEditOper* d) { }

    internal static void bhw(CGElementEnum* e) { }
    internal static GElement* bhv(CGElementEnum* e) => null;
    internal static void HilightXorFrmViewPort(CGScreenDisplay* disp, GElement* element, short sDashPen, int bHilight) { }
    internal static void MoveXorFrmViewPort(CGScreenDisplay* disp, GElement* element, tagPOINT* downPnt, tagPOINT* upPnt, short dragside, short sDashPen) { }

    /// <summary>Offsets a polyline to one side: a geometry algorithm of the kernel, so the dots stay as they are.</summary>
    internal static void g_Parallel_l(D_DOT* dots, int count, double distance, int side) { }

    /// <summary>Releases the native event arguments that a wrapper owns.</summary>
    internal static void DestroyCommonEventArgs(CGCommonEventArgs* args) => @delete(args);

    #endregion
}

/// <summary>The display scale that a state-bar refresh event carries, as its long parameter points to it.</summary>
internal static unsafe class CGCommonEventArgsMembers
{
    internal static double* get_lpDisplayScale(this ref CGCommonEventArgs args)
    {
        fixed (CGCommonEventArgs* p = &args)
        {
            return (double*)Module1.GetCommonEventLParam(p);
        }
    }
}

internal unsafe partial class Module1
{
    /// <summary>Sets the snaptor up for a transformation and a sketch list: kept by the kernel's snaptor, nothing here.</summary>
    internal static void SNAP_Init(CGSnaptor* snaptor, CGTransformation* trans, CGGisSketchList* sketchList) { }

    /// <summary>The snap point under a window point, as event arguments: finding it is the kernel's, so none here.</summary>
    internal static CGSnapEventArgs* SNAP_Snap(CGSnaptor* snaptor, int x, int y) => null;
}
