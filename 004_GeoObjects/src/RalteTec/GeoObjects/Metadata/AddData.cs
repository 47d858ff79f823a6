namespace RalteTec.GeoObjects.Metadata
{
	/// <summary>
	/// Holds data to add. Savetype defaults to SaveType.Data, Addtype keeps its enum default, and
	/// BlobVal starts as null.
	/// </summary>
	public class AddData
	{
		/// <summary>
		/// 添加数据的类型
		/// </summary>
		public AddType Addtype;
		/// <summary>
		/// 数据保存方式
		/// </summary>
		public SaveType Savetype;
		/// <summary>
		/// 数据的字节数组
		/// </summary>
		public byte[] BlobVal;

		/// <summary>
		/// 构造函数
		/// </summary>
		public AddData()
		{
			//设置默认值
			Savetype = SaveType.Data;
		}
	};
};
