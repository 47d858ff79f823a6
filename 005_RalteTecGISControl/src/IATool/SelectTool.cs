/*
 * Selects map features by drawing a rectangle, circle or polygon. Start lazily builds an inner
 * drawing tool for the chosen shape and hooks its Finish event. The mouse and key handlers forward
 * input to that tool, capturing the mouse over the view while drawing. When drawing finishes, the
 * shape becomes a query run against the active map, and the resulting selection is reported
 * through Selected. Cancel and Dispose unhook and dispose the inner tool and reset the flags, so a
 * later Start builds a new one.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GISControl;
using RalteTec.GeoMap;
using RalteTec.GeoDataBase;

using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GISControl.IATool
{
	/// <summary>
	/// SelectTool
	/// </summary>
	public class SelectTool:IDisposable
	{
		public delegate void SelectHandler(object sender,SelectEventArgs e);
		/// <summary>
		/// Raised after each finished shape when a map exists, with success false when the map
		/// returns no selection set.
		/// </summary>
		public event SelectHandler Selected;

		/// <param name="control">地图控件</param>
		/// <param name="type">选择的交互工具类型</param>
		/// <param name="opt">选择的地图选择选项</param>
		public SelectTool(MapControl control,SelectType type,SelectOption opt,SpaQueryMode mode,Transformation trans)
		{
			// No inner tool is built here. Init builds it on the first Start, and also takes the
			// active map and, when trans is null, the control's transformation.
			m_selopt=opt;
			m_selTool=null;
			m_mode=mode;
			m_trans=trans;
			m_bDraw=false;
			m_bInit=false;
			m_selType=type;

            m_control = control;
		}

		public virtual int OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// m_bDraw gates OnMouseMove. It is cleared only by a right release, or by any left
			// release for rectangle and circle.
			m_bDraw=true;

			if (m_selTool!=null)
            {
                if (m_control != null)
                {
                    // Capture is taken only when an inner tool and a control exist, so the view
                    // keeps getting mouse messages while the pointer is outside it. OnMouseUp
                    // releases it.
                    IntPtr ptrh = m_control.ViewHandle;
                    W32API.SetCapture(ptrh);
                }
                return m_selTool.OnMouseDown(sender,e);				
			}
			
			return 0;
		}

		public virtual int OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_selTool!=null && m_bDraw)
			{
				return m_selTool.OnMouseMove(sender,e);								
			}

			return 0;
		}

		public virtual int OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            int iRetVal = 0;
            //圆选操作中鼠标左键等同于右键操作
            if((m_selType==SelectType.Circle||m_selType==SelectType.Rectangle) &&
				e.Button==System.Windows.Forms.MouseButtons.Left)
				{
                        // For rectangle and circle, a left release is rebuilt as a right release
                        // with the same clicks, position and wheel delta, so the inner tool sees a
                        // right release.
                        System.Windows.Forms.MouseEventArgs newe = new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Right, e.Clicks, e.X, e.Y, e.Delta);
                        if (m_selTool != null)
						{
                            iRetVal= m_selTool.OnMouseUp(sender, newe);
						}
						m_bDraw=false;
				}
			else
			    {
				    // For polygon, or other buttons, only a right release stops drawing. Left
				    // releases keep m_bDraw set, so moves between clicks still reach the tool.
				    if(e.Button==System.Windows.Forms.MouseButtons.Right)
					m_bDraw=false;

					if (m_selTool!=null)
					{
		                iRetVal = m_selTool.OnMouseUp(sender,e);				
					}
			    }

			// Capture is released on every release, even when no capture was taken.
			W32API.ReleaseCapture();
			
            return iRetVal;
		}

		public virtual int OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (m_selTool!=null)
			{
				return m_selTool.OnKeyDown(sender,e);				
			}
			
			return 0;
		}

		public virtual int OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (m_selTool!=null)
			{
				return m_selTool.OnKeyUp(sender,e);				
			}
			
			return 0;
		}

		/// <summary>
		/// Context menu requests are not forwarded; the result is always 0.
		/// </summary>
		public virtual int OnContextMenu(int X, int Y)
		{
			return 0;
		}

		public virtual int SubType
		{
			get {return (int)m_selType;}
		}

		public virtual void Start()
		{
			// Init is retried until it succeeds. It fails only without a control, so a null
			// control makes every Start do nothing.
			if (!m_bInit)
				m_bInit=Init();
			if (!m_bInit)
				return;
			if (m_selTool!=null)
				m_selTool.Start();			
		}

		public virtual void Cancel()
		{
			// Before a successful Init there is nothing to cancel. After one, Free disposes the
			// inner tool and clears m_bInit, so the next Start rebuilds it.
			if (!m_bInit)
				return;
			
			if (m_selTool!=null)
				m_selTool.Cancel();

			Free();
		}

		public virtual void Pause()
		{
			if (m_selTool!=null)
				m_selTool.Pause();
		}

		public virtual void PostRefresh()
		{
			if (m_selTool!=null)
				m_selTool.PostRefresh();			
		}

		/// <summary>
		/// Builds a QueryDef from the finished shape and runs it on m_map with m_trans and
		/// m_selopt, then raises Selected. A shape with extent gives an area query using m_mode; a
		/// shape with no extent gives a near query at a point. Nothing happens when the tool
		/// supplies no geometry or no map is set.
		/// </summary>
		private void tool_OnFinish(object sender, ToolEventArgs e)
		{
			QueryDef query=null;
			Rect rect;
			Dot dot1=null;
			Dot dot2=null;
			GeoCir cir;
			Dot cenDot;
			double dLogicalZero=0;
			bool bNear=true;


			rect=null;
			dot1=null;
			dot2=null;
			cir=null;
			cenDot =null;
			SelectEventArgs selargs=null;
			if (e.Geom!=null && m_map!=null)
			{
				query=new QueryDef();

				// This tolerance from m_trans serves as both the x and y tolerance of near queries
				// and as the circle's dispersal step.
				dLogicalZero=CommCls.GetLogicalLength(m_trans,5);

				// bNear stays true only when a near-point query is built; it is passed to
				// Selected.
				bNear=true;
				if (m_selType==SelectType.Rectangle)
				{
					GeoRect geoRect = (GeoRect)e.Geom;
					rect=new RalteTec.GeoObjects.Geometry.Rect();

					dot1=geoRect.GetLBDot();
					dot2=geoRect.GetRTDot();
					// If either side is under 1e-20, the rectangle is treated as a click at its
					// lower-left corner. For example, a press and release at one point gives LB
					// equal to RT, so a near query is built at that dot.
					if (Math.Abs(dot1.X-dot2.X)<1e-20 || 
						Math.Abs(dot1.Y-dot2.Y)<1e-20)
					{
						query.SetNear(dot1,dLogicalZero,dLogicalZero);
					}
					else
					{
						rect.XMin=dot1.X;
						rect.YMin=dot1.Y;
						rect.XMax=dot2.X;
						rect.YMax=dot2.Y;
						
						query.SetRect(rect,m_mode);
						bNear=false;
					}
				}
				else if (m_selType==SelectType.Circle)
				{
					cir=(GeoCir)e.Geom;
					cenDot=cir.GetCenter();
					// A zero-radius circle becomes a near query at its center.
					if(Math.Abs(cir.Radius)<1e-20)
					{
						query.SetNear(cenDot,dLogicalZero,dLogicalZero);
					}
					else
					{//将圆对象加入选择专题系列
						
                        // The circle is dispersed into vertices spaced by dLogicalZero. When
                        // m_trans is set, their x and y are copied with z 0 into the single ring
                        // of a polygon used as the spatial filter.
                        cir.DisperseToDots(dLogicalZero);

                        Dots3D dots = cir.Get3Dots();
                        // A circle with no vertices ends the handler without querying or raising
                        // Selected.
                        if (dots == null)
                            return;

                        GeoPolygon ply = new GeoPolygon();

                        Dots3D[] arrDots1 = new Dots3D[1];

                        Dots3D newdots = new Dots3D();
                        if (m_trans != null)
                        {
                            int count = dots.Count;

                            for (int i = 0; i < count; i++)
                            {
                                double destx = dots.GetItem(i).X;
                                double desty = dots.GetItem(i).Y;

                                newdots.Append(destx, desty, 0);
                            }
                        }

                        arrDots1[0] = newdots;

                        ply.Dots = arrDots1;
                        query.SetSpatial((RalteTec.GeoObjects.Geometry.IGeometry)ply, m_mode);
                        bNear=false;
					}
				}
				else if (m_selType==SelectType.Polygon)
				{
					// A drawn polygon is used as the filter as is.
					GeoPolygon ply=(GeoPolygon)e.Geom;
				    query.SetSpatial((RalteTec.GeoObjects.Geometry.IGeometry)ply, m_mode);
				    bNear=false;
                }
               
                    // The set stays in m_selset until the next finish. A null set is reported as
                    // an unsuccessful selection with no set.
                    m_selset = m_map.Select(query, true, m_trans, m_selopt);
                    selargs = null;
				if (m_selset== null)
				{
					selargs=new SelectEventArgs(false,bNear,null);
				}
				else
				{

                    selargs = new SelectEventArgs(true,bNear,m_selset);
					 
				} 
				 

                Selected?.Invoke(this, selargs);
            }
        }

		/// <summary>
		/// Returns false only when there is no control. For a SelectType other than the three
		/// shapes, no inner tool is made, yet true is returned, so Start and the input handlers
		/// then do nothing.
		/// </summary>
		private bool Init()
		{
			if (m_control==null)
				return false;
			
			m_map=m_control.ActiveMap;

			if (m_trans==null)
				m_trans=m_control.Transformation;

			if (m_selType==SelectType.Rectangle)
			{
				m_selTool=new IARect(m_control,null,true,true,m_trans,null,false);
				((IARect)m_selTool).m_allowMove=false;				
			}
			else if (m_selType==SelectType.Circle)
			{
				m_selTool=new IACircle(m_control,null,true,true,m_trans,null,false);
			}
			else if (m_selType==SelectType.Polygon)
			{
                m_selTool = new IAPolygon(m_control, null, true, true, m_trans, null, false);
			}
			
			// This subscription is undone in Free, so each inner tool's Finish reaches
			// tool_OnFinish once.
			if (m_selTool!=null)
				m_selTool.Finish+=new ToolEventHandler(tool_OnFinish);	
			
			return true;
		}

		/// <summary>
		/// Unhooks, disposes and drops the inner tool, then clears both flags. With no inner tool,
		/// it only clears the flags.
		/// </summary>
		private void Free()
		{
			if (m_selTool!=null)
			{				
				m_selTool.Finish-=new ToolEventHandler(tool_OnFinish);
				if (m_selTool!=null)
				{
					((IDisposable)m_selTool).Dispose();
					m_selTool=null;
				}
			}

			m_bDraw=false;
			m_bInit=false;
		}

		private void DisposeManaged()
		{
			DisposeUnmanaged();
		}

		#region IDisposable 成员

		protected virtual void Dispose(bool bRelease)
{
    // Both branches end in Free, so either dispose path releases the inner tool the same way.
    if (bRelease)
    {
        /** @brief 析构托管资源 */
        DisposeManaged();
    }
    else
    {
        /** @brief 析构非托管资源 */
        DisposeUnmanaged();
    }
}

private void DisposeUnmanaged()
{
    Free();
}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		#endregion

		/// <summary>
		/// Win32 mouse capture for the map view window, used by OnMouseDown and OnMouseUp.
		/// </summary>
		private static class W32API
		{
			[DllImport("user32.dll")]
			public static extern IntPtr SetCapture(IntPtr hWnd);

			[DllImport("user32.dll")]
			[return: MarshalAs(UnmanagedType.Bool)]
			public static extern bool ReleaseCapture();
		}

		private MapControl m_control;
		/// <summary>
		/// Exists only between Init and Free; every forwarding method checks it for null.
		/// </summary>
		private IABasTool m_selTool;
		private SelectOption m_selopt;
		private Map m_map;
        private SelectSet m_selset;
		private Transformation m_trans;
		private SpaQueryMode m_mode;
		private bool m_bDraw;
		private bool m_bInit;
		private SelectType m_selType;	
		private System.Drawing.Point m_point;

	}
}
