/*
 * Line joint styles, numbered like LinHeadType: Round 0, Square 1, Butt 2.
 */
namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 线转弯衔接样式枚举
    /// </summary>
    public enum LinJointType
    {
        Round = 0,
        Square,
        Butt
    }
}
