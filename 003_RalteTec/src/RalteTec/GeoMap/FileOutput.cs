/*
 * Declares the output methods every layout wrapper provides: four abstract methods that write a
 * rendering to an EPS file, a raster file, an image file or an in-memory byte array, each
 * returning its success as a one-byte bool. A static helper passes a file name and print style
 * straight to the native raster print routine.
 */
namespace RalteTec.GeoMap
{
    using System;
    using System.Runtime.InteropServices;

    public abstract partial class FileOutput
    {
        public FileOutput()
        {

        }

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool OutputToEPSFile(string fileName, double wid, double hei, [MarshalAs(UnmanagedType.U1)] bool embedPS);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool OutputToRasterFile(string fileName, double wid, double hei, double dpi, FileMode mode);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool OutputToImageFile(string fileName, int wid, int hei, ImgType type, [MarshalAs(UnmanagedType.U1)] bool transparent, int bcolor, [MarshalAs(UnmanagedType.U1)] bool antialiasing);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool OutputToStream(int wid, int hei, ImgType type, [MarshalAs(UnmanagedType.U1)] bool transparent, int bcolor, [MarshalAs(UnmanagedType.U1)] bool antialiasing, out byte[] buf);

        public static void RasterPrint(string filename, PrintStyle style)
        {
            // A null name returns without printing, and the caller gets no result either way.
            if (null == filename)
            {
                return;
            }

            // Copies the name into unmanaged memory as an ANSI string; the block is freed with
            // FreeHGlobal once the native call returns.
            IntPtr fileUtf8 = Marshal.StringToHGlobalAnsi(filename);
            if (IntPtr.Zero == fileUtf8)
            {
                return;
            }

            // The managed PrintStyle is cast to the native enum of the same name, so the two enums
            // must keep the same numeric values.
            FileOutput.PrintToRasterFileByDll(fileUtf8, (global::PrintStyle)style);
            Marshal.FreeHGlobal(fileUtf8);
            fileUtf8 = IntPtr.Zero;
        }
    }

}
