using System.Collections.Generic;
namespace RalteTec.GeoDataBase
{
    //GDB创建参数类@brief

    public class GDBCreateParam
    {
        /** @brief 数据库所有者@al API*/
        public string GDBOwner;

        /** @brief  数据库所有者密码@al API*/
        public string OwnerPsw;

        /** @brief  数据库名@al API*/
        public string GDBName;

        /** @brief  用户数据文件信息*/
        public List<DBFileInfo> DataFileInfos;

        /** @brief  日志数据文件信息*/
        public List<DBFileInfo> LogFileInfos;

        /** @brief  索引数据文件信息*/
        public DBFileInfo IndexFileInfo;
    }
}
