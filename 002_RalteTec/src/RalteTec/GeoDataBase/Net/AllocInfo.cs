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
                    // Edge records go to the list at offset 68 through GDB.dfv.
                    GDB.dfv((dt*)((byte*)(ALLOC_INFstruct*)m_native + 68), (ResLineInf_stru*)handle.ToPointer());
                }
                else if (pInfo.Type == ElemType.NodeElem)
                {
                    IntPtr handle0;
                    handle0 = pInfo.Handle;
                    // Node records go to the list at offset 56 through GDB.dfr.
                    GDB.dfr((dr*)((byte*)(ALLOC_INFstruct*)m_native + 56), (ResStopInf_stru*)handle0.ToPointer());
                }

            }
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
                p =(byte*)GDB.dxu((uint)length);
                if (p == null)
                    return false;
                IntPtr ptr;
                ptr = new IntPtr((void*)p);
                System.Runtime.InteropServices.Marshal.Copy(b,0,ptr,length);
                GDB.memcpy((ALLOC_INFstruct*)m_native, p, 80);
 
                GDB.dyb(p);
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
                p = (byte*)GDB.dxu((uint)length);
                if (p == null)
                    return null;
                    GDB.memcpy(p, (ALLOC_INFstruct*)m_native, (uint)80);
 
                b = new byte[(UInt32)length];
                if (b == null)
                    return null;
                IntPtr ptr0;
                ptr0 = new IntPtr((void*)p);
                Marshal.Copy(ptr0, b, 0, (int)length);
                GDB.dyb(p);
                p = null;

            }
           catch(Exception ex)
            {
 
            }
            return b;
        }


        /// <summary>
        /// Returns null when this has no native struct. The new instance's holder pointer is passed
        /// to GDB.dfl as the target, with this struct as the source.
        /// </summary>
        public unsafe AllocInfo Clone()
        {
            AllocInfo pInfo;
        
            if (null == (ALLOC_INFstruct*)m_native)
                return (AllocInfo)null;
 
            pInfo = new AllocInfo();
            if (pInfo == null)
                return (AllocInfo)null;

            GDB.dfl((ALLOC_INFstruct*)pInfo.m_native, (ALLOC_INFstruct*)m_native);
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
