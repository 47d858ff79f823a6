/*
 * Plain field holder describing one attribute index and the table it belongs to.
 */
namespace RalteTec.GeoDataBase
{
	///<summary>
	///属性索引信息
	///</summary>
	public class AttIndexInfo
	{
		public string IndexName;
		public string TableName;
		public string TableOwner;
		public string IndexKeys;
		public string Desicribe;
	};
}
