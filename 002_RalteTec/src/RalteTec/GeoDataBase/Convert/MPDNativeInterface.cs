using System;
using System.Runtime.InteropServices;
using RalteTec;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Display;
using RalteTec.GeoObjects.Geom;
using RalteTec.GeoObjects.Draw;
using RalteTec.GeoObjects.Geodatabase;
using RalteTec.GeoObjects.GeoDataBase;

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
