/*
 * Four correlation kinds, numbered 0 to 3.
 */
namespace RalteTec.Analysis.StatAnalysis
{
    public enum CorrelationType
    {
        Simple = 0,
        Rank = 1,
        Partial = 2,
        Complex = 3
    }
}
