/*
 * Polyline kinds: BreakLin is 0 and SmoothLin is 1.
 */
namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 折线类型
    /// </summary>
    public enum LineType
    {
        BreakLin = 0,
        SmoothLin = 1
    }
}
