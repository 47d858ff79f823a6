namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// Values start at 1, so 0 matches no member.
    /// </summary>
    public enum StatClassMode
    {
        Class_OneVal = 1,
        Class_Sect = 2
    }
}
