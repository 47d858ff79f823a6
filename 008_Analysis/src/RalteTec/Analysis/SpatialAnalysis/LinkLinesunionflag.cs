/*
 * Three union options for linking lines, numbered 0 to 2.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    public enum LinkLinesunionflag
    {
        notUnion = 0,
        MultiLine = 1,
        anyLine = 2
    }
}
