using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
    /// Wraps the 80-byte native allocation result; its element lists sit at byte offsets 56 (nodes)
    /// and 68 (edges).
    /// </summary>
    public class AllocInfo:System.IDisposable
    {
        /// <summary>
        /// Creates a new zeroed native struct that this object owns and frees on dispose: no
        /// centre, and both element lists empty.
        /// </summary>
        public unsafe AllocInfo()
        {
            m_native.op_Assign((ALLOC_INFstruct*)Module1.@new((uint)sizeof(ALLOC_INFstruct)));
        }

        public unsafe IntPtr Handle
        {
            get
            {
                #region Implementation
                IntPtr result=new IntPtr((void*)(ALLOC_INFstruct*)m_native);
                return result;
                #endregion
            }
        }
        #region 扩展接口
        /// <summary>
        /// Adds each element's native record to the list matching its Type. The first null entry
        /// ends the loop, so any later entries are skipped.
        /// </summary>
        public unsafe void SetElemInfoList(System.Collections.Generic.List<ResElemInfo> newVal)
        {
            ResElemInfo pInfo;
        
            if ((ALLOC_INFstruct*)this.m_native == null || (newVal == null))
                return;
            pInfo = null;


            System.Collections.Generic.List<ResElemInfo>.Enumerator I 
                = newVal.GetEnumerator();
            while (I.MoveNext())
            {
                pInfo = I.Current;

                if (pInfo == null)
                    break;
                if (pInfo.Type == ElemType.EgdeElem)
                {
                    IntPtr handle;
                    handle = pInfo.Handle;
                    // Edge records go to the list at offset 68 through Module1.dfv.
                    Module1.dfv((dt*)((byte*)(ALLOC_INFstruct*)m_native + 68), (ResLineInf_stru*)handle.ToPointer());
                }
                else if (pInfo.Type == ElemType.NodeElem)
                {
                    IntPtr handle0;
                    handle0 = pInfo.Handle;
                    // Node records go to the list at offset 56 through Module1.dfr.
                    Module1.dfr((dr*)((byte*)(ALLOC_INFstruct*)m_native + 56), (ResStopInf_stru*)handle0.ToPointer());
                }

            }
        }

        /// <summary>
        /// Copies the 53-byte centre record into the start of the struct, where the analysis reads
        /// it; a null centre, or a centre without a record, changes nothing.
        /// </summary>
        public unsafe void SetCenterInfo(ResCenterInfo newVal)
        {
            if ((ALLOC_INFstruct*)this.m_native == null || newVal == null)
                return;
            void* center = newVal.Handle.ToPointer();
            if (center == null)
                return;
            Module1.memcpy((ALLOC_INFstruct*)m_native, center, 53u);
        }

        /// <summary>
        /// Copies of the records in the two lists, nodes (offset 56) first, then edges (offset
        /// 68); each copy belongs to its ResElemInfo. The list is empty, never null, when there
        /// is no struct.
        /// </summary>
        public unsafe List<ResElemInfo> GetElemInfoList()
        {
            List<ResElemInfo> list = new List<ResElemInfo>();
            if ((ALLOC_INFstruct*)this.m_native == null)
                return list;
            dr* nodes = (dr*)((byte*)(ALLOC_INFstruct*)m_native + 56);
            int count = Module1.ResStopList_GetCount(nodes);
            for (int i = 0; i < count; i++)
            {
                ResStopInf_stru* stop = (ResStopInf_stru*)Module1.@new(36u);
                Module1.memcpy(stop, Module1.ResStopList_GetAt(nodes, i), 36u);
                ResElemInfo info = ResElemInfo.Create(stop);
                info.Type = ElemType.NodeElem;
                list.Add(info);
            }
            dt* edges = (dt*)((byte*)(ALLOC_INFstruct*)m_native + 68);
            count = Module1.ResLineList_GetCount(edges);
            for (int i = 0; i < count; i++)
            {
                ResLineInf_stru* line = (ResLineInf_stru*)Module1.@new(37u);
                Module1.memcpy(line, Module1.ResLineList_GetAt(edges, i), 37u);
                ResElemInfo info = ResElemInfo.Create(line);
                info.Type = ElemType.EgdeElem;
                list.Add(info);
            }
            return list;
        }

        #endregion

        /// <summary>
        /// Needs at least 80 bytes and copies only the first 80 into the struct; returns false on a
        /// short array, allocation failure or exception.
        /// </summary>
        public unsafe bool Load(byte[] b)
        {
            if ((ALLOC_INFstruct*)m_native == null || b == null)
                return false;
            byte* p = null;
            try
            {
                int length;
                length = b.Length;
                if (length < 80)
                    return false;
                p =(byte*)Module1.dxu((uint)length);
                if (p == null)
                    return false;
                IntPtr ptr;
                ptr = new IntPtr((void*)p);
                System.Runtime.InteropServices.Marshal.Copy(b,0,ptr,length);
                Module1.memcpy((ALLOC_INFstruct*)m_native, p, 80);
 
                Module1.dyb(p);
                p = null;
                return true;
            }
            catch (Exception ex)
            {

            }

            return false;
        }

        /// <summary>
        /// Returns an 80-byte copy of the struct, or null when no struct is attached or the buffer
        /// cannot be allocated.
        /// </summary>
        public unsafe byte[] Save()
        {
            Int32 length;
            byte* p = null;
            byte[] b = null;
            if ((ALLOC_INFstruct*)this.m_native == null)
                return null;
            b = null;
            try
            {
                length = 80;
                p = (byte*)Module1.dxu((uint)length);
                if (p == null)
                    return null;
                    Module1.memcpy(p, (ALLOC_INFstruct*)m_native, (uint)80);
 
                b = new byte[(UInt32)length];
                if (b == null)
                    return null;
                IntPtr ptr0;
                ptr0 = new IntPtr((void*)p);
                Marshal.Copy(ptr0, b, 0, (int)length);
                Module1.dyb(p);
                p = null;

            }
           catch(Exception ex)
            {
 
            }
            return b;
        }


        /// <summary>
        /// Returns null when this has no native struct. The new instance's holder pointer is passed
        /// to Module1.dfl as the target, with this struct as the source.
        /// </summary>
        public unsafe AllocInfo Clone()
        {
            AllocInfo pInfo;
        
            if (null == (ALLOC_INFstruct*)m_native)
                return (AllocInfo)null;
 
            pInfo = new AllocInfo();
            if (pInfo == null)
                return (AllocInfo)null;

            Module1.dfl((ALLOC_INFstruct*)pInfo.m_native, (ALLOC_INFstruct*)m_native);
            return pInfo;
        }

        private readonly AllocInfoPtr m_native = new AllocInfoPtr();

        public void OnDisposing()
        {
        }

        protected virtual void Dispose(Boolean b)
        {
            if (b)
            {
                try
                {
                    OnDisposing();
                }
                finally
                {
                    m_native.Dispose();
                }
            
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
