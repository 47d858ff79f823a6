using System;
namespace RalteTec.GeoDataBase
{
    //地理数据库系统信息类@brief

    public class GDBSysInfo
    {
        /// <summary>
        /// String fields start empty rather than null so callers can use them without null checks.
        /// </summary>
        public GDBSysInfo()
        {
            this.DataFilePath = String.Empty;
            this.LogFilePath = String.Empty;
            this.Name = String.Empty;
            this.Owner = String.Empty;
        }

        /** @brief  ID*/
        public int ID;

        /** @brief  名称*/
        public string Name;
        /** @brief  拥有者*/
        public string Owner;

        /** @brief  系统Dll版本号*/
        public short SysVersion;

        /** @brief  系统ID*/
        public int SysID;


        /** @brief  数据库操作模式*/
        public short Mode;

        /** @brief  是否是临时数据库*/
        public bool IsTempDB;

        /** @brief  是否是进程独占*/
        public bool IsSingleProc;

        /** @brief  数据库状态（用于保存数据库的不可用性，如故障、冻结等）*/
        public int Status;

        /** @brief  扩展状态*/
        public int Status2;

        /** @brief  数据库类别*/
        public int Category;

        /** @brief  数据库全局ID*/
        public Guid GlobalID;

        /** @brief  数据库文件路径*/
        public string DataFilePath;

        /** @brief  数据库日志文件路径*/
        public string LogFilePath;

        /** @brief  数据库创建时间*/
        public ValueType CreateTime;

        /** @brief  上次数据库信息备份时间*/
        public ValueType BackupTime;
    }
}
