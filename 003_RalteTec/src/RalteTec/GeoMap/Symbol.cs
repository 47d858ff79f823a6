namespace RalteTec.GeoMap
{
    using GeoObjects.Symbol;
    using System;
    using System.Runtime.InteropServices;

    public partial class Symbol : IDisposable
    {
        protected unsafe GSymbol* NativeSymbol;
        protected bool m_bfree;

        /// <summary>
        /// Wraps an existing native symbol without taking ownership, so m_bfree is false.
        /// </summary>
        public unsafe Symbol(IntPtr handle)
        {
            this.NativeSymbol = (GSymbol*) handle.ToPointer();
            this.m_bfree = false;
        }

        /// <summary>
        /// The parameterless form starts with no native symbol and marks the wrapper as owning
        /// whatever it later holds.
        /// </summary>
        public unsafe Symbol()
        {
            this.NativeSymbol = null;
            this.m_bfree = true;
        }

        private void DisposeNative()
        {
            this.jfd();
        }

        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr;
                ptr = new IntPtr((void*)this.NativeSymbol);
                return ptr;
            }
        }

		/// <summary>
		/// 释放资源
		/// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
			// Both branches end up calling jfd, so native cleanup runs the same way whether or not
			// disposing is true.
			if (disposing)
            {
                this.DisposeNative();
            }
            else
            {
                this.jfd();
            }
        }

		#region IDisposable 成员

		/// <summary>
		/// 释放资源
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
