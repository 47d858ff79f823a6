/*
 * Line head styles; Square and Butt take implicit values 1 and 2.
 */
namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 线起始端头样式枚举
    /// </summary>
    public enum LinHeadType
    {
        Round = 0,
        Square,
        Butt
    }
}
