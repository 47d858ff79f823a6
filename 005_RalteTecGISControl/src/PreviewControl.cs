using System;
using System.Drawing;
using System.Windows.Forms;
using RalteTec.GeoMap;

namespace RalteTec.GISControl
{
	/// <summary>
	/// 打印预览视图
	/// </summary>
	public partial class PreviewControl : UserControl
	{
        /// <summary>
        /// Native view pointer; null whenever no view exists, and every public member checks it
        /// before use.
        /// </summary>
        private unsafe CPreView* m_pPreView;
        private ToolNativeInterface m_toolcallback;

        /// <summary>
        /// 打印预览视图: the native view is made when the control loads.
        /// </summary>
        public unsafe PreviewControl()
        {
            m_pPreView = null;
            m_toolcallback = null;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PreviewControl";
            this.Size = new Size(269, 254);
            this.Load += new EventHandler(this.PreviewControl_Load);
            this.SizeChanged += new EventHandler(this.PreviewControl_SizeChanged);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates the native preview view in this control's window and hands it the mouse
        /// callbacks.
        /// </summary>
        private unsafe void PreviewControl_Load(object sender, EventArgs e)
        {
            if (this.DesignMode || m_pPreView != null)
                return;
            m_pPreView = Module1.PV_Create((HWND__*)this.Handle.ToPointer());
            if (m_pPreView == null)
                return;
            m_toolcallback = new ToolNativeInterface();
            m_toolcallback.LMDownCallback = new ToolNativeInterface.LMouseDown(OnLMouseDown);
            m_toolcallback.LMUpCallback = new ToolNativeInterface.LMouseUp(OnLMouseUp);
            m_toolcallback.RMDownCallback = new ToolNativeInterface.RMouseDown(OnRMouseDown);
            m_toolcallback.RMUpCallback = new ToolNativeInterface.RMouseUp(OnRMouseUp);
            m_toolcallback.MMoveCallback = new ToolNativeInterface.MouseMove(OnMouseMove);
            m_toolcallback.MWheelCallback = new ToolNativeInterface.MouseWheel(OnMouseWheel);
            m_toolcallback.RegisterCallback();
            Module1.PV_SetToolCallback(m_pPreView, (ToolCallbackNative*)m_toolcallback.Handle.ToPointer());
        }

        /// <summary>
        /// The native view fills the control, so it follows the control's size.
        /// </summary>
        private unsafe void PreviewControl_SizeChanged(object sender, EventArgs e)
        {
            if (m_pPreView != null)
                Module1.PV_Resize(m_pPreView, this.ClientSize.Width, this.ClientSize.Height);
        }

        /// <summary>
        /// Destroys the native view and then the callbacks it called; a second call does nothing.
        /// </summary>
        private unsafe void ReleaseView()
        {
            if (m_pPreView != null)
            {
                Module1.PV_Destroy(m_pPreView);
                m_pPreView = null;
            }
            if (m_toolcallback != null)
            {
                m_toolcallback.Dispose();
                m_toolcallback = null;
            }
        }

        /// <summary>
        /// 释放资源.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The finally block makes sure the base control is disposed even when releasing
                // the native view throws.
                ReleaseView();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

		/// <summary>
		/// Occurs when [mouse down].
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public event MouseEventHandler MouseDown ;
		/// <summary>
		/// Occurs when [mouse move].
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public event MouseEventHandler MouseMove ;
		/// <summary>
		/// Occurs when [mouse up].
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public event MouseEventHandler MouseUp ;
		/// <summary>
		/// Occurs when [mouse wheel].
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public event MouseEventHandler MouseWheel ;

	    /// <summary>
	    /// Called when [L mouse down].
	    /// </summary>
	    /// <param name="button">The button.</param>
	    /// <param name="shift">The shift.</param>
	    /// <param name="x">The x.</param>
	    /// <param name="y">The y.</param>
	    /// <returns>System.Int32.</returns>
	    private int OnLMouseDown(int button, int shift, int x, int y)
		{
			// The button argument is ignored; this handler always reports Left, since it is only
			// the left-button entry point.
			if (MouseDown != null)
				MouseDown(this, new MouseEventArgs(MouseButtons.Left, shift, x, y, 0));
			// Returns 1 whether or not any handler is subscribed, so the native side sees the
			// message as handled.
			return 1;
		}

	    /// <summary>
	    /// 处理鼠标移动控件内部消息.
	    /// </summary>
	    /// <param name="button">The button.</param>
	    /// <param name="shift">The shift.</param>
	    /// <param name="x">The x.</param>
	    /// <param name="y">The y.</param>
	    /// <returns>System.Int32.</returns>
	    private int OnMouseMove(int button, int shift, int x, int y)
		{
			if (MouseMove != null)
				MouseMove(this, new MouseEventArgs(Control.MouseButtons, shift, x, y, 0));
			return 1;
		}

	    /// <summary>
	    /// Called when [L mouse up].
	    /// </summary>
	    /// <param name="button">The button.</param>
	    /// <param name="shift">The shift.</param>
	    /// <param name="x">The x.</param>
	    /// <param name="y">The y.</param>
	    /// <returns>System.Int32.</returns>
	    private int OnLMouseUp(int button, int shift, int x, int y)
		{
			if (MouseUp != null)
				MouseUp(this, new MouseEventArgs(MouseButtons.Left, shift, x, y, 0));
			return 1;
		}

	    /// <summary>
	    /// Called when [R mouse down].
	    /// </summary>
	    /// <param name="button">The button.</param>
	    /// <param name="shift">The shift.</param>
	    /// <param name="x">The x.</param>
	    /// <param name="y">The y.</param>
	    /// <returns>System.Int32.</returns>
	    private int OnRMouseDown(int button, int shift, int x, int y)
		{
			// Right presses share the MouseDown event with left presses; subscribers must check
			// Button to tell them apart.
			if (MouseDown != null)
				MouseDown(this, new MouseEventArgs(MouseButtons.Right, shift, x, y, 0));
			return 1;
		}

	    /// <summary>
	    /// Called when [R mouse up].
	    /// </summary>
	    /// <param name="button">The button.</param>
	    /// <param name="shift">The shift.</param>
	    /// <param name="x">The x.</param>
	    /// <param name="y">The y.</param>
	    /// <returns>System.Int32.</returns>
	    private int OnRMouseUp(int button, int shift, int x, int y)
		{
			// Right releases share the MouseUp event; Button is Right here, Left from the
			// left-button path.
			if (MouseUp != null)
				MouseUp(this, new MouseEventArgs(MouseButtons.Right, shift, x, y, 0));
			return 1;
		}


	    /// <summary>
	    /// Called when [mouse wheel].
	    /// </summary>
	    /// <param name="nFlags">The n flags.</param>
	    /// <param name="zDelta">The z delta.</param>
	    /// <param name="x">The x.</param>
	    /// <param name="y">The y.</param>
	    /// <returns>System.Int32.</returns>
	    private int OnMouseWheel(int nFlags, int zDelta, int x, int y)
		{
			// The wheel is reported as Middle with no modifier clicks, and zDelta carries the
			// scroll amount; nFlags is dropped.
			if (MouseWheel != null)
				MouseWheel(this, new MouseEventArgs(MouseButtons.Middle, 0, x, y, zDelta));
			return 1;
		}

		/// <summary>
		/// 预览视图句柄
		/// </summary>
		/// <value>The view handle.</value>
		[System.ComponentModel.Description("获取控件视图句柄")]
		[System.ComponentModel.Browsable(false)]
		public unsafe IntPtr ViewHandle
		{
			get{
				IntPtr IntPPreView = IntPtr.Zero;
				unsafe
				{
					// With no native view, for example before it is created or after it is
					// released, this returns IntPtr.Zero rather than failing.
					if (m_pPreView != null)
						IntPPreView = new IntPtr(Module1.GetWindowHandle((CWnd*)m_pPreView));
				}
				return IntPPreView;
			}
		}

	    /// <summary>
	    /// Gets the transformation.
	    /// </summary>
	    /// <value>The transformation.</value>
	    [System.ComponentModel.Browsable(false)]
	    public unsafe Transformation Transformation
		{
			get {
				// Returns null when there is no view or the native transformation pointer is null,
				// so callers must check for null.
				if (m_pPreView == null)
					return null;
				CGTransformation* tmp = Module1.CGPrePrintView_GetTransformation((CGPrePrintView*)m_pPreView);
				if (tmp != null)
				{
					// The wrapper holds the native pointer taken from the view, so it should not
					// be used after the view is released.
					return new Transformation(new IntPtr(tmp));
				}
				return null;
			}
		}


	    /// <summary>
	    /// Sets the map out put rect.
	    /// </summary>
	    /// <param name="rect">The rect.</param>
	    public unsafe void SetMapOutPutRect(Rectangle rect)
		{
			// Silently does nothing when no native view exists; the output area is not remembered
			// for later.
			if (m_pPreView==null) return;
			Module1.CGPrePrintView_SetMapOutPutRect((CGPrePrintView*)m_pPreView,rect.X,rect.Y,rect.Width,rect.Height);
		}

	    /// <summary>
	    /// Relayouts the specified b refresh.
	    /// </summary>
	    /// <param name="bRefresh">if set to <c>true</c> [b refresh].</param>
	    public unsafe void Relayout(bool bRefresh)
		{
			if (m_pPreView == null) return;
			// The flag is passed to native code as 1 or 0.
			Module1.CGPrePrintView_Relayout((CGPrePrintView*)m_pPreView, bRefresh ? 1 : 0);
		}
	}
}
