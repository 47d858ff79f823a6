/*
 * Storage modes: FilePath is 0 and Data is 1.
 */
namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 数据保存类型
    /// </summary>
    public enum SaveType
    {
        FilePath=0,
        Data=1,
    }
}
