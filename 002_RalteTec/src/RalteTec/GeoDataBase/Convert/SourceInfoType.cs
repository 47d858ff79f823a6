/*
 * Has one member, CONVERT_MPDOPT_CONVTABLE, equal to 1, as DestInfoType has.
 */
using System;

namespace RalteTec.GeoDataBase.Convert
{
    /// <summary>
    /// 枚举类型SourceInfoType
    /// </summary>
    public enum SourceInfoType
    {
        CONVERT_MPDOPT_CONVTABLE=1
    }
}
