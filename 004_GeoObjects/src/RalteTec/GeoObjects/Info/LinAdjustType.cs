/*
 * Two-value adjustment choice: Adjust is 0 and NoAdjust is 1.
 */
namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 调整类型
    /// </summary>
    public enum LinAdjustType
    {
        Adjust=0,
        NoAdjust=1
    }
}
