using System;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 要素集对象接口
    /// </summary>
    public interface IEntityDesc
    {
        /// <summary>
        /// 设置要素集类型
        /// </summary>
        MDEntityType Type { set; }
    }
}
