/*
 * Wraps native topology and spatial-analysis objects for feature classes. TopoSFCls owns a native
 * topology object and a native callback record, and routes engine callbacks through CallBack to
 * CallBackEvent. Its query and edit methods test the held pointer, reject null arguments and, in
 * most cases, ids below 1. They then pass that pointer and the native handles of Record, Fields,
 * Dot, ObjectIDs or SFeatureCls objects to Module1. After Close clears the pointer, these methods
 * return false, 0 or null. TopoChecker and TopoOperation only allocate and dispose a native
 * analysis object; the other classes hold options and error data.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Info;

namespace RalteTec.Analysis.SpatialAnalysis
{
    public class TopoSFCls : IDisposable
    {
        #region 拉拽法关联地图图元拓扑
        /// <summary>
        /// 拉拽法关联地图图元拓扑
        /// </summary>
        private readonly NativeTopoHandle m_native;

        /// <summary>
        /// 回调函数句柄
        /// </summary>
        private GCHandle m_PreCallBackDelegateHandle;

        /// <summary>
        /// 回调函数
        /// </summary>
        /// <param name="pSfcls"></param>
        /// <param name="OID"></param>
        /// <param name="nop"></param>
        /// <returns></returns>
        private unsafe delegate int PreCallBackDelegate(CSFeatureCls* pSfcls, long OID, Int16 nop);


        /// <summary>
        /// //构建线结点关系的回调函数
        /// </summary>
        private unsafe CNativeCallBack* m_pNativeCallBack;

        /// <summary>
        /// Creates the native topology object that this object owns, and the native callback
        /// record through which the engine calls CallBack; a GCHandle keeps the delegate alive until
        /// Destroy.
        /// </summary>
        public unsafe TopoSFCls()
        {
            // Order matters: the delegate and its GCHandle exist before the callback record is
            // filled, so the pointer written into the record already refers to a delegate kept
            // alive.
            m_native = new NativeTopoHandle();
            // Close later hands this raw block to ReleaseTopoAttribute and clears the handle.
            m_native.op_Assign((sfcls_Topo_Att*)Module1.@new((uint)sizeof(sfcls_Topo_Att)));
            PreCallBackDelegate callBack = new PreCallBackDelegate(CallBack);
            // A default GCHandle only prevents collection of the delegate and does not pin it; the
            // function pointer needs only the delegate to stay alive.
            m_PreCallBackDelegateHandle = GCHandle.Alloc(callBack);
            // The raw allocation passes through ResetNativeCallBack, and the pointer it returns is
            // what is kept and later deleted.
            m_pNativeCallBack = Module1.ResetNativeCallBack((CNativeCallBack*)Module1.@new((uint)sizeof(CNativeCallBack)));
            // The engine keeps the function pointer in 32 bits.
            Module1.SetNativeCallBackPointer(m_pNativeCallBack, 1, (int)Marshal.GetFunctionPointerForDelegate(callBack).ToInt64());
            // Once the record is applied, engine operations can call back into CallBack.
            Module1.ApplyPreCallBack(m_pNativeCallBack);
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        private unsafe void Destroy()
        {
            // The record is deleted before the GCHandle is freed, so the delegate stays alive for
            // as long as the record points at it.
            if (m_pNativeCallBack != null)
            {
                Module1.delete(m_pNativeCallBack);
                m_pNativeCallBack = null;
            }

            // IsAllocated is false after Free, so calling Dispose again does not free the handle
            // twice.
            if (m_PreCallBackDelegateHandle.IsAllocated)
                m_PreCallBackDelegateHandle.Free();
        }

        /// <summary>
        /// 回调事件
        /// </summary>
        /// <param name="pSfcls"></param>
        /// <param name="OID"></param>
        /// <param name="nop"></param>
        /// <returns></returns>
        unsafe int CallBack(CSFeatureCls* pSfcls, long OID, Int16 nop)
        {
            // A null feature-class pointer reaches subscribers as a null SFeatureCls; otherwise a
            // new wrapper is built around the engine's pointer on each call.
            SFeatureCls pSFC = null;
            if (pSfcls != null)
            {
                IntPtr ptr = new IntPtr(pSfcls);
                pSFC = new SFeatureCls(ptr);
            }
            // The event is copied to a local before the null test, so a subscriber removed between
            // the test and the call cannot cause a null invocation; with no subscriber the engine
            // receives 0.
            CallBackHandle handler = CallBackEvent;
            int nRes = handler != null ? handler(pSFC, OID, nop) : 0;

            return nRes;

        }

        /// <summary>
        /// 构造回调事件
        /// </summary>
        public event CallBackHandle CallBackEvent;
        #endregion


        #region 拉拽法地图图元拓扑函数
        /// <summary>
        /// 设立拓扑关系
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ConstructTopo() 
        {
            unsafe
            {
                if ((sfcls_Topo_Att*)this.m_native == null)
                    return false;

                // The native success flag is returned unchanged; ReSetConstructTopo below follows
                // the same pattern with ResetTopo.
                return Module1.BuildTopo(NativeTopoHandle.op_MemberSelection(m_native));
            }
        }

         /// <summary>
        /// 建立的拓扑不能修改，重新建立
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ReSetConstructTopo() 
        {
             unsafe
            {
                 if ((sfcls_Topo_Att*)this.m_native == null)
                    return false;

                return Module1.ResetTopo(NativeTopoHandle.op_MemberSelection(m_native));     
            }
         }

         /// <summary>
         /// 获取弧段的起结点
         /// </summary>
         /// <param name="arcid"></param>
         /// <returns></returns>
         public long GetArcSNode(long arcid) 
         {
             unsafe
             {
                 // Arc ids start at 1: an id of 0 or below, or a closed topology, gives 0 without
                 // a native call, so callers see the same 0 for these cases as for a native result
                 // of 0.
                 if ((sfcls_Topo_Att*)this.m_native == null||arcid<1)
                     return 0;

                 return Module1.GetArcStartNode(NativeTopoHandle.op_MemberSelection(m_native), arcid);
             }
         }

         /// <summary>
         /// 获取弧段的终结点
         /// </summary>
         /// <param name="arcid"></param>
         /// <returns></returns>
         public long GetArcENode(long arcid) 
         {
             unsafe
             {
                 // Same guards and result rule as GetArcSNode, for the end node.
                 if ((sfcls_Topo_Att*)this.m_native == null || arcid < 1)
                     return 0;

                 return Module1.GetArcEndNode(NativeTopoHandle.op_MemberSelection(m_native), arcid);
             }
         }

         /// <summary>
         /// 获取记录的记录内容
         /// </summary>
         /// <param name="arcid"></param>
         /// <returns></returns>
         public Record GetArcAtt(long arcid) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || arcid < 1)
                     return null;

                 // A new empty Record is the output buffer the native call fills through its
                 // handle; on a false result it is dropped and null is returned, so callers never
                 // get a record from a failed lookup.
                 Record rcd = new Record();
                 bool bSel = false;
                 bSel = Module1.GetArcRecord(NativeTopoHandle.op_MemberSelection(m_native), arcid, (CRecord*)rcd.Handle.ToPointer());
                 if (!bSel)
                 {
                     return null;
                 }

                 return rcd;
             }
         }

         /// <summary>
         /// 更新记录内容
         /// </summary>
         /// <param name="arcid"></param>
         /// <param name="rcd"></param>
         /// <returns></returns>
         [return: MarshalAs(UnmanagedType.U1)]
         public bool UpdateArcAtt(long arcid, Record rcd) 
         {
             unsafe
             {
                 // Only a closed topology or a null record is refused; arcid goes to SetArcRecord
                 // as given, without the below-1 check the getters use.
                 if ((sfcls_Topo_Att*)this.m_native == null || rcd == null)
                     return false;

                 return Module1.SetArcRecord(NativeTopoHandle.op_MemberSelection(m_native), arcid, (CRecord*)rcd.Handle.ToPointer());
             }
         }

         /// <summary>
         /// 根据坐标查找最近弧段的OID
         /// </summary>
         /// <param name="dot"></param>
         /// <returns></returns>
         public long QueryArc(Dot dot) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || dot == null)
                     return 0;

                 // The dot is passed as its native coordinate struct; a closed topology or a null
                 // dot gives 0 without a native call.
                 return Module1.QueryArcByDot(NativeTopoHandle.op_MemberSelection(m_native), (D_DOT*)dot.Handle.ToPointer());
             }
         }

         /// <summary>
         /// 获取弧段几何元素IGeoLine
         /// </summary>
         /// <param name="arcid"></param>
         /// <returns></returns>
         public IGeoLine GetArcPos(long arcid) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || arcid < 1)
                     return null;

                 IGeoLine line = null;
                 // A GeoVarLine serves as the output buffer and is returned through IGeoLine, so a
                 // caller needing the concrete type can cast back to GeoVarLine.
                 GeoVarLine varline = new GeoVarLine();
                 bool bSel = false;

                 bSel = Module1.GetArcLine(NativeTopoHandle.op_MemberSelection(m_native), arcid, (CAnyLine*)varline.Handle.ToPointer());
                 if (!bSel)
                 {
                     return null;
                 }
                 line = varline;

                 return line;
             }
         }

         /// <summary>
         /// 删除弧段
         /// </summary>
         /// <param name="arcid"></param>
         /// <returns></returns>
         [return: MarshalAs(UnmanagedType.U1)]
         public bool DeleteArc(long arcid) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || arcid < 1)
                     return false;

                 // Ids below 1 are rejected before RemoveArc; the native flag is returned as is.
                 return Module1.RemoveArc(NativeTopoHandle.op_MemberSelection(m_native), arcid);
             }
         }

         /// <summary>
         /// 获取弧段属性结构
         /// </summary>
         /// <returns></returns>
         public Fields GetArcFields() 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null)
                     return null;

                 // The Fields object is filled in place and discarded on failure, the same pattern
                 // as GetArcAtt; GetNodeFields below does this for the node schema.
                 Fields flds = new Fields();
                 bool bSel = false;
                 bSel = Module1.GetArcFields(NativeTopoHandle.op_MemberSelection(m_native), (CATT_STRU*)flds.Handle.ToPointer());
                 if (!bSel)
                 {
                     return null;
                 }

                 return flds;
             }
         }

         /// <summary>
         /// 更新弧段属性结构
         /// </summary>
         /// <param name="flds"></param>
         /// <returns></returns>
         [return: MarshalAs(UnmanagedType.U1)]
         public bool UpdateArcFields(Fields flds) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || flds == null)
                     return false;

                 return Module1.SetArcFields(NativeTopoHandle.op_MemberSelection(m_native), (CATT_STRU*)flds.Handle.ToPointer());
             }
         }

         /// <summary>
         /// 获取结点信息
         /// </summary>
         /// <param name="nodid"></param>
         /// <returns></returns>
         public Record GetNodeAtt(long nodid) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || nodid < 1)
                     return null;

                 Record rcd = new Record();
                 bool bSel = false;

                 // Same buffer-and-discard pattern as GetArcAtt, using node ids that start at 1.
                 bSel = Module1.GetNodeRecord(NativeTopoHandle.op_MemberSelection(m_native), nodid, (CRecord*)rcd.Handle.ToPointer());
                 if (!bSel)
                 {
                     return null;
                 }
                 return rcd;
             }
         }

         /// <summary>
         /// 更新结点记录信息
         /// </summary>
         /// <param name="nodid"></param>
         /// <param name="rcd"></param>
         /// <returns></returns>
         [return: MarshalAs(UnmanagedType.U1)]
         public bool UpdateNodeAtt(long nodid, Record rcd)
         {
             unsafe
             {
                 // Unlike UpdateArcAtt, this also rejects node ids below 1.
                 if ((sfcls_Topo_Att*)this.m_native == null || rcd == null || nodid < 1)
                     return false;

                 return Module1.SetNodeRecord(NativeTopoHandle.op_MemberSelection(m_native), nodid, (CRecord*)rcd.Handle.ToPointer());
             }
         }
        
         /// <summary>
         /// 根据坐标点查找最近的结点OID
         /// </summary>
         /// <param name="dot"></param>
         /// <returns></returns>
         public long QueryNode(Dot dot) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || dot == null)
                     return 0;

                 return Module1.QueryNodeByDot(NativeTopoHandle.op_MemberSelection(m_native), (D_DOT*)dot.Handle.ToPointer());
             }
         }
 
         /// <summary>
         /// 删除节点
         /// </summary>
         /// <param name="nodid"></param>
         /// <returns></returns>
         [return: MarshalAs(UnmanagedType.U1)]
         public bool DeleteNode(long nodid) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || nodid < 1)
                     return false;

                 // Ids below 1 are rejected before RemoveNode; the native flag is returned as is.
                 return Module1.RemoveNode(NativeTopoHandle.op_MemberSelection(m_native), nodid);
             }
         }

         /// <summary>
         /// 根据OID获取节点的位置
         /// </summary>
         /// <param name="nodid"></param>
         /// <returns></returns>
         public Dot GetNodePos(long nodid) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || nodid < 1)
                     return null;

                 // The Dot is the output buffer for the node position; null is returned when the
                 // id is below 1, the topology is closed or the native lookup fails.
                 Dot dot = new Dot();
                 bool bSel = false;
                 bSel = Module1.GetNodeDot(NativeTopoHandle.op_MemberSelection(m_native), nodid, (D_DOT*)dot.Handle.ToPointer());
                 if (!bSel)
                 {
                     return null;
                 }
                 return dot;
             }
         }
 
         /// <summary>
         /// 获取结点属性结构
         /// </summary>
         /// <returns></returns>
         public Fields GetNodeFields() 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null)
                     return null;

                 Fields flds = new Fields();
                 bool bSel = false;
                 bSel = Module1.GetNodeFields(NativeTopoHandle.op_MemberSelection(m_native), (CATT_STRU*)flds.Handle.ToPointer());
                 if (!bSel)
                 {
                     return null;
                 }

                 return flds;
             }
         }

         /// <summary>
         /// 更新结点属性结构
         /// </summary>
         /// <param name="flds"></param>
         /// <returns></returns>
         [return: MarshalAs(UnmanagedType.U1)]
         public bool UpdateNodeFields(Fields flds) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || flds == null)
                     return false;

                 return Module1.SetNodeFields(NativeTopoHandle.op_MemberSelection(m_native), (CATT_STRU*)flds.Handle.ToPointer());
             }
         }

         /// <summary>
         /// 删除面
         /// </summary>
         /// <param name="regid"></param>
         /// <returns></returns>
         [return: MarshalAs(UnmanagedType.U1)]
         public bool DeleteReg(long regid) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || regid < 1)
                     return false;

                 // RemoveRegion returns an integer status; only values above 0 count as success,
                 // so 0 and negative codes both give false.
                 return Module1.RemoveRegion(NativeTopoHandle.op_MemberSelection(m_native), regid) > 0 ? true : false;
             }
         }

         /// <summary>
         /// 获取区边界的弧段OID
         /// </summary>
         /// <param name="regid"></param>
         /// <returns></returns>
         public ObjectIDs GetRegArcIDs(long regid) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || regid < 1)
                     return null;
                 // The new set is filled by the native call and returned without reading any
                 // status, so null appears only for a closed topology or a region id below 1.
                 ObjectIDs arcids = new ObjectIDs();

                 Module1.GetRegionArcIds(NativeTopoHandle.op_MemberSelection(m_native), regid, (NativeObjectIds*)arcids.Handle.ToPointer());

                 return arcids;
             }
         }

         /// <summary>
         /// 建立线内部属性关联弧段
         /// </summary>
         /// <param name="sfcls"></param>
         /// <returns></returns>
         [return: MarshalAs(UnmanagedType.U1)]
         public bool LinInfAtt2Arc(SFeatureCls sfcls) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || sfcls == null)
                     return false;

                 // The feature class goes as its native pointer, and the call's own success flag
                 // is returned.
                 return Module1.LinkArcsToAttributes(NativeTopoHandle.op_MemberSelection(m_native), (CSFeatureCls*)sfcls.Handle.ToPointer());
             }
         }

         /// <summary>
         /// 线内部属性关联面域
         /// </summary>
         /// <param name="sfcls"></param>
         /// <returns></returns>
         [return: MarshalAs(UnmanagedType.U1)]
         public bool LinArc2Reg(SFeatureCls sfcls) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null || sfcls == null)
                     return false;

                 // As in DeleteReg, the integer status becomes true only when it is above 0.
                 return Module1.LinkArcToRegion(NativeTopoHandle.op_MemberSelection(m_native), (CSFeatureCls*)sfcls.Handle.ToPointer())> 0 ? true : false;
             }
         }

         /// <summary>
         /// 关闭拓扑关系,此时弧段变为malloc得到的弧，注意回收内存.
         /// </summary>
         public void Close()
         {
             unsafe
             {
                 // Returns at once when already closed, so Close can be called more than once.
                 if ((sfcls_Topo_Att*)this.m_native == null)
                     return;

                 sfcls_Topo_Att* native = (sfcls_Topo_Att*)this.m_native;
                 if (native != null)
                 {
                     // The pointer is read into a local before the handle is cleared, so the
                     // release call still receives the original object.
                     Module1.ReleaseTopoAttribute(native, 1u);
                 }
                 // Clearing the handle turns every later method into an early return; Dispose
                 // still disposes the handle afterwards.
                 this.m_native.op_Assign(null);
             }
         }

         /// <summary>
         /// 重构面拓扑关系
         /// </summary>
         /// <param name="inRegIDs"></param>
         /// <param name="outRegIDs"></param>
         /// <returns></returns>
         public int Rebuild(ObjectIDs inRegIDs, out ObjectIDs outRegIDs)
         {
             // Stays 0 when the topology is closed, and that 0 is returned together with a null
             // outRegIDs.
             int sSel = 0;
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null)
                 {
                     outRegIDs = null;
                     return sSel;
                 }

                 outRegIDs = new ObjectIDs();

                 // A null inRegIDs is allowed and is passed on as a null pointer.
                 NativeObjectIds* pInFids = inRegIDs == null ? null : (NativeObjectIds*)inRegIDs.Handle.ToPointer();
                 NativeObjectIds* pOutFids = (NativeObjectIds*)outRegIDs.Handle.ToPointer();

                 sSel = Module1.RebuildRegions(NativeTopoHandle.op_MemberSelection(m_native), pInFids, pOutFids);

                 // On a status of 0 or below the filled set is dropped, so a non-null outRegIDs
                 // always comes with a positive return; for example, 3 returns 3 with the set,
                 // while -1 returns -1 and null.
                 if (sSel <= 0)
                 {
                     outRegIDs = null;
                 }
             }
             return sSel;
         }
        #endregion

         /// <summary>
         /// 设定拓点容差
         /// </summary>
         /// <param name="dol"></param>
         public void SetTolerace(double dol) 
         {
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null)
                     return ;
                 // With the topology closed, the call returns without passing the tolerance on.
                 Module1.SetTolerance(NativeTopoHandle.op_MemberSelection(m_native), dol);
             }
         }

         /// <summary>
         /// 获取弧段数据集
         /// </summary>
         /// <returns></returns>
         public SFeatureCls GetArcSfcls() 
         {
             SFeatureCls sfcls = null;
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null)
                     return sfcls;
                 // Each call wraps the engine's pointer in a new SFeatureCls; null comes back when
                 // the topology is closed or the engine returns no class.
                 CSFeatureCls* pSfcls = Module1.GetArcClass(NativeTopoHandle.op_MemberSelection(m_native));
                 if (pSfcls != null)
                 {
                     IntPtr ptr = new IntPtr(pSfcls);
                     sfcls = new SFeatureCls(ptr);
                 }
                 return sfcls;
             }
         }

         /// <summary>
         /// 获取结点数据集
         /// </summary>
         /// <returns></returns>
         public SFeatureCls GetNodeSfcls() 
         {
             SFeatureCls sfcls = null;
             unsafe
             {
                 if ((sfcls_Topo_Att*)this.m_native == null)
                     return sfcls;
                 // Same wrapping and null rules as GetArcSfcls, for the node class.
                 CSFeatureCls* pSfcls = Module1.GetNodeClass(NativeTopoHandle.op_MemberSelection(m_native));

                 if (pSfcls != null)
                 {
                     IntPtr ptr = new IntPtr(pSfcls);
                     sfcls = new SFeatureCls(ptr);
                 }
                 return sfcls;
             }
         }

         /// <summary>
         /// 按照新弧段构面//注：如果弧段path闭合会构造新的面
         /// </summary>
         /// <param name="lin"></param>
         /// <param name="dot"></param>
         /// <param name="defRinf"></param>
         /// <returns></returns>
         public long AutoMakeRegion(SFeatureCls lin, Dot dot, RegInfo defRinf) 
         {
             unsafe
             {
                 // All four inputs are required; any null, or a closed topology, returns 0 before
                 // the native call, and otherwise the native result is returned unchanged.
                 if ((sfcls_Topo_Att*)this.m_native == null || lin == null || dot == null || defRinf == null)
                     return 0;

                 return Module1.MakeRegionAuto(NativeTopoHandle.op_MemberSelection(m_native), (CSFeatureCls*)lin.Handle.ToPointer(), (D_DOT*)dot.Handle.ToPointer(), (PATTERN_INFOstruct*)defRinf.Handle.ToPointer());
             }
         }

        #region 资源管理
        protected virtual void Dispose(bool isDisposing)
        {
            // Only the isDisposing path releases anything; Destroy runs inside try so the topology
            // handle is disposed even if Destroy throws. Close is not called here.
            if (isDisposing)
            {
                try
                {
                    Destroy();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }






    /// <summary>
    /// 拓扑检查类
    /// </summary>
    public class TopoChecker : IDisposable
    {
        /// <summary>
        /// 拓扑检查类
        /// </summary>
        private readonly NativeCheckHandle m_native;

        /// <summary>
        /// Creates the native checker object that this object owns and frees on dispose.
        /// </summary>
        public unsafe TopoChecker()
        {
            m_native = new NativeCheckHandle();
            // The handle receives a raw block sized for SpatialAnalysis2, and Dispose(true)
            // disposes the handle.
            m_native.op_Assign((SpatialAnalysis2*)Module1.@new((uint)sizeof(SpatialAnalysis2)));
        }
        #region 资源管理
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                try
                {
                    // ReleaseManagedState runs first; the handle is disposed in finally whether or
                    // not it throws.
                    ReleaseManagedState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        //析构函数
        public  void ReleaseManagedState()
        {
 
        }
    }
 
    /// <summary>
    /// 区拓扑错误信息
    /// </summary>
    public class RegTopoErrorInfo
    {
        /// <summary>
        /// 错误类型
        /// </summary>
        public RegTopErrType ErrType;
        /// <summary>
        /// 面Id号1
        /// </summary>
        public long RegId1;
        /// <summary>
        /// 面Id号2，只有重叠面有
        /// </summary>
        public long RegId2;
        /// <summary>
        /// 环号1，从零开始(碎面Id)
        /// </summary>
        public int RingA;
        /// <summary>
        /// 环号2
        /// </summary>
        public int RingB;
        /// <summary>
        /// 错误位置，主要用来报孤立面,dot,
        /// </summary>
        public Dot ErrPos;

    }
    /// <summary>
    /// 区拓扑检查类型
    /// </summary>
    public class RegTopoCheckOption
    {
        /// <summary>
        /// 重叠面
        /// </summary>
        public bool Overlap;
        /// <summary>
        /// 孤立面
        /// </summary>
        public bool SingleReg;
        /// <summary>
        /// 碎面
        /// </summary>
        public bool SmallReg;       
    }
    /// <summary>
    /// 拓扑错误信息类
    /// </summary>
    public class TopoErrorInfo
    {
        /// <summary>
        /// 错误类型
        /// </summary>
        public TopErrType ErrType;
        /// <summary>
        /// 节点Id
        /// </summary>
        public long Node;
        /// <summary>
        /// 弧段Id
        /// </summary>
        public long Arc1;
        /// <summary>
        /// 弧段Id
        /// </summary>
        public long Arc2;
        /// <summary>
        /// 出错位置，主要用来报孤立弧段
        /// </summary>
        public Dot ErrPos;


    }
    /// <summary>
    /// 拓扑检查类型
    /// </summary>
    public class TopoCheckOption
    {
        /// <summary>
        /// 孤立结点 
        /// </summary>
        public bool SingleDot;
        /// <summary>
        /// 悬挂弧段
        /// </summary>
        public bool DangleArc;
        /// <summary>
        /// 自相交弧段
        /// </summary>
        public bool SelfCross;
        /// <summary>
        /// 弧段相交
        /// </summary>
        public bool AcrossArc;
        /// <summary>
        /// 重复节点
        /// </summary>
        public bool RepeatDot;
        /// <summary>
        /// 重复弧段
        /// </summary>
        public bool RepeatArc;
        /// <summary>
        /// 太短弧段
        /// </summary>
        public bool ShortArc;
        /// <summary>
        /// 太短弧段
        /// </summary>
        public bool DelShortArc;
    }
    /// <summary>
    /// 拓扑操作类
    /// </summary>
    public class TopoOperation : IDisposable
    {
        /// <summary>
        /// Allocated in the constructor and only tested for null by the methods below; the linking
        /// calls take the feature classes themselves, not this object.
        /// </summary>
        private readonly NativeCheckHandle m_native;

        /// <summary>
        /// Creates the native analysis object that this object owns and frees on dispose.
        /// </summary>
        public unsafe TopoOperation()
        {
            m_native = new NativeCheckHandle();
            m_native.op_Assign((SpatialAnalysis2*)Module1.@new((uint)sizeof(SpatialAnalysis2)));
        }

      
        #region 资源管理
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        /// <summary>
        /// 按属性连接,0为不检查属性
        /// </summary>
        /// <param name="sfcls"></param>
        /// <param name="fldName"></param>
        /// <param name="linkLineIDs"></param>
        /// <param name="dsfcls"></param>
        /// <param name="radiu"></param>
        /// <param name="bAddToCls"></param>
        /// <param name="bUnion"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool LinkLines(SFeatureCls sfcls, String fldName, ObjectIDs linkLineIDs, SFeatureCls dsfcls, double radiu, bool bAddToCls, LinkLinesunionflag bUnion)
        {
            unsafe
            {
                // sfcls, dsfcls and fldName are required, while linkLineIDs is optional and goes
                // as a null pointer when absent; a failed name conversion returns false before any
                // native work.
                if ((SpatialAnalysis2*)this.m_native == null || sfcls == null || dsfcls == null || fldName == null)
                    return false;
                SByte* pFldName = Module1.ManagedString2UnmanagedStringA(fldName);
                if (pFldName == null)
                    return false;


                NativeObjectIds* pLinkIDs = null;
                if (linkLineIDs != null)
                    pLinkIDs = (NativeObjectIds*)linkLineIDs.Handle.ToPointer();

                // bAddToCls becomes 1 or 0 and the union flag goes as its underlying integer; the
                // name buffer is freed before the status is checked, and only a status above 0
                // maps to true.
                Int32 sSel = Module1.LinkLines_Att((CSFeatureCls*)sfcls.Handle.ToPointer(), pFldName, pLinkIDs, (CSFeatureCls*)dsfcls.Handle.ToPointer(), radiu, bAddToCls ? 1 : 0, (Int32)bUnion, 0);
                Module1.FreeUnmanagedString(pFldName);
                return sSel > 0 ? true : false;
            }
        }

        /// <summary>
        /// 地图图元的连接
        /// </summary>
        /// <param name="sfcls"></param>
        /// <param name="linkLineIDs"></param>
        /// <param name="dsfcls"></param>
        /// <param name="radiu"></param>
        /// <param name="bUnion"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool LinkLines(SFeatureCls sfcls, ObjectIDs linkLineIDs, SFeatureCls dsfcls, double radiu, LinkLinesunionflag bUnion) 
        {
            unsafe
            {
                // This overload requires linkLineIDs but lets dsfcls be null, the reverse of the
                // attribute overload.
                if ((SpatialAnalysis2*)this.m_native == null || sfcls == null ||linkLineIDs == null)
                    return false;
                CSFeatureCls* pDsfcls = null;
                if (dsfcls != null)
                    pDsfcls = (CSFeatureCls*)dsfcls.Handle.ToPointer();
                // A null dsfcls is passed as a null pointer; only a status above 0 maps to true.
                Int32 sSel = Module1.LinkGroupLine((CSFeatureCls*)sfcls.Handle.ToPointer(), (NativeObjectIds*)linkLineIDs.Handle.ToPointer(), pDsfcls, radiu, (Int32)bUnion);

                return sSel > 0 ? true : false;
            }
        }
        /// <summary>
        /// 按属性快速连接,0为不检查属性
        /// </summary>
        /// <param name="sfcls"></param>
        /// <param name="fldName"></param>
        /// <param name="linkLineIDs"></param>
        /// <param name="dsfcls"></param>
        /// <param name="radiu"></param>
        /// <param name="bAddToCls"></param>
        /// <param name="bUnion"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool QuickLinkLines(SFeatureCls sfcls, String fldName, ObjectIDs linkLineIDs, SFeatureCls dsfcls, double radiu, bool bAddToCls, LinkLinesunionflag bUnion)
        {
            unsafe
            {
                // Same argument rules and string handling as the attribute LinkLines; only the
                // native routine differs.
                if ((SpatialAnalysis2*)this.m_native == null || sfcls == null || dsfcls == null || fldName == null)
                    return false;

                SByte* pFldName = Module1.ManagedString2UnmanagedStringA(fldName);
                if (pFldName == null)
                    return false;


                NativeObjectIds* pLinkIDs = null;
                if (linkLineIDs != null)
                    pLinkIDs = (NativeObjectIds*)linkLineIDs.Handle.ToPointer();

                Int32 sSel = Module1.QuickLinkLines_Att((CSFeatureCls*)sfcls.Handle.ToPointer(), pFldName, pLinkIDs, (CSFeatureCls*)dsfcls.Handle.ToPointer(), radiu, bAddToCls ? 1 : 0, (Int32)bUnion, 0);
                Module1.FreeUnmanagedString(pFldName);
                return sSel > 0 ? true : false;
            }
        }




        /// <summary>
        /// 根据图元生成的边界线连接线
        /// </summary>
        /// <param name="sfcls"></param>
        /// <param name="edgesfcls"></param>
        /// <param name="fldName"></param>
        /// <param name="radiu"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool JointLinByEdge(SFeatureCls sfcls, SFeatureCls edgesfcls, String fldName, double radiu)
        {
            unsafe
            {
                if ((SpatialAnalysis2*)this.m_native == null || sfcls == null || edgesfcls == null)
                    return false;

                // fldName is converted as given, and the buffer is freed only when the conversion
                // returned one.
                SByte* pFldName = Module1.ManagedString2UnmanagedStringA(fldName);
                Int32 sSel = Module1.JointLin_WithEdge((CSFeatureCls*)sfcls.Handle.ToPointer(), (CSFeatureCls*)edgesfcls.Handle.ToPointer(), pFldName, radiu, 0);
                if (pFldName != null)
                {
                    Module1.FreeUnmanagedString(pFldName);
                }
                return sSel > 0 ? true : false;
            }
        }

        /// <summary>
        /// 清理图元过密节点
        /// </summary>
        /// <param name="sfcls"></param>
        /// <param name="dsfcls"></param>
        /// <param name="radiu"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Coordinate(SFeatureCls sfcls, SFeatureCls dsfcls, double radiu)
        {
            unsafe
            {
                if ((SpatialAnalysis2*)this.m_native == null || sfcls == null || dsfcls == null)
                    return false;

                // Both feature classes are required, the radius is passed as given, and only a
                // status above 0 maps to true.
                Int32 sSel = Module1.CleanUpClsCoordinate((CSFeatureCls*)sfcls.Handle.ToPointer(), (CSFeatureCls*)dsfcls.Handle.ToPointer(), radiu);
                return sSel > 0 ? true : false;
            }
        }

        //析构函数
        public void ReleaseManagedState()
        {

        }
    }
}
