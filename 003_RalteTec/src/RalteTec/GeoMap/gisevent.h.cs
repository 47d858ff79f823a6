/*
 * Wraps a native event-argument pointer as .NET EventArgs, and DataViewArgs reads a data-view
 * event's continue flag, return value and range through that same pointer. The handle constructor
 * borrows the pointer, and the parameterless constructor starts with none. Both Dispose paths and
 * the finalizer end in ReleaseNative, so release happens the same way whether the object is
 * disposed or collected. Each DataViewArgs accessor checks its typed pointer first and falls back
 * to false, 0 or null when there is no native object.
 */
namespace RalteTec.GeoMap
{
	using System;

	public unsafe partial class GISEventArgs : EventArgs, IDisposable
	{
		// Fields
		protected GEventArgs* m_native;
		/// <summary>
		/// Ownership marker: 0 for a pointer handed in through the handle constructor, 1 for an
		/// instance created without a native object.
		/// </summary>
		protected int m_isfree;

		// Methods
		public GISEventArgs(IntPtr handle)
		{
			m_native = (GEventArgs*)handle.ToPointer();
			m_isfree = 0;
		}
		public GISEventArgs()
		{
			m_native = null;
			m_isfree = 1;
		}
		~GISEventArgs()
		{
			Dispose(false);
		}
		private void prelim()
		{
			ReleaseNative();
		}
		protected virtual void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				prelim();
			}
			else
			{
				ReleaseNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// Properties
		public IntPtr Handle
		{
			get
			{
				IntPtr ip = new IntPtr((void*)m_native);
				return ip;
			}
		}
	}
}
namespace RalteTec.GeoMap
{
	using RalteTec.GeoObjects.Geometry;
	using System;

	public unsafe class DataViewArgs : GISEventArgs
	{
		// Fields
		protected CGDataViewArgs* m_ptNative;

		// Methods
		public DataViewArgs(IntPtr handle) : base(handle)
		{
			bool bb = false;
			try
			{
				// The typed pointer is a cast of the base pointer, not a second object, so it is
				// null exactly when the handle was zero.
				if (m_native != null)
					m_ptNative = (CGDataViewArgs*)m_native;
				else
					m_ptNative = null;
				bb = true;
			}
			finally
			{
				if (!bb)
					base.Dispose(true);
			}
		}
		private void ReleaseNative()
		{
		}
		private void prelim()
		{
			ReleaseNative();
		}
		protected override void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				try
				{
					prelim();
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
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		// Properties
		public bool Continue
		{
			get
			{
				bool b = (m_ptNative != null) ? m_ptNative->GetContinue() : false;
				return b;
			}
			set
			{
				if (m_ptNative != null)
					m_ptNative->SetContinue(value);
			}
		}
		public int ReturnValue
		{
			get
			{
				int n = (m_ptNative != null) ? m_ptNative->GetRtn() : 0;
				return n;
			}
			set
			{
				if (m_ptNative != null)
					m_ptNative->SetRtn(value);
			}
		}
		public Rect Range
		{
			get
			{
				Rect rc = null;
				if (m_ptNative == null)
					return null;
				rc = new Rect();
				// The new Rect's own native rectangle is passed down, so the native call fills the
				// returned object in place.
				D_RECT* pRect = (D_RECT*)rc.Handle.ToPointer();
				m_ptNative->GetRange(pRect);
				return rc;
			}
		}
	}
}
