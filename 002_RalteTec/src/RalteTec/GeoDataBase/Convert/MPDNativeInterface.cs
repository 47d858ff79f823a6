using System;
using System.Runtime.InteropServices;
using RalteTec;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;

namespace RalteTec.GeoDataBase.Convert;
using RalteTec;

public class MPDNativeInterface : IDisposable
{
	/// <summary>
	/// Callback signatures the native engine invokes during conversion for custom events, progress
	/// and log text.
	/// </summary>
	public delegate int ProcCustomEvent(int etType, string etVal, int etLeng);

	public delegate int ProcCvtInfo(int cvtnum, int minfo);

	public delegate int ProcLogInfo(string strLog);

	private readonly CallbackHandle m_native;

	private GCHandle delegateHandle;

	private GCHandle delegateHandle1;

	private GCHandle delegateHandle2;

	public  ProcCvtInfo CvtInfoCallback;

	public  ProcLogInfo LogInfoCallback;

	public  ProcCustomEvent CustomEventCallback;

	/// <summary>
	/// Exposes the native callback object so a converter can register it; the pointer remains owned
	/// by m_native.
	/// </summary>
	public unsafe IntPtr Handle => new IntPtr((void*)(MPDCallbackNative*)m_native);

	/// <summary>
	/// Creates the native callback object that this object owns and frees on dispose; no callback
	/// is registered until RegisterCallback.
	/// </summary>
	public unsafe MPDNativeInterface()
	{
		m_native = new CallbackHandle();
		m_native.op_Assign((MPDCallbackNative*)Module1.@new((uint)sizeof(MPDCallbackNative)));
	}

	/// <summary>
	/// Pins the three callback delegates and stores their function pointers in the native object,
	/// where the engine calls them; a callback left null is stored as a null pointer.
	/// </summary>
	public unsafe void RegisterCallback()
	{
		FreeDelegateHandles();
		MPDCallbackNative* native = (MPDCallbackNative*)m_native;
		if (native == null)
		{
			return;
		}
		native->pfnCvtInfo = IntPtr.Zero;
		native->pfnLogInfo = IntPtr.Zero;
		native->pfnCustomEvent = IntPtr.Zero;
		if (CvtInfoCallback != null)
		{
			delegateHandle = GCHandle.Alloc(CvtInfoCallback);
			native->pfnCvtInfo = Marshal.GetFunctionPointerForDelegate(CvtInfoCallback);
		}
		if (LogInfoCallback != null)
		{
			delegateHandle1 = GCHandle.Alloc(LogInfoCallback);
			native->pfnLogInfo = Marshal.GetFunctionPointerForDelegate(LogInfoCallback);
		}
		if (CustomEventCallback != null)
		{
			delegateHandle2 = GCHandle.Alloc(CustomEventCallback);
			native->pfnCustomEvent = Marshal.GetFunctionPointerForDelegate(CustomEventCallback);
		}
	}

	/// <summary>
	/// Each handle is checked before freeing, so this is safe to call when only some callbacks were
	/// pinned or on a second dispose.
	/// </summary>
	private unsafe void FreeDelegateHandles()
	{
		if (delegateHandle.IsAllocated)
		{
			delegateHandle.Free();
		}
		if (delegateHandle1.IsAllocated)
		{
			delegateHandle1.Free();
		}
		if (delegateHandle2.IsAllocated)
		{
			delegateHandle2.Free();
		}
	}

	protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
	{
		if (b)
		{
			// Delegate handles are freed before the native object, and the finally block makes
			// sure the native object is disposed even if freeing throws.
			try
			{
				FreeDelegateHandles();
			}
			finally
			{
				m_native.Dispose();
			}
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
