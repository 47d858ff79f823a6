/*
 * Has one member, CONVERT_MPDOPT_CONVTABLE, equal to 1, as SourceInfoType has.
 */
using System;

namespace RalteTec.GeoDataBase.Convert
{
    /// <summary>
    /// 枚举类型DestInfoType
    /// </summary>
    public enum DestInfoType
    {
        CONVERT_MPDOPT_CONVTABLE=1
    }
}
