/*
 * Three cluster distance measures, numbered 0 to 2.
 */
namespace RalteTec.Analysis.StatAnalysis
{
    public enum ClusterDistanceType
    {
        Abs = 0,
        Euclid = 1,
        Chebi = 2
    }
}
