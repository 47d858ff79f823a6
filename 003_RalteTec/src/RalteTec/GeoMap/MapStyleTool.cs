/*
 * Bit flags for layer style parts; each is a distinct power of two, so 1 | 8 gives 9.
 */
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 专题样式标识对象
    /// </summary>
    public class MapStyleTool
    {
        public static int AttributeFlag = 1;
        public static int LabelFlag = 2;
        public static int DisAttFlag = 4;
        public static int ThemesFlag = 8;
        public static int FieldsFlag = 16;
    }
}
