using RalteTec.GeoObjects;
using System.Runtime.InteropServices;




namespace RalteTec.GeoObjects.Att
{
    // Fields.cs steps through field arrays by 52 bytes.
    [StructLayout(LayoutKind.Sequential, Size = 52)]
    internal unsafe struct CFIELD_HEAD
    {
    }
}
