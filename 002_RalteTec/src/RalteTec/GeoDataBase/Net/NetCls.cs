/*
 * Wraps one native network class and the database holding it. The constructor borrows the database
 * pointer and allocates the native class inside a NativeNetHandle. Create builds a class from
 * feature, weight and field records, Open loads one by name or ID after closing any open one, and
 * most other methods forward a single Module1 call and map its result. Nearly every method first
 * checks the native pointer, and those touching the database also check m_gdb, returning 0, -1,
 * false, null or an empty string on failure. Strings go in as unmanaged copies from
 * ManagedString2UnmanagedStringA, which are passed to Module1.dyb after the call.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoDataBase.Net
{
    public class NetCls:IBasCls, IDisposable
    {
        ~NetCls()
        {
            Dispose(false);
        }
        /// <summary>
        /// Borrowed from the DataBase given to the constructor and never freed here; every method
        /// that uses it returns early while it is null.
        /// </summary>
        private unsafe CGDataBase*        m_gdb;
        /// <summary>
        /// Owns the native class for this object's life; Dispose(true) disposes it after any pool
        /// close, and every call reaches the native pointer through its implicit conversion.
        /// </summary>
        private readonly NativeNetHandle     m_native;

        /// <summary>
        /// When true, Close and inner_Dispose go through Module1.ObjectPool_Close instead of elc;
        /// the constructor and Close set it to false.
        /// </summary>
        private bool                m_isOpeByUrl;

        /// <summary>
        /// Borrows the database pointer of gdb (null when gdb is null) and creates the native
        /// network class that this object owns; the class is opened later through Open.
        /// </summary>
        public unsafe NetCls(DataBase gdb)
        {
            m_gdb = gdb == null ? null : (CGDataBase*)gdb.Handle.ToPointer();
            m_native = new NativeNetHandle();
            // The struct-sized block from Module1.@new is attached at once, so later null checks
            // on m_native look at this pointer.
            m_native.op_Assign((CGeomNetCls*)Module1.@new((uint)sizeof(CGeomNetCls)));
            m_isOpeByUrl = false;
        }
        #region 属性
        public virtual unsafe nint Handle
        {
            get
            {
                // The implicit CGeomNetCls* conversion of m_native becomes an IntPtr;
                // NetAnalyse.Cls uses this address to give its solvers the same native class.
                return new System.IntPtr((void*)(CGeomNetCls*)m_native);
            }
        }

        //新增设置容差
        public unsafe int SetTolerance(double tolerance)
        {
            // This method and the next five int-returning methods pass Module1's result through
            // unchanged and use -1 only for a missing native object.
            if ((CGeomNetCls*)m_native == null)
                return -1;

            var result = Module1.emg(m_native, tolerance);
            return result;
        }

        //设置Edge上游Nod
        public unsafe int SetEdgeFromNod(int edge, int fromNod)
        {
            if ((CGeomNetCls*)m_native == null)
                return -1;

            var result = Module1.emd(m_native, edge, fromNod);
            return result;
        }
        //设置Edge下游Nod
        public unsafe int SetEdgeToNod(int edge, int toNod)
        {
            if ((CGeomNetCls*)m_native == null)
                return -1;

            var result = Module1.emc(m_native, edge, toNod);
            return result;
        }
        //删除C基础要素(会删除其它图层中与之关联的要素)
        public unsafe int DeleteCEdgeFeature(int fClsID, long fID)
        {
            if ((CGeomNetCls*)m_native == null)
                return -1;

            var result = Module1.emb(m_native, fClsID, fID);
            return result;
        }
        // 删除S特征要素(只会删除与本图层关联的要素)
        public unsafe int DeleteSEdgeFeature(int fClsID, long fID)
        {
            if ((CGeomNetCls*)m_native == null)
                return -1;

            var result = Module1.elr(m_native, fClsID, fID);
            return result;
        }
        // 获取C节点的基本网元几何信息
        public unsafe int GetCNodNetGeom(int nod, out NetElemGeom elemGeom)
        {
            // Created before the check so the out parameter is assigned even when -1 comes back;
            // elj writes into the native struct behind its Handle.
            elemGeom = new NetElemGeom();
            if ((CGeomNetCls*)m_native == null)
                return -1;

            var result =Module1.elj(m_native, nod, (NetElem_Geom_stru*)elemGeom.Handle.ToPointer());
            return result;
        }

        public virtual XClsType ClsType
        {
            get
            {
                return XClsType.GNet;
            }
        }

        /// <summary>
        /// A new DataBase each call, whose native database is a copy of the one this class belongs
        /// to; null when there is none.
        /// </summary>
        public virtual unsafe DataBase GDataBase
        {
            get
            {
                if (m_gdb == null)
                    return null;
                DataBase gdb = new DataBase();
                // Each call allocates a new DataBase, so two reads give two separate objects.
                Module1.X_GDataBase_Copy((CGDataBase*)gdb.Handle.ToPointer(), m_gdb);
                return gdb;
            }
        }

        /// <summary>
        /// The ID of the open network class; 0 when no native object is attached.
        /// </summary>
        public virtual unsafe int ClsID
        {
            get
            {
                if ((CGeomNetCls*)m_native == null)
                    return 0;
                return Module1.GeomNet_GetClsID(m_native);
            }
        }

        public virtual string URL
        {
            get
            {
                // Returns an empty string in this class.
                return string.Empty;
            }
        }

        /// <summary>
        /// The class's description in its database, read by ClsID; null without a database or a
        /// native object.
        /// </summary>
        public virtual unsafe IXClsInfo ClsInfo
        {
            get
            {
                if (m_gdb == null || (CGeomNetCls*)m_native == null)
                    return null;
                GNetClsInfo info = new GNetClsInfo();
                // evz fills the info's native X_CLS_GNET record for ClsID; the info object is
                // returned whatever evz returns.
                Module1.evz(m_gdb, ClsID, (X_CLS_GNET*)info.Handle.ToPointer());
                return info;
            }
        }

        public virtual unsafe string ClsName
        {
            get
            {
                // The name comes from the class's description, so it is empty until a class is
                // open.
                IXClsInfo info = ClsInfo;
                return info == null ? string.Empty : info.Name;
            }
            set
            {
                // A missing native object, a null or empty name, or a failed conversion returns
                // without changing anything or raising an error.
                if ((CGeomNetCls*)m_native == null || string.IsNullOrEmpty(value))
                    return;

                var name = Module1.ManagedString2UnmanagedStringA(value);
                if (name == null)
                    return;
                // ele receives the unmanaged copy, which is passed to dyb right after.
                Module1.ele(m_native, name);
                if (name != null)
                {
                    Module1.dyb(name);
                    name = (sbyte *)null;
                }
            }
        }
        #endregion

        #region 方法

        public virtual unsafe bool HasOpen()
        {
            if ((CGeomNetCls*)m_native == null)
                return false;

            bool bRet = false;
            int nRet = 0;
            // Any nonzero eld result counts as open, whereas most methods here need a result above
            // 0.
            nRet = Module1.eld(m_native);
            bRet = (nRet != 0) ? true : false;

            return bRet;
        }

        /// <summary>
        /// Returns false without a call unless HasOpen is true. A URL-opened class goes back
        /// through the object pool and loses its flag; otherwise elc closes it. The result is true
        /// only for a value above 0.
        /// </summary>
        public virtual unsafe bool Close()
        {
            bool bRet = false;
            if ((CGeomNetCls*)m_native != null && HasOpen())
            {
                int nRet = 0;
                if (m_isOpeByUrl)
                {
                    nRet = Module1.ObjectPool_Close((void*)(CGeomNetCls*)m_native, true);
                    m_isOpeByUrl = false;
                }
                else
                {
                    nRet = Module1.elc(m_native);
                }

                bRet = (nRet > 0) ? true : false;
            }

            return bRet;
        }

        #region 权属性
        /// <summary>
        /// type maps Ratio to 1 and Absolute to 2, and any other value leaves 0. size is cut to a
        /// signed byte, so in the default unchecked context 200 becomes -56.
        /// </summary>
        public unsafe int AppendWeight(string name, WgtType type, WgtDataType wtype, int size)
        {
            sbyte _type = new sbyte();
            sbyte _wtype = new sbyte();
            int result = 0;
            // _name2 holds the return value: it stays 0 unless fml answers nonzero, in which case
            // it takes fmk's result.
            var _name2 = result;
            if ((CGeomNetCls*)m_native == null || string.IsNullOrEmpty(name))
                return 0;
            var _name = Module1.ManagedString2UnmanagedStringA(name);
            if (_name == null)
                return 0;
            switch (type)
            {
                case WgtType.Ratio:
                    _type = 1;
                    break;
                case WgtType.Absolute:
                    _type = 2;
                    break;
            }

            // Any value not listed here leaves _wtype at 0. WgtUnknown is sent as -1.
            switch (wtype)
            {
                case WgtDataType.WgtUnknown:
                    _wtype = -1;
                    break;
                case WgtDataType.WgtLong:
                    _wtype = 1;
                    break;
                case WgtDataType.WgtShort:
                    _wtype = 2;
                    break;
                case WgtDataType.WgtFloat:
                    _wtype = 3;
                    break;
                case WgtDataType.WgtDouble:
                    _wtype = 4;
                    break;
                case WgtDataType.WgtBit:
                    _wtype = 5;
                    break;
                case WgtDataType.WgtBool:
                    _wtype = 6;
                    break;
            }

            // fml is asked first with exactly the arguments that fmk then receives.
            if (Module1.fml(m_native, _name, _type, _wtype, (sbyte)size) != 0)
            {
                _name2 = Module1.fmk(m_native, _name, _type, _wtype, (sbyte)size);
            }

            // Every path that got a name copy passes it to dyb before returning.
            Module1.dyb(_name);
            return _name2;
        }
        /// <summary>
        /// This method and DeleteWeightFld return true only for a result above 0 from fmj or fme.
        /// </summary>
        public unsafe bool DeleteWeight(int id)
        {
            if ((CGeomNetCls*)m_native == null)
                return false;
            bool bRet = false;
            int nRet = 0;

            nRet = Module1.fmj(m_native, id);
            bRet = (nRet > 0) ? true : false;
            return bRet;
        }
        public unsafe int AppendWeightFld(int wgtid, int fClsid, string fldname)
        {
            // Follows the same two-step pattern as AppendWeight: fmf runs only when fmg returns
            // nonzero, and 0 is returned otherwise. An fClsid below 1 is refused up front.
            if ((CGeomNetCls*)m_native == null || string.IsNullOrEmpty(fldname) || fClsid < 1)
                return 0;
            int result = 0;
            var _fldname2 = result;
            var _fldname = Module1.ManagedString2UnmanagedStringA(fldname);
            if (_fldname == null)
                return 0;
            if (Module1.fmg(m_native, wgtid, fClsid, _fldname) != 0)
            {
                _fldname2 = Module1.fmf(m_native, wgtid, fClsid, _fldname);
            }

            if (_fldname != null)
            {
                Module1.dyb(_fldname);
                _fldname = (sbyte *)null;
            }

            return _fldname2;
        }
        public unsafe bool DeleteWeightFld(int id)
        {
            if ((CGeomNetCls*)m_native == null)
                return false;

            bool bRet = false;
            int nRet = 0;

            nRet = Module1.fme(m_native, id);
            bRet = (nRet > 0) ? true : false;
            return bRet;
        }
        #endregion

        /// <summary>
        /// Does nothing in this class and returns 0; the overload below builds the class.
        /// </summary>
        public virtual int Create(string url)
        {
            return 0;
        }

        /// <summary>
        /// 创建网络类：由要素类列表构网，并建立权值和权值字段
        /// </summary>
        /// <param name="name">网络类名，不可为空</param>
        /// <param name="tolerance">构网容差</param>
        /// <param name="flag">原样交给内核的构网标志</param>
        /// <param name="dsID">要素数据集ID</param>
        /// <param name="features">参与构网的要素类</param>
        /// <param name="weights">权值定义</param>
        /// <param name="weightFlds">权值字段</param>
        /// <returns>新网络类的ID，失败时为0</returns>
        public unsafe int Create(string name, double tolerance, bool flag, int dsID, System.Collections.Generic.List<NetFeature> features, System.Collections.Generic.List<NetWeight> weights, System.Collections.Generic.List<NetWeightFld> weightFlds)
        {
            if (m_gdb == null || (CGeomNetCls*)m_native == null || string.IsNullOrEmpty(name))
                return 0;
            var _name = Module1.ManagedString2UnmanagedStringA(name);
            if (_name == null)
                return 0;
            // The records are copied side by side into native arrays for the kernel.
            int nFeat = features == null ? 0 : features.Count;
            int nWgt = weights == null ? 0 : weights.Count;
            int nFld = weightFlds == null ? 0 : weightFlds.Count;
            // Each array is the count times the struct size; a null or empty list gives a
            // zero-byte block, and its loop copies nothing.
            byte* pFeat = (byte*)Module1.@new((uint)(sizeof(NET_FEATURECLS_stru) * nFeat));
            byte* pWgt = (byte*)Module1.@new((uint)(sizeof(NET_WEIGHT_stru) * nWgt));
            byte* pFld = (byte*)Module1.@new((uint)(sizeof(NET_WEIGHTFLD_stru) * nFld));
            // Record i starts i struct sizes into its block, so with 3 features the third lands at
            // 2 * sizeof(NET_FEATURECLS_stru). Each copy is taken from the native struct behind
            // the item's Handle.
            for (int i = 0; i < nFeat; i++)
                Module1.memcpy(pFeat + i * sizeof(NET_FEATURECLS_stru), features[i].Handle.ToPointer(), (uint)sizeof(NET_FEATURECLS_stru));
            for (int i = 0; i < nWgt; i++)
                Module1.memcpy(pWgt + i * sizeof(NET_WEIGHT_stru), weights[i].Handle.ToPointer(), (uint)sizeof(NET_WEIGHT_stru));
            for (int i = 0; i < nFld; i++)
                Module1.memcpy(pFld + i * sizeof(NET_WEIGHTFLD_stru), weightFlds[i].Handle.ToPointer(), (uint)sizeof(NET_WEIGHTFLD_stru));
            // flag goes in as 1 or 0. The three blocks and the name copy are released after the
            // call, and the ID that GeomNet_Create returns reaches the caller unchanged.
            int id = Module1.GeomNet_Create(m_native, m_gdb, _name, tolerance, flag ? 1 : 0, dsID,
                (NET_FEATURECLS_stru*)pFeat, nFeat, (NET_WEIGHT_stru*)pWgt, nWgt, (NET_WEIGHTFLD_stru*)pFld, nFld);
            Module1.@delete(pFeat);
            Module1.@delete(pWgt);
            Module1.@delete(pFld);
            Module1.dyb(_name);
            return id;
        }

        public unsafe bool Open(string name, int ver)
        {
            if (m_gdb == null || (CGeomNetCls*)m_native == null || string.IsNullOrEmpty(name))
                return false;

            // Any class already open is closed first, even if the name then fails to convert.
            Close();
            var _name = Module1.ManagedString2UnmanagedStringA(name);
            if (_name == null)
                return false;
            // dyv with 22 turns the name into the ID that flz then opens at version ver; the name
            // copy is released before the result is mapped.
            var _id = Module1.dyv(m_gdb, 22, _name);
            var _result = Module1.flz(m_native, m_gdb, _id, ver);
            Module1.dyb(_name);
            

            return (_result > 0) ? true : false;
        }

        /// <summary>
        /// Works like the name overload without the lookup: Close, then flz with id and ver, true
        /// for a result above 0.
        /// </summary>
        public unsafe bool Open(int id, int ver)
        {
            if (m_gdb == null || (CGeomNetCls*)m_native == null)
                return false;

            bool bRet = false;
            int nRet = 0;
            nRet = 0;
            Close();

            nRet = Module1.flz(m_native, m_gdb, id, ver);
            bRet = (nRet > 0) ? true : false;
            return bRet;

        }

        #endregion

        /// <summary>
        /// Node IDs go to flt and edge IDs to fls; another ElemType leaves result at 0 and returns
        /// false.
        /// </summary>
        public unsafe bool SetElemDefualtDemand(int elemID,ElemType elemtype,double demandval)
        {
            if ((CGeomNetCls*)m_native == null || elemID < 1)
                return false;

            int result = 0;

            switch (elemtype)
            {
                case ElemType.NodeElem:
                    result = Module1.flt(m_native, elemID, demandval);
                    break;
                case ElemType.EgdeElem:
                    result = Module1.fls(m_native, elemID, demandval);
                    break;
            }

            return result > 0 ? true:false;
        }

        public unsafe bool SetElemDemand(int elemID, ElemType elemtype, double demandval)
        {
            if ((CGeomNetCls*)m_native == null || elemID < 1)
                return false;
            return false;
        }

        /// <summary>
        /// DemandField, FlowField and EnableField go to flp, fln and flo; any other type makes no
        /// call and returns false. The name copy is released either way.
        /// </summary>
        public unsafe bool SetFieldFunctionType(int clsid,string name,FieldFunctionType type)
        {
            if ((CGeomNetCls*)m_native == null || string.IsNullOrEmpty(name)|| clsid < 1)
                return false;

            var result = 0;

            var _name = Module1.ManagedString2UnmanagedStringA(name);
            if (_name == null)
                return false;

            switch (type)
            {
                case FieldFunctionType.DemandField:
                    result = Module1.flp(m_native, clsid, _name);
                    break;
                case FieldFunctionType.FlowField:
                    result = Module1.fln(m_native, clsid, _name);
                    break;
                case FieldFunctionType.EnableField:
                    result = Module1.flo(m_native, clsid, _name);
                    break;
            }

            Module1.dyb(_name);
            

            return result > 0 ? true : false;
        }

        public unsafe string GetFieldFunctionType(int clsid, FieldFunctionType type)
        {
            if ((CGeomNetCls*)m_native == null || clsid < 1)
                return string.Empty;

            // The 20-byte buffer from dxu is zeroed first, so if flm, fll or flk write nothing the
            // result is an empty string; each of them is also given 20 as the length.
            var name = (sbyte*)Module1.dxu(20u);
            if (name == null)
                return string.Empty;
            Module1.memset(name, 0, 20u);
            string tname = null;

            // The read routines differ from the setters: flm, fll and flk serve demand, enable and
            // flow here.
            switch (type)
            {
                case FieldFunctionType.DemandField:
                    Module1.flm(m_native, clsid, name, 20);
                    break;
                case FieldFunctionType.EnableField:
                    Module1.fll(m_native, clsid, name, 20);
                    break;
                case FieldFunctionType.FlowField:
                    Module1.flk(m_native, clsid, name, 20);
                    break;
                default:
                    return string.Empty;
            }

            // The string is built before the buffer goes to dyb, since it reads from that memory.
            tname = new String(name);
            if (name != null)
            {
                Module1.dyb(name);
                name = (sbyte*)null;
            }
            return tname==null?string.Empty:tname;
        }

        public unsafe bool AppendSFCls(int clsid,bool asComplex)
        {
            if ((CGeomNetCls*)m_native == null || clsid < 1)
                return false;

            // asComplex goes in as a signed byte, 1 or 0; the result is true only for an fjw
            // result above 0.
            int ret = Module1.fjw(m_native, clsid, (sbyte)(asComplex == true ? 1 : 0));
            return ret > 0 ? true : false;
        }

        public unsafe bool DeleteSFCls(int clsid)
        {
            if ((CGeomNetCls*)m_native == null || clsid < 1)
                return false;

            int ret = Module1.flh(m_native, clsid);
            return ret > 0 ? true : false;
        }


        public unsafe bool SetTurnWgtVal(int nod,int edge0,int edge1,double tWgt)
        {
            // All three IDs must be at least 1; fkv receives the node, then the two edges in the
            // order given, then the weight.
            if ((CGeomNetCls*)m_native == null || nod < 1 || edge0 < 1 || edge1 < 1)
                return false;

            int result = 0;
            result = Module1.fkv(m_native, nod, edge0, edge1, tWgt);

            return result > 0 ? true : false;
        }

        public unsafe bool DeleteElement(int elemID,ElemType elemType)
        {
            if ((CGeomNetCls*)m_native == null || elemID < 1)
                return false;

            int result = 0;

            // Nodes go to fkr and edges to fks; another ElemType returns false without a call.
            switch (elemType)
            {
                case ElemType.NodeElem:
                    result = Module1.fkr(m_native, elemID);
                    break;
                case ElemType.EgdeElem:
                    result = Module1.fks(m_native, elemID);
                    break;
            }

            return result > 0 ? true:false;

        }

        public unsafe bool SetNodDefaultWgt(int nod, double nwgt)
        {
            if ((CGeomNetCls*)m_native == null || nod < 1)
                return false;
            int result = 0;
            result = Module1.fko(m_native, nod, nwgt);
            return result > 0 ? true : false;
        }

        public unsafe bool SetEdgeDefaultWgt(int edge, bool isathwart, double ewgt)
        {
            if ((CGeomNetCls*)m_native == null || edge < 1)
                return false;

            bool _iswart = true;
            int result = 0;

            // _iswart is the constant true, so isathwart true calls fkl and false calls fkk.
            if (isathwart == _iswart)
            {
                result = Module1.fkl(m_native, edge, ewgt);
            }
            else
            {
                result = Module1.fkk(m_native, edge, ewgt);
            }

            return result > 0 ? true:false;
        }

        public unsafe int Register(string name)
        {
            if (m_gdb == null || (CGeomNetCls*)m_native == null || string.IsNullOrEmpty(name))
                return 0;
            int _fcslsid = 0;
            int result = 0;
            var _name = Module1.ManagedString2UnmanagedStringA(name);
            if (_name == null)
                return 0;
            // The name becomes an ID through dyv with 22, the same lookup Open uses, before fkj
            // gets the database and that ID; fkj's result is returned as is.
            _fcslsid = Module1.dyv(m_gdb, 22, _name);
            result = Module1.fkj(m_gdb, _fcslsid);
            Module1.dyb(_name);
            return result;
        }

        public unsafe int Register(int id)
        {
            if (m_gdb == null || (CGeomNetCls*)m_native == null)
                return 0;

            int result = 0;
            // fkj's result is returned as is; 0 also covers a missing database or native object.
            result = Module1.fkj(m_gdb, id);
            return result;
        }

        /// <summary>
        /// Deletes a network class from gdb, given its ID (int) or its name (string); any other
        /// value, a null argument or an unknown name gives false.
        /// </summary>
        public static unsafe bool Remove(DataBase gdb, object xclsVal)
        {
            if (gdb == null || xclsVal == null)
                return false;
            CGDataBase* pGdb = (CGDataBase*)gdb.Handle.ToPointer();
            if (pGdb == null)
                return false;
            int id = 0;
            if (xclsVal is string)
            {
                var _name = Module1.ManagedString2UnmanagedStringA((string)xclsVal);
                if (_name == null)
                    return false;
                // The name is turned into a class id the same way Open does.
                id = Module1.dyv(pGdb, 22, _name);
                Module1.dyb(_name);
            }
            else if (xclsVal is int)
            {
                id = (int)xclsVal;
            }
            // Covers an unknown name and a non-positive int alike, so Remove(gdb, 0) fails without
            // reaching GeomNet_Remove.
            if (id < 1)
                return false;
            return Module1.GeomNet_Remove(pGdb, id) > 0;
        }

        public unsafe bool UnRegister(string name,int verID)
        {
            if (m_gdb==null || (CGeomNetCls*)m_native == null || string.IsNullOrEmpty(name))
                return false;

            var _fcslsid = 0;
            var _name = Module1.ManagedString2UnmanagedStringA(name);
            if (_name == null)
                return false;
            // Uses the same name lookup as Register, then fki with that ID and verID; true only
            // for a result above 0.
            _fcslsid = Module1.dyv(m_gdb, 22, _name);
            var _result = Module1.fki(m_gdb, _fcslsid, verID);
            if (_name != null)
            {
                Module1.dyb(_name);
                _name = (sbyte *)null;
            }

            return _result > 0 ? true : false;
        }

        public unsafe bool UnRegister(int id, int verID)
        {
            if (m_gdb == null || (CGeomNetCls*)m_native == null)
                return false;

            var _result = Module1.fki(m_gdb, id, verID);

            return _result > 0 ? true : false;
        }

        public unsafe string GetLayerName(int layerID,int nameLen)
        {
            if ((CGeomNetCls*)m_native == null)
                return string.Empty;
            var pname = (sbyte*) null;
            pname = null;
            // nameLen + 1 zeroed bytes keep the text terminated even when fkb fills nameLen bytes,
            // so nameLen 31 allocates 32. With nameLen 0 or less, fkb gets a null buffer and the
            // null-pointer string constructor yields an empty string.
            if (nameLen > 0)
            {
                pname = (sbyte*)Module1.dxu((uint)nameLen + 1u);
                if (pname != null)
                    Module1.memset(pname, 0, (uint)nameLen + 1u);
            }
            string name = string.Empty;
            Module1.fkb(m_native, layerID, pname, nameLen);
            name = new string(pname);
            if (pname != null)
            {
                Module1.dyb(pname);
                pname = (sbyte*)null;
            }
            return name;
        }

        public unsafe int AppendLayer(string layerName)
        {
            if ((CGeomNetCls*)m_native == null)
                return 0;
            // layerName is not checked before conversion, and fka's result is returned as is; only
            // a non-null copy goes to dyb.
            var name = Module1.ManagedString2UnmanagedStringA(layerName);
            var result = Module1.fka(m_native, name);
            if (name != null)
            {
                Module1.dyb(name);
            }
            return result;
        }

        public unsafe int DeleteLayer(int layerID)
        {
            if ((CGeomNetCls*)m_native == null)
                return 0;
            var result = Module1.fjz(m_native, layerID);
            return result;
        }

        public unsafe int UpdateLayer(int layerID,string layerName)
        {
            if ((CGeomNetCls*)m_native == null)
                return 0;
            // Follows the same pattern as AppendLayer, with the layer ID passed ahead of the name.
            var name = Module1.ManagedString2UnmanagedStringA(layerName);
            var result = Module1.fjy(m_native, layerID, name);
            if (name != null)
            {
                Module1.dyb(name);
            }
            return result;
        }

        /// <summary>
        /// The node nearest to dot within the search distance, or 0 when there is none.
        /// </summary>
        public unsafe int GetNearNode(Dot dot, double distance)
        {
            if ((CGeomNetCls*)m_native == null || dot == null)
                return 0;
            // Only X and Y are copied into the native point handed to GeomNet_GetNearNod.
            D_DOT pos;
            pos.x = dot.X;
            pos.y = dot.Y;
            return Module1.GeomNet_GetNearNod(m_native, &pos, distance);
        }

        /// <summary>
        /// The position of a node, or null when the node is not found.
        /// </summary>
        public unsafe Dot GetNodePos(int nod)
        {
            if ((CGeomNetCls*)m_native == null || nod < 1)
                return null;
            D_DOT pos;
            pos.x = 0;
            pos.y = 0;
            // A result below 1 means the node was not found; pos, set to 0,0 first, is not
            // returned then.
            if (Module1.GeomNet_GetNodPos(m_native, nod, &pos) < 1)
                return null;
            return new Dot(pos.x, pos.y);
        }

        /// <summary>
        /// The dots of an edge's line, or null when the edge is not found.
        /// </summary>
        public unsafe Dots GetEdgePos(int edge)
        {
            if ((CGeomNetCls*)m_native == null || edge < 1)
                return null;
            D_DOT* dots = null;
            // GeomNet_GetEdgeDots sets dots to a native array and returns its length. Each point
            // is copied into a new Dot, so num 4 gives a Dots of 4 points in array order.
            int num = Module1.GeomNet_GetEdgeDots(m_native, edge, &dots);
            if (num < 1 || dots == null)
                return null;
            Dots result = new Dots();
            for (int i = 0; i < num; i++)
            {
                result.Append(new Dot(dots[i].x, dots[i].y));
            }
            return result;
        }

        public unsafe NetFeatureExt GetSFClsExt(int fClsID)
        {
            if ((CGeomNetCls*)m_native == null)
                return null;

            // A fresh NetFeatureExt is filled by fjx and returned whatever fjx returns; only a
            // missing native object gives null.
            NetFeatureExt result = new NetFeatureExt();
            
            Module1.fjx(m_native, fClsID, (NET_FCLS_EXT_stru*)result.Handle.ToPointer());
            return result;
        }

        public unsafe int AppendRelation(ElemType elemType, int elemID, int parElemID)
        {
            if ((CGeomNetCls*)m_native == null)
                return 0;
            // ElemType is narrowed through its int value to a signed byte; DelRelation below does
            // the same before fjo.
            var result = Module1.fjp(m_native, (sbyte)(int)elemType, elemID, parElemID);
            return result;
        }

        public unsafe int DelRelation(ElemType elemType, int elemID, int parElemID)
        {
            if ((CGeomNetCls*)m_native == null)
                return 0;
            var result = Module1.fjo(m_native, (sbyte)(int)elemType, elemID, parElemID);
            return result;
        }

        public unsafe bool SyncMetadata()
        {
            if ((CGeomNetCls*)m_native == null)
                return false;

            var iresult = 0;
            // The result is true only for a positive fjl result.
            iresult = Module1.fjl(m_native);

            return iresult > 0 ? true : false;
        }

        protected virtual unsafe void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
            // Only explicit disposal does work: a URL-opened class is first closed through the
            // object pool, and the finally block disposes m_native even if that close throws. The
            // finalizer's call with false does nothing here.
            if (b)
            {
                try
                {
                    inner_Dispose();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        private unsafe void inner_Dispose()
        {
            if (m_isOpeByUrl)
            {
                // The pool gets the raw native pointer; a class opened through Open is not closed
                // here.
                Module1.ObjectPool_Close((void*)(CGeomNetCls*)m_native, true);
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
