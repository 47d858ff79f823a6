using RalteTec.GeoObjects;




namespace RalteTec.GeoObjects.Att
{
    internal unsafe struct CFIELD_HEAD
    {
    }
}
