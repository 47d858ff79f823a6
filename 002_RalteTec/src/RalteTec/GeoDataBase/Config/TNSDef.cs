/*
 * Plain holder of one network node entry; every field, port included, is kept as a string.
 */
namespace RalteTec.GeoDataBase.Config
{
	///<summary>
	///网络节点信息
	///</summary>
	public class TNSDef
	{
		public string tnsName;
		public string prtclName;
		public string host;
		public string port;
		public string key;
		public string svr;
		public string srvName;
		public string SID;
		public string Presentation;
		public string res;
	};
}
