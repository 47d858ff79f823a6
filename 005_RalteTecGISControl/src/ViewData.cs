namespace RalteTec.GISControl
{
    /// <summary>
    /// 刷新模式.
    /// </summary>
    public enum ViewRefreshMode
    {
        /// <summary>
        /// modeGeneral.
        /// </summary>
        modeGeneral = 1,
        /// <summary>
        /// modeIntelligent.
        /// </summary>
        modeIntelligent = 2,
        /// <summary>
        /// modeRealTime.
        /// </summary>
        modeRealTime = 3
    }

    /// <summary>
    /// 布局窗口的刷新模式.
    /// </summary>
    public enum LayoutViewRefreshMode
    {
        /// <summary>
        /// modeGeneral.
        /// </summary>
        modeGeneral = 1,
        /// <summary>
        /// modeIntelligent.
        /// </summary>
        modeIntelligent = 2,
        /// <summary>
        /// modeRealTime.
        /// </summary>
        modeRealTime = 3
    }
}
