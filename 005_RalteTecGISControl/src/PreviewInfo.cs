namespace RalteTec.GISControl
{
	/// <summary>
	/// 预览信息结构体。
	/// </summary>
    public struct PreviewInfo
    {
	    /// <summary>
	    /// Frame Set:Pixel.
	    /// </summary>
        public int FrameMargin;

	    /// <summary>
	    /// Pixel.
	    /// </summary>
	    /// <value>The width of the shadow.</value>
        public int ShadowWidth;
  
        /// <summary>
        /// Display at best,Unit is Pixel.
        /// </summary>
        public int PageMargin;

        /// <summary>
        /// 横向页数.
        /// </summary>
        /// <value>The h page number.</value>
        public int HPageNum;

        /// <summary>
        /// 纵向页数.
        /// </summary>
        /// <value>The v page number.</value>
        public int VPageNum;

        /// <summary>
        /// Show The Page Number On Paper.
        /// </summary>
        public bool ShowPageNo;
    }
}
