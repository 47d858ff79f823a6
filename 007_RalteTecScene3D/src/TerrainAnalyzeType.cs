namespace RalteTec.Scene3D
{
    /// <summary>
    /// Stored as short; Unknown at 0 is the default, and ColorTable_Set only changes the flood
    /// colour table rather than running an analysis.
    /// </summary>
    public enum TerrainAnalyzeType : short
    {
        //
        //   总结:
        //     修改浸没区颜色表
        ColorTable_Set = 9,
        //
        //   总结:
        //     剖面线分析
        SecLin_Show = 8,
        //
        //   总结:
        //     点位查询
        Point_Query = 7,
        //
        //   总结:
        //     通视分析
        Visible_Analyze = 6,
        //
        //   总结:
        //     坡向分析
        Aspect_Analyze = 5,
        //
        //   总结:
        //     坡度分析
        Slope_Analyze = 4,
        //
        //   总结:
        //     视域分析
        ViewShed_Analyze = 3,
        //
        //   总结:
        //     挖填方平衡分析
        CutFill_Analyze = 2,
        //
        //   总结:
        //     淹没分析
        Flood_Analyze = 1,
        /// <summary>
        /// Zero value, so an uninitialised field reads as Unknown.
        /// </summary>
        Unknown = 0
    }
}
