/*
 * Builds HTML for a text string with given font, style, size, colour, spacing, layout, background
 * and angle. The text is copied into an ANSI buffer for the native CvtStrToHTML call, and the
 * native result is turned back into a managed string.
 */
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;
namespace RalteTec.GeoMap.EditUtility
{
    /// <summary>
    /// 算法库提供的符号化处理过程
    /// </summary>
    public class OutDriver
    {
        /// <summary>
        /// 将字符串转化为html
        /// </summary>
        /// <param name="text">字符串文本</param>
        /// <param name="zt">字体对象</param>
        /// <param name="zx">字形对象</param>
        /// <param name="ztHiWi">字体高宽框</param>
        /// <param name="ztClr">字体颜色</param>
        /// <param name="space">字间距</param>
        /// <param name="hvpl">排列方式</param>
        /// <param name="bkClr">背景色颜色</param>
        /// <param name="angle">字旋转角度</param>
        /// <returns>转换的字符串</returns>
        public static string CvtStrToHTML(string text, short zt, short zx, double ztHiWi, int ztClr, int space, sbyte hvpl, int bkClr, int angle)
        {
            unsafe
            {
                // Null text returns null before any native buffer is made.
                if (null == text)
                    return null;

                sbyte* pText = Module1.ManagedString2UnmanagedStringA(text);

                sbyte* ptr = Module1.CvtStrToHTML(pText, zt, zx, ztHiWi, ztClr, space, hvpl, bkClr, angle);

                if (null != pText)
                {
                    // The input buffer is freed right after the call, before the result is
                    // checked, so it is released on every path that reaches the native call.
                    Module1.free((void*)pText);
                    pText = null;
                }

                if (null == ptr)
                {
                    // A null native result is passed on to the caller as null.
                    return null;
                }
                else
                {
                    return Module1.UnManagedString2ManagedStringA(ptr);
                }
            }
        }
    }
}
