/*
 * Carries one operation-log entry: the event, its time and status, and the class and object it
 * touched, tied to a user-log ID; UserName and EventName start empty.
 */
using System;

namespace RalteTec.GeoDataBase
{
    //操作日志信息类
    public class LogSysInfo
    {
        public LogSysInfo()
        {
            this.UserName = String.Empty;
            this.EventName = String.Empty;
        }

        public int ID;
        public int UserLogID;
        public string UserName;
        public DateTime EventTime;
        public string EventName;
        public int Status;
        public XClsType ClsType;
        public int ClsID;
        public int ObjID;
    }
}
