namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// Each value indexes an input parameter slot; the numbers run 0 to 15 without gaps and must
    /// stay aligned with the native parameter order.
    /// </summary>
    public enum StatInParamType
    {
        ClusterType = 0,
        ClusterDistanceType = 1,
        ClusterNum = 2,
        RegressType = 3,
        RegressPhaseSignificance = 4,
        RegressPolynomialDegree = 5,
        TimeSequenceType = 6,
        TimeSequenceMoveAverageMaxNum = 7,
        TimeSequenceExponentSmoothWeights = 8,
        TimeSequencePredictionTime = 9,
        TimeSequenceSeasonCycType = 10,
        TimeSequenceAutoRegressionStageNum = 11,
        MarkovPredictionTime = 12,
        TrendSurfaceDegree = 13,
        TrendSurfaceSteptest = 14,
        CorrelationType = 15
    }
}
