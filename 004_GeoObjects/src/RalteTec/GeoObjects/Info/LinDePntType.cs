/*
 * Line end-point styles; Arrow and DoubleArrow take implicit values 1 and 2.
 */
namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 线起始端头点样式枚举
    /// </summary>
    public enum LinDePntType
    {
        None = 0,
        Arrow,
        DoubleArrow
    }
}
