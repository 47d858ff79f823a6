/*
 * Wraps a native GIF symbol whose image can be set from a file path or from bytes in memory. Each
 * setter copies its input into a native buffer, passes it to a Module1 call and releases the
 * buffer afterwards. A native result above zero counts as success.
 */
namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;
    using System;
    using System.Runtime.InteropServices;

    public partial class GIFSymbol : Symbol
    {
		private unsafe CGGIFSymbol* m_extnative;

		public unsafe GIFSymbol Clone()
        {
            GIFSymbol symbol1 = null;
            // The copy takes the source's GeomType, which is read from the native symbol and is
            // Unknown when there is none.
            symbol1 = new GIFSymbol(base.GeomType);
            Module1.ece(symbol1.m_extnative, this.m_extnative);
            return symbol1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetGIFFile(string fileName)
        {
            sbyte* numPtr;
            int num;
            if (this.m_extnative == null)
            {
                return false;
            }
            // The path becomes a native string that is released with Module1.TlsFree once irk has
            // returned, whatever irk gave back.
            numPtr = Module1.ManagedString2UnmanagedStringA(fileName);
            num = Module1.irk(this.m_extnative, numPtr);
            if (numPtr != null)
            {
                Module1.TlsFree((void*)numPtr);
                numPtr = null;
            }
            return (num > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetGIFData(byte[] data)
        {
            byte* numPtr;
            int num;
            bool flag;
            if ((this.m_extnative == null) || (data == null))
            {
                return false;
            }
            numPtr = null;
            num = data.Length;
            // The buffer is exactly data.Length bytes; if Module1.TlsAlloc returns null the method
            // gives false before anything is copied.
            numPtr = (byte*) Module1.TlsAlloc((uint) num);
            if (numPtr == null)
            {
                return false;
            }
            IntPtr destination = (IntPtr) numPtr;
            // Marshal.Copy fills the whole buffer before irj sees it, and the buffer is released
            // below on both the true and the false path.
            Marshal.Copy(data, 0, destination, num);
            if (Module1.irj(this.m_extnative, numPtr, num) > 0)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            if (numPtr != null)
            {
                Module1.TlsFree((void*)numPtr);
                numPtr = null;
            }
            return flag;
        }
    }
}
