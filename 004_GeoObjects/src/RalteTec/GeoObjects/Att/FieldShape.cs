/*
 * Field dialog appearance codes, numbered from 1, so zero matches no member.
 */
namespace RalteTec.GeoObjects.Att
{
    /// <summary>
    /// 字段外观枚举,用于描述输司空道数据的字段对话框的外观
    /// </summary>
    public enum FieldShape
    {
        FldShpEdit = 1,
        FldShpCombo = 2,
        FldShpCheck = 3,
        FldShpButton = 4,
    }
}
