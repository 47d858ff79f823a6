namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// Numeric values are fixed by the native side; keep them unchanged.
    /// </summary>
    public enum TimeSequenceType
    {
        MoveAverageOne = 0,
        MoveAverageTwo = 1,
        ExponentSmoothOne = 2,
        ExponentSmoothTwo = 3,
        ExponentSmoothThree = 4,
        Season = 5,
        Trendline = 6,
        Autoregression = 7
    }
}
