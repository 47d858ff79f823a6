namespace RalteTec.GeoDataBase.MiddleWare
{
	/// <summary>
	/// Values start at 100 and skip 108 to 110, with ArcLocal at 111. Each member is numbered
	/// explicitly, so a new one needs an unused number, not simply the next in line.
	/// </summary>
	public enum MiddleWareType
	{
		/// <summary>
		///未知的中间件
		/// </summary>
		Unknown = 0,
		/// <summary>
		///6x地理数据库中间件
		/// </summary>
		V6X	= 100,
        /// <summary>
        ///ArcSDE地理数据库中间件
        /// </summary>
        ArcSDE=101,

        /// <summary>
        ///MapInfo地理数据库中间件
        /// </summary>
        MapInfo=102,
        /// <summary>
        ///CAD地理数据库中间件
        /// </summary>
        CAD=103,
        /// <summary>
        ///OGR地理数据库中间件
        /// </summary>
        OGR = 104,
        /// <summary>
        ///VCT地理数据库中间件(国家基础地理信息中心)
        /// </summary>
        VCT = 105,
        /// <summary>
        ///ArcGIS空间数据库中间件(根据Geodatabase实现)
        /// </summary>
        SDO = 106,
        /// <summary>
        ///Access数据库中间件(根据ADO实现)
        /// </summary>
        Access = 107,
        /// <summary>
        ///ArcSDE数据库中间件直接操作数据库
        /// </summary>
        ArcLocal = 111
	}
}
