/*
 * Vertex styles; Circle is 1 and UnCircle is 2, opposite to declaration order.
 */
namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 线拐点样式枚举
    /// </summary>
    public enum LinPntType
    {
        None=0,
        UnCircle=2,
        Circle=1
    }
}
