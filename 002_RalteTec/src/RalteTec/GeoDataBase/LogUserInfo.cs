/*
 * Carries one user-defined log entry: user, time, event code, application and description; the
 * three string fields start empty rather than null.
 */
using System;

namespace RalteTec.GeoDataBase
{
    //用户自定义日志信息类

    public class LogUserInfo
    {
        public LogUserInfo()
        {
            this.UserName = String.Empty;
            this.AppName = String.Empty;
            this.EventDes = String.Empty;
        }

        public int ID;
        public string UserName;
        public DateTime EventTime;
        public int EventCode;

        public string AppName;
        public string EventDes;
    }
}
