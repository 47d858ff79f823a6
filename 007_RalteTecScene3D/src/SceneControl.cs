/*
 * Wraps a native 3D scene view in a WinForms user control. Public methods turn managed arguments
 * into unmanaged ANSI buffers or raw pointers, pass them through Module1 to the view in m_3DView,
 * and free the buffers afterwards. Most of them return a neutral value (0, false or null) while
 * m_3DView is null, so calls made when there is no view do nothing. Scene records in m_sdd tie
 * entity numbers to native driver and scene pointers, and m_urlids groups entity ids under layer
 * names. Native input arrives through the private On* handlers, which raise this control's events
 * first and then pass the input to the active tool when one is set and flagged active.
 */
namespace RalteTec.Scene3D
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using RalteTec.GeoMap;
    using RalteTec.GeoObjects.Geometry;

    public partial class SceneControl : UserControl
    {
        /// <summary>
        /// Byte offset inside the native view object where getActiveWindow reads the value it
        /// treats as the view's window handle. It must match the layout of the native object.
        /// </summary>
        private const int ViewWindowOffset = 32;

        private Container components;
        /// <summary>
        /// Native view that nearly every call forwards to. A null value means there is no view, and
        /// most methods test it before doing anything.
        /// </summary>
        private unsafe CScene3DView* m_3DView;
        private ToolNativeInterface m_toolcallback;
        /// <summary>
        /// One entity_p for each scene entry. GetScene(uint) and Remove look records up by entity
        /// number, GetScene(int) by position, and RemoveAll releases them all.
        /// </summary>
        private List<entity_p> m_sdd;
        private unsafe TiXmlDocument* m_tiny_doc;
        private unsafe CKMLGMLParseObject* m_json;
        /// <summary>
        /// Groups of entity ids filed under a layer name, so that RemoveKGMLByName can take all of
        /// a layer's ids out of the view at once.
        /// </summary>
        private List<layer_ids> m_urlids;
        /// <summary>
        /// Together with m_activeTool, this flag decides whether the input handlers forward events
        /// to the tool. SetActiveTool sets both fields, while StopTool clears only this flag, so
        /// GetActiveTool still returns the tool.
        /// </summary>
        private bool m_bToolActived;
        private G3DBasTool m_activeTool;
        /// <summary>
        /// Created on first use by GetLabelMgr and reused after that.
        /// </summary>
        private Label3DManager m_labelMgr;

        /// <summary>
        /// Raw native view pointer, or IntPtr.Zero while there is no view.
        /// </summary>
        public unsafe IntPtr SceneView
        {
            get
            {
                return new IntPtr((void*)m_3DView);
            }
        }

        /// <summary>
        /// Returns the number produced by the native call, or 0 without calling native code when
        /// there is no view or meshFile is null or empty. materialScript is not checked here and is
        /// converted whatever its value.
        /// </summary>
        public unsafe uint Append(string meshFile, string materialScript)
        {
            if ((m_3DView == null) || string.IsNullOrEmpty(meshFile))
            {
                return 0;
            }
            sbyte* pMeshFile = Module1.ManagedString2UnmanagedStringA(meshFile);
            sbyte* pMaterialScript = Module1.ManagedString2UnmanagedStringA(materialScript);
            uint num = Module1.eho((CGSceneView*)this.m_3DView, pMeshFile, pMaterialScript);
            // Each buffer is freed with Module1.dyh only when conversion returned a non-null
            // pointer.
            if (pMaterialScript != null)
            {
                Module1.dyh(pMaterialScript);
            }
            if (pMeshFile != null)
            {
                Module1.dyh(pMeshFile);
            }
            return num;
        }

        /// <summary>
        /// 获取句柄标识的场景对象
        /// </summary>
        /// <param name="sddIndex">场景标识</param>
        /// <returns>场景对象</returns>
        public unsafe Scene GetScene(uint sddIndex)
        {
            Scene scene = null;
            if (m_3DView == null)
            {
                return null;
            }
            scene = null;
            if (m_sdd != null)
            {
                entity_p _p = null;
                int num = m_sdd.Count;
                // Linear search for the first record whose entity equals sddIndex. Each hit builds
                // a new Scene wrapper around the stored native pointer, so two calls give two
                // wrapper objects for the same native scene. Returns null when no record matches.
                for (int i = 0; i < num; i++)
                {
                    _p = m_sdd[i];
                    if (_p.entity == sddIndex)
                    {
                        IntPtr handle = new IntPtr(_p.scene.ToPointer());
                        scene = new Scene(handle);
                        break;
                    }
                }
            }
            return scene;
        }

        /// <summary>
        /// Looks up by position in m_sdd, in insertion order, not by entity number. An int argument
        /// binds to this overload and a uint argument to GetScene(uint), so GetScene(5) with a
        /// plain literal asks for the sixth record. An index outside 0..Count-1 gives null; with 3
        /// records, index 3 gives null.
        /// </summary>
        public unsafe Scene GetScene(int index)
        {
            Scene scene = null;
            if (m_3DView == null)
            {
                return null;
            }
            scene = null;
            if (m_sdd != null)
            {
                entity_p _p = null;
                int count = m_sdd.Count;
                if ((index >= 0) && (index < count))
                {
                    _p = m_sdd[index];
                    IntPtr handle = new IntPtr(_p.scene.ToPointer());
                    scene = new Scene(handle);
                }
            }
            return scene;
        }

        /// <summary>
        /// Number of scene records held in m_sdd, or 0 when there is no view.
        /// </summary>
        public unsafe int GetSceneNum()
        {
            if (m_3DView == null)
            {
                return 0;
            }
            return m_sdd.Count;
        }

        /// <summary>
        /// Drops every m_sdd record with this entity number, releasing each record's native driver
        /// first, and then asks the view to remove the entity. The bool returned comes only from
        /// that last native call, whether or not any record matched.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Remove(uint entity)
        {
            if (m_3DView == null)
            {
                return false;
            }
            if (m_sdd != null)
            {
                entity_p _p = null;
                int num = m_sdd.Count;
                for (int i = 0; i < num; i++)
                {
                    _p = m_sdd[i];
                    if ((_p != null) && (_p.entity == entity))
                    {
                        CGSDDriver* driverPtr = (CGSDDriver*)_p.p.ToPointer();
                        if (driverPtr != null)
                        {
                            Module1.ReleaseSceneDataDriver(driverPtr);
                        }
                        m_sdd.Remove(_p);
                        // Stepping i and num back makes the loop look again at the record that
                        // slid into slot i. For example, with records [A(7), B(7), C(3)], removing
                        // 7 checks index 0 twice and leaves [C].
                        i--;
                        num--;
                    }
                }
            }
            return (Module1.ehm((CGSceneView*)this.m_3DView, entity) != 0);
        }

        /// <summary>
        /// Asks the view to remove everything first and keeps that native result. It then releases
        /// the driver of every non-null record and empties m_sdd. Returns true when the native call
        /// returned non-zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveAll()
        {
            if (m_3DView == null)
            {
                return false;
            }
            int num = Module1.ehl((CGSceneView*)this.m_3DView);
            if (m_sdd != null)
            {
                entity_p _p = null;
                int num2 = m_sdd.Count;
                for (int i = 0; i < num2; i++)
                {
                    _p = m_sdd[i];
                    if (_p != null)
                    {
                        CGSDDriver* driverPtr = (CGSDDriver*)_p.p.ToPointer();
                        if (driverPtr != null)
                        {
                            Module1.ReleaseSceneDataDriver(driverPtr);
                        }
                    }
                }
                m_sdd.Clear();
            }
            return (num != 0);
        }

        /// <summary>
        /// Works out the scene id with GetSceneID and sends the layer index and the property set's
        /// native handle to the view. A null propSet is sent as a null pointer. Nothing is sent
        /// when the id is 0.
        /// </summary>
        public unsafe void UpdateScene(Scene scene, uint layerIndex, PropertySet propSet)
        {
            if ((m_3DView != null) && (layerIndex >= 0))
            {
                uint num;
                CGPropertySet* propSetPtr = null;
                // Casting to object makes this a plain reference test, so any == operator that
                // PropertySet may define is not used.
                if ((propSet as object) != null)
                {
                    IntPtr handle = propSet.Handle;
                    propSetPtr = (CGPropertySet*)handle.ToPointer();
                }
                num = (uint)GetSceneID(scene);
                if (num != 0)
                {
                    Module1.efs((CGSceneView*)this.m_3DView, num, layerIndex, propSetPtr);
                }
            }
        }

        /// <summary>
        /// Returns false for a negative layer or a model id of 0. Otherwise it returns true, even
        /// when GetSceneID gives 0 and nothing is sent. The managed ModelOperType is converted by
        /// value to the global enum of the same name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool UpdateScene(Scene scene, int layerIndex, uint modelID, ModelOperType type)
        {
            uint num;
            if ((m_3DView == null) || (layerIndex < 0) || (modelID < 1))
            {
                return false;
            }
            num = (uint)GetSceneID(scene);
            if (num != 0)
            {
                Module1.efs((CGSceneView*)this.m_3DView, num, (uint)layerIndex, modelID, (global::ModelOperType)type);
            }
            return true;
        }

        /// <summary>
        /// Same pattern as the model overload, but it sends a layer-level operation. A result of
        /// true means only that the arguments passed the checks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool UpdateScene(Scene scene, int layerIndex, LayerOperType type)
        {
            uint num;
            if ((m_3DView == null) || (layerIndex < 0))
            {
                return false;
            }
            num = (uint)GetSceneID(scene);
            if (num != 0)
            {
                Module1.efs((CGSceneView*)this.m_3DView, num, (uint)layerIndex, (global::LayerOperType)type);
            }
            return true;
        }

        /// <summary>
        /// Creates a Dot3D and lets the view write the result for pixel (x, y) straight into the
        /// point's native storage through its handle. Returns null when there is no view.
        /// </summary>
        public unsafe Dot3D WpToLp(int x, int y)
        {
            Dot3D pot = null;
            if (m_3DView == null)
            {
                return null;
            }
            pot = new Dot3D();
            D_3DOT* dotPtr = (D_3DOT*)pot.Handle.ToPointer();
            Module1.ehk((CGSceneView*)this.m_3DView, x, y, dotPtr);
            return pot;
        }

        /// <summary>
        /// Fills a fresh Dot3D the same way as WpToLp, but through a different native conversion
        /// call.
        /// </summary>
        public unsafe Dot3D GetWorldPos(int x, int y)
        {
            Dot3D pot = null;
            if (m_3DView == null)
            {
                return null;
            }
            pot = new Dot3D();
            D_3DOT* dotPtr = (D_3DOT*)pot.Handle.ToPointer();
            Module1.ehj((CGSceneView*)this.m_3DView, x, y, dotPtr);
            return pot;
        }

        /// <summary>
        /// Gets the view's operation object and calls Module1.egv on it only when the view returns
        /// one.
        /// </summary>
        public unsafe void Reset()
        {
            CGViewOper* operPtr = Module1.ehc((CGSceneView*)this.m_3DView);
            if (operPtr != null)
            {
                Module1.egv(operPtr);
            }
        }

        public unsafe void RemoveKGMLByName(string name)
        {
            layer_ids item = null;
            if ((m_3DView == null) || string.IsNullOrEmpty(name))
            {
                return;
            }
            int count = m_urlids.Count;
            item = null;
            // Scans every group. When several groups share the name, the last match wins, and only
            // that group is removed.
            for (int i = 0; i < count; i++)
            {
                if (m_urlids[i].layername == name)
                {
                    item = m_urlids[i];
                }
            }
            // Each id in the group is removed from the view and the native results are ignored.
            // The group's list is then cleared and the group is dropped from m_urlids.
            if (item != null)
            {
                count = item.ids.Count;
                for (int j = 0; j < count; j++)
                {
                    Module1.ehm((CGSceneView*)this.m_3DView, (uint)item.ids[j]);
                }
                item.ids.Clear();
                m_urlids.Remove(item);
            }
        }

        /// <summary>
        /// Passing a tool stores it, marks it active and gives its native handle to the view.
        /// Passing null clears both fields and gives the view a null tool. The tool that was active
        /// before is not stopped here.
        /// </summary>
        public unsafe void SetActiveTool(G3DBasTool bastool)
        {
            if (bastool != null)
            {
                m_bToolActived = true;
                m_activeTool = bastool;
                IntPtr handle = bastool.Handle;
                CG3DBaseTool* basePtr = (CG3DBaseTool*)handle.ToPointer();
                Module1.efx((CGSceneView*)this.m_3DView, basePtr);
            }
            else
            {
                m_bToolActived = false;
                m_activeTool = null;
                Module1.efx((CGSceneView*)this.m_3DView, null);
            }
        }

        /// <summary>
        /// Returns the last tool set, including one that StopTool has already stopped.
        /// </summary>
        public G3DBasTool GetActiveTool()
        {
            return m_activeTool;
        }

        /// <summary>
        /// Sends both names to the view as ANSI buffers and frees each buffer that was allocated.
        /// </summary>
        public unsafe void StartTool(string toolName, string funcName)
        {
            sbyte* pToolName = Module1.ManagedString2UnmanagedStringA(toolName);
            sbyte* pFuncName = Module1.ManagedString2UnmanagedStringA(funcName);
            Module1.dwd((CGSceneView*)this.m_3DView, pToolName, pFuncName);
            if (pToolName != null)
            {
                Module1.dyh(pToolName);
            }
            if (pFuncName != null)
            {
                Module1.dyh(pFuncName);
            }
        }

        /// <summary>
        /// Clears the active flag first, so the input handlers stop forwarding, then stops the
        /// managed tool and then tells the view. The tool stays in m_activeTool.
        /// </summary>
        public unsafe void StopTool()
        {
            if (m_3DView != null)
            {
                m_bToolActived = false;
                if (m_activeTool != null)
                {
                    m_activeTool.Stop();
                }
                Module1.dwc((CGSceneView*)this.m_3DView);
            }
        }

        /// <summary>
        /// Returns a new Render3DNode wrapping the native node for the scene, layer and geometry
        /// id, or null when the view returns none. The scene id from GetSceneID is passed on even
        /// when it is 0.
        /// </summary>
        public unsafe Render3DNode GetRenderNode(Scene scene, uint layerIndex, uint geomID)
        {
            CG3DRenderNode* nodePtr;
            Render3DNode node = null;
            node = null;
            if ((m_3DView != null) && (layerIndex >= 0))
            {
                uint num = (uint)GetSceneID(scene);
                nodePtr = null;
                nodePtr = Module1.efw((CGSceneView*)this.m_3DView, num, layerIndex, geomID);
                if (nodePtr != null)
                {
                    node = new Render3DNode((IntPtr)nodePtr, true);
                }
            }
            return node;
        }

        /// <summary>
        /// The bool reaches native code as 1 or 0. The three Show methods that follow work the same
        /// way, each with its own native call.
        /// </summary>
        public unsafe void ShowNavigateTool([MarshalAs(UnmanagedType.U1)] bool bShow)
        {
            if (m_3DView != null)
            {
                Module1.efu((CGSceneView*)this.m_3DView, bShow ? 1 : 0);
            }
        }

        public unsafe void ShowPlantUIState([MarshalAs(UnmanagedType.U1)] bool bShow)
        {
            if (m_3DView != null)
            {
                Module1.eft((CGSceneView*)this.m_3DView, bShow ? 1 : 0);
            }
        }

        public unsafe void ShowGridNet([MarshalAs(UnmanagedType.U1)] bool bShow)
        {
            if (m_3DView != null)
            {
                Module1.efr((CGSceneView*)this.m_3DView, bShow ? 1 : 0);
            }
        }

        public unsafe void ShowDebugGrid([MarshalAs(UnmanagedType.U1)] bool bShow)
        {
            if (m_3DView != null)
            {
                Module1.efq((CGSceneView*)this.m_3DView, bShow ? 1 : 0);
            }
        }

        /// <summary>
        /// Registers the overlay under keyName, the key RemoveAOverlay uses later. Position and
        /// scale values pass through unchanged. The native call and both frees happen only when
        /// both strings converted to non-null buffers.
        /// </summary>
        public unsafe void AppendAOverlay(string keyName, string filePath, int x, int y, float xScale, float yScale)
        {
            if (m_3DView != null)
            {
                sbyte* pKeyName = Module1.ManagedString2UnmanagedStringA(keyName);
                sbyte* pFilePath = Module1.ManagedString2UnmanagedStringA(filePath);
                if ((pKeyName != null) && (pFilePath != null))
                {
                    Module1.efp((CGSceneView*)this.m_3DView, pKeyName, pFilePath, x, y, xScale, yScale);
                    Module1.dyh(pKeyName);
                    Module1.dyh(pFilePath);
                }
            }
        }

        /// <summary>
        /// Removes the overlay registered under the same key by AppendAOverlay.
        /// </summary>
        public unsafe void RemoveAOverlay(string keyName)
        {
            if (m_3DView != null)
            {
                sbyte* pKeyName = Module1.ManagedString2UnmanagedStringA(keyName);
                if (pKeyName != null)
                {
                    Module1.efo((CGSceneView*)this.m_3DView, pKeyName);
                    Module1.dyh(pKeyName);
                }
            }
        }

        /// <summary>
        /// Returns the native call's result, or 0 when there is no view or the file name converted
        /// to a null buffer.
        /// </summary>
        public unsafe int OutPutToImage(string fileName, int width, int height)
        {
            sbyte* pFile;
            int num = 0;
            if (m_3DView != null)
            {
                pFile = Module1.ManagedString2UnmanagedStringA(fileName);
                if (pFile != null)
                {
                    num = Module1.efn((CGSceneView*)this.m_3DView, pFile, width, height);
                    Module1.dyh(pFile);
                }
            }
            return num;
        }

        /// <summary>
        /// Passes on the native result, or returns false when there is no view.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool StopCustomDisplay()
        {
            if (m_3DView == null)
            {
                return false;
            }
            return Module1.efl((CGSceneView*)this.m_3DView);
        }

        /// <summary>
        /// Creates the manager on the first call and binds it to this control. Later calls return
        /// the same instance.
        /// </summary>
        public Label3DManager GetLabelMgr()
        {
            if (null == m_labelMgr)
            {
                m_labelMgr = new Label3DManager();
                m_labelMgr.SetActiveView(this);
            }

            return m_labelMgr;
        }

        /// <summary>
        /// Its signature matches Control.CreateGraphics, so calls made through a SceneControl
        /// reference reach this method and calls made through a Control reference reach the GDI+
        /// one. Each call wraps the view's native graphics object in a new Graphics3D, or returns
        /// null when there is no view or no graphics object.
        /// </summary>
        public unsafe Graphics3D CreateGraphics()
        {
            Graphics3D d;
            if (m_3DView == null)
            {
                d = null;
            }
            else
            {
                CG3DGraphics* graphicsPtr = Module1.efk((CGSceneView*)this.m_3DView);
                if (graphicsPtr == null)
                {
                    d = null;
                }
                else
                {
                    IntPtr ptr = new IntPtr((void*)graphicsPtr);
                    d = new Graphics3D(ptr);
                }
            }
            return d;
        }

        /// <summary>
        /// Window handle read out of the native view by getActiveWindow, or IntPtr.Zero when there
        /// is no view.
        /// </summary>
        public unsafe IntPtr ViewHandle
        {
            get
            {
                return new IntPtr((void*)getActiveWindow());
            }
        }

        public unsafe void EnableInputTool([MarshalAs(UnmanagedType.U1)] bool enable)
        {
            if (m_3DView != null)
            {
                Module1.ehp((CGSceneView*)this.m_3DView, enable);
            }
        }

        /// <summary>
        /// Reads a 32-bit int at ViewWindowOffset bytes into the native view and casts it to a
        /// window handle. Returns null when there is no view.
        /// </summary>
        private unsafe HWND__* getActiveWindow()
        {
            return ((m_3DView == null) ? null : ((HWND__*)(*(int*)((byte*)m_3DView + ViewWindowOffset))));
        }

        private int getInputMode()
        {
            return 0xff;
        }

        /// <summary>
        /// Each raise_ method below copies its event into a local before the null test, so a
        /// handler removed between the test and the call does not cause a call through null. This
        /// MouseDown is separate from Control.MouseDown, which InitializeComponent subscribes to
        /// through base.
        /// </summary>
        [Browsable(true)]
        public event MouseEventHandler MouseDown;

        protected void raise_MouseDown(object sender, MouseEventArgs e)
        {
            MouseEventHandler handler = MouseDown;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Browsable(true)]
        public event MouseEventHandler MouseMove;

        protected void raise_MouseMove(object sender, MouseEventArgs e)
        {
            MouseEventHandler handler = MouseMove;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Browsable(true)]
        public event MouseEventHandler MouseUp;

        protected void raise_MouseUp(object sender, MouseEventArgs e)
        {
            MouseEventHandler handler = MouseUp;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Browsable(true)]
        public event MouseEventHandler MouseDoubleClick;

        protected void raise_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MouseEventHandler handler = MouseDoubleClick;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Browsable(true)]
        public event MouseEventHandler MouseWheel;

        protected void raise_MouseWheel(object sender, MouseEventArgs e)
        {
            MouseEventHandler handler = MouseWheel;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Browsable(true)]
        public event KeyEventHandler KeyUp;

        protected void raise_KeyUp(object sender, KeyEventArgs e)
        {
            KeyEventHandler handler = KeyUp;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Browsable(true)]
        public event KeyEventHandler KeyDown;

        protected void raise_KeyDown(object sender, KeyEventArgs e)
        {
            KeyEventHandler handler = KeyDown;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// The events declared with new hide the base Control members of the same name and are kept
        /// out of the designer. They fire through the raise_ methods in this class.
        /// </summary>
        [Browsable(false)]
        public new event EventHandler Click;

        protected void raise_Click(object sender, EventArgs e)
        {
            EventHandler handler = Click;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Browsable(false)]
        public new event EventHandler doubleClick;

        protected void raise_doubleClick(object sender, EventArgs e)
        {
            EventHandler handler = doubleClick;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Browsable(false)]
        public new event EventHandler MouseCaptureChanged;

        protected void raise_MouseCaptureChanged(object sender, EventArgs e)
        {
            EventHandler handler = MouseCaptureChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Browsable(false)]
        public new event EventHandler MouseClick;

        protected void raise_MouseClick(object sender, EventArgs e)
        {
            EventHandler handler = MouseClick;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [Browsable(false)]
        public new event EventHandler Scroll;

        protected void raise_Scroll(object sender, EventArgs e)
        {
            EventHandler handler = Scroll;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private unsafe void OnDropLayer(sbyte* filePath)
        {
        }

        /// <summary>
        /// Gives focus to the control and, through SetFocus, to the native window, then raises
        /// MouseDown and forwards a separate args object to the active tool. The Shift value goes
        /// into MouseEventArgs.Clicks. Always returns 1.
        /// </summary>
        private unsafe int OnLMouseDown(int Button, int Shift, int X, int Y)
        {
            base.Focus();
            if (m_3DView != null)
            {
                Module1.SetFocus(getActiveWindow());
            }
            raise_MouseDown(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
            if ((m_activeTool != null) && m_bToolActived)
            {
                m_activeTool.OnMouseDown(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
            }
            return 1;
        }

        /// <summary>
        /// The event gets the buttons held at this moment, read from Control.MouseButtons. The
        /// Button argument is not read.
        /// </summary>
        private int OnMouseMove(int Button, int Shift, int X, int Y)
        {
            MouseButtons mouseButtons = Control.MouseButtons;
            raise_MouseMove(this, new MouseEventArgs(mouseButtons, Shift, X, Y, 0));
            if ((m_activeTool != null) && m_bToolActived)
            {
                m_activeTool.OnMouseMove(this, new MouseEventArgs(MouseButtons.Middle, Shift, X, Y, 0));
            }
            return 1;
        }

        private int OnLMouseUp(int Button, int Shift, int X, int Y)
        {
            raise_MouseUp(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
            if ((m_activeTool != null) && m_bToolActived)
            {
                m_activeTool.OnMouseUp(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
            }
            return 1;
        }

        /// <summary>
        /// Same sequence as OnLMouseDown, but reported as the right button.
        /// </summary>
        private unsafe int OnRMouseDown(int Button, int Shift, int X, int Y)
        {
            base.Focus();
            if (m_3DView != null)
            {
                Module1.SetFocus(getActiveWindow());
            }
            raise_MouseDown(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
            if ((m_activeTool != null) && m_bToolActived)
            {
                m_activeTool.OnMouseDown(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
            }
            return 1;
        }

        /// <summary>
        /// Also moves focus to the control and the native window before raising MouseUp and
        /// forwarding to the tool.
        /// </summary>
        private unsafe int OnRMouseUp(int Button, int Shift, int X, int Y)
        {
            base.Focus();
            if (m_3DView != null)
            {
                Module1.SetFocus(getActiveWindow());
            }
            raise_MouseUp(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
            if ((m_activeTool != null) && m_bToolActived)
            {
                m_activeTool.OnMouseUp(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
            }
            return 1;
        }

        /// <summary>
        /// Builds Keys from the virtual-key code plus modifier bits. GetKeyState returns a negative
        /// value while a key is held, so codes 0x10, 0x11 and 0x12 add Keys.Shift, Keys.Control and
        /// Keys.Alt. For example, code 65 with Control held gives Keys.A | Keys.Control. The same
        /// KeyEventArgs goes to the event and then to the tool, and the method returns 1 when
        /// either set Handled.
        /// </summary>
        private int OnKeyDown(uint Button, uint nRepCnt, uint Shift)
        {
            Keys keyData = (Keys)Button;
            int num;
            int num2;
            int num3;
            KeyEventArgs e = null;
            num = Module1.GetKeyState(0x10);
            num2 = Module1.GetKeyState(0x11);
            num3 = Module1.GetKeyState(0x12);
            if (num < 0)
            {
                keyData |= Keys.Shift;
            }
            if (num2 < 0)
            {
                keyData |= Keys.Control;
            }
            if (num3 < 0)
            {
                keyData |= Keys.Alt;
            }
            e = new KeyEventArgs(keyData);
            raise_KeyDown(this, e);
            if ((m_activeTool != null) && m_bToolActived)
            {
                m_activeTool.OnKeyDown(this, e);
            }
            return (e.Handled ? 1 : 0);
        }

        /// <summary>
        /// Builds the Keys value the same way as OnKeyDown, but returns 1 whatever Handled is.
        /// </summary>
        private int OnKeyUp(uint Button, uint nRepCnt, uint Shift)
        {
            Keys keyData = (Keys)Button;
            int num;
            int num2;
            int num3;
            KeyEventArgs e = null;
            num = Module1.GetKeyState(0x10);
            num2 = Module1.GetKeyState(0x11);
            num3 = Module1.GetKeyState(0x12);
            if (num < 0)
            {
                keyData |= Keys.Shift;
            }
            if (num2 < 0)
            {
                keyData |= Keys.Control;
            }
            if (num3 < 0)
            {
                keyData |= Keys.Alt;
            }
            e = new KeyEventArgs(keyData);
            raise_KeyUp(this, e);
            if ((m_activeTool != null) && m_bToolActived)
            {
                m_activeTool.OnKeyUp(this, e);
            }
            return 1;
        }

        /// <summary>
        /// Double clicks go only to the MouseDoubleClick event and are not forwarded to the active
        /// tool.
        /// </summary>
        private int OnLDBlClick(int Button, int Shift, int X, int Y)
        {
            raise_MouseDoubleClick(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
            return 1;
        }

        private int OnRDBlClick(int Button, int Shift, int X, int Y)
        {
            raise_MouseDoubleClick(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
            return 1;
        }

        private int OnMDBlClick(int Button, int Shift, int X, int Y)
        {
            raise_MouseDoubleClick(this, new MouseEventArgs(MouseButtons.Middle, Shift, X, Y, 0));
            return 1;
        }

        /// <summary>
        /// zDelta becomes MouseEventArgs.Delta, and the button is reported as Middle. nFlags is not
        /// read.
        /// </summary>
        private int OnMouseWheel(int nFlags, int zDelta, int X, int Y)
        {
            raise_MouseWheel(this, new MouseEventArgs(MouseButtons.Middle, 0, X, Y, zDelta));
            if ((m_activeTool != null) && m_bToolActived)
            {
                m_activeTool.OnMouseWheel(this, new MouseEventArgs(MouseButtons.Middle, 0, X, Y, zDelta));
            }
            return 1;
        }

        private void OnViewDelete()
        {
        }

        /// <summary>
        /// Packs the new extent into a Rect in the order xmin, ymin, xmax, ymax and raises Jumped.
        /// </summary>
        private void OnJumped(double xmin, double ymin, double xmax, double ymax)
        {
            JumpedEventArgs e = null;
            e = new JumpedEventArgs(new Rect(xmin, ymin, xmax, ymax));
            raise_Jumped(this, e);
        }

        [Description("场景跳转")]
        public event SceneJumpEventHandle Jumped;

        protected void raise_Jumped(object sender, JumpedEventArgs e)
        {
            SceneJumpEventHandle handler = Jumped;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// The base control handles each message first. Key messages are then sent on to the view:
        /// 0x100 (WM_KEYDOWN) and 0x104 (WM_SYSKEYDOWN) go to cvo, and 0x101 (WM_KEYUP) goes to
        /// cvp, each with the virtual-key code from WParam and fixed arguments 1, 1.
        /// </summary>
        protected override unsafe void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            uint msg = (uint)m.Msg;
            switch (msg)
            {
                case 0x100:
                {
                    if (this.m_3DView != null)
                    {
                        IntPtr wParam = m.WParam;
                        Module1.cvo(this.m_3DView, (uint)wParam.ToInt32(), 1, 1);
                    }
                    break;
                }
                case 0x101:
                {
                    if (this.m_3DView != null)
                    {
                        IntPtr ptr2 = m.WParam;
                        Module1.cvp(this.m_3DView, (uint)ptr2.ToInt32(), 1, 1);
                    }
                    break;
                }
                case 0x104:
                {
                    if (this.m_3DView != null)
                    {
                        IntPtr ptr3 = m.WParam;
                        Module1.cvo(this.m_3DView, (uint)ptr3.ToInt32(), 1, 1);
                    }
                    break;
                }
                default:
                {
                    // For message 0x465, LParam is read as a pointer to a byte string and passed
                    // to OnDropLayer when it is non-null.
                    if (msg != 0x465)
                    {
                        break;
                    }
                    IntPtr lParam = m.LParam;
                    sbyte* str = (sbyte*)lParam.ToPointer();
                    if (str != null)
                    {
                        this.OnDropLayer(str);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// base.MouseDown here subscribes to the inherited Control event, which is separate from
        /// this class's own MouseDown event.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "SceneControl";
            base.Size = new Size(239, 218);
            Load += new EventHandler(this.SceneControl_Load);
            base.MouseDown += new MouseEventHandler(this.SceneControl_MouseDown);
            base.SizeChanged += new EventHandler(this.SceneControl_SizeChanged);
            ResumeLayout(false);
        }

        private void SceneControl_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// On explicit disposal ReleaseView runs first, and the finally block makes sure base
        /// disposal still happens if it throws. The finalizer path skips ReleaseView and goes
        /// straight to the base.
        /// </summary>
        protected override unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseView();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// p holds the native driver pointer released by Remove and RemoveAll, and scene holds the
        /// pointer that GetScene wraps.
        /// </summary>
        private class entity_p
        {
            public uint entity;
            public IntPtr p;
            public IntPtr scene;
        }

        /// <summary>
        /// A layer name and the entity ids removed together by RemoveKGMLByName.
        /// </summary>
        private class layer_ids
        {
            public List<uint> ids;
            public string layername;
        }


        /// <summary>
        /// Handler signature for the Jumped event, which receives the new extent as a Rect.
        /// </summary>
        public delegate void SceneJumpEventHandle(object sender, JumpedEventArgs e);
    }
}
