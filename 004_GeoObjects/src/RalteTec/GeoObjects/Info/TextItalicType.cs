/*
 * Text slant modes, numbered implicitly from Normal at 0 to RightItalic at 4.
 */
namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 文本斜体类型
    /// </summary>
    public enum TextItalicType
    {
        Normal = 0,
        LeftItalic,
        LeftTowerAloft,
        RightTowerAloft,
        RightItalic,
    }
}
