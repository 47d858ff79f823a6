/*
 * Wraps a native raster symbol that can be loaded from a file and given a transparent colour. Its
 * width and height are read from the native bitmap header that Module1.irp returns. Every member
 * checks m_extnative first and returns false or 0 when it is null.
 */
namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;
    using System.Runtime.InteropServices;

    public partial class RasterSymbol : Symbol
    {
        private unsafe CGRasterSymbol* m_extnative;

        /// <summary>
        /// A new, empty raster symbol of the given geometry type, owned by this wrapper.
        /// </summary>
        public unsafe RasterSymbol(SymbolGeomType geomType)
        {
            // The managed geometry type is cast to the global enum of the same name for the native
            // constructor, and the base NativeSymbol is then aimed at the same object, so Handle
            // and GeomType read it.
            this.m_extnative = Module1.CGRasterSymbol_New((global::SymbolGeomType) geomType);
            this.NativeSymbol = (GSymbol*) this.m_extnative;
            this.m_bfree = true;
        }

        public unsafe RasterSymbol Clone()
        {
            RasterSymbol symbol1 = null;
            symbol1 = new RasterSymbol(base.GeomType);
            Module1.eck(symbol1.m_extnative, this.m_extnative);
            return symbol1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetRasterFile(string fileName)
        {
            sbyte* numPtr;
            int num;
            if (this.m_extnative == null)
            {
                return false;
            }
            // fileName becomes a native string that is released after irq, whatever irq returned;
            // only a result above zero means success.
            numPtr = Module1.ManagedString2UnmanagedStringA(fileName);
            num = Module1.irq(this.m_extnative, numPtr);
            if (numPtr != null)
            {
                Module1.TlsFree((void*)numPtr);
                numPtr = null;
            }
            return (num > 0);
        }

        public unsafe int GetWidth()
        {
            if (this.m_extnative == null)
            {
                return 0;
            }
            tagBITMAPINFO* infoPtr = Module1.irp(this.m_extnative);
            if (infoPtr == null)
            {
                return 0;
            }
            // biWidth comes from the BITMAPINFO header; 0 is also returned when there is no native
            // symbol or no header.
            return infoPtr->bmiHeader.biWidth;
        }

        public unsafe int GetHeight()
        {
            if (this.m_extnative == null)
            {
                return 0;
            }
            tagBITMAPINFO* infoPtr = Module1.irp(this.m_extnative);
            if (infoPtr == null)
            {
                return 0;
            }
            // biHeight is passed through unchanged; in a BITMAPINFOHEADER it is negative for a
            // top-down bitmap.
            return infoPtr->bmiHeader.biHeight;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetTransparentColor(byte r, byte g, byte b)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            // The red, green and blue bytes go to iro as separate arguments, and only a result
            // above zero gives true.
            return (Module1.iro(this.m_extnative, r, g, b) > 0);
        }
	}
}
