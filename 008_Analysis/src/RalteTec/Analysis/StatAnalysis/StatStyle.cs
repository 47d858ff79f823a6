namespace RalteTec.Analysis.StatAnalysis
{
    public enum StatStyle
    {
        /// <summary>
        /// Values start at 1, so 0 matches no member.
        /// </summary>
        Count = 1,
        Frequency = 2,
        Sum = 3,
        Expression = 4,
        Max = 5,
        Min = 6,
        Average = 7,
        Variance = 8,
        SDeviation = 9
    }
}
