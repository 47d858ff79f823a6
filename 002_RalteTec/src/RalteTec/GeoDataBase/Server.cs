/*
 * Wraps a native CGDBServer held in a ServerHandle and offers connecting, connection state and
 * type, and looking up, opening, deleting, attaching and detaching geodatabases by name or ID. ID
 * overloads turn IDs into names with GetDBName, and name overloads turn names into IDs with
 * GetDBID; 0 and null serve as not-found values that end in a false or null result. Methods that
 * reach native code first check the native pointer, and string arguments become unmanaged ANSI
 * copies released after the call. The parameterless constructor owns the native server, while the
 * IntPtr constructor only borrows it.
 */
using System;
namespace RalteTec.GeoDataBase
{
    public unsafe partial class Server : IDisposable
    {
        #region

        /** 
        *  句柄
        */
        public IntPtr Handle
        {
            // Converts the handle to CGDBServer* through ServerHandle's implicit operator;
            // IntPtr.Zero here means there is no native server.
            get
            {
                return new IntPtr((CGDBServer*)mNatve);
            }
        }

        #endregion


        /// <summary>
        /// 根据名称得到数据库系统信息
        /// </summary>
        /// <param name="dbName"> 数据库名称</param>
        /// <returns></returns>
        public GDBSysInfo GetGDBSysInfo(string dbName)
        {
            // An empty name, or a missing native server, gives ID 0 from GetDBID, which the ID
            // overload rejects, so the result is null.
            return GetGDBSysInfo(GetDBID(dbName));
        }

        /** 
        * @brief 连接地理数据库管理系统服务器
        * @param svc 服务名称
        * @param user 用户名
        * @param pswd 密码
        **/

        public bool Connect(string svc, string user, string pswd)
        {
            unsafe
            {

                // Only a missing native server or an empty service name fails early; user and
                // password go on to conversion as given.
                if ((CGDBServer*)mNatve == null || String.IsNullOrEmpty(svc))
                {
                    return false;
                }

                int result = 0;

                // Each argument is converted to its own unmanaged ANSI string; after fbr returns,
                // each one is passed to Module1.dyb if its pointer is non-null.
                sbyte* ssvc = Module1.ManagedString2UnmanagedStringA(svc);
                sbyte* suser = Module1.ManagedString2UnmanagedStringA(user);
                sbyte* spswd = Module1.ManagedString2UnmanagedStringA(pswd);

                result = Module1.fbr((CGDBServer*)mNatve, ssvc, suser, spswd);

                if (ssvc != null)
                {
                    Module1.dyb(ssvc);
                }
                if (suser != null)
                {
                    Module1.dyb(suser);
                }
                if (spswd != null)
                {
                    Module1.dyb(spswd);
                }

                // Only a positive result counts as connected; zero or a negative value gives
                // false.
                return result > 0 ? true : false;
            }
        }

        /** 
        * @brief 取消连接
        **/

        public bool DisConnect()
        {
            unsafe
            {
                if ((CGDBServer*)mNatve == null)
                {
                    return false;
                }

                // Same mapping as Connect: a positive value from fbq gives true, anything else
                // false.
                return Module1.fbq((CGDBServer*)mNatve) > 0 ? true : false;
            }
        }

        /** 
        * @brief 获取连接类型
        **/

        public ConnectType ConnectType
        {
            get
            {
                unsafe
                {
                    // Custom is both the fallback for unmatched codes and the answer when no
                    // native server exists.
                    ConnectType ctype = ConnectType.Custom;
                    if ((CGDBServer*)mNatve == null)
                    {
                        return ctype;
                    }

                    int conn = Module1.dya((CGDBServer*)mNatve);

                    switch (conn)
                    {
                        case (int)CLN_CONNECT_TYPE.CType_Custom: // 自定义类型，不支持
                            ctype = ConnectType.Custom;
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_Local: // 本机模式
                            ctype = ConnectType.Local;
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_Service: // 服务器模式
                            ctype = ConnectType.Service;
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_DBOracle:
                            ctype = ConnectType.DBOracle;
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_DBSQL:
                            ctype = ConnectType.DBSQL;
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_DBDm:
                            ctype = ConnectType.DBDm;
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_DBDB2:
                            ctype = ConnectType.DBDB2;
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_DBSybase:
                            ctype = ConnectType.DBSybase;
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_DBInf:
                            ctype = ConnectType.DBInf;
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_DBMySQL:
                            ctype = ConnectType.DBMySQL;
                            break;
                        // CType_DBPostgre, CType_OGC, CType_FileSystem and CType_SQLite have empty
                        // branches, so ctype keeps its initial Custom for them.
                        case (int)CLN_CONNECT_TYPE.CType_DBPostgre:
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_OGC:
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_WebService:
                            ctype = ConnectType.WebService;
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_FileSystem:
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_SQLite:
                            break;
                        case (int)CLN_CONNECT_TYPE.CType_DBKbx:
                            ctype = ConnectType.DBKbx;
                            break;
                        // Any native code outside the listed cases is also reported as Custom.
                        default:
                            ctype = ConnectType.Custom;
                            break;
                    }

                    return ctype;
                }
            }
        }

        /** 
        * @brief 是否已经连接
        **/

        public bool HasConnect
        {
            get
            {
                unsafe
                {
                    if ((CGDBServer*)mNatve == null)
                    {
                        return false;
                    }

                    // Unlike Connect, only the exact value 1 means connected; a return of 2, for
                    // example, gives false.
                    return Module1.dxz((CGDBServer*)mNatve) == 1 ? true : false;
                }
            }
        }

        /** 
        * @brief 打开指定ID的地理数据库
        * @param dbid 数据库ID
        * @return 数据库对象
        **/

        public DataBase OpenGDB(int dbid)
        {
            unsafe
            {
                DataBase gdb = null;
                int ret = 0;

                // IDs start at 1, and 0 is the not-found value GetDBID returns, so such IDs are
                // rejected before any DataBase is created.
                if ((CGDBServer*)mNatve == null || dbid < 1)
                {
                    return null;
                }

                gdb = new DataBase();

                // The opened database is loaded into the new DataBase's own native object; if that
                // handle is null, ret stays 0 and null is returned.
                CGDataBase* database = (CGDataBase*)gdb.Handle.ToPointer();
                if (database != null)
                {
                    ret = Module1.fbp(database, (CGDBServer*)mNatve, dbid);
                }

                // On failure the caller gets null, not the wrapper that was created above.
                return ret > 0 ? gdb : null;
            }
        }

        /** 
        * @brief 打开指定名称的地理数据库
        * @param name 数据库名称
        * @return 数据库对象，名称不存在时为null
        **/

        public DataBase OpenGDB(string name)
        {
            // GetDBID yields 0 for an empty name, and the ID overload answers 0 with null.
            return OpenGDB(GetDBID(name));
        }

        /** 
        * @brief 服务器上所有地理数据库的ID；未连接时为空
        **/

        public System.Collections.Generic.List<int> GDBIDs
        {
            get
            {
                // A fresh list is built on each read, so changes a caller makes to it do not
                // affect later reads.
                System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
                if ((CGDBServer*)mNatve == null)
                {
                    return ids;
                }
                // A count of zero or less leaves the list empty; IDs are collected by index from 0
                // to n-1.
                int n = Module1.gdbsvr_GetDBCount((CGDBServer*)mNatve);
                for (int i = 0; i < n; i++)
                {
                    ids.Add(Module1.gdbsvr_GetDBID((CGDBServer*)mNatve, i));
                }
                return ids;
            }
        }

        /** 
        * @brief 根据数据库名称获得数据库ID
        * @param name 数据库名称
        * @return 数据库ID
        **/

        public int GetDBID(string name)
        {
            unsafe
            {

                // 0 is the not-found value here; all the ID-taking methods in this class reject
                // IDs below 1.
                if ((CGDBServer*)mNatve == null || String.IsNullOrEmpty(name))
                {
                    return 0;
                }

                sbyte* sname = Module1.ManagedString2UnmanagedStringA(name);
                int dbid = Module1.fbo((CGDBServer*)mNatve, sname);

                // The converted name is passed to Module1.dyb only when conversion returned a
                // non-null pointer.
                if (sname != null)
                {
                    Module1.dyb(sname);
                }

                return dbid;
            }
        }

        /** 
        * @brief 删除地理数据库
        *  此函数同时会从注册库中且删除该数据库 @attention ，不能删除临时数据库，只有建库者可以删除
        * @param name  数据库名称
        * @param logEvtRcvr 日志事件接收者@default  0
        * @return   成功还是失败
        **/

        public bool DeleteGDB(string name, LogEventReceiver logEvtRcvr)
        {
            unsafe
            {
                if ((CGDBServer*)mNatve == null || String.IsNullOrEmpty(name))
                {
                    return false;
                }

                int ret = 0;
                // The using block disposes the native string handle whether fbj returns or throws.
                using (var sname = new NativeStringHandle(Module1.ManagedString2UnmanagedStringA(name)))
                {
                    // A null receiver becomes a null callback pointer; otherwise the receiver's
                    // native handle is passed as a CMPCallback_abs*.
                    if (logEvtRcvr == null)
                    {
                        ret = Module1.fbj((CGDBServer*)mNatve, (sbyte*)sname, null);
                    }
                    else
                    {
                        ret = Module1.fbj((CGDBServer*)mNatve, (sbyte*)sname, (CMPCallback_abs*)logEvtRcvr.Handle.ToPointer());
                    }
                }

                return ret > 0 ? true : false;
            }
        }

        /** 
        * @brief 删除地理数据库
        *  此函数同时会从注册库中且删除该数据库 @attention ，不能删除临时数据库，只有建库者可以删除
        * @param dbID  数据库ID
        * @param logEvtRcvr 日志事件接收者@default  0
        * @return   成功还是失败
        **/

        public bool DeleteGDB(int dbID, LogEventReceiver logEvtRcvr)
        {
            if (dbID < 1 || (CGDBServer*)mNatve == null)
            {
                return false;
            }

            string name = null;

            // GetDBName returns null for an ID it cannot resolve; the name overload then fails its
            // IsNullOrEmpty check and returns false.
            name = GetDBName(dbID);

            return DeleteGDB(name, logEvtRcvr);

        }

        /** 
        * @brief 删除地理数据库
        *  此函数同时会从注册库中且删除该数据库 @attention ，不能删除临时数据库，只有建库者可以删除
        * @param name  数据库名称
        * @return   成功还是失败
        **/

        public bool DeleteGDB(string name)
        {
            unsafe
            {
                if ((CGDBServer*)mNatve == null || String.IsNullOrEmpty(name))
                {
                    return false;
                }

                int ret = 0;
                // Same path as the overload that takes a receiver, with a null callback passed to
                // fbj.
                using (var sname = new NativeStringHandle(Module1.ManagedString2UnmanagedStringA(name)))
                {
                    ret = Module1.fbj((CGDBServer*)mNatve, (sbyte*)sname, null);
                }

                return ret > 0 ? true : false;
            }
        }

        /** 
        * @brief 删除地理数据库
        *  此函数同时会从注册库中且删除该数据库 @attention ，不能删除临时数据库，只有建库者可以删除
        * @param dbID  数据库ID
        * @return   成功还是失败
        **/

        public bool DeleteGDB(int dbID)
        {
            if (dbID < 1 || (CGDBServer*)mNatve == null)
            {
                return false;
            }

            string name = null;

            // An ID that cannot be resolved gives a null name, which the name overload turns into
            // false.
            name = GetDBName(dbID);

            return DeleteGDB(name);

        }

        /** 
        * @brief 挂接用户库
        * @param name 数据库名称
        * @param datafile 数据文件名
        * @param logfile 日志文件名
        * @param flag 数据文件名是否带有GUID这个关键字
        * @return 数据库ID
        **/

        public int AttachGDB(string name, string datafile, string logfile, bool flag)
        {
            unsafe
            {
                if (String.IsNullOrEmpty(name) || (CGDBServer*)mNatve == null)
                {
                    return 0;
                }

                // With flag set, the suffix @GUID is appended before conversion; for example, db1
                // becomes db1@GUID.
                if (flag)
                {
                    datafile = datafile + "@GUID";
                }

                sbyte* sname = Module1.ManagedString2UnmanagedStringA(name);
                sbyte* sdatafile = Module1.ManagedString2UnmanagedStringA(datafile);
                sbyte* slogfile = Module1.ManagedString2UnmanagedStringA(logfile);

                // Returns fbi's result unchanged; 0 also comes back earlier when the name is empty
                // or there is no native server.
                int dbid = Module1.fbi((CGDBServer*)mNatve, sname, sdatafile, slogfile);

                if (sname != null)
                {
                    Module1.dyb(sname);
                }
                if (sdatafile != null)
                {
                    Module1.dyb(sdatafile);
                }
                if (slogfile != null)
                {
                    Module1.dyb(slogfile);
                }

                return dbid;
            }
        }

        /** 
        * @brief 挂接用户库
        * @param name 数据库名称
        * @param datafile 数据文件名
        * @param logfile 日志文件名
        * @return 数据库ID
        **/

        public int AttachGDB(string name, string datafile, string logfile)
        {
            unsafe
            {
                // Behaves like the four-argument overload with flag false: the data file name is
                // passed on unchanged.
                if (String.IsNullOrEmpty(name) || (CGDBServer*)mNatve == null)
                {
                    return 0;
                }

                sbyte* sname = Module1.ManagedString2UnmanagedStringA(name);
                sbyte* sdatafile = Module1.ManagedString2UnmanagedStringA(datafile);
                sbyte* slogfile = Module1.ManagedString2UnmanagedStringA(logfile);

                int dbid = Module1.fbi((CGDBServer*)mNatve, sname, sdatafile, slogfile);

                if (sname != null)
                {
                    Module1.dyb(sname);
                }
                if (sdatafile != null)
                {
                    Module1.dyb(sdatafile);
                }
                if (slogfile != null)
                {
                    Module1.dyb(slogfile);
                }

                return dbid;
            }
        }

        /** 
         * @brief 卸载数据库
         * @param name 数据库名称
         * @return 成功还是失败
         **/

        public bool DetachGDB(string name)
        {
            unsafe
            {
                if ((CGDBServer*)mNatve == null)
                {
                    return false;
                }

                // The name is converted to ANSI for fbh and passed to Module1.dyb once the call
                // returns; a positive result means success.
                sbyte* sname = Module1.ManagedString2UnmanagedStringA(name);
                int ret = 0;

                ret = Module1.fbh((CGDBServer*)mNatve, sname);

                if (sname != null)
                {
                    Module1.dyb(sname);
                }

                return ret > 0 ? true : false;
            }
        }

        /** 
         * @brief 卸载数据库
         * @param dbid 数据库ID
         * @return 成功还是失败
         **/

        public bool DetachGDB(int dbid)
        {
            if (dbid < 1 || (CGDBServer*)mNatve == null)
            {
                return false;
            }

            string name = null;

            // The ID is resolved to a name first, because detaching goes through the name
            // overload.
            name = GetDBName(dbid);

            return DetachGDB(name);
        }

        /// <summary>
        /// Every member casts this through the implicit operator, and a null pointer is the
        /// no-server state that each native-calling method checks first; whether disposal deletes
        /// the object depends on the free flag set by the constructor.
        /// </summary>
        private readonly ServerHandle mNatve;

        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                // ReleaseManaged runs inside try so that the finally block still disposes the
                // native handle if it throws; with b false nothing is released.
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    ((IDisposable)mNatve).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Hook called by Dispose(true) before the native handle is disposed; it releases nothing
        /// itself.
        /// </summary>
        public void ReleaseManaged()
        {
        }

        /// <summary>
        /// A new, unconnected server; its native object is created here and freed with this object.
        /// </summary>
        public Server()
        {
            // ServerHandle starts with its free flag set, so this object deletes the native server
            // when it is disposed.
            mNatve = new ServerHandle(Module1.gdb_New<CGDBServer>());
        }

        /// <summary>
        /// Wraps a native server owned elsewhere (a database's server, the object pool); disposing
        /// this object does not free it.
        /// </summary>
        public Server(IntPtr handle)
        {
            mNatve = new ServerHandle((CGDBServer*)handle.ToPointer());
            // ServerHandle's constructor sets the free flag to true; clearing it here keeps
            // Dispose from deleting a server that this object does not own.
            mNatve.SetFreeFlag(false);
        }

        /** 
        * @brief 根据数据库ID得到数据库名称
        * @param dbid 数据库ID
        * @return 数据库名称，不存在时为null
        **/

        public string GetDBName(int dbid)
        {
            unsafe
            {
                if ((CGDBServer*)mNatve == null || dbid < 1)
                {
                    return null;
                }
                // The native text buffer goes through gdb_TakeText before ret is checked, so it
                // takes that path on both outcomes; the name is returned only when ret is
                // positive.
                sbyte* text = Module1.gdb_NewText();
                int ret = Module1.gdbsvr_GetDBName((CGDBServer*)mNatve, dbid, text, Module1.GDB_TEXT_LEN);
                string name = Module1.gdb_TakeText(text);
                return ret > 0 ? name : null;
            }
        }

        /// <summary>
        /// 根据ID得到数据库系统信息；数据库不存在时为null
        /// </summary>
        /// <param name="dbID"> 数据库ID</param>
        /// <returns></returns>
        public GDBSysInfo GetGDBSysInfo(int dbID)
        {
            unsafe
            {
                if ((CGDBServer*)mNatve == null || dbID < 1)
                {
                    return null;
                }
                // The record is allocated natively, filled by gdbsvr_GetSysInfo, and passed to
                // Module1.delete on both the success path and the failure path.
                GDB_SYS_INFO* info = Module1.gdb_New<GDB_SYS_INFO>();
                GDBSysInfo result = null;
                if (Module1.gdbsvr_GetSysInfo((CGDBServer*)mNatve, dbID, info) > 0)
                {
                    result = new GDBSysInfo();
                    result.ID = info->id;
                    // Name, Owner and the two file paths are read from the record's strings up to
                    // their terminating zero.
                    result.Name = new string(info->name);
                    result.Owner = new string(info->owner);
                    result.SysVersion = info->sysVersion;
                    result.SysID = info->sysID;
                    result.Mode = info->mode;
                    // Any nonzero flag value maps to true.
                    result.IsTempDB = info->isTempDB != 0;
                    result.IsSingleProc = info->isSingleProc != 0;
                    result.Status = info->status;
                    result.Status2 = info->status2;
                    result.Category = info->category;
                    result.GlobalID = info->globalID;
                    result.DataFilePath = new string(info->dataFile);
                    result.LogFilePath = new string(info->logFile);
                }
                Module1.delete(info);
                return result;
            }
        }
    }
}
