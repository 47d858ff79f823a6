using System;
namespace RalteTec.GeoDataBase
{
    //地理数据库角色信息类

    public class RoleInfo
    {
        /// <summary>
        /// Name and description start empty so callers need no null checks.
        /// </summary>
        public RoleInfo()
        {
            this.Name = String.Empty;
            this.Des = String.Empty;
        }

        /**@brief 角色ID*/
        public int ID;
        /**@brief 角色名称*/
        public string Name;
        /**@brief 角色描述*/
        public string Des;

    };
}
