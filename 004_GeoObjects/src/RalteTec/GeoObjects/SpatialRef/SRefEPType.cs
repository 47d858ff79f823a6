/*
 * Ellipsoid codes; Beijing54 equals Krasovsky at 1 and Xian80 equals IUGG1975 at 2, so each pair
 * compares equal and converts to the same number.
 */
namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// 椭球体参数类型
    /// </summary>
    public enum SRefEPType
    {
        UnDefine = 0,
        Beijing54 = 1,
        Xian80 = 2,
        Krasovsky = 1,
        IUGG1975 = 2,
        IUGG1979 = 3,
        IUGG1983 = 4,
        UserDefine = 5,
        IUGG1967 = 6,
        WGS84 = 7,
        GRS80 = 8,
        WGS72 = 9,
        Australia1965 = 10
    }
}
