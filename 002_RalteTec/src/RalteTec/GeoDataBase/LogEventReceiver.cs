/*
 * Turns progress callbacks from the native engine into managed events. The constructor allocates a
 * native CBaseCallbackNative object and registers three cdecl function pointers on it. When the
 * engine calls one, the matching thunk converts the native string and integer arguments, and the
 * call passes through the On and raise_ methods to the StepStart, StepMessage or StepEnd
 * subscribers. Handle exposes the native object so it can be passed to engine calls. Dispose frees
 * the three GCHandles that keep the delegates alive and then releases the native object, so the
 * engine must stop calling back before Dispose.
 */
namespace RalteTec.GeoDataBase
{
	using System;
	using System.Runtime.InteropServices;

	using RalteTec.GeoDataBase.Config;

	using RalteTec.GeoObjects;

	///
	///logEvent回调自己的类

	///
	///
	public class LogEventReceiver : IDisposable
	{
		/// <summary>
		/// Owns the native callback object. It is created first in the constructor, so the function
		/// pointers have something to be registered on.
		/// </summary>
		private readonly NativeCallbackHandle m_native;

		// 保证委托在回调过程中不被释放
		private GCHandle m_deleStartHandle;
		private GCHandle m_deleMsgHandle;
		private GCHandle m_deleEndHandle;

		///<summary>
		///获得回调函数指针


		///</summary>

		public unsafe IntPtr Handle 
		{
			get
			{
				IntPtr phd;
				// The object stays owned here, and the pointer is valid only until Dispose.
				phd = new IntPtr((void*)(CBaseCallbackNative*)m_native);
				return phd;
			}
		}
		///<summary>
		///收到一个步骤开始事件


		///</summary>

		public event StepStartEventHandle StepStart;
		/// <summary>
		/// 自定义一个触发逻辑判断事件 
		/// </summary>
		/// <param name="value0"></param>
		protected void raise_StepStart(string value0)
		{
			StepStartEventHandle eventHandler = null;
			// Copying the event into a local first means a handler removed between the null check
			// and the call cannot leave a null to be invoked.
			eventHandler = StepStart;
			if (eventHandler != null)
			{
				eventHandler(value0);
			}
		}
		///<summary>
		///收到一个步骤脚部消息事件


		///</summary>

		public event StepMessageEventHandle StepMessage;
		protected void raise_StepMessage(string value0)
		{
			StepMessageEventHandle eventHandler = null;
			eventHandler = StepMessage;
			if (eventHandler != null)
			{
				eventHandler(value0);
			}
		}
		///<summary>
		///收到步骤完成事件


		///</summary>

		public event StepEndEventHandle StepEnd;
		protected void raise_StepEnd(ProgressStatus value0, double value1, string value2, bool value3)
		{
			StepEndEventHandle eventHandler = null;
			eventHandler = StepEnd;
			if (eventHandler != null)
			{
				eventHandler(value0, value1, value2, value3);
			}
		}
		/// <summary>
		/// 自定义引擎内部处理的回调函数
		/// </summary>
		/// <param name="stepName"></param>
		private void OnStepStart(string stepName)
		{
			raise_StepStart(stepName);
		}
		private void OnStepMessage(string message)
		{
			raise_StepMessage(message);
		}
		private void OnStepEnd(ProgressStatus status, double progress, string stepName, bool hasChildStep)
		{
			raise_StepEnd(status, progress, stepName, hasChildStep);
		}
        //当你不再使用由许多需要回收的资源时需要实现IDisposable接口
        //IDisposable 模式里有两个方法: protected virtual void Dispose(bool b),
        //void Dispose()

        #region IDisposable 模式
        private void DisposeManagedResources()
        {
            FreeDelegateHandle();
        }
        protected virtual void Dispose(bool b)
        {
            //如果b是true的话, 这个方法被用户调用或显式dispose方法
            //如果b是false, 则运行时调用了析构函数
            if (b == true)
            {
                try
                {
                    DisposeManagedResources();
                }
                finally
                {
                    // Runs in finally, so the native object is released even if freeing the
                    // delegate handles throws.
                    m_native.Dispose();
                }
            }
            else
            {
                // With false only the delegate handles are freed, not the native object.
                FreeDelegateHandle();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region private functions
        private void FreeDelegateHandle()
        {
            // The IsAllocated checks make a second call, such as a repeated Dispose, do nothing,
            // since Free on the field marks it unallocated.
            if (m_deleStartHandle.IsAllocated)
                m_deleStartHandle.Free();
            if (m_deleMsgHandle.IsAllocated)
                m_deleMsgHandle.Free();
            if (m_deleEndHandle.IsAllocated)
                m_deleEndHandle.Free();
        }
        #endregion

		// Native shapes of the three callbacks the engine calls on the callback object.
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void NativeStepStart(sbyte* stepName);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void NativeStepMessage(sbyte* message);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private unsafe delegate void NativeStepEnd(int status, double progress, sbyte* stepName, int hasChildStep);

		/// <summary>
		/// Creates the native callback object and hands it the three callbacks; the delegates are held
		/// by GCHandles until Dispose, so the engine never calls a collected delegate.
		/// </summary>
		public unsafe LogEventReceiver()
		{
			m_native = new NativeCallbackHandle();
			m_native.op_Assign(Module1.gdb_New<CBaseCallbackNative>());
			NativeStepStart start = new NativeStepStart(this.StepStartThunk);
			NativeStepMessage msg = new NativeStepMessage(this.StepMessageThunk);
			NativeStepEnd end = new NativeStepEnd(this.StepEndThunk);
			// Normal, unpinned handles are enough here: they only keep the delegate objects from
			// being collected.
			m_deleStartHandle = GCHandle.Alloc(start);
			m_deleMsgHandle = GCHandle.Alloc(msg);
			m_deleEndHandle = GCHandle.Alloc(end);
			Module1.CallbackNative_SetFunctions((CBaseCallbackNative*)m_native,
				Marshal.GetFunctionPointerForDelegate(start).ToPointer(),
				Marshal.GetFunctionPointerForDelegate(msg).ToPointer(),
				Marshal.GetFunctionPointerForDelegate(end).ToPointer());
		}

		private unsafe void StepStartThunk(sbyte* stepName)
		{
			OnStepStart(Module1.gdb_String(stepName));
		}

		private unsafe void StepMessageThunk(sbyte* message)
		{
			OnStepMessage(Module1.gdb_String(message));
		}

		private unsafe void StepEndThunk(int status, double progress, sbyte* stepName, int hasChildStep)
		{
			// Integers are mapped for the managed side. status is cast to ProgressStatus without a
			// range check, and any non-zero hasChildStep, such as 2, becomes true.
			OnStepEnd((ProgressStatus)status, progress, Module1.gdb_String(stepName), hasChildStep != 0);
		}
	};

}
