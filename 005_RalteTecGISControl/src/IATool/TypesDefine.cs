namespace RalteTec.GISControl.IATool
{
	/// <summary>
	/// 工具状态枚举
	/// </summary>
	public enum ToolState
	{
        /// <summary>
        /// 未开始.
        /// </summary>
	    Unstart = 0,
		/// <summary>
		/// 工具正在执行
		/// </summary>
        Running = 1,
		/// <summary>
		/// 工具被暂停
		/// </summary>
        Pause   = 2
	}

    /// <summary>
    /// 工具选择类型.
    /// </summary>
    public enum SelectType
    {
        /// <summary>
        /// 矩形.
        /// </summary>
        Rectangle   = 0,
        /// <summary>
        /// 圆形.
        /// </summary>
        Circle      = 1,
        /// <summary>
        /// 多边形.
        /// </summary>
        Polygon     = 2,
    }
}
