using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects; 
namespace RalteTec.GeoDataBase
{
    /// <summary>
    /// 地图集。
    /// </summary>
    public partial class MapSet : IBasCls, IDisposable
    {
        readonly NativeMapSetPtr m_native;
        unsafe CGDataBase* m_gdb;
        bool m_isOpenByUrl;

        /// <summary>
        /// 只读属性，地图集的DataBase对象。
        /// </summary>
        public virtual unsafe DataBase GDataBase
        {
            // Looks up the native database only once. After that the cached m_gdb is reused until
            // Open(url) or Create replaces it.
            get
            {
                DataBase db = null;
                // The cast reads the wrapper's current native pointer. It is null before Create
                // and after a pool-backed Close.
                if (m_gdb == null && (CMapSet*)m_native != null)
                    m_gdb = ((CMapSet*)m_native)->GetDataBase();
                if (m_gdb == null)
                    return null;
                // A new DataBase wrapper is built on every read, so two reads return two different
                // objects.
                db = new DataBase();
                if (db == null)
                    return null;

                // Fills the new wrapper through its own native handle. Because of this, the result
                // is never the m_gdb pointer itself.
                m_gdb->clone((CGDataBase*)db.Handle.ToPointer());
                return db;
            }
        }

        /// <summary>
        /// 只读属性，地图集的句柄。
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            get { return new IntPtr((CMapSet*)m_native); }
        }

        /// <summary>
        /// 只读属性，地图集的类型。
        /// </summary>
        public virtual XClsType ClsType
        {
            get { return XClsType.MapSet; }
        }

        /// <summary>
        /// 使用地图集的id和版本号打开指定的地图集。
        /// </summary>
        /// <param name="id">要打开的地图集ID。</param>
        /// <param name="verID">要打开的地图集的版本号。</param>
        /// <returns></returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool Open(int id, int verID)
        {
            // m_gdb is set only by Create, by Open(url) or by reading GDataBase. Without one of
            // those first, this overload always returns false. Ids of zero or below are rejected
            // before any native call.
            if (m_gdb == null || (CMapSet*)m_native == null || id <= 0)
                return false;
            // Only a positive native result counts as success. Zero and negative codes both give
            // false.
            return ((CMapSet*)m_native)->Open(m_gdb, id, verID) > 0;
        }

        /// <summary>
        /// 使用URL地址打开指定的地图集。
        /// </summary>
        /// <param name="url">要打开地图集的URL。</param>
        /// <returns></returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool Open(string url)
        {
            sbyte* pstr = null;
            if ((CMapSet*)m_native == null || url == null)
                return false;
            // The native call takes a narrow char buffer. The buffer is freed right after the
            // call, whatever the result.
            pstr = Module1.ManagedString2UnmanagedStringA(url);
            if (pstr == null)
                return false;

            int iRet = ((CMapSet*)m_native)->Open(pstr);
            Module1.deallocate(pstr);
            pstr = null;
            // m_gdb is refreshed even when the open failed. This keeps it matched to whatever
            // state the native map set is now in.
            m_gdb = ((CMapSet*)m_native)->GetDataBase();
            return iRet > 0;
        }

        /// <summary>
        /// 在指定的路径下创建一个地图集。创建完地图集后，返回创建后的地图集ID。如果创建失败，则返回0。
        /// </summary>
        /// <param name="url">要创建地图集的URL。</param>
        /// <returns></returns>
        public virtual unsafe int Create(string url)
        {
            sbyte* pstr = null;
            CMapSet* pMapSet = null;

            // An empty URL is rejected here, and so is null. The other string methods reject only
            // null.
            if (String.IsNullOrEmpty(url))
                return 0;

            // Only a map set this wrapper did not get from the object pool is destroyed here. A
            // pool-backed one is left to ObjectPool_Close.
            if ((CMapSet*)m_native != null && !m_isOpenByUrl)
                m_native.Destroy();

            pstr = null;
            pMapSet = null;

            pstr = Module1.ManagedString2UnmanagedStringA(url);
            if (pstr == null)
                return 0;

            // The pool creates the map set and hands back its pointer. The two zero arguments are
            // passed through unchanged.
            pMapSet = (CMapSet*)Module1.ObjectPool_Create(pstr, 0, 0);
            // pstr is never null at this point, so the buffer is always freed before the result is
            // checked.
            if (pstr != null)
                Module1.deallocate(pstr);
            if (pMapSet != null)
            {
                // From here the wrapper holds a pool-owned pointer. m_isOpenByUrl records that, so
                // Close releases it through the pool instead of calling the object's own Close.
                m_native.op_Assign(pMapSet);
                m_isOpenByUrl = true;
                // The database is taken from the new map set so Open(id, verID) and GDataBase work
                // without a separate open.
                m_gdb = pMapSet->GetDataBase();
                // The free flag is cleared for the pool-owned pointer. The pool, not this wrapper,
                // is then the one to release it.
                m_native.SetFreeFlag(false);
                // The return value comes from ClsID, not from the native create call. A successful
                // create can therefore still return whatever ClsID reports.
                return ClsID;
            }
            else
                return 0;
        }

        /// <summary>
        /// 判断该对象是否被打开。
        /// </summary>
        /// <returns>如果打开了地图集，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool HasOpen()
        {
            // With no native object the map set counts as not open.
            if ((CMapSet*)m_native == null)
                return false;
            // Any nonzero native value means open.
            return ((CMapSet*)m_native)->HasOpen() == 0 ? false : true;
        }

        /// <summary>
        /// 关闭被打开的地图集。
        /// </summary>
        /// <returns>如果被打开的地图集被正常关闭了，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        public virtual unsafe bool Close()
        {
            int iret = 0;
            // Closing a map set that is not open returns false and changes nothing.
            if ((CMapSet*)m_native == null || !HasOpen())
                return false;

            iret = 0;
            if (m_isOpenByUrl)
            {
                // Pool-backed map sets are returned to the pool. The wrapper then drops both the
                // flag and the pointer, so later calls see a null native object until Create runs
                // again.
                iret = Module1.ObjectPool_Close((CMapSet*)m_native, true);
                m_isOpenByUrl = false;
                m_native.op_Assign(null);
            }
            else
                iret = ((CMapSet*)m_native)->Close();

            // As elsewhere, only a positive native code means success.
            return iret > 0;
        }

        /// <summary>
        /// 复制(另存)已经打开的地图集。
        /// </summary>
        /// <param name="srcUrl">原始地图集的URL。</param>
        /// <param name="desUrl">目标地图集的URL。</param>
        /// <param name="copydata">如果复制数据，则值为 true；否则值为 false。</param>
        /// <returns>如果复制成功，则返回真值 true；否则返回假值 false。</returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public static unsafe bool Copy(string srcUrl, string desUrl, bool copydata)
        {
            sbyte* pSrcurl = null, pDestUrl = null;
            int iRet = 0;

            // Both URLs must be non-null. Empty strings are passed through to the native copy.
            if (srcUrl == null || desUrl == null)
                return false;

            pSrcurl = null;
            pDestUrl = null;
            iRet = 0;

            pSrcurl = Module1.ManagedString2UnmanagedStringA(srcUrl);
            if (pSrcurl == null)
                return false;
            // If the second conversion fails, the first buffer is freed before returning, so
            // neither path leaks it.
            if ((pDestUrl = Module1.ManagedString2UnmanagedStringA(desUrl)) == null)
            {
                Module1.deallocate(pSrcurl);

                return false;
            }
            // The bool is passed to native code as one signed byte: 1 for true and 0 for false.
            iRet = Module1.MapSet_Copy(pSrcurl, pDestUrl, (sbyte)(copydata ? 1 : 0));
            // Both buffers are released after the copy, whether it succeeded or failed.
            Module1.deallocate(pSrcurl);
            pSrcurl = null;

            Module1.deallocate(pDestUrl);
            pDestUrl = null;

            return iRet > 0;
        }

        /// <summary>
        /// 删除所有图幅。
        /// </summary>
        /// <returns>如果删除成功，则返回真值 true；否则返回假值 false。</returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool DeleteAllFrames()
        {
            if ((CMapSet*)m_native == null)
                return false;
            return ((CMapSet*)m_native)->DeleteAllFrm() > 0;
        }

        /// <summary>
        /// 删除指定图幅。
        /// </summary>
        /// <param name="frmID">要删除的图幅ID。</param>
        /// <param name="delData">是否删除图幅层内部的数据。</param>
        /// <returns>删除成功返回真值 true；否则返回假值 false。</returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool DeleteFrm(int frmID, bool delData)
        {
            if ((CMapSet*)m_native == null)
                return false;
            // delData goes to native code as 1 or 0. It decides whether data inside the sheet's
            // layers is removed too.
            return ((CMapSet*)m_native)->DeleteFrm(frmID, (sbyte)(delData ? 1 : 0)) > 0;
        }

        /// <summary>
        /// 更改某个图幅的名称。
        /// </summary>
        /// <param name="frmID">要更改名称的图幅ID。</param>
        /// <param name="name">指定的新的图幅名称。</param>
        /// <returns>操作成功返回真值 true；否则返回假值 false。</returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool ReNameFrm(int frmID, string name)
        {
            sbyte* pstr = null;

            if ((CMapSet*)m_native == null || name == null)
                return false;

            pstr = Module1.ManagedString2UnmanagedStringA(name);
            if (pstr == null)
                return false;

            // The name buffer is freed after the call. The native code must not keep the pointer.
            int iret = ((CMapSet*)m_native)->ReNameFrm(frmID, pstr);
            Module1.deallocate(pstr);
            pstr = null;

            return iret > 0;
        }

        /// <summary>
        /// 在地图集数据库中按图幅名查找对应地图集图幅。
        /// </summary>
        /// <param name="name">要查找的图幅名称。</param>
        /// <returns>返回地图集数据库中图幅名对应的图幅ID。</returns>
        public unsafe int GetFrmID(string name)
        {
            sbyte* str = null;

            // Zero is returned both for bad input and when the native lookup finds nothing.
            // Callers cannot tell these cases apart.
            if (name == null || (CMapSet*)m_native == null)
                return 0;

            str = Module1.ManagedString2UnmanagedStringA(name);
            if (str == null)
                return 0;

            // The native result is returned as is, so any code the native side uses for "not
            // found" passes straight through.
            int iret = ((CMapSet*)m_native)->GetFrmID(str);
            Module1.deallocate(str);
            str = null;

            return iret;
        }

        /// <summary>
        /// 更新已经保存的图幅数据。
        /// </summary>
        /// <param name="frmID">要更新的图幅ID。</param>
        /// <param name="clsUrlLst">要更新数据的URL列表。</param>
        /// <returns>如果更新成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool UpdateFrmData(int frmID, List<string> clsUrlLst)
        {
            // Sheet ids must be positive. A null list is rejected, but an empty list makes no
            // native call and returns true.
            if ((CMapSet*)m_native == null || clsUrlLst == null || frmID <= 0)
                return false;

            for (int i = 0; i < clsUrlLst.Count; ++i)
            {
                // A URL that cannot be converted or updated stops the loop. URLs already handled
                // stay updated, so a false result can mean partial work.
                sbyte* str = Module1.ManagedString2UnmanagedStringA(clsUrlLst[i]);
                if (str == null)
                    return false;
                int iret = ((CMapSet*)m_native)->UpdateAssociate2Frm(frmID, str);
                Module1.deallocate(str);
                str = null;
                if (iret <= 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 更新地图集层注册信息。
        /// </summary>
        /// <param name="layID">要更改的地图集层ID。</param>
        /// <param name="info">地图集层的MapSetLayInfo对象。</param>
        /// <returns>如果更新成功，则返回真值 true；否则返回假值 false。</returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public bool UpdateLayInfo(int layID, MapSetLayInfo info)
        {

            // Calls the three-argument overload with null fields, so only the layer info is
            // written.
            return UpdateLayInfo(layID, info, (Fields)null);
        }

        /// <summary>
        /// 获取地图集层注册信息。
        /// </summary>
        /// <param name="layID">要查询的地图集层ID。</param>
        /// <returns>地图集层的MapSetLayInfo对象。</returns>
        public unsafe MapSetLayInfo GetLayInfo(int layID)
        {
            Fields pFields = null;
            MapSetLayInfo pInfo = null;
            tagMAPSET_FCLS_INFO* info = null;
            CATT_STRU* pstru = null;

            pFields = null;
            if ((CMapSet*)m_native == null)
                return null;
            pInfo = new MapSetLayInfo();
            if (pInfo == null)
                return null;
            // The native call writes straight into the new MapSetLayInfo's own storage through its
            // handle.
            info = (tagMAPSET_FCLS_INFO*)pInfo.Handle.ToPointer();
            // Below 1 means the layer was not found or could not be read. No info object is
            // returned in that case.
            if (((CMapSet*)m_native)->GetLayInfo(layID, info) < 1)
                return null;
            pFields = new Fields();
            pstru = (CATT_STRU*)pFields.Handle.ToPointer();
            // A failed field read does not fail the call. The layer info is still returned, with
            // LayFields set to null.
            if (((CMapSet*)m_native)->GetLayAttDef(layID, pstru) <= 0)
                pFields = null;
            pInfo.LayFields = pFields;
            return pInfo;
        }

        /// <summary>
        /// 获取地图集层属性字段注册信息。
        /// </summary>
        /// <param name="layID">要查询的地图集层ID。</param>
        /// <returns>字段注册信息。</returns>
        public unsafe Fields GetLayFields(int layID)
        {
            Fields pFields = null;
            CATT_STRU* pstru = null;

            if ((CMapSet*)m_native == null)
                return null;

            pFields = new Fields();
            pstru = (CATT_STRU*)pFields.Handle.ToPointer();

            // A null result means the native field read returned zero or less. The Fields object
            // built above is then discarded.
            return ((CMapSet*)m_native)->GetLayAttDef(layID, pstru) > 0 ? pFields : null;
        }

        /// <summary>
        /// 更改地图集层的名称。
        /// </summary>
        /// <param name="layID">要更改的地图集层ID。</param>
        /// <param name="name">指定的新的地图集层名称。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool ReNameLay(int layID, string name)
        {
            sbyte* pstr = null;

            // Layer ids must be positive, unlike ReNameFrm, which passes any sheet id through.
            if ((CMapSet*)m_native == null || layID <= 0 || name == null)
                return false;
            pstr = Module1.ManagedString2UnmanagedStringA(name);
            if (pstr == null)
                return false;

            int iret = ((CMapSet*)m_native)->ReNameLay(layID, pstr);
            Module1.deallocate(pstr);
            pstr = null;

            return iret > 0;
        }

        /// <summary>
        /// 在地图集中删除指定的地图集层。
        /// </summary>
        /// <param name="layID">要删除的地图集层ID。</param>
        /// <returns>如果删除成功，则返回真值 true；否则返回假值 false 。</returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool DeleteLay(int layID)
        {
            if ((CMapSet*)m_native == null || layID <= 0)
                return false;
            return ((CMapSet*)m_native)->DeleteLay(layID) > 0;
        }

        /// <summary>
        /// 在地图集的所有层。
        /// </summary>
        /// <returns>如果删除成功，则返回真值 true；否则返回假值 false。</returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool DeleteAllLays()
        {
            int i = 0;
            List<int> pLayIDs = null;
            if ((CMapSet*)m_native == null)
                return false;
            // Each layer found is deleted by its own id; a null list means nothing to delete and success.
            pLayIDs = GetAllLayIDList(false);
            if (pLayIDs != null)
            {
                i = pLayIDs.Count;
                while (--i >= 0)
                {
                    if (!DeleteLay(pLayIDs[i]))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 获取指定地图集层存储的所有空间数据URL。
        /// </summary>
        /// <param name="layID">要查询的地图集层ID。</param>
        /// <returns>地图集层数据的URL列表。</returns>
        public unsafe List<string> GetLayData(int layID)
        {
            List<int> frmIDs = null;
            List<string> urls = null;
            int i = 0;
            string surl = null;

            if ((CMapSet*)m_native == null || layID <= 0)
                return null;

            frmIDs = null;
            urls = null;

            frmIDs = new List<int>();
            if (frmIDs == null)
                return null;
            // Replaces the empty list made just above with the ids of all sheets.
            frmIDs = GetAllFrmIDList(true);
            if (frmIDs == null)
                return null;

            urls = new List<string>();
            if (urls == null)
                return null;
            for (i = 0; i < frmIDs.Count; ++i)
            {
                // One URL is taken per sheet, in sheet-id order. A single missing URL makes the
                // whole result null, not a shorter list.
                surl = GetDataUrl(frmIDs[i], layID);
                if (surl == null)
                    return null;
                urls.Add(surl);
            }

            return urls;
        }

        /// <summary>
        /// 导出地图的图幅配置信息到自定义表，以供查询和统计功能使用; desurl为"file:///D:/std/table.atttable|DefaultTable"。
        /// </summary>
        /// <param name="desurl">目标表的URL。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool ExportFrmTable(string desurl)
        {
            sbyte* pstr = null;

            if ((CMapSet*)m_native == null || desurl == null)
                return false;

            pstr = Module1.ManagedString2UnmanagedStringA(desurl);
            if (pstr == null)
                return false;

            // The target table URL goes to native code as a narrow string. The summary above shows
            // its form.
            int iret = ((CMapSet*)m_native)->ExportFrmTable(pstr);
            Module1.deallocate(pstr);
            pstr = null;

            return iret > 0;
        }

        /// <summary>
        /// 根据查询点查找适合的图幅ID。
        /// </summary>
        /// <param name="dot">要进行实际测量的点。</param>
        /// <param name="tolerance">查找搜索范围。</param>
        /// <returns>返回测量点对应的图幅ID。</returns>
        public unsafe int SeekFrm(Dot dot, double tolerance)
        {
            // A null point or a tolerance of zero or below returns 0, the same value as when no
            // sheet is found.
            if ((CMapSet*)m_native == null || dot == null || tolerance <= 0)
                return 0;

            // The point goes to native code by its handle, so it must stay alive until the call
            // returns.
            return ((CMapSet*)m_native)->SeekFrm(dot.Handle.ToPointer(), tolerance);
        }

        /// <summary>
        /// 只读属性，地图集是否含有组合状态（组合状态下不允许对图层操作，例如进行样式的修改）。
        /// </summary>
        public unsafe bool Combined
        {
			[return: MarshalAs(UnmanagedType.I1)]
            get
            {
                if ((CMapSet*)m_native == null)
                    return false;
                // The native system field is read as a number. Any nonzero value means the map set
                // is in combined state.
                return ((CMapSet*)m_native)->GetSys(tagMAPSET_SYS_FIELDS.Combined) != 0;
            }
        }

        /// <summary>
        /// 同步地图集元数据为地图文档提供。
        /// </summary>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
		[return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool SyncMetadata()
        {
            int iret = 0;
            if ((CMapSet*)m_native == null)
                return false;
            iret = 0;

            // Pushes the map set metadata down to its layers. Only a positive result counts as
            // success.
            iret = ((CMapSet*)m_native)->UpdateMetadata2Lay();
            return iret > 0;
        }

        #region IDisposable 成员
        /// <summary>
        /// 释放托管状态。
        /// </summary>
        public void ReleaseManagedState()
        {
        }

        /// <summary>
        /// 销毁空间数据对象，释放空间数据对象所占用的内存。
        /// </summary>
        /// <param name="b">如果还没有执行过销毁则为 true；否则为 false。</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool b)
        {
            // Native cleanup runs only on the explicit Dispose path. There is no finalizer here to
            // call it with false.
            if (b)
            {
                try
                {
                    // The finally block below makes sure the native object is disposed even if
                    // this throws.
                    ReleaseManagedState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }
        /// <summary>
        /// 销毁空间数据对象，释放空间数据对象所占用的内存。
        /// </summary>
        public void Dispose()
        {
            // GC.SuppressFinalize follows because disposal is already done.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        public virtual int ClsID
        {
            get
            {
                IXClsInfo info = this.ClsInfo;
                return (info == null) ? 0 : info.ID;
            }
        }

        /// <summary>
        /// 只读属性，地图集的描述信息，每次读取时重新取得；地图集未打开时为 null。
        /// </summary>
        public virtual unsafe IXClsInfo ClsInfo
        {
            get
            {
                if ((CMapSet*)m_native == null)
                    return null;
                MapSetInfo info = new MapSetInfo();
                if (((CMapSet*)m_native)->GetInfo((MAPSET_INFO*)info.Handle.ToPointer()) <= 0)
                {
                    info.Dispose();
                    return null;
                }
                return info;
            }
        }

        public virtual unsafe string ClsName
        {
            get
            {
                IXClsInfo info = this.ClsInfo;
                return (info == null) ? string.Empty : info.Name;
            }
            set
            {
                MapSetInfo info = this.ClsInfo as MapSetInfo;
                if (info == null || String.IsNullOrEmpty(value))
                    return;
                info.Name = value;
                ((CMapSet*)m_native)->UpdateInfo((MAPSET_INFO*)info.Handle.ToPointer());
            }
        }

        public virtual unsafe string URL
        {
            get
            {
                if ((CMapSet*)m_native == null)
                    return string.Empty;
                sbyte* text = Module1.gdb_NewText();
                ((CMapSet*)m_native)->GetURL(text, Module1.GDB_TEXT_LEN);
                return Module1.gdb_TakeText(text);
            }
        }

        /// <summary>
        /// 构造一个未打开的地图集，其原生对象在此创建并随本对象释放。
        /// </summary>
        public unsafe MapSet()
        {
            m_native = new NativeMapSetPtr();
            m_native.op_Assign(Module1.gdb_New<CMapSet>());
        }

        /// <summary>
        /// 更新地图集层注册信息及其属性字段。
        /// </summary>
        /// <param name="layID">要更改的地图集层ID。</param>
        /// <param name="info">地图集层的MapSetLayInfo对象。</param>
        /// <param name="flds">地图集层的属性字段；为 null 时只更新层信息。</param>
        /// <returns>如果更新成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool UpdateLayInfo(int layID, MapSetLayInfo info, Fields flds)
        {
            if ((CMapSet*)m_native == null || layID <= 0 || info == null)
                return false;
            CATT_STRU* pstru = (flds == null) ? null : (CATT_STRU*)flds.Handle.ToPointer();
            return ((CMapSet*)m_native)->UpdateLayInfo(layID, (tagMAPSET_FCLS_INFO*)info.Handle.ToPointer(), pstru) > 0;
        }

        /// <summary>
        /// 获取地图集所有层的ID。
        /// </summary>
        /// <param name="sort">为 true 时按ID升序排列。</param>
        /// <returns>层ID列表；地图集未打开时为 null。</returns>
        public unsafe List<int> GetAllLayIDList(bool sort)
        {
            if ((CMapSet*)m_native == null)
                return null;
            List<int> ids = new List<int>();
            int num = ((CMapSet*)m_native)->GetLayNum();
            for (int i = 0; i < num; ++i)
            {
                int id = ((CMapSet*)m_native)->GetLayIDByIndex(i);
                if (id > 0)
                    ids.Add(id);
            }
            if (sort)
                ids.Sort();
            return ids;
        }

        /// <summary>
        /// 获取地图集所有图幅的ID。
        /// </summary>
        /// <param name="sort">为 true 时按ID升序排列。</param>
        /// <returns>图幅ID列表；地图集未打开时为 null。</returns>
        public unsafe List<int> GetAllFrmIDList(bool sort)
        {
            if ((CMapSet*)m_native == null)
                return null;
            List<int> ids = new List<int>();
            int num = ((CMapSet*)m_native)->GetFrmNum();
            for (int i = 0; i < num; ++i)
            {
                int id = ((CMapSet*)m_native)->GetFrmIDByIndex(i);
                if (id > 0)
                    ids.Add(id);
            }
            if (sort)
                ids.Sort();
            return ids;
        }

        /// <summary>
        /// 获取指定图幅中指定层所存数据的URL。
        /// </summary>
        /// <param name="frmID">图幅ID。</param>
        /// <param name="layID">层ID。</param>
        /// <returns>数据的URL；没有数据时为 null。</returns>
        public unsafe string GetDataUrl(int frmID, int layID)
        {
            if ((CMapSet*)m_native == null || frmID <= 0 || layID <= 0)
                return null;
            sbyte* text = Module1.gdb_NewText();
            int iret = ((CMapSet*)m_native)->GetDataUrl(frmID, layID, text, Module1.GDB_TEXT_LEN);
            string url = Module1.gdb_TakeText(text);
            return iret > 0 ? url : null;
        }
    }

    /// <summary>
    /// 属性索引类型。
    /// </summary>
    public enum AttIndexType
    {
        /// <summary>
        /// 唯一型。
        /// </summary>
        Unique = 1,    //	INDEX_UNIQUE     
        /// <summary>
        /// 位图型。
        /// </summary>
        BitMap = 2,    //	INDEX_BITMAPINDEX                 
        /// <summary>
        /// 普通型。
        /// </summary>
        Normal = 0,    //	INDEX_NORMAL
    };

    /// <summary>
    /// 要生成的连接的数据库类型。
    /// </summary>
    public enum ConnectType
    {
        /// <summary>
        /// PostgreSql 数据库连接。
        /// </summary>
        DBKbx = 13,      //pgVersion,
        /// <summary>
        /// Web Service 服务连接。
        /// </summary>
        WebService = 9,  //ToWebService,
        /// <summary>
        /// DB2 数据库连接。
        /// </summary>
        DBDB2 = 8,
        /// <summary>
        /// MySql 数据库连接。
        /// </summary>
        DBMySQL = 7,     //MySQL,
        /// <summary>
        /// Informix 数据库连接。
        /// </summary>
        DBInf = 6,       //Informix,
        /// <summary>
        /// Sybase 数据库连接。
        /// </summary>
        DBSybase = 5,    //Sybase,
        /// <summary>
        /// 达梦数据库连接。
        /// </summary>
        DBDm = 4,        //DaMeng,
        /// <summary>
        /// SQL Server 数据库连接。
        /// </summary>
        DBSQL = 3,       //ComSQL,
        /// <summary>
        /// Oracle 数据库连接。
        /// </summary>
        DBOracle = 2,    //ComOracle,
        /// <summary>
        /// 服务连接。
        /// </summary>
        Service = 1,     //ComService,
        /// <summary>
        /// 本地数据库连接。
        /// </summary>
        Local = 0,       //ComLocal,
        /// <summary>
        /// 自定义连接。
        /// </summary>
        Custom = -1,     //ComCustom,
    };

    /// <summary>
    /// MapGIS空间数据库文件句柄类型。
    /// </summary>
    public enum DBSFileIDType
    {
        /// <summary>
        /// 日志数据文件。
        /// </summary>
        LogDat = 2,      //DB_FILETYPE_LOG,
        /// <summary>
        /// 安全文件。
        /// </summary>
        Sec = 1,         //DB_FILETYPE_SEC,
        /// <summary>
        /// 矢量要素类目录文件。
        /// </summary>
        XClsDir = 0,     //DB_FILETYPE_XCLS,
    };

    /// <summary>
    /// 地图集的专题定义中的域字段合并方式。
    /// </summary>
    public enum DomainFldMerge
    {
        /// <summary>
        /// 加权平均。
        /// </summary>
        WgtAvg = 3,      //CMXYD_VAL_WGTAVG,
        /// <summary>
        /// 求和。
        /// </summary>
        Sum = 2,         //CMXYD_VAL_SUM,
        /// <summary>
        /// 默认值。
        /// </summary>
        DefVal = 1,      //CMXYD_VAL_DEFVAL,		
    };

    /// <summary>
    /// 地图集的专题定义中的域字段拆分方式。
    /// </summary>
    public enum DomainFldSplit
    {
        /// <summary>
        /// 比例。
        /// </summary>
        Ratio = 3,       //CMXYD_VAL_RATIO,
        /// <summary>
        /// 默认值。
        /// </summary>
        DefVal = 2,      //CMXYD_VAL_DEFVAL,	
        /// <summary>
        /// 复制。
        /// </summary>
        Copy = 1,        //CMXYD_VAL_COPY,
    };

    /// <summary>
    /// 专题项类型。
    /// </summary>
    public enum DomainType
    {
        /// <summary>
        /// 范围值。
        /// </summary>
        Range = 1,       //CMXYD_TYPE_RANGE,
        /// <summary>
        /// 代码值。
        /// </summary>
        Code = 2,        //CMXYD_TYPE_CODE,
        /// <summary>
        /// 其它。
        /// </summary>
        Unknown = -1,    //CMXYD_TYPE_UNKNOWN,
    };

    /// <summary>
    /// 文件自动扩展的模式类型。
    /// </summary>
    public enum FileExtendMode
    {
        /// <summary>
        /// 文件扩展大小。
        /// </summary>
        Size = 0,        //	M_FILEEXTEND_SIZE        
        /// <summary>
        /// 文件扩展百分比。
        /// </summary>
        Percentage = 1,  //	M_FILEEXTEND_PERCENTAGE   
    };

    /// <summary>
    /// 文件按照扩展大小增加的单位。
    /// </summary>
    public enum FileExtendUnit
    {
        /// <summary>
        /// 字节的 1073741824 倍。
        /// </summary>
        Gbyte = 1,       //	M_FILEUNIT_GBYTE       
        /// <summary>
        /// 字节的 1048576 倍。
        /// </summary>
        Mbyte = 0,       //	M_FILEUNIT_MBYTE
    };

    /// <summary>
    /// 数据库文件起始页（HDF）对应的文件类型。
    /// </summary>
    public enum HDFType
    {
        /// <summary>
        /// 日志文件。
        /// </summary>
        HDF_Log = 1,
        /// <summary>
        /// 数据文件。
        /// </summary>
        HDF_Data = 0,
    };

    /// <summary>
    /// 地图集对空间数据对象的定义接口。
    /// 所有的数据库类都要实现该类。
    /// </summary>
    public interface IBasCls
    {
        /// <summary>
        /// 只读属性，类的句柄。
        /// </summary>
        IntPtr Handle { get; }

        /// <summary>
        /// 只读属性：数据库对象，用于描述对象对应的数据库对象。
        /// </summary>
        DataBase GDataBase { get; }
        /// <summary>
        /// 只读属性，数据库对象的类型。
        /// </summary>
        XClsType ClsType { get; }

        /// <summary>
        /// 只读属性，类的ID。
        /// </summary>
        int ClsID { get; }

        /// <summary>
        /// 只读属性，类的URL。
        /// </summary>
        string URL { get; }

        /// <summary>
        /// 数据库对象的别名。
        /// </summary>
        string ClsName { get; set; }
    
        /// <summary>
        /// 只读属性，地图集关于该类的描述信息对象。
        /// </summary>
        IXClsInfo ClsInfo { get; }

    }

    /// <summary>
    /// 地图集对专题信息的定义接口。
    /// </summary>
    public interface IDomain
    {
        /// <summary>
        /// 只有属性，专题对象的类型。
        /// </summary>
        DomainType Type { get; }

        /// <summary>
        /// 只读属性，专题对象的ID。
        /// </summary>
        int ID { get; }

        /// <summary>
        /// 专题对象的名称。
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 专题对象的所有者。
        /// </summary>
        string Owner { get; set; }

        /// <summary>
        /// 专题对象的描述信息。
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// 专题对象的拆分类型。
        /// </summary>
        DomainFldSplit SplitType { get; set; }

        /// <summary>
        /// 专题对象的合并类型。
        /// </summary>
        DomainFldMerge MergeType { get; set; }

        /// <summary>
        /// 只读属性，专题对象所欲求的字段类型。
        /// </summary>
        FieldType FieldType { get; }

        /// <summary>
        /// 只读属性，专题对象长度。
        /// </summary>
        int Length { get; }

        /// <summary>
        /// 保存专题对象的属性信息。
        /// </summary>
        /// <returns>包含专题对象属性信息的字节数组。</returns>
        byte[] Save();

        /// <summary>
        /// 载入专题对象的属性信息。
        /// </summary>
        /// <param name="b">包含专题对象属性信息的字节数组。</param>
        /// <returns>如果操作成功，则返回 true；否则返回 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Load(byte[] b);

        /// <summary>
        /// 克隆专题对象的属性信息。
        /// </summary>
        /// <returns>专题对象。</returns>
        IDomain Clone();
    }

    /// <summary>
    /// 地图集对规则信息的定义接口。
    /// </summary>
    public interface IRule
    {
        /// <summary>
        /// 只读属性，规则的类型。
        /// </summary>
        RuleType Type { get; }

        /// <summary>
        /// 属性，编辑出错规则。
        /// </summary>
        object Category { get; set; }

        /// <summary>
        /// 属性，规则选择指定的帮助文本。
        /// </summary>
        string HelpString { get; set; }

        /// <summary>
        /// 只读属性，规则的句柄。
        /// </summary>
        IntPtr Handle { get; }
    }

    /// <summary>
    /// 地图集对空间索引信息的定义接口。
    /// </summary>
    public interface ISIndex
    {
        /// <summary>
        /// 只读属性，空间索引的类型。
        /// </summary>
        SIndexType Type { get; }
       
    }

    /// <summary>
    /// 地图集对矢量要素类信息的定义接口。
    /// </summary>
    public interface IVectorCls : IBasCls
    {
        /// <summary>
        /// 使用矢量要素类的URL打开矢量要素类。
        /// </summary>
        /// <param name="url">要打开的矢量要素类的URL。</param>
        /// <returns>如果方法调用成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Open(string url);

        /// <summary>
        /// 使用矢量要素类的名称和版本号打开矢量要素类。
        /// </summary>
        /// <param name="name">要打开的矢量要素类的名称。</param>
        /// <param name="verID">矢量要素类的版本号。</param>
        /// <returns>如果方法调用成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Open(string name, int verID);

        /// <summary>
        /// 使用矢量要素类的ID和版本号打开矢量要素类。
        /// </summary>
        /// <param name="id">要打开的矢量要素类的ID。</param>
        /// <param name="verID">矢量要素类的版本号。</param>
        /// <returns>如果方法调用成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Open(int id, int verID);

        /// <summary>
        /// 只读属性，矢量要素是否被打开。
        /// </summary>
        /// <returns>如果方法调用成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOpen();

        /// <summary>
        /// 关闭被打开的矢量要素类对象。
        /// </summary>
        /// <returns>如果方法调用成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Close();

        /// <summary>
        /// 只读属性，矢量要素类所在的数据集的ID。
        /// </summary>
        int DsID { get; }

        /// <summary>
        /// 矢量要素类的别名。
        /// </summary>
        string AliasName { get; set; }

        /// <summary>
        /// 矢量要素类的模型名称。
        /// </summary>
        string ModelName { get; set; }

        /// <summary>
        /// 只读属性，矢量要素类的坐标系定义。
        /// </summary>
        int SrID { get; set; }

        /// <summary>
        /// 只读属性，矢量要素类的矢量范围。
        /// </summary>
        Rect Range { get; }

        /// <summary>
        /// 只读属性，矢量要素类中记录的数量。
        /// </summary>
        int Count { get; }

        /// <summary>
        /// 矢量要素类中字段列表。
        /// </summary>
        Fields Fields { get; set; }

        /// <summary>
        /// 矢量要素类中记录的图形的X方向上的2边界值。
        /// </summary>
        double ScaleX { get; set; }
		
        /// <summary>
        /// 矢量要素类中记录的图形的Y方向上的2边界值。
        /// </summary>
        double ScaleY { get; set; }

        /// <summary>
        /// 只读属性，矢量要素类中记录的属性字段上的索引。
        /// </summary>
        List<AttIndexInfo> AttIndexList { get; }

        /// <summary>
        /// 只读属性，矢量要素类是否含有类型。
        /// </summary>
        bool HasSubType{ [return: MarshalAs(UnmanagedType.I1)] get;}

        /// <summary>
        /// 矢量要素类中子类型名称对应的字段名。
        /// </summary>
        string SubTypeFieldName{get;set;}

        /// <summary>
        /// 只读属性，矢量要素类中子类型名称对应的字段在字段列表中的第几个索引。
        /// </summary>
        int SubTypeFieldIndex{get;}

        /// <summary>
        /// 只读属性，矢量要素类中的子类型列表。
        /// </summary>
        SubTypes SubTypes{get;}

        /// <summary>
        /// 矢量要素类中默认的子类型编码。
        /// </summary>
        int DefaultSubTypeCode { get; set; }
  
        /// <summary>
        /// 只读属性，矢量要素类中支持的关系。
        /// </summary>
        List<int> Relations { get; }

        /// <summary>
        /// 计算矢量要素类中所有记录的外接矩形。
        /// </summary>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CalRange();

        /// <summary>
        /// 清除矢量要素类中所有的记录。
        /// </summary>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Clear();

        /// <summary>
        /// 按查询条件定义，查询地图集中的矢量要素类中满足查询条件的记录。
        /// </summary>
        /// <param name="def">空间查询对象的QueryDef对象。</param>
        /// <returns>返回查询记录的集合。</returns>
        RecordSet Select(QueryDef def);

        /// <summary>
        /// 将一条空间数据记录添加到矢量要素类。
        /// 该方法使用的属性字段必须是矢量要素类属性字段表中存在的，而且要求按照一一对应，值的类型上也要统一，不允许丢值或增加值。
        /// </summary>
        /// <param name="geom">空间数据的几何信息。</param>
        /// <param name="rcd">空间数据的属性记录。</param>
        /// <param name="info">空间数据的要素信息。</param>
        /// <returns>添加的记录ID。</returns>
        long Append(IGeometry geom, Record rcd, GeomInfo info);
        /// <summary>
        /// 更新矢量要素类中的一条记录。
        /// </summary>
        /// <param name="oid">要更新的记录ID。</param>
        /// <param name="geom">要更新记录的几何图形。</param>
        /// <param name="rcd">要更新记录的一条记录。</param>
        /// <param name="info">更新记录的要素注记信息。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Update(long oid, IGeometry geom, Record rcd, GeomInfo info);
        /// <summary>
        /// 更新通过记录ID从矢量要素类中获取一条记录的专题信息。
        /// </summary>
        /// <param name="oid">要更新的记录ID。</param>
        /// <param name="rcd">要更新记录的专题信息。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateAtt(long oid, Record rcd);
        /// <summary>
        /// 根据记录ID从矢量要素类中获取一条记录的几何特征信息。
        /// </summary>
        /// <param name="oid">要更新的记录ID。</param>
        /// <param name="inf">要更新记录的几何特征信息。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateInfo(long oid, GeomInfo inf);
        /// <summary>
        /// 根据记录ID从矢量要素类中获取当前对应记录的几何图形、属性值以及要素信息。
        /// </summary>
        /// <param name="oid">要获取的记录ID。</param>
        /// <param name="geom">获取记录的几何图形。</param>
        /// <param name="rcd">获取记录的一条记录。</param>
        /// <param name="info">获取记录的要素信息。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get(long oid, out IGeometry geom, out Record rcd, out GeomInfo info);
        /// <summary>
        /// 根据记录ID从矢量要素类中删除当前对应记录的几何图形、属性值以及要素信息。
        /// </summary>
        /// <param name="oid">要删除的记录ID。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Delete(long oid);

        /// <summary>
        /// 根据记录ID从矢量要素类中获取当前对应记录的几何图形。
        /// </summary>
        /// <param name="oid">要获取的记录的ID。</param>
        /// <returns>返回IGeometry类对象。</returns>
        IGeometry GetGeometry(long oid);
        /// <summary>
        /// 根据记录ID从矢量要素类中获取当前对应记录的属性值。
        /// </summary>
        /// <param name="oid">要获取的记录的ID。</param>
        /// <returns>返回Record类对象。</returns>
        Record GetAtt(long oid);
        /// <summary>
        /// 根据记录ID从矢量要素类中获取当前对应记录的要素信息。
        /// </summary>
        /// <param name="oid">要获取的记录的ID。</param>
        /// <returns>返回GeomInfo类对象。</returns>
        GeomInfo GetInfo(long oid);
        /// <summary>
        /// 根据记录ID从矢量要素类中获取当前对应记录的外接矩形。
        /// </summary>
        /// <param name="oid">要获取的记录的ID。</param>
        /// <returns>返回外接矩形Rect类对象。</returns>
        Rect GetRect(long oid);

        /// <summary>
        /// 将记录集中记录复制到现有的要素类中。
        /// </summary>
        /// <param name="xset">要复制的记录集</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CopySet(RecordSet xset);
        /// <summary>
        /// 向矢量数据类中添加一个记录集。
        /// </summary>
        /// <param name="xset">要添加的记录集。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddSet(RecordSet xset);
        /// <summary>
        /// 从矢量数据类中删除一个记录集。
        /// </summary>
        /// <param name="xset">要删除的记录集。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubSet(RecordSet xset);

        /// <summary>
        /// 用于创建属性表索引
        /// </summary>
        /// <param name="indexName">属性表名称</param>
        /// <param name="indexFieldList">列索引字段。传进的List字段列表最大仅支持32个字段</param>
        /// <param name="indexType">索引类型</param>
        /// <param name="isClustered">是否聚类索引。RalteTec09.19没有此功能，请使用false</param>
        /// <param name="isPad">是否在索引中留出空间（指定填充密度）。RalteTec09.19没有此功能，请使用false</param>
        /// <param name="fillFactor">填充密度。RalteTec09.19没有此功能，请使用0</param>
        /// <param name="error">错误信息。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CreateAttIndex(string indexName, List<string> indexFieldList, AttIndexType indexType,
            [MarshalAs(UnmanagedType.I1)] bool isClustered, [MarshalAs(UnmanagedType.I1)] bool isPad, int fillFactor, out string error);
        /// <summary>
        /// This overload takes a uniqueness flag instead of an AttIndexType. It offers no
        /// fill-factor or error-message output.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CreateAttIndex(List<string> fldNames, [MarshalAs(UnmanagedType.I1)] bool isUnique, [MarshalAs(UnmanagedType.I1)] bool isClustered);
        /// <summary>
        /// 用于删除属性表索引
        /// </summary>
        /// <param name="indexName">索引名。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DropAttIndex(string indexName, out string error);
        /// <summary>
        /// 通过子类型编码获取子类型名称。
        /// </summary>
        /// <param name="code">子类型编码。</param>
        /// <returns>子类型名称。</returns>
        string GetSubTypeName(int code);
        /// <summary>
        /// 添加子类型。
        /// </summary>
        /// <param name="item">SubType对象。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AppendSubType(SubType item);

        /// <summary>
        /// 删除该编码的子类型。
        /// </summary>
        /// <param name="code">子类型编码。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DelSubType(int code);

        /// <summary>
        /// 获取指定子类型编码为该编码且指定字段名的默认值对象。
        /// </summary>
        /// <param name="code">子类型编码。</param>
        /// <param name="fldName">字段名。</param>
        /// <returns>默认值对象。</returns>
        object GetDefValBySubType(int code, string fldName);

        /// <summary>
        /// 获取指定子类型编码为该编码且指定字段名的专题图ID。
        /// </summary>
        /// <param name="code">子类型编码。</param>
        /// <param name="fldName">字段名。</param>
        /// <returns>专题图ID。</returns>
        int GetDmnBySubType(int code, string fldName);

        /// <summary>
        /// 设定指定编码的子类型的默认属性值。
        /// </summary>
        /// <param name="code">子类型编码。</param>
        /// <param name="fldName">字段名。</param>
        /// <param name="obj">默认值。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetDefValBySubType(int code, string fldName, object obj);

        /// <summary>
        /// 设定指定编码的子类型的专题图信息。
        /// </summary>
        /// <param name="code">子类型编码。</param>
        /// <param name="fldName">字段名。</param>
        /// <param name="dmnID">专题图ID。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetDmnBySubType(int code, string fldName, int dmnID);

        /// <summary>
        /// 检查自定义要素类校验规则的方法。
        /// </summary>
        /// <param name="ruleID">所属自定义拓扑规则ID。</param>
        /// <returns>校验错误信息列表。</returns>
        List<RuleError> ValidateRule(int ruleID);

    }

    /// <summary>
    /// 地图集对矢量要素类描述信息的定义接口。
    /// </summary>
    public interface IXClsInfo
    {
        /// <summary>
        /// 只读属性，矢量要素类描述信息的类型。
        /// </summary>
        XClsType Type { get; }

        /// <summary>
        /// 只读属性，矢量要素类描述对象的ID。
        /// </summary>
        int ID { get; }

        /// <summary>
        /// 描述要素类的名称的信息。
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// 只读属性，矢量要素类描述对象的所有者。
        /// </summary>
        string Owner { get; }

        /// <summary>
        /// 描述的矢量要素类的所在数据集的ID。
        /// </summary>
        int DsID { get; set; }

        /// <summary>
        /// 使用包含矢量要素类的描述信息的字节数据类型的数据，加载矢量要素类的描述信息。
        /// </summary>
        /// <param name="b">包含矢量要素类的描述信息的字节数据类型的数据。</param>
        /// <returns>如果操作成功，则返回真值 true；否则返回假值 false。</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Load(byte[] b);

        /// <summary>
        /// 保存矢量要素类的描述信息。
        /// </summary>
        /// <returns>包含矢量要素类的描述信息的字节数据类型的数据。</returns>
        byte[] Save();
    }

    /// <summary>
    /// 安装或卸载模式枚举类型。
    /// </summary>
    public enum InstallMode
    {
        /// <summary>
        /// 升级。
        /// </summary>
        Upgrade = 3,
        /// <summary>
        /// 完全安装。
        /// </summary>
        Full = 2,
        /// <summary>
        /// 去除安装。
        /// </summary>
        Uninstall = 1,
        /// <summary>
        /// 安装。
        /// </summary>
        Install = 0
    };

    /// <summary>
    /// 日志类型。
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// 用户日志。
        /// </summary>
        LogUser = 2,//DB_LOGTYPE_USR
        /// <summary>
        /// 系统日志。
        /// </summary>
        LogSys = 1,//DB_LOGTYPE_SYS,
        /// <summary>
        /// 在线日志。
        /// </summary>
        LogOn = 0,//DB_LOGTYPE_ON,
    };

    /// <summary>
    /// 用户日志类型。
    /// </summary>
    public enum LogUserType
    {
        /// <summary>
        /// 数据库级日志。
        /// </summary>
        LogUserType_2 = 2,//DB_USRLOG_STAGE_DB    
        /// <summary>
        /// 离线日志。
        /// </summary>
        LogUserType_1 = 1,
        /// <summary>
        /// 联机日志。
        /// </summary>
        LogUserType_0 = 0,//DB_USRLOG_STAGE_ONLN 
    };

    /// <summary>
    /// 地图集分类方式。
    /// </summary>
    public enum MapSetCatType
    {
        /// <summary>
        /// 按图层分类。
        /// </summary>
        ByLay = 1,   //	M_CATALOG_BYLAY        
        /// <summary>
        /// 按图幅分类。
        /// </summary>
        ByFrm = 0,   //	M_CATALOG_BYFRM       
    };

    /// <summary>
    /// 地图集的地图集层的显示方式。
    /// </summary>
    public enum MapSetDspMode
    {
        /// <summary>
        /// 图层表格和空间数据都显示。
        /// </summary>
        AllDsp = 3,   //	M_MAPSETILAY_DSPALL     
        /// <summary>
        /// 图层表格显示。
        /// </summary>
        TableDsp = 1,   //	M_MAPSETILAY_DSPTABLE   
        /// <summary>
        /// 空间数据显示。
        /// </summary>
        DataDsp = 0,   //	M_MAPSETILAY_DSPDATA   
    };

    /// <summary>
    /// 地图集的地图集层类型。
    /// </summary>
    public enum MapSetLayType
    {
        /// <summary>
        /// 职能分区的图层类。
        /// </summary>
        RdsLay = 2,   //	M_MAPSETLAY_RDSLAY    
        /// <summary>
        /// 图层关联的矢量要素类。
        /// </summary>
        AClsLay = 1,   //	M_MAPSETLAY_CLS        
        /// <summary>
        /// 图层对应的地图集要素类。
        /// </summary>
        SFClsLay = 0,   //	M_MAPSETLAY_SFCLS     
    };

    /// <summary>
    /// 地图集的处理进度状态。
    /// </summary>
    public enum ProgressStatus
    {
        /// <summary>
        /// 执行成功。
        /// </summary>
        Succeeded=1,//M_PROGRESS_SUCCEEDED
        /// <summary>
        /// 执行失败。
        /// </summary>
        Failed=0,//M_PROGRESS_FAILED
    };

    /// <summary>
    /// 地图集关系类中的关系类型。
    /// </summary>
    public enum RelCardType
    {
        /// <summary>
        /// 多对多。
        /// </summary>
        CardN_N = 3,//DB_REL_CARDINALITY_M_N
        /// <summary>
        /// 单对多。
        /// </summary>
        Card1_N = 2,//DB_REL_CARDINALITY_1_N
        /// <summary>
        /// 单对单。
        /// </summary>
        Card1_1 = 1,//DB_REL_CARDINALITY_1_1
    };

    /// <summary>
    /// 地图集关系类的提示类型。
    /// </summary>
    public enum RelNotifyType
    {
        /// <summary>
        /// 双向提示。
        /// </summary>
        Notify_Both = 4,//DB_REL_NOTIFY_BOTH
        /// <summary>
        /// 只提示向后。
        /// </summary>
        Notify_Backward = 3,//DB_REL_NOTIFY_BACKWARD
        /// <summary>
        /// 只提示向前。
        /// </summary>
        Notify_Forward = 2,//DB_REL_NOTIFY_FORWARD
        /// <summary>
        /// 无任何提示。
        /// </summary>
        Notify_None = 1,//DB_REL_NOTIFY_NONE
    };

    /// <summary>
    /// 关系类型。
    /// </summary>
    public enum RelType
    {
        /// <summary>
        /// 继承。
        /// </summary>
        Inherited = 4,
        /// <summary>
        /// 属性。
        /// </summary>
        Meta = 5,

        /// <summary>
        /// 依赖。
        /// </summary>
        Dependence = 3,
        /// <summary>
        /// 组合。
        /// </summary>
        Composite = 2,
        /// <summary>
        /// 关联。
        /// </summary>
        Associate = 1,
    };

    /// <summary>
    /// 规则相关类的要素类ID类型
    /// </summary>
    public enum RuleClsIDType
    {
        /// <summary>
        /// 目的矢量要素类。
        /// </summary>
        DestCls = 2,//RULE_DEST_CLSID    
        /// <summary>
        /// 原始矢量要素类。
        /// </summary>
        OriginalCls = 1,//RULE_ORIGINAL_CLSID 
        /// <summary>
        /// 当前矢量要素类。
        /// </summary>
        CurrentCls = 0,//RULE_CURRENT_CLSID
    }

    /// <summary>
    /// 规则类型枚举类型。
    /// </summary>
    public enum RuleType
    {
        /// <summary>
        /// 自定义空间规则。
        /// </summary>
        Spa = 6,//RULE_RULE_TYPE_SP
        /// <summary>
        /// 自定义拓扑规则。
        /// </summary>
        Topo = 5,//RULE_RULE_TYPE_TOPO
        /// <summary>
        /// 关系规则 。
        /// </summary>
        Rel = 4,//RULE_RULE_TYPE_RELA
        /// <summary>
        /// 一元地物别名对照规则。
        /// </summary>
        E2N = 3,//RULE_RULE_TYPE_ALIAS2NAME
        /// <summary>
        /// 一元地物编码对照规则。
        /// </summary>
        E2E = 2,//RULE_RULE_TYPE_CODE2CODE
        /// <summary>
        /// 自定义属性规则。
        /// </summary>
        Valid = -1,//RULE_RULE_TYPE_VALID
        /// <summary>
        /// 属性域规则。
        /// </summary>
        Att = 1,//RULE_RULE_TYPE_ATT 
    }
 
    /// <summary>
    /// 地图集总空间索引枚举类型。
    /// </summary>
    public enum SIndexType
    {
        /// <summary>
        /// 联图空间索引。
        /// </summary>
        UnionRect = 1,//SIDX_TYPE_UNIONRECT_FILE
        /// <summary>
        /// 系统缓冲。
        /// </summary>
        Cache = 4,    //SIDX_TYPE_FILE
        /// <summary>
        /// 未知。
        /// </summary>
        Unknown = -1, //SIDX_TYPE_NONE
        /// <summary>
        /// 聚合区空间索引。
        /// </summary>
        Aggregation = 3,//SIDX_TYPE_ADM_FILE 
        /// <summary>
        /// 矩形框索引。
        /// </summary>
        FrameNo = 2,//SIDX_TYPE_REGION_FILE
        /// <summary>
        /// RTree 索引。
        /// </summary>
        RTree = 0,//SIDX_TYPE_RTREE 
    }

    /// <summary>
    /// 地图集坐标系定义方式。
    /// </summary>
    public enum SRefClass
    {
        /// <summary>
        /// These values are matched by number against native codes, so each entry must keep its
        /// exact value.
        /// </summary>
        Default = 8,//SREF_DEFAULT
        Province = 5,//SREF_PROVINCE
        China = 4,//SREF_CHINA
        /// <summary>
        /// The numbered entries are in two blocks, 71 to 79 and 61 to 69. Each block holds one
        /// member for each size step.
        /// </summary>
        XiAn_5K = 79,
        XiAn_1W = 78,
        XiAn_2P5W = 77,
        XiAn_5W = 76,
        XiAn_10W = 75,
        XiAn_20W = 74,
        XiAn_25W = 73,
        XiAn_50W = 72,
        XiAn_100W = 71,
        BeiJing54_5K = 69,
        BeiJing54_1W = 68,
        BeiJing54_2P5W = 67,
        BeiJing54_5W = 66,
        BeiJing54_10W = 65,
        BeiJing54_20W = 64,
        BeiJing54_25W = 63,
        BeiJing54_50W = 62,
        BeiJing54_100W = 61,
        /// <summary>
        /// Members ending in 3 and 6 use tens digits 3 and 2. The last digit picks the datum: 1 for
        /// BeiJing54 and 2 for XiAn.
        /// </summary>
        XiAn_Gauss_3 = 32,//SREF_XIAN_GAUSS_3
        BeiJing54_Gauss_3 = 31,//SREF_BEIJING54_GAUSS_3
        XiAn_Gauss_6 = 22,// SREF_XIAN_GAUSS_6
        BeiJing54_Gauss_6 = 21,//SREF_BEIJING54_GAUSS_6
        XiAn_LonLat = 12,//SREF_XIAN_LONLAT
        BeiJing54_LonLat = 11,//SREF_BEIJING54_LONLAT
        /// <summary>
        /// -1 stands for all classes, not for one definition.
        /// </summary>
        All = -1//SREF_ALL
    }

    /// <summary>
    /// 查询的记录信息转化成空间数据要素类类型类型的类型信息。
    /// </summary>
    public enum SelToClsType
    {
        /// <summary>
        /// 光标类型。只读到每个空间数据节点信息组合的字符串信息。
        /// </summary>
        CursorType = 1024,
        /// <summary>
        /// 无类型
        /// </summary>
        UnKnown = 0,
        /// <summary>
        /// 无属性。不读取到每个空间数据节点上相关的属性信息。
        /// </summary>
        NoAtt = 128,
        /// <summary>
        /// 自定义约束类型。
        /// </summary>
        HasContract = 64,
        /// <summary>
        /// 有要素信息。读取到每个空间数据节点上相关的要素信息。
        /// </summary>
        HasInfo = 32,
        /// <summary>
        /// 复制模式。
        /// </summary>
        CopyMode = 16,
        /// <summary>
        /// 使用源数据对象的ID。
        /// </summary>
        UseOrigObjID = 8,
        /// <summary>
        /// 聚类类型。
        /// </summary>
        UseCluster = 4,
    }

    /// <summary>
    /// 数据集的游标类型。
    /// </summary>
    public enum SetCursorType
    {
        /// <summary>
        /// 深度优化先行游标。
        /// </summary>
        ForwardCacheAll = 593,        //OSET_CURSOR_FORWARD_CACHE_ALL
        /// <summary>
        /// 浅度优化先行游标(属性)。
        /// </summary>
        ForwardCacheSpaAtt = 81,     //OSET_CURSOR_FORWARD_CACHE_SPAATT
        /// <summary>
        /// 浅度优化先行游标(无空间数据)。
        /// </summary>
        ForwardCacheAtt = 65,        //OSET_CURSOR_FORWARD_CACHE_ATT
        /// <summary>
        /// 浅度优化先行游标(空间数据)。
        /// </summary>
        ForwardCacheSpaAll = 529,     //OSET_CURSOR_FORWARD_CACHE_SPAALL
        /// <summary>
        /// 浅度优化先行游标(矢量)。
        /// </summary>
        ForwardCacheSpa = 17,        //OSET_CURSOR_FORWARD_CACHE_SPA
        /// <summary>
        /// 深度优化游标。
        /// </summary>
        CacheAll = 592,                //OSET_CURSOR_CACHE_ALL
        /// <summary>
        /// 浅度优化先行游标(属性)。
        /// </summary>
        CacheSpaAtt = 80,             //OSET_CURSOR_CACHE_SPAATT
        /// <summary>
        /// 浅度优化游标(空间数据)。
        /// </summary>
        CacheSpaAll = 528,            //OSET_CURSOR_CACHE_SPAALL
        /// <summary>
        /// 先行游标。
        /// </summary>
        ForwardOnly = 1,                //OSET_CURSOR_FORWARD_ONLY
        /// <summary>
        /// 双向游标。
        /// </summary>
        ForwardBackward = 0,              //OSET_CURSOR_FORWARD_BACKWARD
    };

    /// <summary>
    /// 地图集的数据类型。
    /// </summary>
    public enum SetType
    {
        /// <summary>
        /// CAD图数据。
        /// </summary>
        CADSet = 64,    //M_CADSET     
        /// <summary>
        /// 关系数据。
        /// </summary>
        RSet = 12,      //	M_RSET       
        /// <summary>
        /// 属性数据。
        /// </summary>
        ASet = 11,      //	M_ASET       
        /// <summary>
        /// 一般数据。
        /// </summary>
        OSet = 10,      //	M_OSET       
        /// <summary>
        /// 地图集的数据。
        /// </summary>
        SFset = 31,     //	M_SFSET	 
        /// <summary>
        /// 自由网络数据。
        /// </summary>
        FSet = 9,       //	M_FSET       
    };

    /// <summary>
    /// 地图集局部查询的模式。
    /// </summary>
    public enum SpaQueryMode
    {
        /// <summary>
        /// 包含。
        /// </summary>
        Contain = 3,
        /// <summary>
        /// 相交。
        /// </summary>
        Intersect = 1,
        /// <summary>
        /// 分离。
        /// </summary>
        DisJoint = 4,
        /// <summary>
        /// 外包矩形相交。
        /// </summary>
        MBRIntersect = 2
    };

    /// <summary>
    /// 处理进度结束事件相关联的事件委托。
    /// </summary>
    /// <param name="status">处理进度状态。</param>
    /// <param name="progress">处理进度百分比。</param>
    /// <param name="stepName">处理的步骤。</param>
    /// <param name="isAppendLog">是否追加日志。是则为真值 true；否则为假值 false。</param>
    public delegate void StepEndEventHandle(ProgressStatus status, double progress, string stepName, [MarshalAs(UnmanagedType.I1)] bool isAppendLog);
    /// <summary>
    /// 处理进度中消息事件相关联的事件委托。
    /// </summary>
    /// <param name="log">日志信息。</param>
    public delegate void StepMessageEventHandle(string log);
    /// <summary>
    /// 处理进度开始事件相关联的事件委托。
    /// </summary>
    /// <param name="stepName">处理的名称。</param>
    public delegate void StepStartEventHandle(string stepName);

    /// <summary>
    /// 拓扑规则类型。
    /// </summary>
    public enum TopoRuleType
    {
        /// <summary>
        /// 面必须包含点。
        /// </summary>
        AreaContainPoint = 208,
        /// <summary>
        /// 面边界必须被面边界覆盖。
        /// </summary>
        AreaBoundaryCoveredByAreaBoundary = 207,
        /// <summary>
        /// 面边界必须被线覆盖。
        /// </summary>
        AreaBoundaryCoveredByLine = 206,
        /// <summary>
        /// 面必须被面类覆盖。
        /// </summary>
        AreaCoveredByArea = 205,
        /// <summary>
        /// 面互相覆盖。
        /// </summary>
        AreaCoveredByEachOther = 204,
        /// <summary>
        /// 面必须被面类覆盖。
        /// </summary>
        AreaCoveredByAreaClass = 203,
        /// <summary>
        /// 面无重叠。
        /// </summary>
        AreaNoOverlapArea = 202,
        /// <summary>
        /// 面无间隙。
        /// </summary>
        AreaNoGaps = 201,
        /// <summary>
        /// 面无重叠。
        /// </summary>
        AreaNoOverlap = 200,
        /// <summary>
        /// 线必须被点覆盖。
        /// </summary>
        LineEndPointCoveredByPoint = 111,
        /// <summary>
        /// 系必须被线类覆盖。
        /// </summary>
        LineCoveredByLineClass = 110,
        /// <summary>
        /// 线必须被面边界覆盖。
        /// </summary>
        LineCoveredByAreaBoundary = 109,
        /// <summary>
        /// 线无相交或内部触接。
        /// </summary>
        LineNoIntersectOrInteriOrTouch = 108,
        /// <summary>
        /// 线无多部件。
        /// </summary>
        LineNoMultiPart = 107,
        /// <summary>
        /// 线无自身相交。
        /// </summary>
        LineNoSelfIntersect = 106,
        /// <summary>
        /// 线无自身重叠。
        /// </summary>
        LineNoSelfOverlap = 105,
        /// <summary>
        /// 线无重叠。
        /// </summary>
        LineNoOverlapLine = 104,
        /// <summary>
        /// 线无悬挂点。
        /// </summary>
        LineNoPseudos = 103,
        /// <summary>
        /// 线无悬挂线。
        /// </summary>
        LineNoDangles = 102,
        /// <summary>
        /// 线无相交。
        /// </summary>
        LineNoIntersection = 101,
        /// <summary>
        /// 线无重叠。
        /// </summary>
        LineNoOverlap = 100,
        /// <summary>
        /// 点必须被线覆盖。
        /// </summary>
        PointCoveredByLine = 4,
        /// <summary>
        /// 点必须被线端点覆盖。
        /// </summary>
        PointCoveredByLineEndPoint = 3,
        /// <summary>
        /// 点必须被面覆盖。
        /// </summary>
        PointProperlyInsideArea = 2,
        /// <summary>
        /// 点必须被面边界覆盖。
        /// </summary>
        PointCoveredByAreaBoundary = 1,
        /// <summary>
        /// 未知。
        /// </summary>
        TopoRuleAny = -1,
        
    }

    /// <summary>
    /// 地图集要素类的访问类型。
    /// </summary>
    public enum VerAccessType
    {
        /// <summary>
        /// 私有。
        /// </summary>
        Private = 0,
        /// <summary>
        /// 受保护。
        /// </summary>
        Protected = 2,
        /// <summary>
        /// 公开的。
        /// </summary>
        Public = 1,
    };

    /// <summary>
    /// 数据集中存储的要素类的类型。
    /// </summary>
    public enum XClsEnumType
    {
        /// <summary>
        /// 归档类型。
        /// </summary>
        Archived = 2,//CLS类型：归档
        /// <summary>
        /// 多版本类型。
        /// </summary>
        Versioned = 1,//CLS类型：多版本
        /// <summary>
        /// 指定类型。
        /// </summary>
        All = 0,//CLS类型：指定
    };

    /// <summary>
    /// 地图集中矢量要素类的类型。
    /// </summary>
    public enum XClsType
    {
        /// <summary>
        /// 至少属于5个矢量类型的其中一种类型。
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// 三维类型的地图集类型（处理过程未采用）。
        /// </summary>
        SFCls3D = 64,	//	MXYD_SFCLS_3D

        /// <summary>
        /// 地址编码表类型（处理过程未采用）。
        /// </summary>
        AddrCode = 55,	//	MXYD_MAP_TABLE

        /// <summary>
        /// 地址底图类型（处理过程未采用）。
        /// </summary>
        AddrBase = 63,	//	MXYD_ADDR_BASE (数据对象类型中不包含) 

        /// <summary>
        /// 三维地物类型（处理过程未采用）。
        /// </summary>
        FCls3D = 62,		//MXYD_GEO_3D

        /// <summary>
        /// 三维要素数据集类型（处理过程未采用）。
        /// </summary>
        Fds3D = 61,		//	MXYD_FDS_3D

        /// <summary>
        /// 地图集类型。
        /// </summary>
        MapSet = 36,	//	MXYD_MAP_SET     

        /// <summary>
        /// 地图集层定义类型（不需要实现）。
        /// </summary>
        MTDS = 35,		//	MXYD_MAPSET_CATALOG

        /// <summary>
        /// 地图集层类型。
        /// </summary>
        MTCAT = 34,	//	MXYD_MAPSET_MULAYDES

        /// <summary>
        /// 地图集要素类。
        /// </summary>
        SFCls = 30,	//	MXYD_SFCLS_CLASS

        /// <summary>
        /// 地图集Loc文件（目前地图集中未使用）。
        /// </summary>
        Loc = 27,		//	MXYD_LOC

        /// <summary>
        /// 地图集不规则三角网（目前地图集中未使用）。
        /// </summary>
        TIN = 26,		//	MXYD_TIN

        /// <summary>
        /// 地图集区域图层（目前地图集中未使用）。
        /// </summary>
        Rds = 25,		//	MXYD_RDS

        /// <summary>
        /// 地图集网络关系分析类目录（处理过程未采用）。
        /// </summary>
        Rcat = 24,		//	MXYD_RCAT

        /// <summary>
        /// 地图集网络要素类（处理过程未采用）。
        /// </summary>
        GNet = 22,		//	MXYD_GNET

        /// <summary>
        /// 地图的CAD文件要素类。
        /// </summary>
        CADCls =  8, //	MXYD_CADClS

        /// <summary>
        /// 栅格要素类。
        /// </summary>
        RCls = 6,		//	MXYD_RCLS

        /// <summary>
        /// 注记要素类。
        /// </summary>
        ACls = 5,		//	MXYD_ACLS

        /// <summary>
        /// 对象类。
        /// </summary>
        OCls = 4,		//	MXYD_OCLS

        /// <summary>
        /// 地图集要素数据集类型（处理过程未采用）。
        /// </summary>
        Fds =  2,		//	MXYD_FDS
    };
}
