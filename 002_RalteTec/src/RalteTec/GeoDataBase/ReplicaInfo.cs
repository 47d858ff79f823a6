using System;
using System.Runtime.InteropServices;
namespace RalteTec.GeoDataBase
{
    //地理数据副本信息类

    public class ReplicaInfo
    {
        /// <summary>
        /// Strings start empty and a new SvcInfo is created for the connection details.
        /// </summary>
        public ReplicaInfo()
        {
            this.Name = String.Empty;
            this.Owner = String.Empty;

            this.Version = String.Empty;

            this.ParentOwner = String.Empty;
            this.ParentGDBName = String.Empty;

            // The replica owns this SvcInfo; since it is disposable, whoever drops the replica
            // should dispose it.
            this.RepCInfo = new SvcInfo();
        }

        /** @brief  数据库名称*/
        public int ID;
        public string Name;
        /** @brief  拥有者*/
        public string Owner;
        /* @brief  副本生成时的数据库版本*/
        public string Version;
        /** @brief  父库ID*/
        public int ParentID;
        /** @brief  父库拥有者*/
        public string ParentOwner;
        /** @brief  父库名*/
        public string ParentGDBName;
        /** @brief  副本生成日期*/
        public DateTime RepDate;
        /** @brief  数据库GUID*/
        public Guid RepGuid;

        /** @brief  服务器信息*/
        public SvcInfo RepCInfo;

        /** @brief  拓扑角色*/
        public byte Role;
    }
}
