using System;

namespace RalteTec.GeoDataBase.Convert
{
    /// <summary>
    /// 枚举类型CADBlockProc
    /// </summary>
    public enum CADBlockProc
    {
        /// <summary>
        /// 作为符号化导出
        /// </summary>
        Symbol = 1,
        /// <summary>
        /// 作为独立对象导入
        /// </summary>
        Explode = 0
    }
}
