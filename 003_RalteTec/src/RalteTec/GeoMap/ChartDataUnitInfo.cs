namespace RalteTec.GeoMap
{
	/// <summary>
	/// 专业统计图全局须知信息
	/// </summary>
	public class ChartDataUnitInfo
	{
		/// <summary>
		/// 统计数据分级
		/// </summary>
		public DataLevel DataLevel;

		/// <summary>
		/// 统计数据单位和字体参数设置
		/// </summary>
		public TextInfo TextInfo;

		public ChartDataUnitInfo()
		{
			// Defaults to the Hundred level with no text settings; callers must supply TextInfo
			// before use.
			DataLevel = DataLevel.Hundred;
			TextInfo = null;
		}
	}
}
