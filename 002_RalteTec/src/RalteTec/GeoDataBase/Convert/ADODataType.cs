/*
 * Lists column data types using the numeric codes of ADO's DataTypeEnum, so casting between this
 * enum and an ADO type code keeps the number unchanged. Members are not in numeric order, and the
 * codes have gaps.
 */
using System;

namespace RalteTec.GeoDataBase.Convert
{
    /// <summary>
    /// 枚举类型ADODataType
    /// </summary>
    public enum ADODataType
    {
        /// <summary>
        /// 8192 is a single bit above every other member's value, the largest of which is 205, so
        /// it can be OR-ed with another member without overlapping it.
        /// </summary>
        AdoArray = 8192,
        AdoVarNumeric = 139,
        AdoPropVariant = 138,
        AdoFileTime = 64,
        AdoChapter = 136,
        AdoLongVarBinary = 205,
        AdoVarBinary = 204,
        AdoBinary = 128,
        AdoLongVarWChar = 203,
        AdoVarWChar = 202,
        AdoWChar = 130,
        AdoLongVarChar = 201,
        AdoVarChar = 200,
        AdoChar = 129,
        AdoBSTR = 8,
        AdoDBTimeStamp = 135,
        AdoDBTime = 134,
        AdoDBDate = 133,
        AdoDate = 7,
        AdoGUID = 72,
        AdoIUnknown = 13,
        AdoIDispatch = 9,
        AdoVariant = 12,
        AdoUserDefined = 132,
        AdoError = 10,
        AdoBoolean = 11,
        AdoNumeric = 131,
        AdoDecimal = 14,
        AdoCurrency = 6,
        AdoDouble = 5,
        AdoSingle = 4,
        AdoUnsignedBigInt = 21,
        AdoUnsignedInt = 19,
        AdoUnsignedSmallInt = 18,
        AdoUnsignedTinyInt = 17,
        AdoBigInt = 20,
        AdoInteger = 3,
        AdoSmallInt = 2,
        AdoTinyInt = 16,
        AdoEmpty = 0
    }
}
