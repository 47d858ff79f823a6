/*
 * Line style kinds, numbered implicitly from General at 0 to Arrow at 4.
 */
namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 线型枚举
    /// </summary>
    public enum LineStyle
    {
        General=0,
        Mark,
        Gradual,
        Telegraphic,
        Arrow
    }
}
