/*
 * Elevation datum codes with explicit values 0 to 12; HH1956 is 1 and HH1954 is 2, opposite to
 * their declaration order.
 */
namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// 高程类型
    /// </summary>
    public enum SRefElevtype
    {
        HH1985 = 0,
        HH1954 = 2,
        HH1956 = 1,
        KanMen = 3,
        WuSong = 4,
        DaGu = 5,
        DaLian = 6,
        LuoXTaZero = 7,
        WuSongZero = 8,
        FeiHHeZero = 9,
        DaGuZero = 10,
        ZhuJiang = 11,
        User = 12,
    }
}
