/*
 * Wraps a native list of named symbol classes addressed by index. Names can be appended, set,
 * read, looked up and removed through Module1 calls, and the symbol library behind the list can be
 * fetched. Methods that take a name turn it into a native string and release it after the call.
 * The native list is released with Module1.crc only when m_bfree is true; otherwise Dispose just
 * clears the pointer.
 */
namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;
    using System;
    using System.Runtime.InteropServices;

	public class SymbolClasses : IDisposable
    {
		/// <summary>
		/// Null once disposed; every member then returns its fallback value: 0, -1, false, null or
		/// an empty string.
		/// </summary>
		private unsafe CGSymbolClasses* m_native;
		/// <summary>
		/// True only when this wrapper has to release the native list; the handle constructor sets
		/// it to false.
		/// </summary>
		private bool m_bfree;

		public unsafe SymbolClasses(IntPtr handle)
        {
			this.m_native = (CGSymbolClasses*)handle.ToPointer();
			this.m_bfree = false;
        }

        private unsafe void FreeNative()
        {
			// crc is called with 1u only for an owned, non-null list, and the pointer is cleared
			// in every case, so a second Dispose does nothing.
			if (this.m_native != null && this.m_bfree)
			{
				CGSymbolClasses* pData = this.m_native;
				if (pData != null)
				{
					Module1.crc(pData, 1u);
				}
			}
			this.m_native = null;
        }

        private void DisposeNative()
        {
            this.FreeNative();
        }

        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr;
                ptr = new IntPtr((void*) this.m_native);
                return ptr;
            }
        }

        public unsafe SymbolLibrary GetSymbolLibrary()
        {
            CGSymbolLibrary* rlibPtr;
            if (this.m_native == null)
            {
                return null;
            }
            // A new SymbolLibrary is made around the native library pointer on each call; a null
            // pointer gives null.
            rlibPtr = Module1.ira(this.m_native);
            if (rlibPtr == null)
            {
                return null;
            }
            IntPtr ptr = new IntPtr((void*) rlibPtr);
            return new SymbolLibrary(ptr);
        }

        public unsafe int Count
        {
            get
            {
                if (this.m_native == null)
                {
                    return 0;
                }
                return Module1.iqz(this.m_native);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetClassName(int index, string name)
        {
            sbyte* numPtr;
            int num;
            if (this.m_native == null)
            {
                return false;
            }
            numPtr = Module1.ManagedString2UnmanagedStringA(name);
            // The native string is released before the result is checked, and only a result above
            // zero gives true.
            num = Module1.iqy(this.m_native, index, numPtr);
            if (numPtr != null)
            {
                Module1.TlsFree((void*)numPtr);
				numPtr = null;
            }
            return (num > 0);
        }

        public unsafe string GetClassName(int index)
        {
            if (this.m_native == null)
            {
                return string.Empty;
            }
            // With no native list the result is string.Empty; otherwise it is whatever the
            // conversion gives for the pointer iqx returned.
            sbyte* numPtr = Module1.iqx(this.m_native, index);
            return Module1.UnManagedString2ManagedStringA(numPtr);
        }

        public unsafe int IndexOf(string name)
        {
            sbyte* numPtr;
            int num;
            if (this.m_native == null)
            {
                return -1;
            }
            numPtr = Module1.ManagedString2UnmanagedStringA(name);
            // iqw's result is returned unchanged; -1 is also what this method returns when the
            // list is gone.
            num = Module1.iqw(this.m_native, numPtr);
            if (numPtr != null)
            {
                Module1.TlsFree((void*)numPtr);
				numPtr = null;
            }
            return num;
        }

        public unsafe int Append(string name)
        {
            sbyte* numPtr;
            int num;
            // A null name returns -1 before any native call, while SetClassName and IndexOf pass a
            // null name on to the conversion.
            if ((this.m_native == null) || (name == null))
            {
                return -1;
            }
            numPtr = Module1.ManagedString2UnmanagedStringA(name);
            // The new index from iqv is returned as given, after the native string is released.
            num = Module1.iqv(this.m_native, numPtr);
            if (numPtr != null)
            {
                Module1.TlsFree((void*)numPtr);
                numPtr = null;
            }
            return num;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Remove(int index)
        {
            if (this.m_native == null)
            {
                return false;
            }
            return (Module1.iqu(this.m_native, index) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveAll()
        {
            if (this.m_native == null)
            {
                return false;
            }
            return (Module1.iqt(this.m_native) > 0);
        }

		#region IDisposable 成员

        /// <summary>
        /// Both values of disposing end in FreeNative, so the list is released the same way on
        /// either path.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeNative();
            }
            else
            {
                this.FreeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // SuppressFinalize comes after the release, telling the runtime no finalization is
            // needed for an object already cleaned up.
            GC.SuppressFinalize(this);
        }

		#endregion
	}
}
