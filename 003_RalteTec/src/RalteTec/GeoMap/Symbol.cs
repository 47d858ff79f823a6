namespace RalteTec.GeoMap
{
    using System;
    using System.Runtime.InteropServices;

    public partial class Symbol : IDisposable
    {
        private protected unsafe GSymbol* NativeSymbol;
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

        /// <summary>
        /// Frees the native symbol only when this wrapper owns it; the pointer is cleared in every
        /// case, so a second call does nothing.
        /// </summary>
        private unsafe void jfd()
        {
            if (this.m_bfree && this.NativeSymbol != null)
            {
                Module1.delete(this.NativeSymbol);
            }
            this.NativeSymbol = null;
        }

        /// <summary>
        /// The geometry type the native symbol was made for; Unknown when there is none.
        /// </summary>
        public unsafe SymbolGeomType GeomType
        {
            get
            {
                if (this.NativeSymbol == null)
                {
                    return SymbolGeomType.Unknown;
                }
                return (SymbolGeomType) Module1.GSymbol_GetGeomType(this.NativeSymbol);
            }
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
