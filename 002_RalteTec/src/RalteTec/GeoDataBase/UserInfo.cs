using System;
namespace RalteTec.GeoDataBase
{
    //地理数据库用户信息类

    public class UserInfo
    {
        /// <summary>
        /// Name and description start empty; flags start false and CreateTime at its default.
        /// </summary>
        public UserInfo()
        {
            this.Name = String.Empty;
            this.Des = String.Empty;
        }

        /**@brief 用户ID*/
        public int ID;
        /**@brief 用户名称*/
        public string Name;
        /**@brief 是否被禁用*/
        public bool IsForbidden;
        /**@brief 是否可以改变密码*/
        public bool CanChangePswd;
        /**@brief 创建时间*/
        public DateTime CreateTime;
        /**@brief 用户描述*/
        public string Des;
    }
}
