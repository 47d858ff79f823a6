using RalteTec.GeoObjects;

namespace RalteTec.GeoObjects.Att
{
    internal unsafe struct CExtFIELD_HEAD
    {
    }
}
