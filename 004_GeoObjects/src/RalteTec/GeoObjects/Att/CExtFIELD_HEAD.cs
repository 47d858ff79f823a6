using RalteTec.GeoObjects;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Att
{
    // ExtField.cs reads up to offset 140; the native keeps the type, shape entries and values after that.
    [StructLayout(LayoutKind.Sequential, Size = 176)]
    internal unsafe struct CExtFIELD_HEAD
    {
    }
}
