/*
 * Plain holder for one SQL server entry: host name, IP address and port.
 */
namespace RalteTec.GeoDataBase.Config
{
	///<summary>
	///Sql服务信息
	///</summary>
	public class SQLSvrInfo
	{
		public string Host;
		public string ipAddress;
		public int port;
	};
}
