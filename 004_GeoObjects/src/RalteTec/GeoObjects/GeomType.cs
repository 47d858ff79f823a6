/*
 * Element class codes; values are explicit and sparse, skipping 4 and 6 to 10.
 */
namespace RalteTec.GeoObjects
{
    /// <summary>
    /// 几何属性类型
    /// </summary>
    public enum GeomType
    {
        Unknown = 0,
        Pnt = 1,
        Lin = 2, 
        Reg = 3, 
        Ann = 5, 
        Surface = 11, 
        Entity = 12,
    }
}
