namespace RalteTec.GeoDataBase
{
    //地理数据库信息类@brief

    public class DBInfo
    {
        /** @brief  数据库文件信息*/
        public DBFileInfo DataBaseFileInfo;
    }
}
