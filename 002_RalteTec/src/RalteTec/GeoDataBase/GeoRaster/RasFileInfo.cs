namespace RalteTec.GeoDataBase.GeoRaster
{
	/// <summary>
	/// 记录所有影像文件扩展名（用来做过滤条件的）
	/// </summary>
	public struct RasFileExtInfo
	{
		public int Kind;//格式类型
		public string FileExt1;//影像文件扩展名
		public string FileExt2;//影像金字塔扩展名
		public string Driver;//驱动名
		public string Filter;//影像文件过滤
		public string Descripe;//格式描述
	}
	/// <summary>
	/// Input is 0, so a default value selects the extensions supported for reading.
	/// </summary>
	public enum RasFileExtType
	{
		Input=0,	//读取文件支持的扩展名类型
		Output=1,	//写文件时支持的扩展名类型
	};
}
