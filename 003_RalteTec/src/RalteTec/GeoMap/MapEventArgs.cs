/*
 * Presents native map event data to managed handlers. The constructor wraps the callback's IntPtr
 * in a MapEventArgsHandle, and Map and PropertyName read through that handle on every get. Map
 * wraps the pointer from Module1.gdx in a new Map, and PropertyName copies the text from
 * Module1.gdw into a managed string. An empty handle yields null and an empty string.
 */
using System;

namespace RalteTec.GeoMap
{
	/// <summary><para>Map相关的事件参数类。</para></summary>
	public class MapEventArgs : IDisposable
	{
		private readonly MapEventArgsHandle m_native;
		/// <summary>
		/// Wraps the native event arguments handed to a callback; they belong to the native side,
		/// so the wrapper does not free them.
		/// </summary>
		public unsafe MapEventArgs(IntPtr handle)
		{
			this.m_native = new MapEventArgsHandle();
			this.m_native.op_Assign((CGMapEventArgs*)handle.ToPointer());
			this.m_native.SetFreeFlag(false);
		}
		/// <summary><para>返回发生事件的Map。</para></summary>
		public unsafe Map Map
		{
			get
			{
				// Each read creates a separate Map around the same native pointer and passes this
				// object as the second argument.
				Map result;
				CGMap* native = null;
				if ((CGMapEventArgs*)this.m_native == null)
				{
					result = null;
				}
				else if ((native = Module1.gdx(MapEventArgsHandle.op_MemberSelection(this.m_native))) == null)
				{
					result = null;
				}
				else
				{
					IntPtr handle = new IntPtr((void*)native);
					result = new Map(handle, this);
				}
				return result;
			}
		}

		/// <summary><para>当Get或Set一条Map的属性时会触发此事件，此属性返回属性名称。</para></summary>
		/// <remarks><para>该属性是只读的。</para></remarks>
		public unsafe string PropertyName
		{
			get
			{
				// The sbyte pointer is copied as a null-terminated string in the platform's
				// default encoding; a null from gdw becomes string.Empty, never null.
				string result;
				sbyte* name = null;
				if ((CGMapEventArgs*)this.m_native == null)
				{
					result = string.Empty;
				}
				else if ((name = Module1.gdw(MapEventArgsHandle.op_MemberSelection(this.m_native))) == null)
				{
					result = string.Empty;
				}
				else
				{
					result = new string(name);
				}
				return result;
			}
		}

		public void ReleaseManagedState()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseManagedState();
				}
				finally
				{
					this.m_native.Dispose();
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
