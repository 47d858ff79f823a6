/*
 * Nine statistical analysis kinds, numbered 0 to 8, which StatAnalysis.SaveAsCls maps to native
 * statistic types.
 */
namespace RalteTec.Analysis.StatAnalysis
{
    public enum StatAnaType
    {
        Cluster = 0,
        Regress = 1,
        TimeSeq = 2,
        Markov = 3,
        Trendface = 4,
        Correlation = 5,
        Grads = 6,
        Difference = 7,
        PCA = 8
    }
}
