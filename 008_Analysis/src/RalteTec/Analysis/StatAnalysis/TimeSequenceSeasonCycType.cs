namespace RalteTec.Analysis.StatAnalysis
{
    public enum TimeSequenceSeasonCycType
    {
        /// <summary>
        /// Numeric values are fixed by the native side; keep them unchanged.
        /// </summary>
        Month = 0,
        Quarter = 1
    }
}
