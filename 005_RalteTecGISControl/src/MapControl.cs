/*
 * Hosts a native map view inside a WinForms user control and exposes it through properties,
 * methods and events that call into Module1. The constructor only sets defaults. MapControl_Load
 * creates the native view and keeps pointers to it, then hands over the settings stored before the
 * view existed. Mouse and key messages from the view come back through ToolNativeInterface
 * callbacks; each is raised as a control event and then passed to the active tool, unless the view
 * is flashing. Data view notifications come through a MapListener, and each public event registers
 * its type with the native data view only while it has handlers. Until Load runs, and again after
 * cleanUp, the native pointers are null and most members return false, 0 or null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;
using RalteTec.GeoObjects;

namespace RalteTec.GISControl
{
	/// <summary>
	/// Summary description for MapControl.
	/// </summary>
	public unsafe partial class MapControl: System.Windows.Forms.UserControl
	{
		//编辑历史
		private EditHistory m_EditHistory;
		//活动地图
		private RalteTec.GeoMap.Map m_Map;

		/// <summary>
		/// Container for designer components; cleanUp disposes it when it is set, and
		/// InitializeComponent does not assign it.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Win32 GetClassLong/SetClassLong index of a window class's cursor; the Cursor property
		/// uses it to read and replace the cursor of the view window's class.
		/// </summary>
		private const Int32 GCL_HCURSOR = -12;

		#region "对MFC地图控件的引用"
		/// <summary>
		/// Native map view; null until MapControl_Load creates it and null again after cleanUp, so
		/// nearly every member tests it first and falls back to a default result.
		/// </summary>
		private CMapView* m_MapView;
		/// <summary>
		/// Object returned by MV_Create; m_MapView is obtained from it, and it is used directly for
		/// the scroll bar, ruler and resize calls.
		/// </summary>
		private CMapViewEx* m_MapViewEx;
		/// <summary>
		/// Display of the data view, taken once at load; MapRefreshMode casts it to a screen
		/// display, and the Display property wraps it together with m_pDc.
		/// </summary>
		private CGDisplay* m_Display;
		private Double m_displayScale;
		private Boolean m_isMouseWheel;
		private Boolean m_isShowScrollBar;
		private Boolean m_isShowRuler;
		/// <summary>
		/// Packed colour from Module1.RGB, white by default; it is kept so a colour set before the
		/// view exists is still applied in MapControl_Load, and it is updated on every BackColor
		/// change.
		/// </summary>
		private Int32 m_mapBackColor;
		private Boolean m_isMouseMove;
		private Boolean m_isMouseWheelZoom;
		private Boolean m_isMapJumpTo;
		private Boolean m_ShowContextMenu;
		private Boolean m_DesginMode;
		private Boolean m_EdgePan;
		private Double m_EdgePanPercent;
		private Double m_fScalex;
		private Double m_fScaley;
		/// <summary>
		/// Data viewport of the view; every custom event accessor adds or removes its native
		/// registration only while this is set, so a subscription made before Load changes the
		/// delegate alone.
		/// </summary>
		private CGDataViewPort* m_dataView;
		#endregion //对MFC地图控件的引用


		#region "工具回调函数"
		/// <summary>
		/// Cached refresh mode; MapControl_Load pushes it to the display through the MapRefreshMode
		/// setter, and every read of that property refreshes it from the display.
		/// </summary>
		ViewRefreshMode m_RefreshMode;
		/// <summary>
		/// Holds the delegates bound to the OnLMouseDown-style handlers; as a field it keeps them
		/// reachable for as long as the control lives, which the native view needs after
		/// MV_SetToolCallback.
		/// </summary>
		private ToolNativeInterface m_toolcallback;
		/// <summary>
		/// Its Handle is the listener pointer passed to DataViewPort_AddEvent and
		/// DataViewPort_RemoveEvent by all event accessors; its callbacks end in the raise_
		/// methods.
		/// </summary>
		private MapListener m_Listener;
		/// <summary>
		/// Device context of the data view's window, fetched lazily by the Display getter, reused
		/// afterwards and released with DeleteDC in cleanUp.
		/// </summary>
		private CDC* m_pDc;
		#endregion

		//当前交互工具
		private GISBasTool m_activeTool, m_oldTool;

		//是否显示图例
		private Boolean m_EnableLegendBoard;
		//图例窗口显示的对象的类型
		private GeomType m_LegendBoardType;

		//临时编辑环境
		private GisEnvironment m_gisenv;

		//管理热键消息的对象
		private HotKeyMng m_hotKeyMng;

		//因为需要在PreRefresh中强制画十字线，覆盖Normal状态下__dataviewport的PostRefresh里画的十字线，这个类里面会有处理，避免闪屏
		private CrossDrawTool m_drawcross;
		//判断rsbCtrl中是否处理大十字线的重绘
		private Boolean m_needdraw;
		//大十字线的原来位置
		private System.Drawing.Point m_drawold;

		#region "C++回调事件的委托"
		/// <summary>
		/// Backing delegates of the custom events; a null delegate means no handlers, and after its
		/// last removal the native registration for that event type is removed as well.
		/// </summary>
		private PreMoveMapEventHandle m_PreMoveMap;
		private PostMoveMapEventHandle m_PostMoveMap;
		private PreZoomInMapEventHandle m_PreZoomInMap;
		private PostZoomInMapEventHandle m_PostZoomInMap;
		private PreZoomOutMapEventHandle m_PreZoomOutMap;
		private PostZoomOutMapEventHandle m_PostZoomOutMap;
		private DoingWheelEventHandle m_DoingWheel;
		private PreFinishWheelEventHandle m_PreFinishWheel;
		private BeginDrawingEventHandle m_BeginDrawing;
		private FinishDrawingEventHandle m_FinishDrawing;
		private RefreshStateBarDisplayScaleEventHandle m_RefreshStateBarDisplayScale;
		private RefreshStateBarPositionDotEventHandle m_RefreshStateBarPositionDot;
		private EndDrawEventHandle m_EndDraw;
		private PreDrawthemeEventHandle m_PreDrawtheme;
		private PreDrawLableEventHandle m_PreDrawLable;
		private DataViewGetBoundEventHandle m_DataViewGetBound;
		#endregion

		#region "Control 初始化"
		// 设计时使用的构造函数
		public MapControl()
		{
			// This call is required by the Windows.Forms Designer.
			bool initsuccess = false;
			// If any step throws, initsuccess stays false and the finally block releases the
			// half-built control with base.Dispose(true) before the exception leaves the
			// constructor.
			try
			{
				m_PreMoveMap = null;
				m_PostMoveMap = null;
				m_PreZoomInMap = null;
				m_PostZoomInMap = null;
				m_PreZoomOutMap = null;
				m_PostZoomOutMap = null;
				m_DoingWheel = null;
				m_PreFinishWheel = null;
				m_BeginDrawing = null;
				m_FinishDrawing = null;
				m_RefreshStateBarDisplayScale = null;
				m_RefreshStateBarPositionDot = null;
				m_EndDraw = null;
				m_PreDrawtheme = null;
				m_PreDrawLable = null;
				m_DataViewGetBound = null;

				m_MapView = null;
				m_MapViewEx = null;
				m_Display = null;
				m_dataView = null;

				// default is true
				m_isShowScrollBar = true;
				// default is true
				m_isShowRuler = true;
				// default is true
				m_isMouseWheelZoom = true;
				// default is false
				m_isMouseMove = false;
				m_isMapJumpTo = false;
				m_ShowContextMenu = true;
				m_DesginMode = false;
				m_EdgePan = true;
				m_EdgePanPercent = 0.5;
				m_displayScale = 1.0;
				//实现地图背景色的设置功能
				m_mapBackColor = Module1.RGB(0xff, 0xff, 0xff);
				m_fScalex = 0;
				m_fScaley = 0;

				//设置二维显示控件的刷新模式，可在属性窗设
				m_RefreshMode = ViewRefreshMode.modeIntelligent;

				//用于补充新操作指针的信息，提供给回调给其它应用程序
				m_gisenv = new GisEnvironment();

				//管理主窗口发给GisControl的热键消息传送
				m_hotKeyMng = new HotKeyMng();
				//为解决新的操作指针在大十字线状态下做屏幕刷新时的BUG
				//现在只出现了闪屏的现象
				m_pDc = null;
				m_needdraw = false;

				//添加下列两个属性，让控件支持右下角描述坐标点信息
				m_EnableLegendBoard = false;
				// Point geometry is the default legend type; the legend board itself starts
				// disabled.
				m_LegendBoardType = GeomType.Pnt;

				//The call is required by Windows Form Designer
				InitializeComponent();
				// Set only after InitializeComponent has returned, so a failure anywhere above
				// leads to the cleanup in the finally block.
				initsuccess = true;
			}
			finally
			{
				// Reached with false only when the try block threw.
				if (!initsuccess)
					base.Dispose(true);
			}
		}
		#endregion

		#region "公共属性"
		/// <summary>
		/// 控件视图句柄
		/// </summary>
		[Description("获取控件视图句柄"), Browsable(false)]
		public IntPtr ViewHandle
		{
			// The native view window's handle, or IntPtr.Zero before Load and after cleanUp.
			get
			{
				if(m_MapView!=null)
					return new IntPtr((void*)Module1.GetWindowHandle((CWnd*)m_MapView));
				else
					return IntPtr.Zero;
			}
		}

		/// <summary>
		/// 获取当前激活工具
		/// </summary>
		[Description("当前激活工具"), Browsable(false)]
		public GISBasTool ActiveTool
		{
			get
			{
				return m_activeTool;
			}
		}

		/// <summary>
		/// 获取非激活工具
		/// </summary>
		[Description("非激活工具"), Browsable(false)]
		public GISBasTool OldTool
		{
			get
			{
				return m_oldTool;
			}
		}

		/// <summary>
		/// 设置是否支持鼠标滚轮缩放
		/// </summary>
		[Description("设置是否支持鼠标滚轮缩放")]
		public Boolean MouseWheelZoom
		{
			get
			{
				if (m_dataView==null)
					return false;

				// Reads the mode back from the native data view and refreshes the cache, so a
				// change made on the native side shows here; before Load this reports false even
				// when the cached value is true.
				m_isMouseWheelZoom = (Module1.GetMouseWheelZoomMode(m_dataView)!=0) ? true:false;
				
				return m_isMouseWheelZoom;
			}
			set
			{
				// The value is stored even without a data view, so MapControl_Load can apply it
				// once the view exists.
				m_isMouseWheelZoom = value;
				if(m_dataView!=null)
					Module1.SetMouseWheelZoomMode(m_dataView,value);
			}
		}

		/// <summary>
		/// 设置是否显示滚动条
		/// </summary>
		[Description("设置是否显示滚动条")]
		public Boolean ShowScrollBar
		{
			get
			{
				if(m_MapViewEx==null)
					return false;
				// Only reports the native state; no setter is offered, and the default of true in
				// the constructor is not what a read returns.
				m_isShowScrollBar=Module1.MV_HasScrollBar(m_MapViewEx);
				return m_isShowScrollBar;
			}
		}

		/// <summary>
		/// 设置是否显示标尺
		/// </summary>
		[Description("设置是否显示标尺")]
		public Boolean ShowRuler
		{
			get
			{
				if(m_MapViewEx==null)
					return false;
				// False without the extended view; otherwise the native answer, which also
				// refreshes m_isShowRuler.
				m_isShowRuler=Module1.MV_HasRuler(m_MapViewEx);
				
				// Each read also writes the ruler state as 1 or 0 into the native view through
				// Module1.SetField.
				if(m_MapView!=null)
					Module1.SetField((void*)m_MapView,100,(Int32)((m_isShowRuler)?1 : 0));

				return m_isShowRuler;
			}
		}

		/// <summary>
		/// 是否允许漫游
		/// </summary>
		[Description("是否允许漫游")]
		public Boolean AllowRamble
		{
			get
			{
				if (m_MapView==null) 
					return false;
				// OnLMouseDown checks this flag on every left press to decide whether a click near
				// the edge scrolls the map.
				return Module1.MV_GetRambleFlag(m_MapView);
			}
		}

		/// <summary>
		/// 漫游速度
		/// </summary>
		[Description("漫游速度")]
		public Int32 RambleStep
		{
			get
			{
				if (m_MapView==null)
					return 0;
				// Native ramble step, 0 without a view.
				return Module1.MV_GetRambleStep(m_MapView);
			}
		}

		/// <summary>
		/// 缩放倍数
		/// </summary>
		[Description("缩放倍数")]
		public Double ZoomScale
		{
			get
			{
				if (m_MapView==null)
					return 0;
				// Native zoom step, returned as a Double; 0 without a view.
				return Module1.MV_GetZoomStep(m_MapView);
			}
		}

		/// <summary>
		/// 设置控件的二维显示对象
		/// </summary>
		[Browsable(false)]
		public RalteTec.GeoMap.Display Display
		{
			get
			{
				ScreenDisplay screenDisplay = null;

				// All three native objects must exist; the data viewport is needed to find the
				// window whose device context is used.
				if ( (m_MapView == null) || (m_Display == null) || (m_MapView->pDataViewPort == null) )
					return null;

				screenDisplay = null;

				// The device context is fetched once and cached; later reads reuse it until
				// cleanUp deletes it.
				if (m_pDc == null)
				{
					m_pDc = Module1.GetWindowDeviceContext(Module1.DV_GetWnd(m_MapView->pDataViewPort));
				}

				if (m_pDc != null)
				{
					// Each read builds a new ScreenDisplay wrapper around the same native display,
					// bound to the cached device context and drawing only to the screen.
					screenDisplay = new ScreenDisplay(new IntPtr(m_Display));
					screenDisplay.SetWindowDevice(new IntPtr(m_pDc->m_hDC), RalteTec.GeoMap.DrawMethod.OnlyScreen);

					return screenDisplay;
				}
				else
				{
					return null;
				}
			}
		}

		[Browsable(false)]
		public RalteTec.GeoMap.GisSketchList SketchList
		{
			get
			{
				if(m_MapView == null)
					return null;

				// Without a sketch list the getter returns null; with one, the control's
				// GisEnvironment is attached before wrapping.
				CGGisSketchList* sketchList =  Module1.MV_GetSketchList(m_MapView);

				if(sketchList != null)
				{
					if(m_gisenv != null)
						Module1.GSL_SetEnvironment(sketchList, m_gisenv==null ? null : (CGisEnvironment*)m_gisenv.Handle.ToPointer());
					// A new wrapper is made on every read; only the native pointer is shared
					// between them.
					return new GisSketchList(new IntPtr(sketchList));
				}

				return null;
			}
		}

		/// <summary>
		/// 获取编辑历史
		/// </summary>
		[Browsable(false)]
		public EditHistory EditHistory
		{
			get
			{
				return m_EditHistory;
			}
		}

		/// <summary>
		/// 获取编辑环境
		/// </summary>
		[Browsable(false)]
		public GisEnvironment GisEnvironment
		{
			get
			{
				return m_gisenv;
			}
		}

		/// <summary>
		/// 获取活动图
		/// </summary>
		[Browsable(false)]
		public RalteTec.GeoMap.Map ActiveMap
		{
			// The cached m_Map wrapper is reused while its handle equals the native active map; if
			// the native map changed, say from map A to map B, the wrapper for A is disposed and a
			// new one for B is cached and returned.
			get
			{
				if(m_MapView==null)
					return null;

				CGMap* map = Module1.MV_GetActiveMap(m_MapView);

				if(map==null)
					return null;	

				if(m_Map==null)
				{
					m_Map = new RalteTec.GeoMap.Map(new IntPtr(map),this);
					return m_Map;
				}
				else if(m_Map.Handle.ToPointer()==map)
				{
					return m_Map;
				}
				else
				{
					if(m_Map!=null)
					{
						m_Map.Dispose();
						m_Map=null;
					}
					
					m_Map = new RalteTec.GeoMap.Map(new IntPtr(map),this);

					return m_Map;
				}
			}
			// Order matters: the current native map is first unregistered from the edit history,
			// then replaced, then the new map is registered with AppendDevEnv and ActiveMapChanged
			// is raised.
			set
			{
				//设值前，先从编辑历史对象中释放掉当前活动地图
				if (m_MapView!=null)
				{
					CGEditHistory* h = Module1.MV_GetEditHistory(m_MapView);
					if (h!=null)
						Module1.EditHistory_UnRegMap(h,Module1.MV_GetActiveMap(m_MapView));
				}

				// Null clears the native active map and the cached wrapper; without a view the
				// setter does nothing and raises no event.
				if(value==null)
				{
					if (m_MapView!=null)
					{
						Module1.MV_SetActiveMap(m_MapView,null);

						if(m_Map!=null)
						{
							m_Map.Dispose();
							m_Map=null;
						}
						OnActiveMapChanged(new EventArgs());
					}
				}
				else if(m_MapView!=null)
				{							
					// A value whose handle is null ends the setter here, with no native change and
					// no event.
					CGMap* map = (CGMap*)(value.Handle.ToPointer());
					if(map!=null)
					{
						Module1.MV_SetActiveMap(m_MapView,map);

						// The wrapper is rebuilt only when the native pointer differs from the
						// cached one, so setting the same map twice keeps the same wrapper.
						if(m_Map==null)
						{
							m_Map = new RalteTec.GeoMap.Map(new IntPtr(map),this);
						}
						else if (m_Map.Handle.ToPointer() != map)
						{
							if(m_Map!=null)
							{
								m_Map.Dispose();
								m_Map=null;
							}
				
							m_Map = new RalteTec.GeoMap.Map(new IntPtr(map),this);
						}

						//在设值后，将当前活动地图作为关联到编辑历史管理中

						m_EditHistory.AppendDevEnv(value.Handle);
						OnActiveMapChanged(new EventArgs());
					}
				}
			}
		}

		[Browsable(false)]
		public HotKeyMng HotKeyManage
		{
			get
			{
				return m_hotKeyMng;
			}
		}

		[Description("是否显示右键菜单"),Browsable(true)]
		public Boolean ShowContextMenu
		{
			get
			{
				return m_ShowContextMenu;
			}
			set
			{
				// Stores the flag even before the view exists; MapControl_Load applies it when
				// there is no ContextMenuStrip.
				if(value == false)
					m_ShowContextMenu=false;
				else
					m_ShowContextMenu=true;

				// The native menu is switched only when the control has no ContextMenuStrip; with
				// a strip, OnContextMenu shows the strip instead.
				if(m_MapView!=null && this.ContextMenuStrip==null)
					Module1.MV_IsShowContextMenu(m_MapView,m_ShowContextMenu);
			}
		}

		[Description("刷新模式"),Browsable(true)]
		public ViewRefreshMode MapRefreshMode
		{
			get
			{
				if(m_Display!=null)
				{
					CGScreenDisplay* screenDis = (CGScreenDisplay*)m_Display;
					if(screenDis!=null)
					{
						// Native modes are mapped onto ViewRefreshMode; an unknown native value
						// leaves the cached mode unchanged and that is returned.
						RefreshMode mode = Module1.SDIS_GetFlashMode(screenDis);
						switch(mode)
						{
							case RefreshMode.CRM_General:
								m_RefreshMode = ViewRefreshMode.modeGeneral;
								break;
							
							case RefreshMode.CRM_Intelligent:
								m_RefreshMode = ViewRefreshMode.modeIntelligent;
								break;

							case RefreshMode.CRM_RealTime:
								m_RefreshMode = ViewRefreshMode.modeRealTime;
								break;

							default:
								break;
						}
					}
				}
				return m_RefreshMode;
			}
			set
			{
				// Before the display exists the value is dropped, not cached; MapControl_Load then
				// applies whatever m_RefreshMode holds, by default modeIntelligent.
				if(m_Display==null)
					return;

				m_RefreshMode = value;

				CGScreenDisplay* screenDis = (CGScreenDisplay*)m_Display;
				if(screenDis!=null)
				{
					switch(value)
					{
						case ViewRefreshMode.modeGeneral:
							Module1.SDIS_SetFlashMode(screenDis,RefreshMode.CRM_General);
							break;
							
						case ViewRefreshMode.modeIntelligent:
							Module1.SDIS_SetFlashMode(screenDis,RefreshMode.CRM_Intelligent);
							break;

						case ViewRefreshMode.modeRealTime:
							Module1.SDIS_SetFlashMode(screenDis,RefreshMode.CRM_RealTime);
							break;

						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// 设置地图控件自动滚屏功能的开关状态
		/// </summary>
		[Browsable(true),Description("获取或设置地图控件的自动滚屏功能的开关状态")]
		public Boolean EdgePanEnabled
		{
			get
			{
				return m_EdgePan;
			}
			set
			{
				m_EdgePan = value;
			}
		}

		[Browsable(true)]
		public override Cursor Cursor 
		{
			get 
			{ 
                if( m_MapView == null ) 
                    return null; 

                // Reads the cursor registered for the view window's class; null when none is set
                // or there is no view.
                HICON__* cur = (HICON__*)Module1.GetClassLong(Module1.GetWindowHandle((CWnd*)m_MapView), GCL_HCURSOR); 

                if ( cur != null)
                { 
                    return new Cursor(new IntPtr(cur));
                }
                else
                {
                    return null;
                }
			} 
			set 
			{ 
                // A null cursor is ignored, so the class cursor cannot be cleared through this
                // setter.
                if (m_MapView == null || value == null)
                { 
                    return; 
                } 

                HICON__* newcur = (HICON__*)value.Handle.ToPointer();

                // The cursor is hidden, set for immediate effect, stored in the window class so
                // later messages keep it, then shown again.
                Module1.ShowCursor(0); 

                Module1.SetCursor(newcur); 

                Module1.SetClassLong(Module1.GetWindowHandle((CWnd*)m_MapView), GCL_HCURSOR, new IntPtr(newcur));

                Module1.ShowCursor(1);		
			} 
		}

		/// <summary>
		/// 设置组件自动扩展的比例系数
		/// </summary>
		[Description("获取或设置自动滚屏的比例"),Browsable(true)]
		public Double EdgePanPercent
		{
			get
			{
				return m_EdgePanPercent;
			}
			set
			{
				m_EdgePanPercent=value;
			}
		}

		[Browsable(false)]
		public Boolean EnableLegendBoard
		{
			get
			{
				return m_EnableLegendBoard;
			}
			set
			{
				m_EnableLegendBoard = value;
				
			}
		}

		[Browsable(false)]
		public GeomType LegendBoardType
		{
			set
			{
				m_LegendBoardType = value;
				
			}
		}

		/// <summary>
		/// 视图宽度: the width of the view's client area in pixels, 0 without a view.
		/// </summary>
		[Browsable(false)]
		public Int32 ViewWidth
		{
			get
			{
				if (m_MapView == null)
					return 0;
				tagRECT rc = new tagRECT();
				Module1.GetWindowClientRect((CWnd*)m_MapView, &rc);
				// Client rectangles start at 0, so for a rect of left 0 and right 800 this returns
				// 800.
				return rc.right - rc.left;
			}
		}

		/// <summary>
		/// 视图高度: the height of the view's client area in pixels, 0 without a view.
		/// </summary>
		[Browsable(false)]
		public Int32 ViewHeight
		{
			get
			{
				if (m_MapView == null)
					return 0;
				tagRECT rc = new tagRECT();
				Module1.GetWindowClientRect((CWnd*)m_MapView, &rc);
				// Same as ViewWidth on the vertical axis; OnLMouseDown uses both for its edge test
				// and scroll distance.
				return rc.bottom - rc.top;
			}
		}

		/// <summary>
		/// 显示变换: between map, logical and window coordinates of the view; null without a view.
		/// </summary>
		[Browsable(false)]
		public Transformation Transformation
		{
			get
			{
				if (m_dataView == null)
					return null;
				CGTransformation* trans = Module1.DV_GetTransformation(m_dataView);
				if (trans == null)
					return null;
				// A new wrapper around the native transformation is returned on every read.
				return new Transformation(new IntPtr(trans));
			}
		}

		/// <summary>
		/// 是否显示大十字光标: kept by the native view; turning it on creates the tool that draws
		/// the cross. False without a view.
		/// </summary>
		[Description("是否显示大十字光标")]
		public Boolean BigCrossCursor
		{
			get
			{
				if (m_MapView == null)
					return false;
				return Module1.MV_GetBigCrossCursor(m_MapView) != 0;
			}
			set
			{
				if (m_MapView == null)
					return;
				// Switching off leaves m_drawcross in place; drawing code also checks this
				// property, so the tool stays idle.
				Module1.MV_SetBigCrossCursor(m_MapView, value ? 1 : 0);
				if (value && m_drawcross == null)
					m_drawcross = new CrossDrawTool(this);
			}
		}

		#endregion "公共属性"

		#region "Control回调函数的抽象协议"
		// 用于捕获地图控件发出移动事件的事件
		[Browsable(true)]
		public new event MouseEventHandler MouseDown;
		/// <summary>
		/// Hides Control.MouseDown with 'new'; it is raised from the native tool callbacks, not
		/// from WinForms mouse messages, and the handler is copied to a local before the null test.
		/// </summary>
		protected void raise_MouseDown(object value0, MouseEventArgs value1)
		{
			MouseEventHandler handler = null;
			handler = MouseDown;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(true)]
		public new event MouseEventHandler MouseMove;
		/// <summary>
		/// Raised by OnMouseMove with the buttons read from Control.MouseButtons.
		/// </summary>
		protected void raise_MouseMove(object value0, MouseEventArgs value1)
		{
			MouseEventHandler handler = null;
			handler = MouseMove;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(true)]
		public new event MouseEventHandler MouseUp;
		protected void raise_MouseUp(object value0, MouseEventArgs value1)
		{
			MouseEventHandler handler = null;
			handler = MouseUp;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(true)]
		public new event MouseEventHandler MouseDoubleClick;
		protected void raise_MouseDoubleClick(object value0, MouseEventArgs value1)
		{
			MouseEventHandler handler = null;
			handler = MouseDoubleClick;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(true)]
		public new event MouseEventHandler MouseWheel;
		/// <summary>
		/// Raised by OnMouseWheel with Middle as the button and the wheel delta in the Delta field.
		/// </summary>
		protected void raise_MouseWheel(object value0, MouseEventArgs value1)
		{
			MouseEventHandler handler = null;
			handler = MouseWheel;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(true)]
		public new event KeyEventHandler KeyUp;
		/// <summary>
		/// Raised by OnKeyUp with Shift, Control and Alt added to the key code.
		/// </summary>
		protected void raise_KeyUp(object value0, KeyEventArgs value1)
		{
			KeyEventHandler handler = null;
			handler = KeyUp;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(true)]
		public new event KeyEventHandler KeyDown;
		/// <summary>
		/// Raised by OnKeyDown before the active tool sees the key; Handled only decides the
		/// undo/redo step when no tool is active.
		/// </summary>
		protected void raise_KeyDown(object value0, KeyEventArgs value1)
		{
			KeyEventHandler handler = null;
			handler = KeyDown;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(false)]
		public new event EventHandler Click;
		protected void raise_Click(object value0, EventArgs value1)
		{
			EventHandler handler = null;
			handler = Click;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(false)]
		public new event EventHandler DoubleClick;
		protected void raise_DoubleClick(object value0, EventArgs value1)
		{
			EventHandler handler = null;
			handler = DoubleClick;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(false)]
		public new event EventHandler MouseCaptureChanged;
		protected void raise_MouseCaptureChanged(object value0, EventArgs value1)
		{
			EventHandler handler = null;
			handler = MouseCaptureChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(false)]
		public new event EventHandler MouseClick;
		protected void raise_MouseClick(object value0, EventArgs value1)
		{
			EventHandler handler = null;
			handler = MouseClick;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Browsable(false)]
		public new event EventHandler Scroll;
		protected void raise_Scroll(object value0, EventArgs value1)
		{
			EventHandler handler = null;
			handler = Scroll;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		#endregion

		#region "公共方法"

		/// <summary>
		/// Before anything else the native map tool is deactivated; the big cross is then erased,
		/// and the requested tool is compared with the active and old tools by type and SubType to
		/// choose one of three cases.
		/// </summary>
		public virtual void SetBasTool(GISBasTool basTool )
		{
			if (m_MapView != null)
				Module1.DeactiveMapTool(m_MapView);

			RalteTec.GeoMap.ToolEventArgs currTool = null;
			RalteTec.GeoMap.ToolEventArgs deactiveTool = null;
			BasToolChangedEventArgs e = null;

			currTool = null;
			deactiveTool = null;
			e = null;
			System.Type pToolType = null;
			System.Type pToolOldType = null;
			System.Type pToolNewType = null;
			int OldSubType = 0;
			int NewSubType = 0;
			int CurrSubType = 0;

			// Erases the cross at its last drawn position with the draw flag off, so no stale
			// cross stays on screen after the tool changes.
			if (m_needdraw && (BigCrossCursor == true) )
			{
				// 改变了交互工具后，无论原先画大十字的地方在哪里，立即重画大十字，避免出现画不成功的情况
				m_drawcross.SetDrawFlag(false);
				m_drawcross.Draw(m_drawold);
				m_needdraw = false;
			}

			// Null cancels and disposes both tools; BasToolChanged still fires, with both of its
			// arguments null.
			if (basTool == null)
			{
				if (m_activeTool != null)
				{
					// 04.3.10修改 协议方向 locate-->control
					currTool = new RalteTec.GeoMap.ToolEventArgs(m_activeTool.SubType, null);
					
					m_activeTool.OnCancel(this, currTool);
					if (m_activeTool != null)
						m_activeTool.Dispose();
					m_activeTool = null;
				}
				if (m_oldTool != null)
				{
					// 04.3.10修改 协议方向 locate-->control
					deactiveTool = new RalteTec.GeoMap.ToolEventArgs(m_oldTool.SubType, null);
					m_oldTool.OnCancel(this, deactiveTool);
					if (m_oldTool != null)
						m_oldTool.Dispose();
					m_oldTool = null;
				}

				//什么都不用激活，但通知一下，保证消息同步
				e = new BasToolChangedEventArgs(basTool, m_activeTool);
				OnBasToolChanged(e);

				return;
			}

			// Without a native view a non-null tool is ignored entirely: it is not stored,
			// activated or announced.
			if (m_MapView != null)
			{
				pToolType = null;
				pToolOldType = null;
				pToolNewType = basTool.GetType();

				OldSubType = 0;
				NewSubType = 0;
				CurrSubType = basTool.SubType;

				if (m_activeTool!=null)
				{

					pToolType = m_activeTool.GetType();
					OldSubType = m_activeTool.SubType;
				}
				if (m_oldTool != null)
				{
					pToolOldType = m_oldTool.GetType();
					// NewSubType holds the subtype of m_oldTool, the tool that was active before
					// the current one.
					NewSubType = m_oldTool.SubType;
				}

				// Case one, same type as the active tool: with an equal SubType the current
				// instance is re-activated, the passed tool is not stored and no BasToolChanged
				// event is raised.
				if ( (pToolType != null) && (pToolType.Equals(pToolNewType)) ) // 激活工具未改变
				{
					// 工具接口未改变，检查子工具是否改变
					if (CurrSubType == OldSubType)
					{
						// 工具真正未改变，不改变操作工具，使用现有操作工具
						// 04.3.10修改 协议方向 locate-->control
						if (m_activeTool != null)
						{
							currTool = new RalteTec.GeoMap.ToolEventArgs(m_activeTool.SubType, null);
							m_activeTool.OnActive(this, currTool);
						}
						return;
					}

					//工具改变，释放掉现有工具，并进行激活
					if (m_activeTool != null)
					{
						// 04.3.10修改 协议方向 locate-->control
						deactiveTool = new ToolEventArgs(m_activeTool.SubType, null);
						m_activeTool.OnCancel(this, deactiveTool);
						if (m_activeTool != null)
							m_activeTool.Dispose();
							
						m_activeTool = null;
					}

					m_activeTool = basTool;

					//激活当前工具
					if (m_activeTool != null)
					{
						// 04.3.10修改 协议方向 locate-->control
						currTool = new ToolEventArgs(m_activeTool.SubType, null);
						m_activeTool.OnActive(this, currTool);
					}
				}
				else if ( (pToolOldType != null) && pToolOldType.Equals(pToolNewType) ) // 激活工具与前激活工具同类型，画状态与非激活工具类似
				{
					// 工具接口未改变，检查子工具是否改变
					if (CurrSubType == NewSubType)
					{				
						// 工具真正未改变，不改变操作工具，使用现有操作工具	
						// 首先交换前后激活工具
						GISBasTool activeTool = m_activeTool;
						m_activeTool = m_oldTool;
						m_oldTool = activeTool;

						//激活非激活工具（之前的激活工具）
						if (m_oldTool != null)
						{
							// 04.3.10修改 协议方向 locate-->control
							deactiveTool = new ToolEventArgs(m_oldTool.SubType, null);
							{
								// An old tool that is a SketchTool, with a non-sketch tool now
								// active, is only made unactive so it keeps its state; in every
								// other pairing the old tool is cancelled but still kept as
								// m_oldTool.
								SketchTool pSketchTool = m_oldTool as SketchTool;
								SketchTool activeSketchTool = m_activeTool as SketchTool;
								if (pSketchTool != null && activeSketchTool == null)
								{
									// 步骤（1）处理非激活工具
									m_oldTool.OnUnactive(this, deactiveTool);
								}
								else
								{
									// 直接释放检索类工具对象
									m_oldTool.OnCancel(this, deactiveTool);
								}
							}
						}

						// 激活当前交互工具（之前的非激活工具）
						if (m_activeTool != null)
						{
							// 04.3.10修改 协议方向 locate-->control
							currTool = new ToolEventArgs(m_activeTool.SubType, null);
							m_activeTool.OnActive(this, currTool);
						}
					}
					else
					{
						// 同种类型不同子工具
						if (m_oldTool != null)
						{
							// 04.3.10修改 协议方向 locate-->control
							deactiveTool = new ToolEventArgs(m_oldTool.SubType, null);
							m_oldTool.OnCancel(this, deactiveTool);
							if (m_oldTool != null)
								m_oldTool.Dispose();
							
							m_oldTool = null;
						}

						m_oldTool = m_activeTool;
						m_activeTool = basTool;

						if (m_oldTool != null)
						{
							// 04.3.10修改 协议方向 locate-->control
							deactiveTool = new ToolEventArgs(m_oldTool.SubType, null);
							{
								SketchTool pSketchTool = m_oldTool as SketchTool;
								SketchTool activeSketchTool = m_activeTool as SketchTool;
								if (pSketchTool != null && activeSketchTool == null)
								{
									// 步骤（1）处理非激活工具
									m_oldTool.OnUnactive(this, deactiveTool);
								}
								else
								{
									// 直接释放检索类工具对象
									m_oldTool.OnCancel(this, deactiveTool);
								}
							}
						}

						if (m_activeTool != null)
						{
							// 04.3.10修改 协议方向 locate-->control
							currTool = new ToolEventArgs(m_activeTool.SubType, null);
							m_activeTool.OnActive(this, currTool);
						}
					}
				}
				else // 占击激活工具与前激活工具不同，非激活工具应变为之前的激活工具
				{
					// Case three, a type matching neither stored tool: the same shift as above, so
					// the previously active tool becomes the old one and is either made unactive
					// or cancelled by the SketchTool rule.
					if (m_oldTool != null)
					{
						// 04.3.10修改 协议方向 locate-->control
						deactiveTool = new ToolEventArgs(m_oldTool.SubType, null);
						m_oldTool.OnCancel(this, deactiveTool);
						if (m_oldTool != null)
							m_oldTool.Dispose();

						m_oldTool = null;
					}

					m_oldTool = m_activeTool;
					m_activeTool = basTool;

					if (m_oldTool != null)
					{
						// 04.3.10修改 协议方向 locate-->control
						deactiveTool = new ToolEventArgs(m_oldTool.SubType, null);
						{
							SketchTool pSketchTool = m_oldTool as SketchTool;
							SketchTool activeSketchTool = m_activeTool as SketchTool;
							if (pSketchTool != null && activeSketchTool == null)
							{
								// 步骤（1）处理非激活工具
								m_oldTool.OnUnactive(this, deactiveTool);

							}
							else
							{
								// 直接释放检索类工具对象
								m_oldTool.OnCancel(this, deactiveTool);
							}
						}
					}

					if (m_activeTool != null)
					{
						// 04.3.10修改 协议方向 locate-->control
						currTool = new ToolEventArgs(m_activeTool.SubType, null);
						m_activeTool.OnActive(this, currTool);
					}
				}

				// Reached by cases two and three; the event carries the requested tool and
				// whichever tool now sits in the old slot.
				e = new BasToolChangedEventArgs(basTool, m_oldTool);
				OnBasToolChanged(e);
			}
		}

		/// <summary>
		/// Returns the native result of trying to refresh the data view window, or 0 when there is
		/// no view or data view.
		/// </summary>
		public int TryRefresh()
		{
			if (m_MapView != null)
			{
				// 尝试刷新窗口
				CGDataViewPort* dataView = Module1.MV_GetDataView(m_MapView);
				if(dataView!=null)
					return Module1.DV_TryRefreshWindow(dataView);
				else
					return 0;
			}
			else
			{
				return 0;
			}
		}
		/// <summary>
		/// 结束所有闪烁
		/// </summary>
		public void EndFlash()
		{
			// Stops every flash of the view; without a view it does nothing.
			if (m_MapView==null)
				return;

			// flash exit
			Module1.StopFlash(m_MapView, true);
		}

		/// <summary>
		/// 开始闪烁指定几何图形对象
		/// </summary>
		/// <param name="layer"></param> 指定图层
		/// <param name="oid"></param> 指定ID
		/// <param name="elapseTime"></param> 间隔时间
		/// <param name="firstClr"></param> 前景颜色
		/// <param name="secondClr"></param> 背景颜色
		public uint StartFlash(MapLayer layer, long oid, Int32 elapseTime, Int32 firstClr, Int32 secondClr)
		{
			// A missing view or layer returns 0; non-positive arguments fall back to defaults, so
			// StartFlash(layer, 12, 0, 0, 3) flashes object 12 with 400, 5 and 3.
			if ( (m_MapView == null) || (layer==null) )
				return 0;

			if (elapseTime <= 0)
				elapseTime = 400;

			if (firstClr <= 0)
				firstClr = 5;

			if (secondClr <= 0)
				secondClr = 6;

			// 启动快速闪烁
			// 不能直接闪烁几何，要先用数据数据从渲染层里取出几何图形，然后再闪烁
			GLayer* pLayer=null;
			pLayer = (GLayer*)layer.Handle.ToPointer();
			// The object is taken from the layer's native render layer by oid; any positive native
			// result is reported as 1, otherwise 0.
			if(pLayer != null &&
				Module1.StartFlash(m_MapView,pLayer,oid,elapseTime,firstClr,secondClr) > 0)
				return 1;
			else
				return 0;
		}

		public uint StartFlash()
		{
			// 启动快速闪烁
			if (m_MapView != null)
			{
				// Uses the fixed values 400, 5, 6 and 7 and returns the native result as is,
				// whereas the other overloads reduce it to 0 or 1.
				return Module1.StartFlash(m_MapView, 400, 5, 6, 7, false);
			}
			else
			{
				return 0;
			}
		}
		public uint StartFlash(Int32 elapseTime, Int32 firstClr, Int32 secondClr, Int32 highClr)
		{
			if (m_MapView==null)
				return 0;

			if (Module1.StartFlash(m_MapView, elapseTime, firstClr, secondClr, highClr, false) > 0)
				return 1;
			else
				return 0;
		}

		/// <summary>
		/// 增加pushselect时使用的闪烁
		/// </summary>
		public uint StartFlash(Int32 elapseTime, Int32 firstClr, Int32 secondClr)
		{
			// Same as the four-argument overload with the fourth colour fixed at 7.
			return StartFlash(elapseTime, firstClr, secondClr, 7); 
		}

		public Boolean SetFlashCount(Int32 count)
		{
			if (m_MapView==null)
				return false;

			// Any positive native result is reported as true.
			if (Module1.SetFlashCount(m_MapView, count) > 0)
				return true;
			else
				return false;
		}

		public void PauseFlash()
		{
			if (m_MapView==null)
				return;
			// Ends the slow flash on the native view; HoldOnFlash below keeps it going instead.
			Module1.EndSlowFlash(m_MapView, 0);
		}
		public void HoldOnFlash()
		{
			if (m_MapView==null)
				return;

			Module1.HoldOnSlowFlash(m_MapView, 0);
		}
		public void BindWindow(IntPtr hWnd)
		{
			if (m_MapView==null)
				return;

			// 绑定窗口
			Module1.BindWindow(m_MapView, (HWND__*)hWnd.ToPointer());
		}
		public void BindDlgItem(IntPtr hWnd, uint resid)
		{
			if (m_MapView==null)
				return;

			// 绑定窗口
			Module1.BindDlgItem(m_MapView, (CWnd*)hWnd.ToPointer(), (int)resid);
		}
		public void UnbindWindow()
		{
			if (m_MapView==null)
				return;

			// 解除窗口
			Module1.UnbindWindow(m_MapView);
		}


		//与PushSelect配合，实现锁定和闪烁显示特定比例尺内的对象
		public void PushFocusData(IGeometry geom, GeomInfo info, Guid slibguid)
		{
			// Pushes the geometry as Flash focus data, the usual partner of FlashSelectSet.
			PushFocusData(geom, info, slibguid, FocusDataType.Flash);
		}


		/// <summary>
		/// 焦点数据（处于活动地图聚焦地图比例尺）存入定焦点列表中
		/// </summary>
		/// <param name="layer">对象所在的图层</param>
		/// <param name="oid">对象ID</param>
		/// <param name="type">焦点数据的类型（锁定、闪烁或兼而有之）</param>
		public Boolean PushFocusData(MapLayer layer, long oid, FocusDataType type)
		{
			if (m_MapView == null || layer == null)
				return false;

			// The layer's handle is its native layer; the call reports true whenever that pointer
			// is set, whatever the native push does.
			GLayer* layerCObj=(GLayer*)layer.Handle.ToPointer();
			if(layerCObj!=null)
			{
				Module1.PushFocusData(m_MapView, layerCObj, oid, (int)type);
				return true;
			}

			return false;
		}

		public bool PushFocusData(MapLayer layer, long oid)
		{
			return PushFocusData(layer, oid, FocusDataType.Flash);
		}

		/// <summary>
		/// 将存入的焦点数据进行显示并对其进行闪烁
		/// </summary>
		public void FlashSelectSet(FocusDataType type)
		{
			// Uses elapse time 400 and colours 5 and 6 with the given focus type.
			FlashSelectSet(400, 5, 6, type);
		}

		public void FlashSelectSet()
		{
			// Defaults 400, 5 and 6 with Flash focus data.
			FlashSelectSet(400, 5, 6);
		}

		public void FlashSelectSet(Int32 elapseTime, Int32 firstClr, Int32 secondClr)
		{
			FlashSelectSet(elapseTime, firstClr, secondClr, FocusDataType.Flash);
		}

		/// <summary>
		/// 清空焦点数据列表中所有数据，并将其在屏幕上显示的的矢量层清空（清空显示数据）
		/// </summary>
		public void ClearFocusData(FocusDataType type)
		{
			if (m_MapView != null)
			{
				// Clears only the focus data of the given type; the parameterless overload passes
				// -1 instead of a FocusDataType value.
				Module1.ClearFocusData(m_MapView, (Int32)type);
			}
		}
		/// <summary>
		/// 焦点数据（处于活动地图聚焦地图比例尺）存入定焦点列表中: a geometry with its graphic
		/// info and the symbol library it is drawn from.
		/// </summary>
		public Boolean PushFocusData(IGeometry geom, GeomInfo info, Guid slibguid, FocusDataType type)
		{
			if (m_MapView == null || geom == null)
				return false;

			// A geometry without a native object is rejected with false before anything is pushed.
			CGeomBase* geomCObj = Module1.gm_GetGeomBase(geom);
			if (geomCObj == null)
				return false;

			// Guid.ToByteArray yields the in-memory GUID layout, and the fixed block pins the
			// array so the cast _GUID pointer stays valid during the native call.
			byte[] guidBytes = slibguid.ToByteArray();
			fixed (byte* pGuid = guidBytes)
			{
				Module1.PushFocusData(m_MapView, geomCObj, Module1.gdb_InfoHandle(info), (_GUID*)pGuid, (int)type);
			}
			return true;
		}

		/// <summary>
		/// 将存入的焦点数据进行显示并对其进行闪烁
		/// </summary>
		public void FlashSelectSet(Int32 elapseTime, Int32 firstClr, Int32 secondClr, FocusDataType type)
		{
			if (m_MapView == null)
				return;

			// Shows and flashes the stored focus data of the given type; nothing happens without a
			// view.
			Module1.FlashSelectSet(m_MapView, elapseTime, firstClr, secondClr, (int)type);
		}

		/// <summary>
		/// 复位: shows the active map whole again.
		/// </summary>
		public void Restore()
		{
			if (m_MapView == null)
				return;

			// Delegates the whole reset of the displayed extent to the native view.
			Module1.MV_Restore(m_MapView);
		}

        /// <summary>
        /// 清空焦点数据列表中所有数据，并将其在屏幕上显示的的矢量层清空（清空显示数据）
        /// </summary>
        public void ClearFocusData()
        {
            if (m_MapView != null)
            {
                // -1 is passed in place of a FocusDataType value.
                Module1.ClearFocusData(m_MapView, -1);
            }
        }

		/// <summary>
		/// GUID转换函数
		/// </summary>
		private Guid GuidFromGUID(_GUID* guid)
		{			
			// Rebuilds a managed Guid field by field from a native GUID: Data1 to Data3, then the
			// eight bytes of Data4 in order.
			Guid tmpguid = new Guid(guid->Data1, guid->Data2, guid->Data3, guid->Data4[0], guid->Data4[1], guid->Data4[2], guid->Data4[3], guid->Data4[4], guid->Data4[5], guid->Data4[6], guid->Data4[7]);
			return tmpguid;
		}

		#endregion "公共方法,含函数、事件"



		#region "响应C++回调函数部分"

		[Description("鼠标移动地图，地图刷新之前响应")]
		public new event PreMoveMapEventHandle PreMoveMap
		{
			// 重新调整添加卸载事件的方法
			add
			{
				// The listener is added for this event type only when the first handler arrives
				// and a data view exists; later handlers are just combined into the delegate.
				if ((m_PreMoveMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreMoveMap);
				}

				m_PreMoveMap = (PreMoveMapEventHandle)Delegate.Combine(m_PreMoveMap, value);
			}
			remove
			{
				// Removing a handler that was never added leaves the delegate unchanged; once it
				// becomes null the native registration for the event type is removed.
				m_PreMoveMap = (PreMoveMapEventHandle)Delegate.Remove(m_PreMoveMap, value);

				if ((m_PreMoveMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreMoveMap);
				}
			}
		}

        public delegate void PreMoveMapEventHandle(object sender, EventArgs e);


		/// <summary>
		/// Called from OnpreMoveMap when the native data view reports the event; nothing happens
		/// without handlers.
		/// </summary>
		private void raise_PreMoveMap(object sender, EventArgs e)
		{
			if (m_PreMoveMap != null)
			{
				m_PreMoveMap(sender, e);
			}
		}

		[Description("鼠标移动地图，地图刷新之后响应")]
		public new event PostMoveMapEventHandle PostMoveMap
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_PostMoveMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					// Same pattern as PreMoveMap, for the event after a mouse move has refreshed
					// the map.
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PostMoveMap);
				}

				m_PostMoveMap = (PostMoveMapEventHandle)Delegate.Combine(m_PostMoveMap, value);
			}
			remove
			{
				m_PostMoveMap = (PostMoveMapEventHandle)Delegate.Remove(m_PostMoveMap, value);

				if ((m_PostMoveMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PostMoveMap);
				}
			}
		}
		public delegate void PostMoveMapEventHandle(object sender, EventArgs e);
		private void raise_PostMoveMap(object sender, EventArgs e)
		{
			if (m_PostMoveMap != null)
			{
				m_PostMoveMap(sender, e);
			}
		}

		[Description("鼠标放大地图，地图刷新之前响应")]
		public new event PreZoomInMapEventHandle PreZoomInMap
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_PreZoomInMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					// Registers the zoom-in event type on the first handler; the callback lands in
					// OnpreZoomInMap.
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreZoomInMap);
				}

				m_PreZoomInMap = (PreZoomInMapEventHandle)Delegate.Combine(m_PreZoomInMap, value);
			}
			remove
			{
				m_PreZoomInMap = (PreZoomInMapEventHandle)Delegate.Remove(m_PreZoomInMap, value);

				if ((m_PreZoomInMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreZoomInMap);
				}
			}
		}
		public delegate void PreZoomInMapEventHandle(object sender, EventArgs e);

		private void raise_PreZoomInMap(object sender, EventArgs e)
		{
			if (m_PreZoomInMap != null)
			{
				m_PreZoomInMap(sender, e);
			}
		}

		[Description("鼠标放大地图，地图刷新之后响应")]
		public new event PostZoomInMapEventHandle PostZoomInMap
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_PostZoomInMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PostZoomInMap);
				}

				m_PostZoomInMap = (PostZoomInMapEventHandle)Delegate.Combine(m_PostZoomInMap, value);
			}
			remove
			{
				m_PostZoomInMap = (PostZoomInMapEventHandle)Delegate.Remove(m_PostZoomInMap, value);

				if ((m_PostZoomInMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PostZoomInMap);
				}
			}
		}
		public delegate void PostZoomInMapEventHandle(object sender, EventArgs e);
		private void raise_PostZoomInMap(object sender, EventArgs e)
		{
			if (m_PostZoomInMap != null)
			{
				m_PostZoomInMap(sender, e);
			}
		}

		[Description("鼠标缩小地图，地图刷新之前响应")]
		public new event PreZoomOutMapEventHandle PreZoomOutMap
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_PreZoomOutMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					// Same add-on-first, remove-on-last registration, for the event before a zoom
					// out.
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreZoomOutMap);
				}

				m_PreZoomOutMap = (PreZoomOutMapEventHandle)Delegate.Combine(m_PreZoomOutMap, value);
			}
			remove
			{
				m_PreZoomOutMap = (PreZoomOutMapEventHandle)Delegate.Remove(m_PreZoomOutMap, value);
				if ((m_PreZoomOutMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreZoomOutMap);
				}
			}
		}
		public delegate void PreZoomOutMapEventHandle(object sender, EventArgs e);
		private void raise_PreZoomOutMap(object sender, EventArgs e)
		{
			if (m_PreZoomOutMap != null)
			{
				m_PreZoomOutMap(sender, e);
			}
		}

		[Description("鼠标缩小地图，地图刷新之后响应")]
		public new event PostZoomOutMapEventHandle PostZoomOutMap
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_PostZoomOutMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PostZoomOutMap);
				}

				m_PostZoomOutMap = (PostZoomOutMapEventHandle)Delegate.Combine(m_PostZoomOutMap, value);
			}
			remove
			{				
				m_PostZoomOutMap = (PostZoomOutMapEventHandle)Delegate.Remove(m_PostZoomOutMap, value);

				if ((m_PostZoomOutMap == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PostZoomOutMap);
				}
			}
		}
		public delegate void PostZoomOutMapEventHandle(object sender, EventArgs e);
		private void raise_PostZoomOutMap(object sender, EventArgs e)
		{
			if (m_PostZoomOutMap != null)
			{
				m_PostZoomOutMap(sender, e);
			}
		}

		/// <summary>
		/// 鼠标滚动放大缩小地图之前响应的事件
		/// </summary>
		[Description("鼠标滚轮缩放地图，地图刷新之前响应")]
		public new event DoingWheelEventHandle DoingWheel
		{
			// 重新调整添加卸载事件的方法
			add
            {
                if ((m_DoingWheel == null) && (m_dataView != null))
                {
                    IntPtr iptr = m_Listener.Handle;
                    // Native wheel events are registered here only; OnMouseWheel separately
                    // forwards the raw wheel message to the active tool.
                    Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_DoingWheel);
                }

                m_DoingWheel = (DoingWheelEventHandle)Delegate.Combine(m_DoingWheel, value);
            }
			remove
            {				
                m_DoingWheel = (DoingWheelEventHandle)Delegate.Remove(m_DoingWheel, value);

                if ((m_DoingWheel == null) && (m_dataView != null))
                {
                    IntPtr iptr = m_Listener.Handle;
                    Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_DoingWheel);
                }
            }
		}
		public delegate void DoingWheelEventHandle(object sender, EventArgs e);
		private void raise_DoingWheel(object sender, EventArgs e)
		{
			if (m_DoingWheel != null)
			{
				m_DoingWheel(sender, e);
			}
		}

		/// <summary>
		/// 鼠标滚动放大缩小地图之后响应的事件
		/// </summary>
		[Description("鼠标滚轮缩放地图，地图刷新之后响应")]
		public new event PreFinishWheelEventHandle PreFinishWheel
		{
			// 重新调整添加卸载事件的方法
			add
			{
                if ((m_PreFinishWheel == null) && (m_dataView != null))
                {
                    IntPtr iptr = m_Listener.Handle;
                    Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreFinishWheel);
                }

                m_PreFinishWheel = (PreFinishWheelEventHandle)Delegate.Combine(m_PreFinishWheel, value);
			}
			remove
            {				
                m_PreFinishWheel = (PreFinishWheelEventHandle)Delegate.Remove(m_PreFinishWheel, value);

                if ((m_PreFinishWheel == null) && (m_dataView != null))
                {
                    IntPtr iptr = m_Listener.Handle;
                    Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreFinishWheel);
                }
            }
		}
		public delegate void PreFinishWheelEventHandle(object sender, EventArgs e);
		private void raise_PreFinishWheel(object sender, EventArgs e)
		{
			if (m_PreFinishWheel != null)
			{
				m_PreFinishWheel(sender, e);
			}
		}

		[Description("数据视图鼠标绘制之前响应")]
		public new event BeginDrawingEventHandle BeginDrawing
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_BeginDrawing == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					// BeginDrawing is bound to the native pre-refresh-window event type, not a
					// separate drawing event.
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreRefreshWindow);
				}

				m_BeginDrawing = (BeginDrawingEventHandle)Delegate.Combine(m_BeginDrawing, value);
			}
			remove
			{				
				m_BeginDrawing = (BeginDrawingEventHandle)Delegate.Remove(m_BeginDrawing, value);

				if ((m_BeginDrawing == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreRefreshWindow);
				}
			}
		}
		public delegate void BeginDrawingEventHandle(object sender, EventArgs e);
		private void raise_BeginDrawing(object sender, EventArgs e)
		{
			if (m_BeginDrawing != null)
			{
				m_BeginDrawing(sender, e);
			}
		}
		[Description("数据视图鼠标绘制之后响应")]
		public new event FinishDrawingEventHandle FinishDrawing
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_FinishDrawing == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					// FinishDrawing is bound to the native post-refresh-window event type.
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PostRefreshWindow);
				}

				m_FinishDrawing = (FinishDrawingEventHandle)Delegate.Combine(m_FinishDrawing, value);
			}
			remove
			{			
				m_FinishDrawing = (FinishDrawingEventHandle)Delegate.Remove(m_FinishDrawing, value);

				if ((m_FinishDrawing == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PostRefreshWindow);
				}
			}
		}
		public delegate void FinishDrawingEventHandle(object sender, EventArgs e);
		private void raise_FinishDrawing(object sender, EventArgs e)
		{
			if (m_FinishDrawing != null)
			{
				m_FinishDrawing(sender, e);
			}
		}

		[Description("数据视图刷新之前响应")]
		public  event PreRefreshEventHandle PreRefresh;
		public delegate void PreRefreshEventHandle(object sender, EventArgs e);
		protected void raise_PreRefresh(object value0, EventArgs value1)
		{
			PreRefreshEventHandle handler = null;
			handler = PreRefresh;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Description("数据视图刷新之后响应")]
		public  event PostRefreshEventHandle PostRefresh;
		public delegate void PostRefreshEventHandle(object sender, EventArgs e);
		protected void raise_PostRefresh(object value0, EventArgs value1)
		{
			PostRefreshEventHandle handler = null;
			handler = PostRefresh;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		[Description("地图显示比改变时响应")]
		public new event RefreshStateBarDisplayScaleEventHandle RefreshStateBarDisplayScale
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_RefreshStateBarDisplayScale == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_RefreshStateBarDisplayScale);
				}

				m_RefreshStateBarDisplayScale = (RefreshStateBarDisplayScaleEventHandle)Delegate.Combine(m_RefreshStateBarDisplayScale, value);
			}
			remove
			{				
				m_RefreshStateBarDisplayScale = (RefreshStateBarDisplayScaleEventHandle)Delegate.Remove(m_RefreshStateBarDisplayScale, value);

				if ((m_RefreshStateBarDisplayScale == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_RefreshStateBarDisplayScale);
				}
			}
		}

		/// <summary>
		/// Its arguments wrap the native handle supplied with the callback, so handlers can reach
		/// the native object behind the scale change.
		/// </summary>
		public delegate void RefreshStateBarDisplayScaleEventHandle(object sender, RefreshDisplayScaleEventArgs e);

		private void raise_RefreshStateBarDisplayScale(object sender, RefreshDisplayScaleEventArgs e)
		{
			if (m_RefreshStateBarDisplayScale != null)
			{
				m_RefreshStateBarDisplayScale(sender, e);
			}
		}

		[Description("状态栏显示坐标改变时响应")]
		public new event RefreshStateBarPositionDotEventHandle RefreshStateBarPositionDot
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_RefreshStateBarPositionDot == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					// Position updates arrive without data: handlers get a plain EventArgs.
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_RefreshStateBarPositionDot);
				}

				m_RefreshStateBarPositionDot = (RefreshStateBarPositionDotEventHandle)Delegate.Combine(m_RefreshStateBarPositionDot, value);
			}
			remove
			{			
				m_RefreshStateBarPositionDot = (RefreshStateBarPositionDotEventHandle)Delegate.Remove(m_RefreshStateBarPositionDot, value);

				if ((m_RefreshStateBarPositionDot == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_RefreshStateBarPositionDot);
				}
			}
		}
		public delegate void RefreshStateBarPositionDotEventHandle(object sender, EventArgs e);
		private void raise_RefreshStateBarPositionDot(object sender, EventArgs e)
		{
			if (m_RefreshStateBarPositionDot != null)
			{
				m_RefreshStateBarPositionDot(sender, e);
			}
		}

		[Description("结束绘制时响应")]
		public new event EndDrawEventHandle EndDraw
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_EndDraw == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_EndDraw);
				}

				m_EndDraw = (EndDrawEventHandle)Delegate.Combine(m_EndDraw, value);
			}
			remove
			{				
				m_EndDraw = (EndDrawEventHandle)Delegate.Remove(m_EndDraw, value);

				if ((m_EndDraw == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_EndDraw);
				}
			}
		}
		public delegate void EndDrawEventHandle(object sender, EventArgs e);
		private void raise_EndDraw(object sender, EventArgs e)
		{
			if (m_EndDraw != null)
			{
				m_EndDraw(sender, e);
			}
		}

		[Description("绘制专题图时响应")]
		public new event PreDrawthemeEventHandle PreDrawtheme
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_PreDrawtheme == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					// The theme event reaches handlers as a DataViewArgs holding the native
					// handle.
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreDrawTheme);
				}

				m_PreDrawtheme = (PreDrawthemeEventHandle)Delegate.Combine(m_PreDrawtheme, value);
			}
			remove
			{			
				m_PreDrawtheme = (PreDrawthemeEventHandle)Delegate.Remove(m_PreDrawtheme, value);

				if ((m_PreDrawtheme == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreDrawTheme);
				}
			}
		}
		public delegate void PreDrawthemeEventHandle(object sender, EventArgs e);
		private void raise_PreDrawtheme(object sender, EventArgs e)
		{
			if (m_PreDrawtheme != null)
			{
				m_PreDrawtheme(sender, e);
			}
		}

		[Description("绘制动态注记时响应")]
		public new event PreDrawLableEventHandle PreDrawLable
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_PreDrawLable == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreDrawLable);
				}

				m_PreDrawLable = (PreDrawLableEventHandle)Delegate.Combine(m_PreDrawLable, value);
			}
			remove
			{				
				m_PreDrawLable = (PreDrawLableEventHandle)Delegate.Remove(m_PreDrawLable, value);

				if ((m_PreDrawLable == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_PreDrawLable);
				}
			}
		}
		public delegate void PreDrawLableEventHandle(object sender, EventArgs e);
		private void raise_PreDrawLable(object sender, EventArgs e)
		{
			if (m_PreDrawLable != null)
			{
				m_PreDrawLable(sender, e);
			}
		}

		[Description("复位时获取自定义显示范围")]
		public new event DataViewGetBoundEventHandle DataViewGetBound
		{
			// 重新调整添加卸载事件的方法
			add
			{
				if ((m_DataViewGetBound == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					// Registered under the native get-bound event type; OnDataViewGetBound passes
					// the native handle on in a DataViewArgs.
					Module1.DataViewPort_AddEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_GetDataViewBound);
				}

				m_DataViewGetBound = (DataViewGetBoundEventHandle)Delegate.Combine(m_DataViewGetBound, value);
			}
			remove
			{				
				m_DataViewGetBound = (DataViewGetBoundEventHandle)Delegate.Remove(m_DataViewGetBound, value);

				if ((m_DataViewGetBound == null) && (m_dataView != null))
				{
					IntPtr iptr = m_Listener.Handle;
					Module1.DataViewPort_RemoveEvent(m_dataView, (GListener*)iptr.ToPointer(), EventType.CDVP_GetDataViewBound);
				}
			}
		}
		public delegate void DataViewGetBoundEventHandle(object sender, EventArgs e);
		private void raise_DataViewGetBound(object sender, EventArgs e)
		{
			if (m_DataViewGetBound != null)
			{
				m_DataViewGetBound(sender, e);
			}
		}
		#endregion// 响应C++回调函数

		#region "活动控件与工具配合摸式自定义事件"
		/// <summary>
		/// 鼠标点击图层发生属性联动时响应
		/// </summary>
		[Description("鼠标点击图层进行属性联动时响应")]
		public new event GeometrySelectEventHandle GeometrySelect;
		public delegate void GeometrySelectEventHandle(object sender, GeometrySelectEventArgs e);
		/// <summary>
		/// Raised only through OnGeometrySelect, which passes the arguments on unchanged.
		/// </summary>
		protected void raise_GeometrySelect(object value0, GeometrySelectEventArgs value1)
		{
			GeometrySelectEventHandle handler = null;
			handler = GeometrySelect;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		/// <summary>
		/// 当前活动图层发生改变时响应
		/// </summary>
		[Description("当前激活地图改变时响应")]
		public  event ActiveMapChangedEventHandle ActiveMapChanged;
		public delegate void ActiveMapChangedEventHandle(object sender, EventArgs e);
		/// <summary>
		/// Raised by the ActiveMap setter after the native map and the cached wrapper have both
		/// been updated.
		/// </summary>
		protected void raise_ActiveMapChanged(object value0, EventArgs value1)
		{
			ActiveMapChangedEventHandle handler = null;
			handler = ActiveMapChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		/// <summary>
		/// 交互工具发生改变时响应
		/// </summary>
		[Description("交互工具改变时响应")]
		public  event BasToolChangedEventHandle BasToolChanged;
		public delegate void BasToolChangedEventHandle(object sender, BasToolChangedEventArgs e);
		/// <summary>
		/// Raised at the end of SetBasTool, except when the same tool and SubType is requested
		/// again.
		/// </summary>
		protected void raise_BasToolChanged(object value0, BasToolChangedEventArgs value1)
		{
			BasToolChangedEventHandle handler = null;
			handler = BasToolChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		/// <summary>
		/// 重作时响应
		/// </summary>
		public  event EditHistoryHandle Redone;
		public delegate void EditHistoryHandle(object sender, HistoryEventArgs e);
		/// <summary>
		/// Redone and Undone share this delegate type; each raise method copies its own event to a
		/// local first.
		/// </summary>
		protected void raise_Redone(object value0, HistoryEventArgs value1)
		{
			EditHistoryHandle handler = null;
			handler = Redone;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		/// <summary>
		/// 撤销时响应
		/// </summary>
		public  event EditHistoryHandle Undone;
		protected void raise_Undone(object value0, HistoryEventArgs value1)
		{
			EditHistoryHandle handler = null;
			handler = Undone;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		/// <summary>
		/// 当绘制进度发生改变时响应
		/// </summary>
		[Description("绘制进度发生改变时响应")]
		public  event ProgressChangedHandle ProgressChanged;
		public delegate void ProgressChangedHandle(object sender, UInt32 percent);
		/// <summary>
		/// The percent comes from the first native parameter in OnProgressChange.
		/// </summary>
		protected void raise_ProgressChanged(object value0, UInt32 value1)
		{
			ProgressChangedHandle handler = null;
			handler = ProgressChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		#endregion // 活动控件与工具配合摸式自定义事件

		#region "MFC消息"
		/// <summary>
		/// 鼠标左键按下消息
		/// </summary>
		/// <param name="Button"></param>
		/// <param name="Shift"></param>
		/// <param name="X"></param>
		/// <param name="Y"></param>
		/// <returns></returns>
		private int OnLMouseDown(int Button, int Shift, int X, int Y)
		{
			// Takes focus so that later key messages reach this control.
			this.Focus();

			RalteTec.GeoMap.DispParam dispParam = null; 
			RalteTec.GeoObjects.Geometry.Dot oriPos = null;

			oriPos = null;
			// The display parameters are read on every left press because the edge test below
			// needs the current scale and origin.
			Transformation trans = this.Transformation;
			dispParam = trans.GetDispParam();
			oriPos = dispParam.OriPos;

			// With rambling on, a press within 10 pixels of an edge scrolls by a quarter of the
			// view and ends there, so no MouseDown event is raised and the tool sees nothing.
			if (this.AllowRamble)
			{
				// Edges are tested top, left, right, bottom, so a press at (5, 5) only scrolls up.
				// Example: ViewHeight 400 and YScale 2 move the origin by 400 / 2 / 4 = 50 map
				// units.
				if (Y <= 10)
				{
					// 向上漫游
					oriPos.Y += (this.ViewHeight / dispParam.YScale) / 4.0;
					dispParam.OriPos = oriPos;
					trans.SetDispParam(dispParam);
					this.Refresh();
					return 1;
				}

				if (X <= 10)
				{
					// 向左漫游
					oriPos.X -= (this.ViewWidth / dispParam.XScale) / 4.0;
					dispParam.OriPos = oriPos;
					trans.SetDispParam(dispParam);
					this.Refresh();
					return 1;
				}

				if (X >= this.ViewWidth - 10)
				{
					// 向右漫游
					oriPos.X += (this.ViewWidth / dispParam.XScale) / 4.0;
					dispParam.OriPos = oriPos;
					trans.SetDispParam(dispParam);
					this.Refresh();
					return 1;
				}

				if (Y >= this.ViewHeight - 10)
				{
					// 向下漫游
					oriPos.Y -= (this.ViewHeight / dispParam.YScale) / 4.0;
					dispParam.OriPos = oriPos;
					trans.SetDispParam(dispParam);
					this.Refresh();
					return 1;
				}
			}

			// The MouseDown event is raised even while the view is flashing; only the tool is
			// skipped then.
			raise_MouseDown(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));

			// A non-zero flash state means the view is still restoring its data, so the press is
			// consumed without reaching the tool.
			if (m_MapView != null && Module1.IsFlashState(m_MapView)!=0)
			{
				return 1; // 控件正在恢复数据
			}
			else
			{
				if (m_activeTool != null)
				{
					m_activeTool.OnMouseDown(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
				}

				return 1;
			}			
		}

		private int OnLMouseUp(int Button, int Shift, int X, int Y)
		{
			// MouseUp is raised before the flash test, in the same way as the press.
			raise_MouseUp(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));

            // 此时，已经对x,y坐标值加入了图文不符的改正因子
			if (m_MapView != null && Module1.IsFlashState(m_MapView)!=0)
			{
				return 1; // 控件正在恢复数据
			}
			else
			{
				if (m_activeTool != null)
				{
					m_activeTool.OnMouseUp(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
				}

				return 1;
			}			
		}

		private int OnRMouseDown(int Button, int Shift, int X, int Y)
		{
			// Right presses follow the left-press path without the edge scrolling.
			raise_MouseDown(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));

			if (m_MapView != null && Module1.IsFlashState(m_MapView)!=0)
			{
				return 1; // 控件正在恢复数据
			}
			else
			{
				if (m_activeTool != null)
				{
					m_activeTool.OnMouseDown(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
				}

				return 1;
			}			
		}

		private int OnRMouseUp(int Button, int Shift, int X, int Y)
		{
			raise_MouseUp(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));

			if (m_MapView != null && Module1.IsFlashState(m_MapView)!=0)
			{
				return 1; // 控件正在恢复数据
			}
			else
			{
				if (m_activeTool != null)
				{
					m_activeTool.OnMouseUp(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
				}

				return 1;
			}			
		}

		/// <summary>
		/// 鼠标移动消息: the big cross follows the cursor, and m_drawold keeps where it stands
		/// so that it can be cleared before a refresh or a tool change.
		/// </summary>
		private int OnMouseMove(int Button, int Shift, int X, int Y)
		{
			// The buttons come from Control.MouseButtons at the moment of the call, not from the
			// Button parameter.
			MouseButtons buttons = Control.MouseButtons;
			raise_MouseMove(this, new MouseEventArgs(buttons, Shift, X, Y, 0));

			// The cross is redrawn at every move while enabled, and m_needdraw marks that one is
			// on screen.
			if ((m_drawcross != null) && (BigCrossCursor == true))
			{
				m_drawcross.SetDrawFlag(true);
				m_drawold = new System.Drawing.Point(X, Y);
				m_drawcross.Draw(m_drawold);
				m_needdraw = true;
			}

			// Even while flashing the cross has already moved; only the tool is skipped.
			if (m_MapView != null && Module1.IsFlashState(m_MapView) != 0)
			{
				return 1; // 控件正在恢复数据
			}
			if (m_activeTool != null)
			{
				m_activeTool.OnMouseMove(this, new MouseEventArgs(buttons, Shift, X, Y, 0));
			}
			return 1;
		}

		/// <summary>
		/// 键盘按下消息: like OnKeyUp, the held modifiers are added to the key; a key that neither
		/// the KeyDown handlers nor the tool take, pressed with Ctrl, undoes (Z) or redoes (Y) the
		/// last edit.
		/// </summary>
		private int OnKeyDown(UInt32 Button, UInt32 nRepCnt, UInt32 Shift)
		{
			// The native key code is used directly as a Keys value; GetKeyState returns a negative
			// value while a key is held, which adds the modifier flags.
			Keys keydata = (Keys)Button;
			KeyEventArgs e = null;
			int nRes = 0;

			const char VK_SHIFT = (char)0x10;
			const char VK_CONTROL = (char)0x11;
			const char VK_MENU = (char)0x12;

			short ks, kc, ka;

			ks = Module1.GetKeyState(VK_SHIFT);
			kc = Module1.GetKeyState(VK_CONTROL);
			ka = Module1.GetKeyState(VK_MENU);

			if (ks < 0)
				keydata |= Keys.Shift;

			if (kc < 0)
				keydata |= Keys.Control;

			if (ka < 0)
				keydata |= Keys.Alt;

			e = new KeyEventArgs(keydata);

			raise_KeyDown(this, e);
			// Handled gives the first result, but with an active tool its return value replaces
			// it.
			nRes = e.Handled ? 1 : 0;

			if (m_activeTool != null)
			{
				nRes = m_activeTool.OnKeyDown(this, e);
			}

			// Undo or redo runs only when nothing handled the key, Ctrl is held and the view keeps
			// an edit history; Y is tested before Z, and the map is refreshed afterwards.
			if (nRes <= 0 && kc < 0 && m_MapView != null)
			{
				CGEditHistory* history = Module1.MV_GetEditHistory(m_MapView);
				if (history != null)
				{
					if (Module1.GetKeyState((int)Keys.Y) < 0)
					{
						// ctrl + Y 重做
						Module1.Redo(history);
						this.Refresh();
					}
					else if (Module1.GetKeyState((int)Keys.Z) < 0)
					{
						// ctrl + Z 撤销
						Module1.Undo(history);
						this.Refresh();
					}
				}
			}
			return nRes;
		}

		/// <summary>
		/// 右键菜单消息: the active tool may take it; otherwise the control's ContextMenuStrip is
		/// shown at the point, when it has one.
		/// </summary>
		private int OnContextMenu(int X, int Y)
		{
			// A positive result from the active tool means it handled the menu itself.
			if (m_activeTool != null && m_activeTool.OnContextMenu(X, Y) > 0)
			{
				return 1;
			}
			if (this.ContextMenuStrip != null)
			{
				this.ContextMenuStrip.Show(this, new System.Drawing.Point(X, Y));
				return 1;
			}
			// 0 leaves the context menu to the native view.
			return 0;
		}

		private int OnKeyUp(UInt32 Button, UInt32 nRepCnt, UInt32 Shift)
		{
			Keys keydata = (Keys)Button;
			KeyEventArgs e = null;

			const char VK_SHIFT = (char)0x10;
			const char VK_CONTROL = (char)0x11;
			const char VK_MENU = (char)0x12;
			e = null;

			short ks, kc, ka;

			ks = Module1.GetKeyState(VK_SHIFT);
			kc = Module1.GetKeyState(VK_CONTROL);
			ka = Module1.GetKeyState(VK_MENU);
			
			if (ks < 0)
				keydata |= Keys.Shift;

			if (kc < 0)
				keydata |= Keys.Control;

			if (ka < 0)
				keydata |= Keys.Alt;

			e = new KeyEventArgs(keydata);

			raise_KeyUp(this, e);

			if (m_activeTool != null)
			{
				m_activeTool.OnKeyUp(this, e);
			}

			// Always reports the key as handled, whatever the handlers or the tool did.
			return 1;
		}

		private int OnLDBlClick(int Button, int Shift, int X, int Y)
		{
			raise_MouseDoubleClick(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));

			// Double clicks raise the event first; the tool gets them only outside the flash
			// state.
			if (m_activeTool != null && Module1.IsFlashState(m_MapView) == 0)
			{
				m_activeTool.OnMouseDbClick(this, new MouseEventArgs(MouseButtons.Left, Shift, X, Y, 0));
			}

			return 1;
		}

		private int OnRDBlClick(int Button, int Shift, int X, int Y)
		{
			raise_MouseDoubleClick(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));

			if (m_activeTool != null && Module1.IsFlashState(m_MapView) == 0)
			{
				m_activeTool.OnMouseDbClick(this, new MouseEventArgs(MouseButtons.Right, Shift, X, Y, 0));
			}

			return 1;
		}

		private int OnMDBlClick(int Button, int Shift, int X, int Y)
		{
			// The middle double click takes the same path as the left and right ones.
			raise_MouseDoubleClick(this, new MouseEventArgs(MouseButtons.Middle, Shift, X, Y, 0));

            // 因为工具管理的原因所以需要在这个地方添加判断flash消息是否发出过
            // 当发出过的话点击双击就不进行处理
			if (m_activeTool != null && Module1.IsFlashState(m_MapView) == 0)
			{
				m_activeTool.OnMouseDbClick(this, new MouseEventArgs(MouseButtons.Middle, Shift, X, Y, 0));
			}

			return 1;
		}

		private int OnMouseWheel(int nFlags, int zDelta, int X, int Y)
		{
			// The wheel is reported as a Middle button event with the native delta in the Delta
			// field and no click count.
			raise_MouseWheel(this, new MouseEventArgs(MouseButtons.Middle, 0, X, Y, zDelta));

			if (m_activeTool != null && Module1.IsFlashState(m_MapView) == 0)
			{
				m_activeTool.OnMouseWheel(this, new MouseEventArgs(MouseButtons.Middle, 0, X, Y, zDelta));
			}

			return 1;
		}
		#endregion

		#region "获取部分控件属性"
		// 获取地图固有比例尺
		public double GetMapIntrinsicScale()
		{
			// The map's own preferred scale, 0 without a view.
			if (m_MapView==null)
				return 0;
			else
				return Module1.MV_GetPreferScale(m_MapView);
		}

		// 获取当前地图比例尺
		public double GetMapScale()
		{
			// Current native display scale, 0 without a view.
			if (m_MapView==null)
				return 0;
			else
				return Module1.MV_GetScale(m_MapView);
		}

		// 设置地图比例尺
		public Boolean SetMapScale(double scale, Boolean isRefresh)
		{
			if (m_MapView==null)
				return false;
			else if (Module1.MV_SetScale(m_MapView, scale, isRefresh) > 0)
				return true;
			else
				return false;
		}

		// 设置地图比例尺
		public Boolean SetMapScale(double scale)
		{
			if (m_MapView==null)
				return false;
			else if (Module1.MV_SetScale(m_MapView, scale, true) > 0)
				return true;
			else
				return false;
		}
		#endregion

		#region "供GisControl内部自保证调用不出异常"
		public void inner_ReDrawBigCross()
		{
			// Only clears the flag, without drawing, so SetBasTool and OndataViewPreRefresh then
			// skip erasing the old cross.
			if (m_needdraw && (BigCrossCursor == true) )
			{
				m_needdraw = false;
			}
		}

		public Boolean IsWndToolOper
		{
			get
			{
				if (m_MapView == null)
				{
					return false;
				}
				else
				{
					// Any positive native result means a window tool operation is under way.
					return ((Module1.MV_IsWndToolOper(m_MapView) > 0) ? true : false);
				}
			}
		}
		#endregion

		#region "Control的Component Designer generated code"

		/// <summary>
		/// Sets the designer size and font scaling and connects the four handlers that
		/// MapControl_Load and the property sync rely on.
		/// </summary>
		public void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MapControl
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MapControl";
			this.Size = new System.Drawing.Size(235, 218);
			this.Load += new EventHandler(MapControl_Load);
			this.ContextMenuStripChanged += new EventHandler(MapControl_ContextMenuStripChanged);
			this.BackColorChanged += new EventHandler(MapControl_BackColorChanged);
			this.SizeChanged += new EventHandler(MapControl_SizeChanged);
			this.ResumeLayout(false);

		}

		#endregion

		#region "事件"
		private void MapControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

		private void MapControl_ContextMenuStripChanged(object sender, EventArgs e)
		{
			// A strip being assigned turns the native menu flag off; removing it later does not
			// turn the flag back on.
			if(this.ContextMenuStrip!=null)
				m_ShowContextMenu=false;
		}

		/// <summary>
		/// Creates the native map view in this control's window and connects it: the tool
		/// callbacks bring the view's mouse and key messages here, the listener brings the data
		/// view's events, and the settings made before the view existed are handed to it.
		/// </summary>
		private void MapControl_Load(object sender, EventArgs e)
		{
			// The designer shows the control without a native view.
			if (this.DesignMode)
			{
				// At design time no native view is created, so every member keeps returning its
				// default.
				m_DesginMode = true;
				return;
			}
			// A second Load leaves the existing view untouched.
			if (m_MapView != null)
				return;

			// The native view is created as a child of this control's window handle; if no map
			// view comes back, Load stops with the callbacks and listener unset.
			m_MapViewEx = Module1.MV_Create((HWND__*)this.Handle.ToPointer());
			m_MapView = Module1.MV_GetMapView(m_MapViewEx);
			if (m_MapView == null)
				return;
			m_dataView = Module1.MV_GetDataView(m_MapView);
			m_Display = Module1.DV_GetDisplay(m_dataView);

			// 工具回调函数
			m_toolcallback = new ToolNativeInterface();
			// Each native message is tied to its handler here; RegisterCallback must run before
			// the handle is given to the view.
			m_toolcallback.LMDownCallback = new ToolNativeInterface.LMouseDown(OnLMouseDown);
			m_toolcallback.LMUpCallback = new ToolNativeInterface.LMouseUp(OnLMouseUp);
			m_toolcallback.RMDownCallback = new ToolNativeInterface.RMouseDown(OnRMouseDown);
			m_toolcallback.RMUpCallback = new ToolNativeInterface.RMouseUp(OnRMouseUp);
			m_toolcallback.MMoveCallback = new ToolNativeInterface.MouseMove(OnMouseMove);
			m_toolcallback.KeyDownCallback = new ToolNativeInterface.KeyDown(OnKeyDown);
			m_toolcallback.KeyUpCallback = new ToolNativeInterface.KeyUp(OnKeyUp);
			m_toolcallback.ConMenuCallback = new ToolNativeInterface.ContextMenu(OnContextMenu);
			m_toolcallback.LDblClkCallback = new ToolNativeInterface.LDblClk(OnLDBlClick);
			m_toolcallback.RDblClkCallback = new ToolNativeInterface.RDblClk(OnRDBlClick);
			m_toolcallback.MDblClkCallback = new ToolNativeInterface.MDblClk(OnMDBlClick);
			m_toolcallback.MWheelCallback = new ToolNativeInterface.MouseWheel(OnMouseWheel);
			m_toolcallback.DelViewCallback = new ToolNativeInterface.DeleteView(OnViewDelete);
			m_toolcallback.ProgressCallback = new ToolNativeInterface.ProgressChanged(OnProgressChange);
			m_toolcallback.RegisterCallback();
			Module1.MV_SetToolCallback(m_MapView, (ToolCallbackNative*)m_toolcallback.Handle.ToPointer());

			// C++回调事件: the listener that the data view events are added to
			m_Listener = new MapListener();
			// No event type is registered here; the event accessors add them, and only once
			// m_dataView is set.
			m_Listener.preMoveCallback = new MapListener.EventHandle(OnpreMoveMap);
			m_Listener.postMoveCallback = new MapListener.EventHandle(OnpostMoveMap);
			m_Listener.preZoomInMapCallback = new MapListener.EventHandle(OnpreZoomInMap);
			m_Listener.postZoomInMapCallback = new MapListener.EventHandle(OnpostZoomInMap);
			m_Listener.preZoomOutMapCallback = new MapListener.EventHandle(OnpreZoomOutMap);
			m_Listener.postZoomOutMapCallback = new MapListener.EventHandle(OnpostZoomOutMap);
			m_Listener.doingWheelCallback = new MapListener.EventHandle(OndoingWheel);
			m_Listener.preFinishWheelCallback = new MapListener.EventHandle(OnpreFinishWheel);
			m_Listener.dataViewBeginDrawingCallback = new MapListener.EventHandle(OndataViewBeginDrawing);
			m_Listener.dataViewFinishDrawingCallback = new MapListener.EventHandle(OndataViewFinishDrawing);
			m_Listener.dataViewPreRefreshCallback = new MapListener.EventHandle(OndataViewPreRefresh);
			m_Listener.dataViewPostRefreshCallback = new MapListener.EventHandle(OndataViewPostRefresh);
			m_Listener.refreshStateBarDisplayScaleCallback = new MapListener.EventHandle(OnrefreshStateBarDisplayScale);
			m_Listener.refreshStateBarPositionDotCallback = new MapListener.EventHandle(OnrefreshStateBarPositionDot);
			m_Listener.endDrawCallback = new MapListener.EventHandle(OnendDraw);
			m_Listener.dataViewPreDrawthemeCallback = new MapListener.EventHandle(OnDataViewPreDrawtheme);
			m_Listener.dataViewPreDrawLableCallback = new MapListener.EventHandle(OnDataViewPreDrawLable);
			m_Listener.dataViewGetBoundCallback = new MapListener.EventHandle(OnDataViewGetBound);
			m_Listener.RegisterCallback();

			//编辑历史
			m_EditHistory = new EditHistory(new IntPtr(Module1.MV_GetEditHistory(m_MapView)));

			// The settings kept while there was no view now reach it.
			Module1.SetMouseWheelZoomMode(m_dataView, m_isMouseWheelZoom);
			if (this.ContextMenuStrip == null)
				Module1.MV_IsShowContextMenu(m_MapView, m_ShowContextMenu);
			Module1.MV_SetBackColor(m_MapView, m_mapBackColor);
			// Goes through the property setter so the display receives the mode; before this point
			// such a setter call was dropped.
			this.MapRefreshMode = m_RefreshMode;
		}

		/// <summary>
		/// The native view fills the control, so it follows the control's size.
		/// </summary>
		private void MapControl_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the native view the same size as the client area; it does nothing until the
			// view exists.
			if (m_MapViewEx != null)
				Module1.MV_Resize(m_MapViewEx, this.ClientSize.Width, this.ClientSize.Height);
		}

		/// <summary>
		/// 实现地图背景色的设置功能: the control's back colour becomes the map view's.
		/// </summary>
		private void MapControl_BackColorChanged(object sender, EventArgs e)
		{
			// The colour is stored even without a view, so Load can apply it later.
			m_mapBackColor = Module1.RGB(this.BackColor.R, this.BackColor.G, this.BackColor.B);
			if (m_MapView != null)
				Module1.MV_SetBackColor(m_MapView, m_mapBackColor);
		}
		#endregion

		#region "资源清理"
		// Dispose镜象函数仅土dispose函数调用
		private void OnViewDelete()
		{
			// 先处理非激活工具，确保激活工具最后释放
			if (m_oldTool != null)
			{
				// The old tool is disposed before the active one, and neither is cancelled first;
				// both slots end up null.
				RalteTec.GeoMap.ToolEventArgs deactiveTool = new RalteTec.GeoMap.ToolEventArgs(m_oldTool.SubType, null);
				if (m_oldTool != null)
					m_oldTool.Dispose();
				m_oldTool = null;
			}
			if (m_activeTool != null)
			{
				RalteTec.GeoMap.ToolEventArgs currTool = new RalteTec.GeoMap.ToolEventArgs(m_activeTool.SubType, null);
				if (m_activeTool != null)
					m_activeTool.Dispose();
				m_activeTool = null;
			}
		}

		#endregion "资源清理"

		#region "内部函数"

        /// <summary>
        /// 处理进度改变消息
        /// </summary>
        /// <param name="w">参数</param>
        /// <param name="l">参数</param>
        /// <returns></returns>
		private int OnProgressChange(UIntPtr w, UIntPtr l)
		{
			// The first parameter is taken as the percentage and the second is not used.
			raise_ProgressChanged(this, w.ToUInt32());
			return 1;
		}

        /// <summary>
        /// 处理DataViewPreMoveMap消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnpreMoveMap(void* handle)
		{
			// The native handle is not used by the move, zoom, wheel, drawing, position, end-draw
			// and label callbacks; they raise plain EventArgs.
			raise_PreMoveMap(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewPostMoveMap消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnpostMoveMap(void* handle)
		{
			raise_PostMoveMap(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewOnpreZoomInMap消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnpreZoomInMap(void* handle)
		{
			raise_PreZoomInMap(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewPostZoomInMap消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnpostZoomInMap(void* handle)
		{
			raise_PostZoomInMap(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewOnpreZoomOutMap消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnpreZoomOutMap(void* handle)
		{
			raise_PreZoomOutMap(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewPostZoomOutMap消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnpostZoomOutMap(void* handle)
		{
			raise_PostZoomOutMap(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewDoingWheel消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OndoingWheel(void* handle)
		{
			raise_DoingWheel(this, new EventArgs());

		}

        /// <summary>
        /// 处理DataViewOnpreFinishWheel消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnpreFinishWheel(void* handle)
		{
			raise_PreFinishWheel(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewDataViewBeginDrawing消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OndataViewBeginDrawing(void* handle)
		{
			raise_BeginDrawing(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewDataViewFinishDrawing消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OndataViewFinishDrawing(void* handle)
		{
			raise_FinishDrawing(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewDataViewPreRefresh消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OndataViewPreRefresh(void* handle)
		{
            GISEventArgs e = null;

			// The PreRefresh event runs first, then the old tool and the active tool get
			// OnPreRefresh, and only then is the cross erased.
			raise_PreRefresh(this, new EventArgs());
			e = new GISEventArgs();
            // 修复绘图后刷新框体后变化可以放大缩小框体的问题
            // 这里如果原先在server的东西还是放在server，在这处不会改变
            // 但是如果是放在server里面位置不对，就改为放在client上
            // 当工具为空时程序会抛异常，添加判断避免异常情况发生
            if (m_oldTool != null)
                m_oldTool.OnPreRefresh(this, null);
            if (m_activeTool != null)
                m_activeTool.OnPreRefresh(this, null);

            // 在刷新之前抹掉大十字线，避免较早创建的十字线在屏幕拖动时会继续保留而造成视觉上的混乱
            if ((m_drawcross != null) && (m_needdraw == true) && (BigCrossCursor == true))
            {
                m_drawcross.SetDrawFlag(false);
                m_drawcross.Draw(m_drawold);
                m_needdraw = false;
            }

		}

        /// <summary>
        /// 处理DataViewDataViewPostRefresh消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OndataViewPostRefresh(void* handle)
		{
            GISEventArgs e = null;
			raise_PostRefresh(this, new EventArgs());
			e = new GISEventArgs();
            // 修复绘图后刷新框体后变化可以放大缩小框体的问题
            // 这里如果原先在server的东西还是放在server，在这处不会改变
            // 但是如果是放在server里面位置不对，就改为放在client上
            // 当工具为空时程序会抛异常，添加判断避免异常情况发生
            if (m_oldTool != null)
                m_oldTool.OnPostRefresh(this, null);
            if (m_activeTool != null)
                m_activeTool.OnPostRefresh(this, null);

            // After a refresh only the draw flag is reset; the cross appears again at the next
            // mouse move.
            if ((m_drawcross != null) && (BigCrossCursor == true))
            {
                m_drawcross.SetDrawFlag(false);
            }
		}

        /// <summary>
        /// 处理DataViewOnrefreshStateBarDisplayScale消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnrefreshStateBarDisplayScale(void* handle)
		{
			// 获得一个CGStateBar对象， CGStateBar::GetBarControl
			// 弄成DataViewPort和statebar作为参数
			IntPtr ptr = new IntPtr(handle);
			// The native handle is passed on unchanged inside the event arguments.
			raise_RefreshStateBarDisplayScale(this, new RefreshDisplayScaleEventArgs(ptr));
		}

        /// <summary>
        /// 处理DataViewOnrefreshStateBarPositionDot消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnrefreshStateBarPositionDot(void* handle)
		{
			raise_RefreshStateBarPositionDot(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewOnendDraw消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnendDraw(void* handle)
		{
			raise_EndDraw(this, new EventArgs());
		}

        /// <summary>
        /// 处理DataViewOnDataViewPreDrawtheme消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnDataViewPreDrawtheme(void* handle)
		{
			IntPtr ptr = new IntPtr(handle);
			raise_PreDrawtheme(this, new DataViewArgs(ptr));
		}

        /// <summary>
        /// 处理DataViewOnDataViewPreDrawLable消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnDataViewPreDrawLable(void* handle)
		{
			raise_PreDrawLable(this, new EventArgs());
		}

        /// <summary>
        /// 处理GeometrySelect消息
        /// </summary>
        /// <param name="e">参数</param>
		private void OnGeometrySelect(GeometrySelectEventArgs e)
		{
			raise_GeometrySelect(this, e);
		}

        /// <summary>
        /// 处理ActiveMapChanged消息
        /// </summary>
        /// <param name="e">参数</param>
		private void OnActiveMapChanged(EventArgs e)
		{
			raise_ActiveMapChanged(this, e);
		}

        /// <summary>
        /// 处理basToolChanged消息
        /// </summary>
        /// <param name="e">参数</param>
		private void OnBasToolChanged(BasToolChangedEventArgs e)
		{
			raise_BasToolChanged(this, e);
		}

        /// <summary>
        /// 处理DataViewGetBoundEvent消息
        /// </summary>
        /// <param name="handle">参数</param>
		private void OnDataViewGetBound(void* handle)
		{
			IntPtr ptr = new IntPtr(handle);
			raise_DataViewGetBound(this, new DataViewArgs(ptr));
		}

        /// <summary>
        /// 清理
        /// </summary>
		private void cleanUp()
		{
			// The cached device context is deleted and the pointers are set to null, after which
			// members answer with their defaults instead of touching the native view.
			if (m_pDc!=null)
			{
				Module1.DeleteDC(m_pDc);
				m_pDc=null;
			}
			if(components != null)
			{
				components.Dispose();
			}
			m_MapView=null;
			m_MapViewEx = null;
			m_Display=null;
			m_dataView=null;
		}
		// 控件消亡的过程，Dispose并不一定走的是这个分支
		private void destroyControl()
		{
			// Both Dispose branches end in the same cleanup.
			cleanUp();
		}
		#endregion

        #region "更改过osition方法"
        protected override bool IsInputKey(Keys keyData)
        {
            // The arrow keys count as input keys so they reach the control's key handling rather
            // than moving focus; all other keys follow the base rule.
            switch (keyData)
            {
                case Keys.Right:
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }

            return base.IsInputKey(keyData);
        }
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // Both branches clean up, and base.Dispose runs in finally, so it still runs when
            // cleanup throws.
            if (disposing)
            {
                try
                {
                    destroyControl();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    cleanUp();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion "更改过position方法"
    }
}
