/*
 * Gap generation mode: Byrule is 0 and Bypoint is implicitly 1.
 */
namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 产生间隔类型
    /// </summary>
    public enum LinStyleMakeType
    {
        Byrule=0,
        Bypoint
    }
}
