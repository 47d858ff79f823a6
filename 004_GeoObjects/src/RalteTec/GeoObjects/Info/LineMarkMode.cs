/*
 * Mark placement modes with explicit values 0 to 6, from general marking through marking every
 * one.
 */
namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 标记点格式枚举
    /// </summary>
    public enum LineMarkMode
    {
        GeneralMode=0,
        BeginMarkMode=1,
        EndMarkMode=2,
        BeginAndEndMarkMode=3,
        MiddleMarkMode=4,
        MiddleOfTwoMarkMode=5,
        EveryOneMarkMode=6
    }
}
