/*
 * Wraps one native CLN_SVC_INFO record, allocated at construction and deleted on Dispose through
 * SvcInfoHandle. Each property reads or writes the record's fields directly; with no record,
 * getters return empty defaults and setters do nothing. Strings are stored as ANSI copies cut to
 * at most 31 characters plus a terminator, and the IP arrives as dotted text and is stored in host
 * byte order. Clone copies the raw record into a new wrapper, so the two do not share native
 * memory.
 */
using System;
namespace RalteTec.GeoDataBase
{

    public unsafe class SvcInfo : IDisposable
    {
        /** 
         * 句柄
         */
        public IntPtr Handle
        {
            // Exposes the raw record pointer; Clone uses the copy's pointer as the memcpy
            // destination, and the pointer stays valid only until this object is disposed.
            get
            {
                return new IntPtr((CLN_SVC_INFO*)mNatve);
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <returns></returns>
        public SvcInfo Clone()
        {
            SvcInfo newSvcInfo = null;
            // The new wrapper allocates its own record, so the copy shares no native memory with
            // this one.
            newSvcInfo = new SvcInfo();

            if ((CLN_SVC_INFO*)mNatve != null)
            {
                // A fixed 74-byte block is copied from this record; when this record is null, the
                // clone keeps the fresh record its constructor allocated.
                Module1.memcpy(newSvcInfo.Handle.ToPointer(), (CLN_SVC_INFO*)mNatve, 74);
            }

            return newSvcInfo;
        }
        /** 
        * 服务名
        */
        public string Name
        {
            get
            {
                if ((CLN_SVC_INFO*)mNatve == null)
                {
                    return String.Empty;
                }
                // Reads the fixed name field as ANSI text up to its terminating zero.
                return new string(((CLN_SVC_INFO*)mNatve)->name);
            }
            set
            {
                unsafe
                {
                    // A null value is ignored and leaves the stored name unchanged; an empty
                    // string stores an empty name.
                    if ((CLN_SVC_INFO*)mNatve == null || value == null)
                    {
                        return;
                    }

                    sbyte* sname = Module1.ManagedString2UnmanagedStringA(value);
                    if (sname == null)
                    {
                        return;
                    }
                    // lstrcpynA copies at most count-1 characters and always ends with a zero. For
                    // abc the count is min(4, 32) = 4, which stores abc and its terminator; a
                    // 40-character name gives a count of 32, so only its first 31 characters are
                    // kept.
                    Module1.lstrcpynA(((CLN_SVC_INFO*)mNatve)->name, sname, Math.Min((int)Module1.strlen(sname) + 1, 32));
                    // The converted copy is passed to Module1.dyb after copying; the early returns
                    // above happen before any conversion or when it returned null.
                    Module1.dyb(sname);
                }
            }
        }

        /** 
        * @brief DNS名
        */
        public string DNSName
        {
            get
            {
                if ((CLN_SVC_INFO*)mNatve == null)
                {
                    return String.Empty;
                }
                string dnsName = new string(((CLN_SVC_INFO*)mNatve)->dnsName);
                return dnsName;
            }
            set
            {
                unsafe
                {
                    if ((CLN_SVC_INFO*)mNatve == null || value == null)
                    {
                        return;
                    }

                    sbyte* dnsName = Module1.ManagedString2UnmanagedStringA(value);
                    if (dnsName == null)
                    {
                        return;
                    }
                    // Same 32-byte limit as Name: a longer DNS name keeps only its first 31
                    // characters.
                    Module1.lstrcpynA(((CLN_SVC_INFO*)mNatve)->dnsName, dnsName, Math.Min((int)Module1.strlen(dnsName) + 1, 32));
                    Module1.dyb(dnsName);
                }
            }
        }

        /** 
        * @brief 连接模式
        */
        public ConnectType Type
        {
            get
            {
                if ((CLN_SVC_INFO*)mNatve == null)
                {
                    return ConnectType.Custom;
                }

                ConnectType connType = ConnectType.Custom;
                // Maps the native type to the managed enum; native values with no managed branch
                // read back as Custom.
                switch (((CLN_SVC_INFO*)mNatve)->type)
                {
                    case CLN_CONNECT_TYPE.CType_Custom // 自定义类型，不支持
                        :
                        connType = ConnectType.Custom;
                        break;
                    case CLN_CONNECT_TYPE.CType_Local // 本机模式
                        :
                        connType = ConnectType.Local;
                        break;
                    case CLN_CONNECT_TYPE.CType_Service // 服务器模式
                        :
                        connType = ConnectType.Service;
                        break;
                    case CLN_CONNECT_TYPE.CType_DBOracle:
                        connType = ConnectType.DBOracle;
                        break;
                    case CLN_CONNECT_TYPE.CType_DBSQL:
                        connType = ConnectType.DBSQL;
                        break;
                    case CLN_CONNECT_TYPE.CType_DBDm:
                        connType = ConnectType.DBDm;
                        break;
                    case CLN_CONNECT_TYPE.CType_DBDB2:
                        connType = ConnectType.DBDB2;
                        break;
                    case CLN_CONNECT_TYPE.CType_DBSybase:
                        connType = ConnectType.DBSybase;
                        break;
                    case CLN_CONNECT_TYPE.CType_DBInf:
                        connType = ConnectType.DBInf;
                        break;
                    case CLN_CONNECT_TYPE.CType_DBMySQL:
                        connType = ConnectType.DBMySQL;
                        break;
                    // CType_DBPostgre, CType_OGC, CType_FileSystem and CType_SQLite leave connType
                    // at Custom.
                    case CLN_CONNECT_TYPE.CType_DBPostgre:
                        break;
                    case CLN_CONNECT_TYPE.CType_OGC:
                        break;
                    case CLN_CONNECT_TYPE.CType_WebService:
                        connType = ConnectType.WebService;
                        break;
                    case CLN_CONNECT_TYPE.CType_FileSystem:
                        break;
                    case CLN_CONNECT_TYPE.CType_SQLite:
                        break;
                    case CLN_CONNECT_TYPE.CType_DBKbx:
                        connType = ConnectType.DBKbx;
                        break;
                    default:
                        connType = ConnectType.Custom;
                        break;
                }

                return connType;
            }
            set
            {
                unsafe
                {
                    if ((CLN_SVC_INFO*)mNatve == null)
                    {
                        return;
                    }

                    // Every managed value except Custom has a native counterpart here, so a value
                    // that is set reads back the same; Service, for example, stays Service.
                    switch (value)
                    {
                        case ConnectType.Local:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_Local;
                            break;
                        case ConnectType.Service:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_Service;
                            break;
                        case ConnectType.DBOracle:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_DBOracle;
                            break;
                        case ConnectType.DBSQL:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_DBSQL;
                            break;
                        case ConnectType.DBDm:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_DBDm;
                            break;
                        case ConnectType.DBSybase:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_DBSybase;
                            break;
                        case ConnectType.DBInf:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_DBInf;
                            break;
                        case ConnectType.DBMySQL:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_DBMySQL;
                            break;
                        case ConnectType.DBDB2:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_DBDB2;
                            break;
                        case ConnectType.WebService:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_WebService;
                            break;
                        case ConnectType.DBKbx:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_DBKbx;
                            break;
                        // Custom and any value outside the enum are stored as CType_Custom.
                        default:
                            ((CLN_SVC_INFO*)mNatve)->type = CLN_CONNECT_TYPE.CType_Custom;
                            break;
                    }
                }

            }
        }

        /** 
        * @brief IP地址(Long型)
        */
        public string IpAdd
        {
            set
            {
                unsafe
                {
                    if ((CLN_SVC_INFO*)mNatve == null || value == null)
                    {
                        return;
                    }

                    sbyte* sip = Module1.ManagedString2UnmanagedStringA(value);
                    if (sip == null)
                    {
                        return;
                    }
                    ((CLN_SVC_INFO*)mNatve)->ipadd = Module1.ntohl(Module1.inet_addr(sip));
                    Module1.dyb(sip);
                }
            }
        }

        /** 
        * @brief 判断是否是www连接
        */
        public int PtcType
        {
            get
            {
                if ((CLN_SVC_INFO*)mNatve == null)
                {
                    return 0;
                }
                // The stored byte is widened back to int with its sign, so values written above
                // 127 come back negative.
                return ((CLN_SVC_INFO*)mNatve)->ptcType;
            }
            set
            {
                // Negative values are ignored; other values are narrowed to sbyte, so 200 is
                // stored as -56.
                if ((CLN_SVC_INFO*)mNatve == null || value < 0)
                {
                    return;
                }

                ((CLN_SVC_INFO*)mNatve)->ptcType = (sbyte)value;
            }
        }

        /** 
        * @brief www连接端口
        */
        public int Port
        {
            get
            {
                unsafe
                {
                    if ((CLN_SVC_INFO*)mNatve == null)
                    {
                        return 0;
                    }
                    return ((CLN_SVC_INFO*)mNatve)->port;
                }
            }
            set
            {
                unsafe
                {
                    // Negative ports are ignored, leaving the previous value in place.
                    if ((CLN_SVC_INFO*)mNatve == null || value < 0)
                    {
                        return;
                    }

                    ((CLN_SVC_INFO*)mNatve)->port = value;
                }
            }
        }

        /// <summary>
        /// Owns the native record; its free flag stays true, so disposing this object deletes the
        /// record.
        /// </summary>
        private readonly SvcInfoHandle mNatve;



        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                // ReleaseManaged runs first, and the finally block still disposes the native
                // handle if it throws; with b false nothing is released.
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
        /// Empty hook that Dispose(true) runs before the record is freed.
        /// </summary>
        public void ReleaseManaged()
        {
        }

        /// <summary>
        /// A new SvcInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe SvcInfo()
        {
            // The handle starts empty with its free flag set; Assign then attaches the newly
            // allocated record, which this object owns from then on.
            this.mNatve = new SvcInfoHandle();
            this.mNatve.Assign(Module1.gdb_New<CLN_SVC_INFO>());
        }
    }
}
