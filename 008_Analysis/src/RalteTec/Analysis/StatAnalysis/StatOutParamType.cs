namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// Hex and decimal are mixed but the values run contiguously 0 to 0x17 (23); CorrelationRank=20
    /// sits between 0x13 and 0x15. Keep the sequence unbroken when editing.
    /// </summary>
    public enum StatOutParamType
    {
        ClusterOparam = 0,
        ClusterRecord = 1,
        RegressOparam = 2,
        RegressFlag = 3,
        RegressDegree = 4,
        MarkovProb = 5,
        PcaScoreMatrix = 6,
        PcaLoadMatrix = 7,
        PcaInfoContent = 8,
        TrendfaceOparam = 9,
        TrendfaceDegree = 10,
        TrendfaceRange = 11,
        TimeFittingValue = 12,
        TimePredictedValue = 13,
        TimeVariance = 14,
        TimeMaxtime = 15,
        TimeShowStyle = 0x10,
        TimeSmoothWeights = 0x11,
        TimeSmoothTwoMaxtime = 0x12,
        CorrelationSimple = 0x13,
        CorrelationRank = 20,
        CorrelationPartial = 0x15,
        CorrelationComplex = 0x16,
        GradsGradient = 0x17
    }
}
