/*
 * Collects managed delegates for mouse, keyboard, view-deletion and Jumped events and hands each
 * one to a native callback object as an unmanaged function pointer. Callers assign the public
 * callback fields first and then call RegisterCallback, which, for each non-null delegate,
 * allocates a GCHandle, gets the delegate's function pointer and passes it to Module1.cfa with a
 * fixed integer event code. Dispose frees every allocated handle, calls Module1.cfu on the native
 * object and clears the pointer. m_native is the state shared by these steps: when it is null,
 * nothing is registered and nothing is released on the native side.
 */
using System;

namespace RalteTec.Scene3D
{
	partial class ToolNativeInterface : IDisposable
    {
		#region 回调函数声明
		/// <summary>
		/// 鼠标左键按下回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="Shift">可选</param>
		/// <param name="X">鼠标点击处处在屏幕窗口位置的x坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <param name="Y">鼠标点击处处在屏幕窗口位置的y坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <returns></returns>
		public delegate int LMouseDown(int Button, int Shift, int X, int Y);
		/// <summary>
		/// 鼠标左键按下所执行对应的函数
		/// </summary>
        public LMouseDown LMDownCallback;

		/// <summary>
		/// 鼠标左键弹起回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="Shift">可选</param>
		/// <param name="X">鼠标点击处处在屏幕窗口位置的x坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <param name="Y">鼠标点击处处在屏幕窗口位置的y坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <returns></returns>
		public delegate int LMouseUp(int Button, int Shift, int X, int Y);
		/// <summary>
		/// 鼠标左键弹起所执行对应的函数
		/// </summary>
        public LMouseUp LMUpCallback;

		/// <summary>
		/// 鼠标右键按下回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="Shift">可选</param>
		/// <param name="X">鼠标点击处处在屏幕窗口位置的x坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <param name="Y">鼠标点击处处在屏幕窗口位置的y坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <returns></returns>
		public delegate int RMouseDown(int Button, int Shift, int X, int Y);
		/// <summary>
		/// 鼠标右键按下所执行对应的函数
		/// </summary>
        public RMouseDown RMDownCallback;

		/// <summary>
		/// 鼠标右键弹起回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="Shift">可选</param>
		/// <param name="X">鼠标点击处处在屏幕窗口位置的x坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <param name="Y">鼠标点击处处在屏幕窗口位置的y坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <returns></returns>
		public delegate int RMouseUp(int Button, int Shift, int X, int Y);
		/// <summary>
		/// 鼠标右键弹起所执行对应的函数
		/// </summary>
        public RMouseUp RMUpCallback;

		/// <summary>
		/// 鼠标移动回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="Shift">可选</param>
		/// <param name="X">鼠标点击处处在屏幕窗口位置的x坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <param name="Y">鼠标点击处处在屏幕窗口位置的y坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <returns></returns>
		public delegate int MouseMove(int Button, int Shift, int X, int Y);
		/// <summary>
		/// 鼠标移动所执行对应的函数
		/// </summary>
        public MouseMove MMoveCallback;

		/// <summary>
		/// 键盘按下回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="nRepCnt">可选</param>
		/// <param name="Shift">可选</param>
		/// <returns></returns>
		public delegate int KeyDown(UInt32 Button, UInt32 nRepCnt, UInt32 Shift);
		/// <summary>
		/// 按键按下所执行对应的函数
		/// </summary>
        public KeyDown KeyDownCallback;

		/// <summary>
		/// 键盘弹起回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="nRepCnt">可选</param>
		/// <param name="Shift">可选</param>
		/// <returns></returns>
		public delegate int KeyUp(UInt32 Button, UInt32 nRepCnt, UInt32 Shift);
		/// <summary>
		/// 按键弹起所执行对应的函数
		/// </summary>
        public KeyUp KeyUpCallback;

		/// <summary>
		/// 鼠标左键双击回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="Shift">可选</param>
		/// <param name="X">鼠标点击处处在屏幕窗口位置的x坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <param name="Y">鼠标点击处处在屏幕窗口位置的y坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <returns></returns>
		public delegate int LDblClk(int Button, int Shift, int X, int Y);
		/// <summary>
		/// 鼠标左键双击所执行对应的函数
		/// </summary>
        public LDblClk LDblClkCallback;

		/// <summary>
		/// 鼠标右键双击回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="Shift">可选</param>
		/// <param name="X">鼠标点击处处在屏幕窗口位置的x坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <param name="Y">鼠标点击处处在屏幕窗口位置的y坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <returns></returns>
		public delegate int RDblClk(int Button, int Shift, int X, int Y);	
		/// <summary>
		/// 鼠标右键双击所执行对应的函数
		/// </summary>
        public RDblClk RDblClkCallback;

		/// <summary>
		/// 鼠标中键双击回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="Shift">可选</param>
		/// <param name="X">鼠标点击处处在屏幕窗口位置的x坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <param name="Y">鼠标点击处处在屏幕窗口位置的y坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <returns></returns>
		public delegate int MDblClk(int Button, int Shift, int X, int Y);
		/// <summary>
		/// 鼠标中键双击所执行对应的函数
		/// </summary>
        public MDblClk MDblClkCallback;

		/// <summary>
		/// 滚动滚轮回调函数类型定义
		/// </summary>
		/// <param name="Button">可选</param>
		/// <param name="zDelta">上／下滚动标志。0为向上滚动，非0为向下滚动</param>
		/// <param name="X">鼠标点击处处在屏幕窗口位置的x坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <param name="Y">鼠标点击处处在屏幕窗口位置的y坐标值(注意是窗口坐标不是屏幕坐标)</param>
		/// <returns></returns>
		public delegate int MouseWheel(int Button, int zDelta, int X, int Y);
		/// <summary>
		/// 鼠标中滚轮所执行对应的函数
		/// </summary>
        public MouseWheel MWheelCallback;

		/// <summary>
		/// 删除视图回调函数类型定义
		/// </summary>
		public delegate void DeleteView();
		/// <summary>
		/// 删除视图所执行对应的函数
		/// </summary>
        public DeleteView DelViewCallback;

		/// <summary>
		/// 外围控件自身Insert键按下回调函数类型定义
		/// </summary>
		/// <param name="xmin">可选</param>
		/// <param name="ymin">可选</param>
		/// <param name="xmax">可选</param>
		/// <param name="ymax">可选</param>
		/// <returns></returns>
		public delegate void Jumped(double xmin, double ymin, double xmax, double ymax);
		/// <summary>
		/// 外围控件自身Insert键按下所执行对应的函数
		/// </summary>
        public Jumped JumpedCallback;
		#endregion

		/// <summary>
		/// Native callback object that receives the registrations; it is read by RegisterCallback
		/// and Handle and is set to null by ReleaseCallbackObject after cfu is called on it.
		/// </summary>
		private unsafe ToolCallbackNative* m_native;

		#region 委托托管句柄
        /// <summary>
        /// One handle per callback field keeps the registered delegate reachable, because the
        /// pointer returned by GetFunctionPointerForDelegate is only valid while the delegate is
        /// alive. A handle that was never allocated keeps its default value, whose IsAllocated is
        /// false, and ReleaseCallbackObject relies on that.
        /// </summary>
        private System.Runtime.InteropServices.GCHandle delegateHandle_LMDown;
        private System.Runtime.InteropServices.GCHandle delegateHandle_LMUp;
        private System.Runtime.InteropServices.GCHandle delegateHandle_RMDown;
        private System.Runtime.InteropServices.GCHandle delegateHandle_RMUp;
        private System.Runtime.InteropServices.GCHandle delegateHandle_MMove;
        private System.Runtime.InteropServices.GCHandle delegateHandle_KDown;
        private System.Runtime.InteropServices.GCHandle delegateHandle_KUp;
        private System.Runtime.InteropServices.GCHandle delegateHandle_LDblClk;
        private System.Runtime.InteropServices.GCHandle delegateHandle_RDblClk;
        private System.Runtime.InteropServices.GCHandle delegateHandle_MDblClk;
        private System.Runtime.InteropServices.GCHandle delegateHandle_MWheel;
        private System.Runtime.InteropServices.GCHandle delegateHandle_DelView;
        private System.Runtime.InteropServices.GCHandle delegateHandle_Jumped;
		#endregion

		/// <summary>
		/// 注册所有输入消息的回调函数
		/// </summary>
		public unsafe void RegisterCallback()
		{
			// Each block below follows the same pattern and skips an event whose delegate is null
			// or when m_native is null. The event codes are fixed per field: 1 to 7 run in field
			// order, 8 is not used, and 9 to 14 follow. For example, with only LMDownCallback and
			// MWheelCallback set, two handles are allocated and cfa is called twice, with codes 1
			// and 12. Calling this method a second time allocates new handles and overwrites these
			// fields, so only the latest handle for each event is freed on dispose.
			if (m_native != null && this.LMDownCallback != null)
			{
				//分配托管对象句柄
				delegateHandle_LMDown = System.Runtime.InteropServices.GCHandle.Alloc(this.LMDownCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(LMDownCallback);
                //向本机代码注册回调函数
                Module1.cfa(m_native, 1, funPointer.ToPointer());
			}

			// Reassigning a callback field after registration does not change what was registered;
			// the earlier delegate stays alive through its handle until dispose.
			if (m_native != null && this.LMUpCallback != null)
			{
                delegateHandle_LMUp = System.Runtime.InteropServices.GCHandle.Alloc(this.LMUpCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(LMUpCallback);
                Module1.cfa(m_native, 2, funPointer.ToPointer());
			}

			// Right-button down and up use codes 3 and 4, the mirror of the left-button pair.
			if (m_native != null && this.RMDownCallback != null)
			{
                delegateHandle_RMDown = System.Runtime.InteropServices.GCHandle.Alloc(this.RMDownCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(RMDownCallback);
                Module1.cfa(m_native, 3, funPointer.ToPointer());
			}

			if (m_native != null && this.RMUpCallback != null)
			{
                delegateHandle_RMUp = System.Runtime.InteropServices.GCHandle.Alloc(this.RMUpCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(RMUpCallback);
                Module1.cfa(m_native, 4, funPointer.ToPointer());
			}

			// Mouse move uses code 5 and has the same four-int signature as the button callbacks.
			if (m_native != null && this.MMoveCallback != null)
			{
                delegateHandle_MMove = System.Runtime.InteropServices.GCHandle.Alloc(this.MMoveCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(MMoveCallback);
                Module1.cfa(m_native, 5, funPointer.ToPointer());
			}

			// The keyboard delegates take three UInt32 values instead of the mouse signature, and
			// they are registered with codes 6 and 7.
			if (m_native != null && this.KeyDownCallback != null)
			{
                delegateHandle_KDown = System.Runtime.InteropServices.GCHandle.Alloc(this.KeyDownCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(KeyDownCallback);
                Module1.cfa(m_native, 6, funPointer.ToPointer());
			}

			if (m_native != null && this.KeyUpCallback != null)
			{
                delegateHandle_KUp = System.Runtime.InteropServices.GCHandle.Alloc(this.KeyUpCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(KeyUpCallback);
                Module1.cfa(m_native, 7, funPointer.ToPointer());
			}

			// The double-click delegates for left, right and middle buttons use codes 9, 10 and
			// 11, after the skipped code 8.
			if (m_native != null && this.LDblClkCallback != null)
			{
                delegateHandle_LDblClk = System.Runtime.InteropServices.GCHandle.Alloc(this.LDblClkCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(LDblClkCallback);
                Module1.cfa(m_native, 9, funPointer.ToPointer());
			}

			if (m_native != null && this.RDblClkCallback != null)
			{
                delegateHandle_RDblClk = System.Runtime.InteropServices.GCHandle.Alloc(this.RDblClkCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(RDblClkCallback);
                Module1.cfa(m_native, 10, funPointer.ToPointer());
			}

			if (m_native != null && this.MDblClkCallback != null)
			{
                delegateHandle_MDblClk = System.Runtime.InteropServices.GCHandle.Alloc(this.MDblClkCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(MDblClkCallback);
                Module1.cfa(m_native, 11, funPointer.ToPointer());
			}

			// For the wheel delegate, code 12 is used and the second argument is zDelta rather
			// than Shift.
			if (m_native != null && this.MWheelCallback != null)
			{
                delegateHandle_MWheel = System.Runtime.InteropServices.GCHandle.Alloc(this.MWheelCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(MWheelCallback);
                Module1.cfa(m_native, 12, funPointer.ToPointer());
			}

			// DeleteView takes no arguments and returns void, unlike the input callbacks that
			// return int.
			if (m_native != null && this.DelViewCallback != null)
			{
                delegateHandle_DelView = System.Runtime.InteropServices.GCHandle.Alloc(this.DelViewCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(DelViewCallback);
                Module1.cfa(m_native, 13, funPointer.ToPointer());
			}

			// Jumped is registered last, with code 14, and receives four doubles (xmin, ymin,
			// xmax, ymax) rather than window coordinates.
			if (m_native != null && this.JumpedCallback != null)
			{
                delegateHandle_Jumped = System.Runtime.InteropServices.GCHandle.Alloc(this.JumpedCallback);
                //获取指向本地回调函数的指针
                System.IntPtr funPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(JumpedCallback);
                Module1.cfa(m_native, 14, funPointer.ToPointer());
			}
		}

		/// <summary>
		/// Frees each allocated delegate handle and then releases the native object. Calling Free
		/// on the field itself resets that handle, so IsAllocated is false on a second run, and
		/// because m_native is set to null, a repeated call does nothing.
		/// </summary>
		private unsafe void ReleaseCallbackObject()
		{
			// The IsAllocated check also covers events that were never registered because their
			// delegate was null, since Free on an unallocated handle is not attempted.
			if (this.delegateHandle_LMDown.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_LMDown.Free();
			}
			if (this.delegateHandle_LMUp.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_LMUp.Free();
			}
			if (this.delegateHandle_RMDown.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_RMDown.Free();
			}
			if (this.delegateHandle_RMUp.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_RMUp.Free();
			}
			if (this.delegateHandle_MMove.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_MMove.Free();
			}
			if (this.delegateHandle_KDown.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_KDown.Free();
			}
			if (this.delegateHandle_KUp.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_KUp.Free();
			}
			if (this.delegateHandle_LDblClk.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_LDblClk.Free();
			}
			if (this.delegateHandle_RDblClk.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_RDblClk.Free();
			}
			if (this.delegateHandle_MDblClk.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_MDblClk.Free();
			}
			if (this.delegateHandle_MWheel.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_MWheel.Free();
			}
			if (this.delegateHandle_DelView.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_DelView.Free();
			}
			if (this.delegateHandle_Jumped.IsAllocated)
			{
				//释放委托句柄
				this.delegateHandle_Jumped.Free();
			}
			// This step runs after all handles are freed. It is skipped when the pointer is
			// already null, for example on a second dispose.
			if (m_native != null)
			{
				// The value 1 is passed as is; clearing m_native right after the call makes Handle
				// return IntPtr.Zero and makes a later RegisterCallback register nothing.
				Module1.cfu(m_native, 1);
				m_native = null;
			}
		}

		/// <summary>
		/// 获取本地对象句柄
		/// </summary>
		public unsafe IntPtr Handle
		{
			// The returned IntPtr wraps m_native directly and is IntPtr.Zero once
			// ReleaseCallbackObject has run.
			get {
				return new IntPtr(m_native);
			}
		}

		/// <summary>
		/// Release happens only when disposing is true; a call with false frees neither the handles
		/// nor the native object.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
            if (disposing)
            {
                ReleaseCallbackObject();
            }
		}

        #region IDisposable 成员

        /// <summary>
        /// SuppressFinalize is called after the release so no finalization is queued for this
        /// instance once its handles and native object have been dealt with.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
