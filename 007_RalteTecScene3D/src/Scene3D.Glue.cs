using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalteTec.GeoMap;

namespace RalteTec.Scene3D
{
    public partial class SceneControl
    {
        public SceneControl()
        {
            InitializeComponent();
            m_sdd = new List<entity_p>();
            m_urlids = new List<layer_ids>();
            m_bToolActived = false;
            m_activeTool = null;
        }

        /// <summary>
        /// Creates the native 3D view in this control's window the first time the control loads,
        /// and routes the view's input callbacks to the handlers of this control.
        /// </summary>
        private unsafe void SceneControl_Load(object sender, EventArgs e)
        {
            if (m_3DView != null)
            {
                return;
            }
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
            m_toolcallback.MWheelCallback = new ToolNativeInterface.MouseWheel(OnMouseWheel);
            m_toolcallback.DelViewCallback = new ToolNativeInterface.DeleteView(OnViewDelete);
            m_toolcallback.JumpedCallback = new ToolNativeInterface.Jumped(OnJumped);
            m_toolcallback.RegisterCallback();

            m_3DView = Module1.Scene3DView_New();
            if (m_3DView != null)
            {
                Module1.Scene3DView_Create(m_3DView, (HWND__*)Handle.ToPointer());
                Module1.Scene3DView_SetToolCallback(m_3DView, (ToolCallbackNative*)m_toolcallback.Handle.ToPointer());
                Module1.Scene3DView_Resize(m_3DView, Width, Height);
            }
        }

        private unsafe void SceneControl_SizeChanged(object sender, EventArgs e)
        {
            if (m_3DView != null)
            {
                Module1.Scene3DView_Resize(m_3DView, Width, Height);
            }
        }

        /// <summary>
        /// Releases the scenes' data drivers and the native view, then the callback table the view
        /// called into; the view goes first, so no callback arrives once the table is freed.
        /// </summary>
        private unsafe void ReleaseView()
        {
            if (m_3DView != null)
            {
                RemoveAll();
                Module1.Scene3DView_Delete(m_3DView);
                m_3DView = null;
            }
            if (m_toolcallback != null)
            {
                m_toolcallback.Dispose();
                m_toolcallback = null;
            }
            if (m_labelMgr != null)
            {
                m_labelMgr.Dispose();
                m_labelMgr = null;
            }
            m_activeTool = null;
            m_bToolActived = false;
        }

        /// <summary>
        /// The entity ID under which the scene was appended to the view; 0 for a null scene or one
        /// this control does not hold.
        /// </summary>
        private int GetSceneID(Scene scene)
        {
            if (scene == null || m_sdd == null)
            {
                return 0;
            }
            IntPtr handle = scene.Handle;
            foreach (entity_p p in m_sdd)
            {
                if (p != null && p.scene == handle)
                {
                    return (int)p.entity;
                }
            }
            return 0;
        }

        /// <summary>
        /// Appends a model to the view and returns its entity ID; 0 with no view or no model.
        /// </summary>
        public unsafe uint Append(Model model)
        {
            if (m_3DView == null || model == null)
            {
                return 0;
            }
            CGModel* modelPtr = (CGModel*)model.Handle.ToPointer();
            if (modelPtr == null)
            {
                return 0;
            }
            return Module1.Scene3DView_AppendModel((CGSceneView*)m_3DView, modelPtr);
        }
    }

    partial class ToolNativeInterface
    {
        /// <summary>Creates the native callback table with every slot empty.</summary>
        public unsafe ToolNativeInterface()
        {
            m_native = Module1.InitToolCallback((ToolCallbackNative*)Module1.@new((uint)sizeof(ToolCallbackNative)));
        }
    }

    public partial class G3DBasTool
    {
        /// <summary>Releases the native tool this wrapper holds, whichever tool created it.</summary>
        private unsafe void ejt()
        {
            if (m_pBasTool != null)
            {
                Module1.delete(m_pBasTool);
                m_pBasTool = null;
            }
        }
    }

    public partial class G3DDrawTool
    {
        public unsafe G3DDrawTool(SceneControl control)
        {
            bool bSuc = false;
            try
            {
                m_bInit = false;
                m_control = control;
                m_drawType = DrawType.DRAW_TYPE_LINES;
                m_pBasTool = (CG3DBaseTool*)Module1.G3DDisplayTool_New();
                bSuc = true;
            }
            finally
            {
                if (!bSuc)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The display tool is the base tool, which the base releases; this only drops the binding
        /// to the view, so a later Start binds again.
        /// </summary>
        private void ejz()
        {
            m_bInit = false;
        }
    }

    public partial class G3DPickTool
    {
        /// <summary>
        /// Creates the native pick tool on the control's view the first time, and an empty result
        /// set that mouse-down fills; false with no control or no view yet.
        /// </summary>
        private unsafe bool Init()
        {
            if (m_control == null)
            {
                return false;
            }
            IntPtr view = m_control.SceneView;
            if (view == IntPtr.Zero)
            {
                return false;
            }
            if (m_pBasTool == null)
            {
                m_pBasTool = (CG3DBaseTool*)Module1.GIS3DPickTool_New((CGSceneView*)view.ToPointer());
            }
            if (m_pBasTool == null)
            {
                return false;
            }
            m_set = new Result3DSet();
            return true;
        }
    }

    public partial class AreaMeasureTool
    {
        public unsafe AreaMeasureTool(SceneControl control)
        {
            bool bSuc = false;
            try
            {
                m_bStart = false;
                m_control = control;
                m_pMeasureTool = Module1.GISAreaMeasureTool_New();
                m_pBasTool = (CG3DBaseTool*)m_pMeasureTool;
                bSuc = true;
            }
            finally
            {
                if (!bSuc)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>The measuring tool is the base tool, which the base releases.</summary>
        private unsafe void OnDispose(bool disposing)
        {
            m_bStart = false;
            m_pMeasureTool = null;
        }
    }

    public partial class LengthMeasureTool
    {
        public unsafe LengthMeasureTool(SceneControl control)
        {
            bool bSuc = false;
            try
            {
                m_bStart = false;
                m_control = control;
                m_pMeasureTool = Module1.GISLengthMeasureTool_New();
                m_pBasTool = (CG3DBaseTool*)m_pMeasureTool;
                bSuc = true;
            }
            finally
            {
                if (!bSuc)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>The measuring tool is the base tool, which the base releases.</summary>
        private unsafe void OnDispose(bool disposing)
        {
            m_bStart = false;
            m_pMeasureTool = null;
        }
    }

    public partial class TerrainAnalyzeTool
    {
        public unsafe TerrainAnalyzeTool(SceneControl control)
        {
            bool bSuc = false;
            try
            {
                m_control = control;
                m_analyzeInfo = null;
                m_pAnalyzeTool = Module1.GISTerrainAnalyzeTool_New();
                m_pBasTool = (CG3DBaseTool*)m_pAnalyzeTool;
                bSuc = true;
            }
            finally
            {
                if (!bSuc)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Has the native tool fill the analysis record set by SetAnalyzeInfo, and raises Analyze
        /// with it when the analysis succeeded.
        /// </summary>
        private unsafe void UpdateData()
        {
            if (m_pAnalyzeTool == null || m_analyzeInfo == null)
            {
                return;
            }
            CAnalyzeData* data = (CAnalyzeData*)m_analyzeInfo.Handle.ToPointer();
            if (data == null)
            {
                return;
            }
            if (Module1.GISTerrainAnalyzeTool_GetAnalyzeData(m_pAnalyzeTool, (short)m_analyzeInfo.AnalyzeType, data) > 0)
            {
                raise_Analyze(this, new TerrainAnalyzeArgs(m_analyzeInfo));
            }
        }

        /// <summary>The analysis tool is the base tool, which the base releases.</summary>
        private unsafe void OnDispose(bool disposing)
        {
            m_analyzeInfo = null;
            m_pAnalyzeTool = null;
        }
    }

    public partial class Result3DSet
    {
        /// <summary>Frees the native set when this wrapper owns it, and forgets it either way.</summary>
        private unsafe void FreeSet()
        {
            if (m_bFree && m_set != null)
            {
                Module1.delete(m_set);
            }
            m_set = null;
        }
    }

    public partial class Render3DNode
    {
        /// <summary>Frees the native node when this wrapper owns it, and forgets it either way.</summary>
        private unsafe void DestroyNode()
        {
            if (m_bFree && m_sceneNode != null)
            {
                Module1.delete(m_sceneNode);
            }
            m_sceneNode = null;
        }
    }
}

namespace RalteTec.Scene3D.Edit3D
{
    public partial class G3DMakeCutSurface
    {
        public G3DMakeCutSurface(SceneControl control)
        {
            bool bSuc = false;
            try
            {
                m_bInit = false;
                m_control = control;
                m_state = 0;
                m_entityid = 0;
                m_isNew = true;
                bSuc = true;
            }
            finally
            {
                if (!bSuc)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Creates, the first time, the native pick tool on the control's view, the point list, the
        /// cut centre and the model that receives the cut surface; then an empty result set.
        /// </summary>
        private unsafe bool Init()
        {
            if (m_control == null)
            {
                return false;
            }
            IntPtr view = m_control.SceneView;
            if (view == IntPtr.Zero)
            {
                return false;
            }
            if (m_pBasTool == null)
            {
                m_pBasTool = (CG3DBaseTool*)Module1.GIS3DPickTool_New((CGSceneView*)view.ToPointer());
            }
            if (m_dots == null)
            {
                m_dots = (std.ci*)Module1.@new((uint)sizeof(std.ci));
            }
            if (m_pCenter == null)
            {
                m_pCenter = (D_3DOT*)Module1.@new((uint)sizeof(D_3DOT));
            }
            if (m_model == null)
            {
                m_model = (CGModel*)Module1.@new((uint)sizeof(CGModel));
            }
            m_set = new Result3DSet();
            return m_pBasTool != null;
        }

        private void Free()
        {
            if (m_set != null)
            {
                ((IDisposable)m_set).Dispose();
                m_set = null;
            }
            m_bInit = false;
        }

        /// <summary>
        /// Frees the native objects this tool made: the point list, the preview line, the catch
        /// tool, the box, the centre and the model (whose surface goes with it). The pick tool is the
        /// base tool, which the base releases.
        /// </summary>
        private unsafe void ekb()
        {
            if (m_dots != null)
            {
                Module1.ReleaseDotVector(m_dots);
                Module1.delete(m_dots);
                m_dots = null;
            }
            if (m_drawline != null)
            {
                Module1.DestroyLineDisplay(m_drawline, 1);
                m_drawline = null;
            }
            if (m_drawpoint != null)
            {
                Module1.delete(m_drawpoint);
                m_drawpoint = null;
            }
            if (m_pBox != null)
            {
                Module1.delete(m_pBox);
                m_pBox = null;
            }
            if (m_pCenter != null)
            {
                Module1.delete(m_pCenter);
                m_pCenter = null;
            }
            if (m_model != null)
            {
                Module1.delete(m_model);
                m_model = null;
            }
            m_anysurface = null;
            m_bInit = false;
        }
    }
}

internal partial class Module1
{
    // The tools' own native helpers, under the names their callers use.

    /// <summary>Puts a callback into slot <paramref name="type"/> of a tool's callback table.</summary>
    internal static unsafe void cfa(ToolCallbackNative* native, int type, void* funPtr)
    {
        SetToolCallbackPointer(native, (short)type, funPtr);
    }

    /// <summary>Finalizes a tool's callback table, and frees it when bit 0 of flags is set.</summary>
    internal static unsafe void cfu(ToolCallbackNative* native, int flags)
    {
        DisposeToolCallback(native, (uint)flags);
    }

    /// <summary>Releases an XOR preview line, and frees it when bit 0 of flags is set.</summary>
    internal static unsafe void cfv(CG3DXORLineisplay* line, int flags)
    {
        DestroyLineDisplay(line, (uint)flags);
    }

    /// <summary>The number of dots in a dot vector.</summary>
    internal static unsafe int cgd(std.ci* dots)
    {
        return (int)GetDotCount(dots);
    }
}
