/*
 * Three cluster methods, numbered 0 to 2.
 */
namespace RalteTec.Analysis.StatAnalysis
{
    public enum ClusterType
    {
        Direct = 0,
        MinDistance = 1,
        MaxDistance = 2
    }
}
