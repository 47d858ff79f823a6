/*
 * Hosts a native layout view inside a WinForms control and connects it to .NET code. On Load the
 * control creates the native view in its own window, caches the view, display and view port
 * pointers, and registers delegates so that native mouse and key messages come back here. Each
 * message is raised as a public event first and then passed to the active GISBasTool, which
 * SetBasTool switches. Properties read and write native state through Module1, and most of them do
 * nothing or return null or false until Load has created the view. The active layout wrapper is
 * cached and replaced when the native layout changes, with the edit history told of each switch.
 */
namespace RalteTec.GISControl {
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using HWND = System.IntPtr;
    using UINT = System.UInt32;

    public partial class LayoutControl : UserControl {
        private RalteTec.GeoMap.EditHistory m_EditHistory;
        /// <summary>
        /// Cached wrapper for the native active layout. ActiveLayout returns this same instance
        /// while the native pointer is unchanged, and disposes it when the pointer changes.
        /// </summary>
        private RalteTec.GeoMap.Layout m_Layout;
        /// <summary>
        /// Subscriber list behind RefreshStateBarDisplayScale. When it goes from null to non-null
        /// the native listener is attached, and when it returns to null the listener is removed.
        /// </summary>
        private RefreshStateBarDisplayScaleEventHandle m_RefreshStateBarDisplayScale;
        /// <summary>
        /// Subscriber list behind RefreshStateBarPositionDot, with the same attach and detach rule
        /// as the display scale list.
        /// </summary>
        private RefreshStateBarPositionDotEventHandle m_RefreshStateBarPositionDot;

        /// <summary>
        /// Sets the design-time size and font scaling and hooks the Load, BackColorChanged,
        /// SizeChanged and ContextMenuStripChanged handlers. The constructor calls it last, after
        /// the fields have their defaults.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // LayoutControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LayoutControl";
            this.Size = new System.Drawing.Size(269, 254);
            this.Load += new System.EventHandler(this.LayoutControl_Load);
            this.BackColorChanged += new System.EventHandler(this.LayoutControl_BackColorChanged);
            this.SizeChanged += new System.EventHandler(this.LayoutControl_SizeChanged);
            this.ContextMenuStripChanged += new System.EventHandler(this.LayoutControl_ContextMenuStripChanged);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// When a ContextMenuStrip is assigned, the native menu flag is cleared. Load and the
        /// ShowContextMenu setter only pass that flag to the view while no strip is set. Setting
        /// the strip back to null leaves the flag as it is.
        /// </summary>
        private void LayoutControl_ContextMenuStripChanged(object sender, System.EventArgs e) {
            if(this.ContextMenuStrip != null)
                m_ShowContextMenu = false;
        }

        /// <summary>
        /// Creates the native layout view in this control's window and connects it: the tool
        /// callbacks bring the view's mouse and key messages here, and the listener brings the
        /// view port's events.
        /// </summary>
        unsafe private void LayoutControl_Load(object sender, System.EventArgs e) {
            // In the designer no native view is created. The flag is recorded and the pointers
            // stay null, so the null-guarded members fall back to their defaults.
            if (this.DesignMode) {
                m_DesginMode = true;
                return;
            }
            // If a view already exists, Load returns, so the control never creates a second native
            // view.
            if (m_LayoutView != null)
                return;
            // The native view is created on this control's window handle. LV_Create returns the
            // outer object, kept in m_LayoutViewEx, and the view inside it is taken from that
            // object.
            m_LayoutViewEx = Module1.LV_Create((HWND__*)this.Handle.ToPointer());
            m_LayoutView = Module1.LV_GetLayoutView(m_LayoutViewEx);
            // If creation gives no view, Load stops before any callback or listener is set up.
            // m_LayoutViewEx is still set in that case, so resizing is still passed on.
            if (m_LayoutView == null)
                return;
            // The display and the view port are fetched once here and cached. Display,
            // MapRefreshMode, ActiveLayout and the state bar events all work from these cached
            // pointers.
            m_Display = Module1.LV_GetDisplay((CGLayoutView*)m_LayoutView);
            m_layerOutView = Module1.GetLayoutViewPort((CGLayoutView*)m_LayoutView);

            // Each native mouse or key callback is routed through one of these delegates to the
            // matching On handler further down. RegisterCallback is called before the object's
            // Handle is passed to LV_SetToolCallback.
            m_toolcallback = new ToolNativeInterface();
            m_toolcallback.LMDownCallback = new ToolNativeInterface.LMouseDown(OnLMouseDown);
            m_toolcallback.LMUpCallback = new ToolNativeInterface.LMouseUp(OnLMouseUp);
            m_toolcallback.RMDownCallback = new ToolNativeInterface.RMouseDown(OnRMouseDown);
            m_toolcallback.RMUpCallback = new ToolNativeInterface.RMouseUp(OnRMouseUp);
            m_toolcallback.MMoveCallback = new ToolNativeInterface.MouseMove(OnMouseMove);
            m_toolcallback.KeyDownCallback = new ToolNativeInterface.KeyDown(OnKeyDown);
            m_toolcallback.KeyUpCallback = new ToolNativeInterface.KeyUp(OnKeyUp);
            m_toolcallback.LDblClkCallback = new ToolNativeInterface.LDblClk(OnLDBlClick);
            m_toolcallback.RDblClkCallback = new ToolNativeInterface.RDblClk(OnRDBlClick);
            m_toolcallback.MDblClkCallback = new ToolNativeInterface.MDblClk(OnMDBlClick);
            m_toolcallback.RegisterCallback();
            Module1.LV_SetToolCallback((CGLayoutView*)m_LayoutView, (ToolCallbackNative*)m_toolcallback.Handle.ToPointer());

            // The listener feeds the refresh and state bar handlers. The RefreshStateBar event
            // accessors attach this listener to the view port with AddListener when the first
            // handler subscribes.
            m_Listen = new Listen();
            m_Listen.layoutViewPreRefreshCallback = new Listen.EventHandle(OnLayoutViewPreRefresh);
            m_Listen.layoutViewPostRefreshCallback = new Listen.EventHandle(OnLayoutViewPostRefresh);
            m_Listen.refreshStateBarDisplayScaleCallback = new Listen.EventHandle(OnrefreshStateBarDisplayScale);
            m_Listen.refreshStateBarPositionDotCallback = new Listen.EventHandle(OnrefreshStateBarPositionDot);
            m_Listen.RegisterCallback();

            // An assigned ContextMenuStrip takes precedence, so the stored flag is pushed to the
            // native view only when no strip is set.
            if (this.ContextMenuStrip == null)
                Module1.SetShowContextMenu((CGLayoutView*)m_LayoutView, m_ShowContextMenu);
        }

        /// <summary>
        /// The native view fills the control, so it follows the control's size.
        /// </summary>
        unsafe private void LayoutControl_SizeChanged(object sender, System.EventArgs e) {
            // Before Load there is no native view, so size changes are ignored. ClientSize is used
            // so the view fills the area inside any border.
            if (m_LayoutViewEx != null)
                Module1.LV_Resize(m_LayoutViewEx, this.ClientSize.Width, this.ClientSize.Height);
        }

        /// <summary>
        /// The control's back colour becomes the layout view's.
        /// </summary>
        unsafe private void LayoutControl_BackColorChanged(object sender, System.EventArgs e) {
            if (m_LayoutView != null)
                Module1.LV_SetBackColor((CGLayoutView*)m_LayoutView, Module1.RGB(this.BackColor.R, this.BackColor.G, this.BackColor.B));
        }
        #region 

        /// <summary>
        /// On explicit disposal the native helpers are released first. The finally block makes sure
        /// base disposal still runs if ReleaseResources throws. When called with disposing false,
        /// only the base is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseResources();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
        /// <summary>
        /// Sets the defaults: scroll bar, ruler and native context menu shown, general refresh
        /// mode, and no tool, DC or native view. The native pointers stay null until Load, and the
        /// null checks throughout the class rely on that.
        /// </summary>
        unsafe public LayoutControl() {
            m_RefreshStateBarDisplayScale = null;
            m_RefreshStateBarPositionDot = null;
            m_LayoutView = null;
            m_LayoutViewEx = null;
            m_isShowScrollBar = true;
            m_isShowRuler = true;
            m_ShowContextMenu = true;
            m_DesginMode = false;
            m_ElementSelected = false;
            m_displayScale = 1.0;
            m_fScalex = 0.0;
            m_fScaley = 0.0;
            m_mapBackColor = 9;
            m_RefreshMode = LayoutViewRefreshMode.modeGeneral;
            m_pTool = null;
            m_pDc = null;
            m_activeTool = null;
            InitializeComponent();
        }

        #endregion

        #region 公共属性

        [Browsable(false)]
        [Description("获取控件视图句柄")]
        public unsafe HWND ViewHandle
        {
            // Asks the native view for its window handle. Before Load, or if the view was not
            // created, the result is IntPtr.Zero.
            get {
                HWND handle = IntPtr.Zero;
                if (m_LayoutView != null) {
                    handle = new System.IntPtr((void*)Module1.GetWindowHandle((CWnd*)m_LayoutView));
                }
                return handle;
            }
        }
       
        [Browsable(true)]
        public override unsafe Cursor Cursor {
            // Each call wraps whatever handle Module1.GetCursor returns in a new Cursor. The
            // result is null when there is no view or no cursor handle.
            get {
                if (m_LayoutView == null)
                    return null;
                HICON__* pHICON = Module1.GetCursor();
                if (pHICON != null)
                    return new Cursor(new System.IntPtr((void*)pHICON));
                else
                    return null;
            }
            set {
                // GCL_HCURSOR is the Win32 class-long index for a window class's cursor. Setting
                // it keeps this cursor whenever Windows restores the class cursor during mouse
                // moves, not just until the next move.
                const int GCL_HCURSOR = -12;
                // A null value, or no view yet, leaves the cursor unchanged, so assigning null
                // cannot clear it.
                if (m_LayoutView == null || value == null)
                    return;
                HICON__* hCursor = (HICON__*)value.Handle.ToPointer();
                // The cursor is hidden before the swap and shown again afterwards. ShowCursor(0)
                // and ShowCursor(1) are paired, so the display counter ends where it started.
                Module1.ShowCursor(0);//设置之前先隐藏光标，因为现在的光标是系统级别的
                //设置光标
                Module1.SetCursor(hCursor);//设置MapGIS光标
                Module1.SetClassLongA(Module1.GetWindowHandle((CWnd*)m_LayoutView),
                    GCL_HCURSOR, hCursor);//设置Window光标
                Module1.ShowCursor(1);//光标赋值之后需要再显示光标
            }
        }
        [Browsable(true)]
        [Description("设置是否显示滚动条")]
        unsafe public bool ShowScrollBar {
            // The getter reads the native state on each call and refreshes m_isShowScrollBar, so
            // changes made on the native side show up here. It returns false before Load.
            get {
                const bool TRUE = true;
                if (m_LayoutViewEx == null)
                    return false;
                m_isShowScrollBar = Module1.IsShowScrollBar((CGLayoutViewEx*)m_LayoutViewEx);
                if (m_isShowScrollBar == TRUE)
                    return true;
                else
                    return false;
            }
            set {
                // Before Load the setter returns without storing the value at all.
                if (m_LayoutViewEx == null)
                    return;
                m_isShowScrollBar = value;
                Module1.SetShowScrollBar((CGLayoutViewEx*)m_LayoutViewEx, value);
            }
        }

        [Browsable(true)]
        [Description("设置是否显示标尺")]
        unsafe public bool ShowRuler {
            // Reading this property also writes the view's m_ismap field: 1 when the ruler is
            // shown, 0 when it is not. A get therefore changes native state.
            get {
                const bool TRUE = true;
                if (m_LayoutViewEx == null)
                    return false;
                m_isShowRuler = Module1.IsShowRuler((CGLayoutViewEx*)m_LayoutViewEx);
                if (m_isShowRuler == TRUE) {
                    if (m_LayoutView != null) {
                        ((CGLayoutView*)m_LayoutView)->m_ismap = 1;
                    }
                    return true;
                }
                else {
                    if (m_LayoutView != null) {
                        ((CGLayoutView*)m_LayoutView)->m_ismap = 0;
                    }
                    return false;
                }
            }
            set {
                // Like ShowScrollBar, a value set before Load is neither stored nor sent to the
                // native view.
                if (m_LayoutViewEx == null)
                    return;
                m_isShowRuler = value;
                Module1.SetShowRuler((CGLayoutViewEx*)m_LayoutViewEx, value);
            }
        }

        [Browsable(false)]
        unsafe public RalteTec.GeoMap.Display Display {
            get {
                RalteTec.GeoMap.ScreenDisplay screenDisplay = null;
                // Returns null until Load has cached the display and the native view has its inner
                // view.
                if (m_Display == null || ((CGLayoutView*)m_LayoutView)->view == null)
                    return null;
                // The device context of the view's window is fetched on the first call and kept in
                // m_pDc for later calls. ReleaseResources frees it on Dispose.
                if (m_pDc == null) {
                    m_pDc = Module1.GetWindowDeviceContext(Module1.GetViewWindow(((CGLayoutView*)m_LayoutView)->view));
                }
                if (m_pDc == null)
                    return null;
                // Each call builds a new ScreenDisplay over the same native display, bound to the
                // cached DC with screen-only drawing. Callers get separate wrappers that share one
                // native object.
                screenDisplay = new RalteTec.GeoMap.ScreenDisplay(new System.IntPtr(m_Display));
                screenDisplay.SetWindowDevice(new System.IntPtr(m_pDc->m_hDC), RalteTec.GeoMap.DrawMethod.OnlyScreen);
                return screenDisplay;
            }
        }

        [Browsable(false)]
        unsafe public RalteTec.GeoMap.LayoutViewPort LayoutViewPort {
            get {
                if (m_LayoutView == null)
                    return null;
                // Returns a new wrapper on each call, linked back to this control, over the view
                // port the view reports now.
                return new RalteTec.GeoMap.LayoutViewPort(new System.IntPtr(Module1.GetLayoutViewPort((CGLayoutView*)m_LayoutView)), this);
            }
        }

        [Browsable(false)]
        unsafe public RalteTec.GeoMap.Layout ActiveLayout {
            // Keeps one wrapper per native layout. If the native active layout is still the
            // pointer m_Layout wraps, the same object is returned. After a switch, the old wrapper
            // is disposed and a new one is made, so callers holding the old wrapper now hold a
            // disposed object.
            get {
                CGLayout* pCGLayout = null;
                IDisposable disposabledata = null;
                if (m_LayoutView == null)
                    return null;
                // Asks the view port cached at Load for its active layout. A null result returns
                // null and leaves the cached wrapper untouched.
                pCGLayout = Module1.GetActiveLayout(m_layerOutView);
                if (pCGLayout == null) {
                    return null;
                }
                if (m_Layout == null) {
                    m_Layout = new RalteTec.GeoMap.Layout(new System.IntPtr(pCGLayout), this);
                    return m_Layout;
                }
                else {
                    if (m_Layout.Handle == new System.IntPtr(pCGLayout)) {
                        return m_Layout;
                    }
                    else {
                        // The as cast yields null when the wrapper does not implement IDisposable,
                        // and in that case no disposal happens.
                        disposabledata = m_Layout as IDisposable;
                        if (disposabledata != null) {
                            disposabledata.Dispose();
                            disposabledata = null;
                        }
                        m_Layout = new RalteTec.GeoMap.Layout(new System.IntPtr(pCGLayout), this);
                        return m_Layout;
                    }
                }
            }
            set {
                if (m_LayoutView == null)
                    return;
                CGLayout* pCGNewLayout = null;
                CGEditHistory* pCGEditHistory = null;
                IDisposable disposabledata = null;

                // Before switching, the outgoing active layout is recorded with AddLayout. This
                // happens only when both an edit history and an active layout exist.
                pCGEditHistory = Module1.GetEditHistory((CGLayoutView*)m_LayoutView);
                if (pCGEditHistory != null && Module1.GetActiveLayout(m_layerOutView) != null) {
                    Module1.AddLayout(pCGEditHistory, Module1.GetActiveLayout(m_layerOutView));
                }
                // Null clears the view port's active index and drops the cached wrapper. In this
                // branch the edit history is not given a new active layout.
                if (value == null) {
                    Module1.SetActiveIndex(m_layerOutView, null);
                    if (m_Layout != null) {
                        disposabledata = m_Layout as IDisposable;
                        if (disposabledata != null) {
                            disposabledata.Dispose();
                            disposabledata = null;
                        }
                        m_Layout = null;
                    }
                }
                else {
                    // The wrapper's handle is treated as a native layout pointer and loaded into
                    // the view. A zero handle loads nothing but still reaches the edit history
                    // step below.
                    pCGNewLayout = (CGLayout*)(((IntPtr)(value.Handle)).ToPointer());
                    if (pCGNewLayout != null) {
                        Module1.LoadLayout((CGLayoutView*)m_LayoutView, pCGNewLayout);
                        if (m_Layout == null) {
                            m_Layout = new RalteTec.GeoMap.Layout(new System.IntPtr(pCGNewLayout), this);
                        }
                        else {
                            // The cache is replaced only when the handle differs. Assigning the
                            // layout that is already active keeps the same wrapper object.
                            if (m_Layout.Handle != new System.IntPtr(pCGNewLayout)) {
                                disposabledata = m_Layout as IDisposable;
                                if (disposabledata != null) {
                                    disposabledata.Dispose();
                                    disposabledata = null;
                                }
                                m_Layout = new RalteTec.GeoMap.Layout(new System.IntPtr(pCGNewLayout), this);
                            }
                        }
                    }

                    // After loading, the edit history is pointed at whatever layout the view port
                    // now reports as active.
                    if (pCGEditHistory != null && Module1.GetActiveLayout(m_layerOutView) != null) {
                        Module1.SetActiveLayout(pCGEditHistory, Module1.GetActiveLayout(m_layerOutView));
                    }
                }
            }
        }

        [Browsable(true)]
        [Description("是否显示右键菜单")]
        unsafe public bool ShowContextMenu {
            get {
                // Returns the stored flag, which is not read back from the native view. Assigning
                // a ContextMenuStrip may already have set it to false.
                bool bShowContextMenu = m_ShowContextMenu;
                return bShowContextMenu;
            }
            set {
                // The flag is stored even before Load, and Load then applies it. It reaches the
                // native view only while no ContextMenuStrip is assigned.
                if (!value)
                    m_ShowContextMenu = false;
                else
                    m_ShowContextMenu = true;
                if (m_LayoutView != null && this.ContextMenuStrip == null) {
                    Module1.SetShowContextMenu((CGLayoutView*)m_LayoutView, m_ShowContextMenu);
                }
            }
        }

        [Browsable(true)]
        [Description("刷新模式")]
        unsafe public LayoutViewRefreshMode MapRefreshMode {
            get {
                if (m_Display != null) {
                    CGScreenDisplay* pScreenDisplay = (CGScreenDisplay*)m_Display;
                    if (pScreenDisplay != null) {
                        // Maps the native mode to the LayoutViewRefreshMode member of the same
                        // name and caches it. A native value outside the three cases keeps the
                        // previously cached mode. Before Load the enum default is returned.
                        RefreshMode mode = Module1.GetRefreshMode(pScreenDisplay);
                        switch (mode) {
                            case RefreshMode.modeGeneral:
                                m_RefreshMode = LayoutViewRefreshMode.modeGeneral;
                                break;
                            case RefreshMode.modeIntelligent:
                                m_RefreshMode = LayoutViewRefreshMode.modeIntelligent;
                                break;
                            case RefreshMode.modeRealTime:
                                m_RefreshMode = LayoutViewRefreshMode.modeRealTime;
                                break;
                        }
                        return m_RefreshMode;
                    }
                }
                return default(LayoutViewRefreshMode);
            }
            set {
                if (m_Display == null)
                    return;
                // The cache is updated before the switch, so a value outside the three named
                // members is cached but never sent to the display.
                m_RefreshMode = value;
                CGScreenDisplay* pScreenDisplay = (CGScreenDisplay*)m_Display;
                if (pScreenDisplay != null) {
                    switch (value) {
                        case LayoutViewRefreshMode.modeGeneral:
                            Module1.SetRefreshMode(pScreenDisplay, RefreshMode.modeGeneral);
                            break;
                        case LayoutViewRefreshMode.modeIntelligent:
                            Module1.SetRefreshMode(pScreenDisplay, RefreshMode.modeIntelligent);
                            break;
                        case LayoutViewRefreshMode.modeRealTime:
                            Module1.SetRefreshMode(pScreenDisplay, RefreshMode.modeRealTime);
                            break;
                    }
                }
            }
        }

        [Browsable(true)]
        [Description("版面元素选择")]
        public bool ElementSelected {
            // The getter and setter only read and write m_ElementSelected. Neither touches the
            // native view.
            get {
                bool bElementSelected = m_ElementSelected;
                return bElementSelected;
            }
            set {
                m_ElementSelected = value;
            }
        }
        [Browsable(false)]
        unsafe public RalteTec.GeoMap.EditHistory EditHistory {
            get {
                if (m_LayoutView == null) {
                    return null;
                }
                else {
                    // Returns a new EditHistory wrapper on each call over the view's native
                    // history. The result is null before Load or when the view has no history.
                    CGEditHistory* pCGEditHistory = Module1.GetEditHistory((CGLayoutView*)m_LayoutView);
                    if (pCGEditHistory != null) {
                        return new RalteTec.GeoMap.EditHistory(new System.IntPtr(pCGEditHistory));
                    }
                    else {
                        return null;
                    }
                }
            }
        }

        #endregion

        #region 事件
        /// <summary>
        /// Hides the base Control event. It is raised from the native tool callbacks instead, with
        /// Left, Right or Middle set according to which callback fired.
        /// </summary>
        [Browsable(true)]
        public new event MouseEventHandler MouseDown;//鼠标按下
        protected void raise_MouseDown(object value0,MouseEventArgs value1) {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invocation.
            MouseEventHandler TheDelegate = null;
            TheDelegate = MouseDown;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }
        [Browsable(true)]
        public new event MouseEventHandler MouseMove;//鼠标移动
        protected void raise_MouseMove(object value0,MouseEventArgs value1) {
            MouseEventHandler TheDelegate = null;
            TheDelegate = MouseMove;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }
        [Browsable(true)]
        public new event MouseEventHandler MouseUp;//鼠标按键抬起
        protected void raise_MouseUp(object value0,MouseEventArgs value1) {
            MouseEventHandler TheDelegate = null;
            TheDelegate = MouseUp;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }
        /// <summary>
        /// Raised for left, right and middle double clicks, each from its own native callback.
        /// </summary>
        [Browsable(true)]
        public new event MouseEventHandler MouseDoubleClick;//鼠标按键双击
        protected void raise_MouseDoubleClick(object value0,MouseEventArgs value1) {
            MouseEventHandler TheDelegate = null;
            TheDelegate = MouseDoubleClick;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }
        /// <summary>
        /// Hides the base event and is raised from OnKeyUp, with modifier keys added to the key
        /// code.
        /// </summary>
        [Browsable(true)]
        public new event KeyEventHandler KeyUp;//键盘键抬起
        protected void raise_KeyUp(object value0,KeyEventArgs value1) {
            KeyEventHandler TheDelegate = null;
            TheDelegate = KeyUp;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }
        /// <summary>
        /// Hides the base event and is raised from OnKeyDown. A handler can set Handled, and that
        /// sets the native result when no tool is active.
        /// </summary>
        [Browsable(true)]
        public new event KeyEventHandler KeyDown;//键盘键按下
        protected void raise_KeyDown(object value0,KeyEventArgs value1) {
            KeyEventHandler TheDelegate = null;
            TheDelegate = KeyDown;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }
        /// <summary>
        /// Hands a window handle to the native view. Does nothing before Load.
        /// </summary>
        unsafe public void BindWindow(System.IntPtr hWnd) {
            if (m_LayoutView == null)
                return;
            Module1.BindWindow((CGLayoutView*)m_LayoutView, (HWND__*)hWnd.ToPointer());
        }
        /// <summary>
        /// The resource id is narrowed from uint to int for the native call. The handle is passed
        /// as a CWnd pointer, not as the HWND that BindWindow uses.
        /// </summary>
        unsafe public void BindDlgItem(System.IntPtr hWnd, uint resid) {
            if (m_LayoutView == null)
                return;
            Module1.BindDlgItem((CGLayoutView*)m_LayoutView, (CWnd*)hWnd.ToPointer(), (int)resid);
        }
        unsafe public void UnbindWindow() {
            if (m_LayoutView == null)
                return;
            Module1.UnbindWindow((CGLayoutView*)m_LayoutView);
        }
        unsafe public void SetBasTool(GISBasTool basTool) {
            GISBasTool pOldTool = null;
            RalteTec.GeoMap.ToolEventArgs e = null;
            RalteTec.GeoMap.ToolEventArgs e0 = null;
            e = null;
            BasToolChangedEventArgs basToolChangedEventArgs = null;

            if (m_LayoutView == null)
                return;
            // The native tool is cancelled first on every call, even when the same tool is
            // assigned again.
            Module1.CancelTool((CGLayoutView*)m_LayoutView, false);

            // Reassigning the current tool (compared with Equals) stops here, so no OnCancel,
            // OnActive or BasToolChanged is raised.
            if ((m_activeTool != null) && (m_activeTool.Equals(basTool))) {
                return;
            }
            // The order is: the old tool's OnCancel, then the new tool's OnActive, then
            // BasToolChanged with the new and old tools. For example, switching from tool A to
            // null cancels A, leaves no active tool and raises the event with a null new tool.
            pOldTool = m_activeTool;
            if (pOldTool != null) {
                e0 = new RalteTec.GeoMap.ToolEventArgs(pOldTool.SubType, null);
                pOldTool.OnCancel(this, e0);
            }

            m_activeTool = basTool;
            if (m_activeTool != null) {
                e = new RalteTec.GeoMap.ToolEventArgs(m_activeTool.SubType, null);
                m_activeTool.OnActive(this, e);
            }
            basToolChangedEventArgs = new BasToolChangedEventArgs(basTool, pOldTool);
            //触发交互工具改变事件
            OnBasToolChanged(basToolChangedEventArgs);
        }

        [Description("版面视图刷新之前响应")]
        public event LayoutViewPreRefreshEventHandle PreRefresh;//版面视图刷新之前响应
        protected void raise_PreRefresh(object value0,EventArgs value1) {
            LayoutViewPreRefreshEventHandle TheDelegate = null;
            TheDelegate = PreRefresh;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }
        [Description("版面视图刷新之后响应")]
        public event LayoutViewPostRefreshEventHandle PostRefresh;//版面视图刷新之后响应
        protected void raise_PostRefresh(object value0,EventArgs value1) {
            LayoutViewPostRefreshEventHandle TheDelegate = null;
            TheDelegate = PostRefresh;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }
        [Description("地图显示比改变时响应")]
        unsafe public event RefreshStateBarDisplayScaleEventHandle RefreshStateBarDisplayScale//地图显示比改变时响应
        {
            // For example, the first handler attaches the listener for
            // refreshStateBarDisplayScaleEvent, a second handler only joins the list, and removing
            // both detaches it. Attaching and detaching happen only when the view port exists,
            // which is after Load.
            add {
                if (m_RefreshStateBarDisplayScale == null && m_layerOutView != null) {
                    Module1.AddListener((CGEvents*)m_layerOutView, (GListener*)m_Listen.Handle.ToPointer(), EventType.refreshStateBarDisplayScaleEvent);
                }
                m_RefreshStateBarDisplayScale = (RefreshStateBarDisplayScaleEventHandle)System.Delegate.Combine(m_RefreshStateBarDisplayScale, value);
            }

            remove {
                // The listener is detached only when the list becomes empty. Removing a handler
                // that was never added leaves the list as it was.
                m_RefreshStateBarDisplayScale = (RefreshStateBarDisplayScaleEventHandle)System.Delegate.Remove(m_RefreshStateBarDisplayScale, value);
                if (m_RefreshStateBarDisplayScale == null && m_layerOutView != null) {
                    Module1.RemoveListener((CGEvents*)m_layerOutView, (GListener*)m_Listen.Handle.ToPointer(), EventType.refreshStateBarDisplayScaleEvent);
                }
            }
        }
        /// <summary>
        /// Called from the listener callback with this control as the sender.
        /// </summary>
        private void raise_RefreshStateBarDisplayScale(object sender, EventArgs e) {
            if (null != m_RefreshStateBarDisplayScale) {
                m_RefreshStateBarDisplayScale(sender, e);
            }
        }
        [Description("状态栏显示坐标改变时响应")]
        unsafe public event RefreshStateBarPositionDotEventHandle RefreshStateBarPositionDot//状态栏显示坐标改变时响应
        {
            // Same first-in and last-out rule as the display scale event, applied to
            // refreshStateBarPositionDotEvent.
            add {
                if (m_RefreshStateBarPositionDot == null && m_layerOutView != null) {
                    Module1.AddListener((CGEvents*)m_layerOutView, (GListener*)m_Listen.Handle.ToPointer(), EventType.refreshStateBarPositionDotEvent);
                }
                m_RefreshStateBarPositionDot = (RefreshStateBarPositionDotEventHandle)System.Delegate.Combine(m_RefreshStateBarPositionDot, value);
            }

            remove {
                m_RefreshStateBarPositionDot = (RefreshStateBarPositionDotEventHandle)System.Delegate.Remove(m_RefreshStateBarPositionDot, value);
                if (m_RefreshStateBarPositionDot == null && m_layerOutView != null) {
                    Module1.RemoveListener((CGEvents*)m_layerOutView, (GListener*)m_Listen.Handle.ToPointer(), EventType.refreshStateBarPositionDotEvent);
                }
            }
        }
        private void raise_RefreshStateBarPositionDot(object sender, EventArgs e) {
            if (null != m_RefreshStateBarPositionDot) {
                m_RefreshStateBarPositionDot(sender, e);
            }
        }
        [Description("交互工具改变时响应")]
        public event BasToolChangedEventHandle BasToolChanged;
        protected void raise_BasToolChanged(object value0,BasToolChangedEventArgs value1) {
            BasToolChangedEventHandle TheDelegate = null;
            TheDelegate = BasToolChanged;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }

        /// <summary>
        /// OnKeyDown handles Ctrl+Y and Ctrl+Z by calling native Redo and Undo directly, without
        /// raising Redone or Undone.
        /// </summary>
        public event EditHistoryHandle Redone;
        protected void raise_Redone(object value0,RalteTec.GeoMap.HistoryEventArgs value1) {
            EditHistoryHandle TheDelegate = null;
            TheDelegate = Redone;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }

        public event EditHistoryHandle Undone;
        protected void raise_Undone(object value0,RalteTec.GeoMap.HistoryEventArgs value1) {
            EditHistoryHandle TheDelegate = null;
            TheDelegate = Undone;
            if ((object)TheDelegate != null) {
                TheDelegate(value0,value1);
            }
        }
        #endregion

        #region 事件响应函数
        /// <summary>
        /// Takes focus on a left press, which the other mouse handlers do not. The public event is
        /// always raised first. The active tool gets the press only when arrow mode is 0: with
        /// arrow mode on, subscribers see the press but the tool does not. Returns 1 in every case.
        /// </summary>
        unsafe private int OnLMouseDown(int Button, int Shift, int X, int Y) {
            this.Focus();
            raise_MouseDown(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
            if (m_LayoutView == null || (Module1.GetArrowMode((CGLayoutView*)m_LayoutView) == 0)) {
                if (m_activeTool != null) {
                    m_activeTool.OnMouseDown(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
                }
            }
            return 1;
        }

        /// <summary>
        /// Passes the buttons held right now to both the event and the tool, under the same
        /// arrow-mode rule as the press handlers.
        /// </summary>
        unsafe private int OnMouseMove(int Button, int Shift, int X, int Y) {
            raise_MouseMove(this, new MouseEventArgs(Control.MouseButtons, Shift, X, Y, 0));
            if (m_LayoutView == null || (Module1.GetArrowMode((CGLayoutView*)m_LayoutView) == 0)) {
                System.Windows.Forms.MouseButtons TheMouseButton = Control.MouseButtons;
                if (m_activeTool != null) {
                    m_activeTool.OnMouseMove(this, new MouseEventArgs(TheMouseButton, Shift, X, Y, 0));
                }
            }
            return 1;
        }

        unsafe private int OnLMouseUp(int Button, int Shift, int X, int Y) {
            raise_MouseUp(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
            if (m_LayoutView == null || (Module1.GetArrowMode((CGLayoutView*)m_LayoutView) == 0)) {
                if (m_activeTool != null) {
                    m_activeTool.OnMouseUp(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
                }
            }
            return 1;
        }

        /// <summary>
        /// Unlike the left press, this does not take focus. Otherwise it follows the same
        /// event-then-tool order and arrow-mode rule.
        /// </summary>
        private unsafe int OnRMouseDown(int Button, int Shift, int X, int Y) {
            raise_MouseDown(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
            if (m_LayoutView == null || (Module1.GetArrowMode((CGLayoutView*)m_LayoutView) == 0)) {
                if (m_activeTool != null) {
                    m_activeTool.OnMouseDown(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
                }
            }
            return 1;
        }
        private unsafe int OnRMouseUp(int Button, int Shift, int X, int Y) {
            raise_MouseUp(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
            if (m_LayoutView == null || (Module1.GetArrowMode((CGLayoutView*)m_LayoutView) == 0)) {
                if (m_activeTool != null) {
                    m_activeTool.OnMouseUp(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
                }
            }
            return 1;
        }

        /// <summary>
        /// Double clicks go to the tool's OnMouseDbClick, not to its down or up handlers.
        /// </summary>
        private unsafe int OnLDBlClick(int Button, int Shift, int X, int Y) {
            raise_MouseDoubleClick(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
            if (m_LayoutView == null || (Module1.GetArrowMode((CGLayoutView*)m_LayoutView) == 0)) {
                if (m_activeTool != null) {
                    m_activeTool.OnMouseDbClick(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
                }
            }
            return 1;
        }

        private unsafe int OnRDBlClick(int Button, int Shift, int X, int Y) {
            raise_MouseDoubleClick(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
            if (m_LayoutView == null || (Module1.GetArrowMode((CGLayoutView*)m_LayoutView) == 0)) {
                if (m_activeTool != null) {
                    m_activeTool.OnMouseDbClick(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
                }
            }
            return 1;
        }

        /// <summary>
        /// Only the middle button's double click is routed, because Load registers no middle down
        /// or up callback.
        /// </summary>
        private unsafe int OnMDBlClick(int Button, int Shift, int X, int Y) {
            raise_MouseDoubleClick(this, new MouseEventArgs(MouseButtons.Middle, Shift, X, Y, 0));
            if (m_LayoutView == null || (Module1.GetArrowMode((CGLayoutView*)m_LayoutView) == 0)) {
                if (m_activeTool != null) {
                    m_activeTool.OnMouseDbClick(this, new MouseEventArgs(MouseButtons.Middle, Shift, X, Y, 0));
                }
            }
            return 1;
        }

        private unsafe int OnKeyDown(UINT Button, UINT nRepCnt, UINT Shift) {
            Keys code = (Keys)Button;
            KeyEventArgs e = null;
            int nRes = 0;
            short ShiftData;
            short ControlData;
            short AltData;
            // GetKeyState sets the high bit while a key is down, which makes the short negative.
            // Each held modifier is OR-ed into code. For example, Z with Ctrl held gives Keys.Z |
            // Keys.Control.
            ShiftData = Module1.GetKeyState((int)Keys.ShiftKey);
            ControlData = Module1.GetKeyState((int)Keys.ControlKey);
            AltData = Module1.GetKeyState((int)Keys.Menu);
            if (ShiftData < 0) {
                code |= Keys.Shift;
            }
            if (ControlData < 0) {
                code |= Keys.Control;
            }
            if (AltData < 0) {
                code |= Keys.Alt;
            }
            e = new KeyEventArgs(code);
            raise_KeyDown(this, e);
            // A handler setting Handled makes the result 1. An active tool's return value replaces
            // it, so when a tool is present the tool alone decides the result.
            if (e.Handled) {
                nRes = 1;
            }
            else {
                nRes = 0;
            }
            if (m_activeTool != null) {
                nRes = m_activeTool.OnKeyDown(this, e);
            }

            //onKeyDown方法返回大于0时认为已处理
            if (nRes <= 0 && ControlData < 0) {
                // Y is tested before Z, so if both are held, redo wins. Refresh repaints after the
                // history change, and the returned value stays the unhandled nRes.
                CGEditHistory* pEditHistory = Module1.GetEditHistory((CGLayoutView*)m_LayoutView);
                if (pEditHistory != null) {
                    if (Module1.GetKeyState((int)Keys.Y) < 0) {
                        //ctrl + Y  redo 重做
                        Module1.Redo(pEditHistory);
                        this.Refresh();
                    }
                    else if (Module1.GetKeyState((int)Keys.Z) < 0) {
                        //ctrl+ Z undo  撤销
                        Module1.Undo(pEditHistory);
                        this.Refresh();
                    }
                }
            }
            return nRes;
        }
        /// <summary>
        /// Builds the same modifier-augmented code as OnKeyDown, raises KeyUp and passes the key to
        /// the tool. It reports 1 regardless of Handled or what the tool does.
        /// </summary>
        int OnKeyUp(UINT Button, UINT nRepCnt, UINT Shift) {
            Keys code = (Keys)Button;
            KeyEventArgs e = null;
            int nRes;
            short ShiftData;
            short ControlData;
            short AltData;
            ShiftData = Module1.GetKeyState((int)Keys.ShiftKey);
            ControlData = Module1.GetKeyState((int)Keys.ControlKey);
            AltData = Module1.GetKeyState((int)Keys.Menu);
            if (ShiftData < 0) {
                code |= Keys.Shift;
            }
            if (ControlData < 0) {
                code |= Keys.Control;
            }
            if (AltData < 0) {
                code |= Keys.Alt;
            }
            e = new KeyEventArgs(code);
            raise_KeyUp(this, e);
            if (m_activeTool != null) {
                m_activeTool.OnKeyUp(this, e);
            }
            nRes = 1;
            return nRes;
        }

        /// <summary>
        /// Raises PreRefresh before the active tool's OnPreRefresh, which receives null arguments.
        /// </summary>
        unsafe private void OnLayoutViewPreRefresh(void* handle) {
            RalteTec.GeoMap.GISEventArgs gisEventArgs = null;
            raise_PreRefresh(this, new System.EventArgs());
            gisEventArgs = new RalteTec.GeoMap.GISEventArgs();
            if (m_activeTool != null) {
                m_activeTool.OnPreRefresh(this, null);
            }
        }

        /// <summary>
        /// Raises PostRefresh first, then calls the active tool's OnPostRefresh with null
        /// arguments.
        /// </summary>
        unsafe private void OnLayoutViewPostRefresh(void* handle) {
            RalteTec.GeoMap.GISEventArgs gisEventArgs = null;
            raise_PostRefresh(this, new System.EventArgs());
            gisEventArgs = new RalteTec.GeoMap.GISEventArgs();
            if (m_activeTool != null) {
                m_activeTool.OnPostRefresh(this, null);
            }
        }
        /// <summary>
        /// The native handle argument is ignored, and subscribers get an empty EventArgs with this
        /// control as the sender.
        /// </summary>
        unsafe private void OnrefreshStateBarDisplayScale(void* handle) {
            raise_RefreshStateBarDisplayScale(this, new System.EventArgs());
        }
        unsafe private void OnrefreshStateBarPositionDot(void* handle) {
            raise_RefreshStateBarPositionDot(this, new System.EventArgs());
        }

        private void OnBasToolChanged(BasToolChangedEventArgs e) {
            raise_BasToolChanged(this, e);
        }

        /// <summary>
        /// Arrow keys are claimed as input keys, so WinForms delivers them to this control instead
        /// of using them to move focus. Other keys follow the base rule.
        /// </summary>
        protected override bool IsInputKey(Keys keyData) {
            switch (keyData) {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }
        #endregion
        #region 私有成员变量
        /// <summary>
        /// Disposed in ReleaseResources when set. InitializeComponent does not create it.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// The inner view that most native calls take. It is null until Load and tested before use
        /// almost everywhere.
        /// </summary>
        unsafe private CLayoutView* m_LayoutView;
        /// <summary>
        /// The object LV_Create returns. It is used for resizing, the scroll bar and the ruler.
        /// </summary>
        unsafe private CLayoutViewEx* m_LayoutViewEx;
        /// <summary>
        /// The view's display, cached at Load and cast to CGScreenDisplay to read and set the
        /// refresh mode.
        /// </summary>
        unsafe private CGDisplay* m_Display;

        private double m_displayScale = 1.0;
        private Boolean m_isMouseWheel;

        private bool m_isShowScrollBar;
        private bool m_isShowRuler;
        private bool m_ShowContextMenu;

        private bool m_DesginMode;

        private bool m_ElementSelected;

        private int m_mapBackColor;        //地图窗口背景颜色

        private double m_fScalex;
        private double m_fScaley;
        /// <summary>
        /// The view port, cached at Load. It supplies the active layout and is where the listener
        /// registrations go.
        /// </summary>
        unsafe private CGLayoutViewPort* m_layerOutView;

        /// <summary>
        /// Frees the DC that Display cached and nulls the field, so a repeated call skips it, then
        /// disposes components.
        /// </summary>
        unsafe private void ReleaseResources() {
            IDisposable disposabledata = null;
            if (m_pDc != null) {
                Module1.DisposeDC(m_pDc);
                m_pDc = null;
            }
            if (components != null) {
                disposabledata = components as IDisposable;
                if (disposabledata != null) {
                    disposabledata.Dispose();
                }
            }
        }
        #endregion

        #region Your members
        public delegate void LayoutViewPreRefreshEventHandle(object sender, System.EventArgs e);

        public delegate void LayoutViewPostRefreshEventHandle(object sender, System.EventArgs e);

        #endregion

        /// <summary>
        /// The mode last read or set through MapRefreshMode.
        /// </summary>
        private LayoutViewRefreshMode m_RefreshMode;

        /// <summary>
        /// Holds the native tool callback object and its delegates for the life of the control. Its
        /// Handle is given to the view at Load.
        /// </summary>
        private ToolNativeInterface m_toolcallback;

        #region Your members

        public delegate void RefreshStateBarDisplayScaleEventHandle(object sender, System.EventArgs e);

        public delegate void RefreshStateBarPositionDotEventHandle(object sender, System.EventArgs e);

        #endregion

        /// <summary>
        /// Created at Load. Its Handle is what the state bar event accessors add to and remove from
        /// the view port.
        /// </summary>
        private Listen m_Listen;//事件监听器

        #region Your members

        public delegate void BasToolChangedEventHandle(object sender, BasToolChangedEventArgs e);

        #endregion

        unsafe private CLayoutTool* m_pTool;

        /// <summary>
        /// The tool that receives mouse, key and refresh callbacks after the public events are
        /// raised. It is switched by SetBasTool.
        /// </summary>
        private GISBasTool m_activeTool;

        /// <summary>
        /// Device context fetched on first use by Display and freed in ReleaseResources.
        /// </summary>
        unsafe private CDC* m_pDc;

        #region Your members

        /// <summary>
        /// Handler type for the Redone and Undone events, carrying HistoryEventArgs.
        /// </summary>
        public delegate void EditHistoryHandle(object sender, RalteTec.GeoMap.HistoryEventArgs e);

        #endregion
    }
}
