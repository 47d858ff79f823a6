/*
 * Forwards listener registration and event firing to a native event source held in m_native. Each
 * call does nothing while that pointer is null. Listeners and event arguments reach the native
 * side as the pointers behind their Handle properties.
 */
namespace RalteTec.GeoMap
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public partial class EventEmitter : System.IDisposable
	{
		private unsafe CGEvents* m_native;

		private void ReleaseManaged()
		{
			ReleaseNative();
		}

		public unsafe void AppendListener(Listener listener)
		{
			if (m_native != null)
			{
				GListener* ptr = (GListener*)listener.Handle.ToPointer();
				if (ptr != null)
				{
					Module1.AppendEventListener(m_native, ptr);
				}
			}
		}

		public unsafe void RemoveListener(Listener listener)
		{
			if (m_native != null)
			{
				GListener* ptr = (GListener*)listener.Handle.ToPointer();
				if (ptr != null)
				{
					Module1.RemoveEventListener(m_native, ptr);
				}
			}
		}

		public unsafe int FireEvent(EventType type, GISEventArgs args)
		{
			int result;
			if (m_native == null || args == null)
			{
				result = 0;
			}
			else
			{
				GEventArgs* ptr = (GEventArgs*)args.Handle.ToPointer();
				// The managed EventType is cast to the native enum, so the two must keep matching
				// numeric values.
				Module1.FireNativeEvent(m_native, (global::EventType)type, ptr);
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// Both branches end in ReleaseNative; the managed path reaches it through ReleaseManaged.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseManaged();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
