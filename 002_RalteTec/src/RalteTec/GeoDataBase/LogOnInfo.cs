/*
 * Carries one user log-on record: ID, user name, log-on and log-off times, IP and application
 * name; the three strings start empty, not null.
 */
using System;

namespace RalteTec.GeoDataBase
{
    //用户登录日志信息类

    public class LogOnInfo
    {
        public LogOnInfo()
        {
            this.UserName = String.Empty;
            this.IP = String.Empty;
            this.AppName = String.Empty;
        }

        public int ID;
        public string UserName;
        public DateTime LogOnTime;
        public DateTime LogOffTime;

        public string IP;
        public string AppName;
    }
}
