/*
 * Five numbered correction ways, 0 through 4, chosen by value.
 */
namespace RalteTec.Analysis.Correction
{
    public enum CorrectWay
    {
        BLOCK = 0,
        LINE = 1,
        QUANTIC2 = 2,
        QUANTIC3 = 3,
        DOUBLE_QUANTIC3 = 4
    }
}
