/*
 * Date and time classing modes built from bits: Y=1, M=2, D=4, h=0x10, m=0x20 and s=0x40. Each
 * combined mode is the OR of its parts, for example Class_YM 3 = 1|2 and Class_hms 0x70 =
 * 0x10|0x20|0x40.
 */
namespace RalteTec.Analysis.StatAnalysis
{
    public enum DateStatClassMode
    {
        Class_h = 0x10,
        Class_hm = 0x30,
        Class_hms = 0x70,
        Class_m = 0x20,
        Class_s = 0x40,
        Class_YM = 3,
        Class_D = 4,
        Class_MD = 6,
        Class_ms = 0x60,
        Class_YMD = 7,
        Class_M = 2,
        Class_Y = 1
    }
}
