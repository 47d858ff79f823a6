/*
 * Field data type codes: FldUnknown is -1 and the rest run contiguously from FldString at 0 to
 * FldIPAddress at 21. Every value is set explicitly, so the numbers do not depend on member order.
 */
namespace RalteTec.GeoObjects.Att
{
    /// <summary>
    /// 字段类型枚举,用于描述输司空道数据的字段类型
    /// </summary>
    public enum FieldType
    {
        FldUnknown = -1,
        FldString = 0,
        FldByte = 1,
        FldBool=2,
        FldShort = 3,
        FldLong = 4,
        FldInt64 = 5,
        FldFloat = 6,
        FldDouble = 7,
        FldNumberic = 8,
        FldDate = 9,
        FldTime = 10,
        FldTimeStamp = 11,
        FldBinary = 12,
        FldBlob=13,
        FldText=14,
        FldPicture=15,
        FldMap=16,
        FldSound=17,
        FldVideo=18,
        FldTable=19,
        FldExt = 20,
        FldIPAddress=21,
    }
}
