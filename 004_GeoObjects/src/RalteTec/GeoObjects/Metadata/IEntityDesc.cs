using System;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 要素集对象接口
    /// </summary>
    public interface IEntityDesc
    {
        /// <summary>
        /// 获取或设置要素集名称
        /// </summary>
        String Name { get; set; }
        /// <summary>
        /// 获取或设置要素集类型
        /// </summary>
        MDEntityType Type { get; set; }
    }
}
