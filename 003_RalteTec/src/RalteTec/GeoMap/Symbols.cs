/*
 * Wraps a native symbol collection that can be counted, searched by geometry type, symbol number
 * and sub-number, and read one symbol at a time. GetSymbol asks irf for the stored symbol type and
 * builds an empty managed symbol of the matching class: vector, raster, TrueType or GIF. It then
 * passes that symbol's handle to a native call and returns it only if that call reports success. A
 * handle-built wrapper does not own the collection, so Dispose only clears its pointer.
 */
namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;
    using System;
    using System.Runtime.InteropServices;

    public class Symbols : IDisposable
    {
		/// <summary>
		/// Null after Dispose; each member then returns 0, -1, Unknown or null.
		/// </summary>
		private unsafe CGSymbols* m_native;
		private bool m_bfree;

		public unsafe Symbols(IntPtr handle)
        {
			this.m_native = (CGSymbols*)handle.ToPointer();
            this.m_bfree = false;
        }

        private unsafe void FreeNative()
        {
			if (this.m_native != null && this.m_bfree)
			{
				CGSymbols* pData = this.m_native;
				if (pData != null)
				{
					// crb is reached only for an owned collection; the pointer is cleared in every
					// case.
					Module1.crb(pData, 1u);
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
            if (this.m_native == null)
            {
                return null;
            }
            // A new SymbolLibrary is made around the native library pointer on each call.
            CGSymbolLibrary* rlibPtr = Module1.irh(this.m_native);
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
                return Module1.irg(this.m_native);
            }
        }

        public unsafe SymbolType GetSymbolType(int index)
        {
            if (this.m_native == null)
            {
                return SymbolType.Unknown;
            }
            // The native enum value is cast straight to the managed SymbolType, so the two enums
            // have to keep matching values.
            return (SymbolType) Module1.irf(this.m_native, index);
        }

        public unsafe Symbol GetSymbol(SymbolGeomType geomType, int symbolNo, int symbolSubNo)
        {
            int num1;
            global::SymbolType type1;
			IntPtr ptr;
            if (this.m_native == null)
            {
                return null;
            }
            Symbol symbol = null;
            // irc turns the geometry type, number and sub-number into an index, and irf reads the
            // stored type at that index.
            num1 = Module1.irc(this.m_native, (global::SymbolGeomType) geomType, symbolNo, symbolSubNo);
            type1 = Module1.irf(this.m_native, num1);
            // Each type family maps to one managed class built with the caller's geomType; any
            // other type leaves symbol null and the method returns null.
            switch (type1)
            {
                case global::SymbolType.PntVector:
                case global::SymbolType.LinVector:
                case global::SymbolType.RegVector:
                    // The new symbol owns a fresh native object, which is handed to ird through
                    // its Handle below.
                    symbol = new VectorSymbol(geomType);
                    break;

                case global::SymbolType.PntRaster:
                case global::SymbolType.RegRaster:
                    symbol = new RasterSymbol(geomType);
                    break;

                case global::SymbolType.PntTrueType:
				case global::SymbolType.RegTrueType:
                    symbol = new TrueTypeSymbol(geomType);
                    break;

                case global::SymbolType.PntGIF:
                    symbol = new GIFSymbol(geomType);
                    break;
            }
            if (symbol != null)
            {
                ptr = symbol.Handle;
                // ird takes symbolNo before the symbol pointer and symbolSubNo after it; only a
                // result above zero returns the symbol.
                if (Module1.ird(this.m_native, (global::SymbolGeomType)geomType, symbolNo, (GSymbol*) ptr.ToPointer(), symbolSubNo) > 0)
                {
                    return symbol;
                }
            }
            return null;
        }

        public unsafe Symbol GetSymbol(int index)
        {
            global::SymbolType type1;
            IntPtr ptr;
            if (this.m_native == null)
            {
                return null;
            }
            // Here the geometry type comes from the stored type itself: PntRaster gives a point
            // raster, RegRaster a region raster, and so on for each case.
            type1 = Module1.irf(this.m_native, index);
            Symbol symbol = null;
            switch (type1)
            {
                case global::SymbolType.PntVector:
                    symbol = new VectorSymbol(SymbolGeomType.GeomPnt);
                    break;

                case global::SymbolType.LinVector:
                    symbol = new VectorSymbol(SymbolGeomType.GeomLin);
                    break;

                case global::SymbolType.RegVector:
                    symbol = new VectorSymbol(SymbolGeomType.GeomReg);
                    break;

                case global::SymbolType.PntRaster:
                    symbol = new RasterSymbol(SymbolGeomType.GeomPnt);
                    break;

                case global::SymbolType.RegRaster:
                    symbol = new RasterSymbol(SymbolGeomType.GeomReg);
                    break;

                case global::SymbolType.PntTrueType:
                    symbol = new TrueTypeSymbol(SymbolGeomType.GeomPnt);
                    break;

                case global::SymbolType.RegTrueType:
                    symbol = new TrueTypeSymbol(SymbolGeomType.GeomReg);
                    break;

                case global::SymbolType.PntGIF:
                    symbol = new GIFSymbol(SymbolGeomType.GeomPnt);
                    break;
            }
            if (symbol != null)
            {
                ptr = symbol.Handle;
                // ire gets the index and the new symbol's pointer; only a result above zero
                // returns the symbol.
                if (Module1.ire(this.m_native, index, (GSymbol*) ptr.ToPointer()) > 0)
                {
                    return symbol;
                }
            }
            return null;
        }

        public unsafe int IndexOf(SymbolGeomType geomType, int symbolNo, int symbolSubNo)
        {
            if (this.m_native == null)
            {
                return -1;
            }
            // irc's result is returned unchanged; -1 comes from this side only when the collection
            // is gone.
            return Module1.irc(this.m_native, (global::SymbolGeomType) geomType, symbolNo, symbolSubNo);
        }

        /// <summary>
        /// Both values of disposing lead to FreeNative.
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

        #region IDisposable 成员

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
