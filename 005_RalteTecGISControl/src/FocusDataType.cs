namespace RalteTec.GISControl
{
	/// <summary>
	/// Focus数据类型
	/// </summary>
	public enum FocusDataType
	{
		/// <summary>
		/// 所有Focus数据
		/// </summary>
		All = -1,
		/// <summary>
		/// 亮显
		/// </summary>
		Flash = 1,  
		/// <summary>
		/// 高亮度
		/// </summary>
		HighLight = 2,
	}
}
