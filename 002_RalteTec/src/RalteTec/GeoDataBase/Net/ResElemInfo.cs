/*
 * Wraps one network element as either a 36-byte node record or a 37-byte edge record, each kept by
 * its own pointer holder. Type decides which record every accessor, Handle, Load and Save use.
 * Both records exist from construction; the static Create methods swap in a record from native
 * code (AllocInfo.GetElemInfoList passes copies it allocates), and the caller sets Type
 * afterwards. The two layouts share offsets: ID at 0, Demanding 4, Demanded 12, CenterNode 20,
 * PreEdge 24 and CumuImped 28. The edge record adds a one-byte direction at 36. Reads of a missing
 * record give 0, and writes to it are ignored.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
    /// AllocInfo.SetElemInfoList files an element by Type and reads it through Handle, so Type must
    /// match the record that was filled in; an element of any other Type is skipped there.
    /// </summary>
    public class ResElemInfo : System.IDisposable
    {
        /// <summary>
        /// Creates a new zeroed record of each kind, a 37-byte edge record and a 36-byte node
        /// record, both owned by this object; Type picks the one the accessors use.
        /// </summary>
        public unsafe ResElemInfo()
        {
            m_native.op_Assign((ResLineInf_stru*)Module1.@new(37u));
            m_native0.op_Assign((ResStopInf_stru*)Module1.@new(36u));
        }

        /// <summary>
        /// Builds a default element, then Attach replaces its fresh 37-byte edge record with t,
        /// deleting the fresh one because the free flag is on. From then on t belongs to the
        /// element and is deleted when the element is disposed. The constructor's node record
        /// stays, and Type is still NodeElem until the caller sets EgdeElem. A null t gives null.
        /// </summary>
        internal unsafe static ResElemInfo Create(ResLineInf_stru* t)
        {
            ResElemInfo result;
            if (t == null)
                result = null;
            else
            {
                ResElemInfo tmp = new ResElemInfo();
                if (tmp == null)
                    result = null;
                else
                {
                    tmp.m_native.Attach(t);
                    result = tmp;
                }
            }
            return result;
        }
        /// <summary>
        /// Same as the edge overload but on the node holder. Because Type defaults to NodeElem, the
        /// result already reads from t without Type being set.
        /// </summary>
        internal unsafe static ResElemInfo Create(ResStopInf_stru* t)
        {
            ResElemInfo result;
            if (null == t)
                result = null;
            else
            {
                ResElemInfo tmp = new ResElemInfo();
                if (null == tmp)
                    result = null;
                else
                {
                    tmp.m_native0.Attach(t);
                    result = tmp;
                }
            }
            return result;
        }

        /// <summary>
        /// Address of the record chosen by Type, or zero for any other Type value. It points into
        /// memory this object frees on Dispose, so it must not be kept past that.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr result;
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        // Node elements expose the 36-byte record from the second holder.
                        result = new IntPtr((void*)(ResStopInf_stru*)this.m_native0);
                        break;
                    case ElemType.EgdeElem:
                        result = new IntPtr((void*)(ResLineInf_stru*)this.m_native);
                        break;
                    default:
                        result = IntPtr.Zero;
                        break;
                }
                return result;
            }
        }
        /// <summary>
        /// Changing Type moves no data between the records. An element switched from node to edge
        /// reads the separate edge record, which keeps whatever it held.
        /// </summary>
        public ElemType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                this.m_type = value;
            }
        }
        /// <summary>
        /// Both layouts keep the ID in the first four bytes, so only the holder differs by Type.
        /// </summary>
        public unsafe Int32 ElemID
        {
            get
            {
                int result;
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        if ((ResStopInf_stru*)m_native0 == null)
                            result = 0;
                        else
                            result = (Int32)(*(int*)((ResStopInf_stru*)m_native0));
                        break;
                    case ElemType.EgdeElem:
                        if ((ResLineInf_stru*)m_native == null)
                            result = 0;
                        else
                            result = (Int32)(*(int*)((ResLineInf_stru*)m_native));
                        break;
                    default:
                        result = 0;
                        break;
                }
                return result;
            }
            set
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        if ((ResStopInf_stru*)m_native0 != null)
                            *(int*)((ResStopInf_stru*)m_native0) = value;
                        break;
                    case ElemType.EgdeElem:
                        if ((ResLineInf_stru*)m_native != null)
                            *(int*)((ResLineInf_stru*)m_native) = value;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Double at offset 4 in either record, just after the ID.
        /// </summary>
        public unsafe double Demanding
        {
            get
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        double dou0;
                      if((ResStopInf_stru*)m_native0 == null)
                          dou0 = 0;
                        else
                            dou0 = *(double*)((byte*)(ResStopInf_stru*)m_native0 + 4);
                        return dou0;
                    case ElemType.EgdeElem:
                        double dou;
                        if((ResLineInf_stru*)m_native == null)
                            dou = 0;
                        else
                            dou = *(double*)((byte*)(ResLineInf_stru*)m_native + 4);
                        return dou;
                    default:
                        return 0;

                }
                
            }
            set
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        if ((ResStopInf_stru*)m_native0 != null)
                            *(double*)((byte*)(ResStopInf_stru*)m_native0 + 4) = value;
                        break;
                    case ElemType.EgdeElem:
                        if ((ResLineInf_stru*)m_native != null)
                            *(double*)((byte*)(ResLineInf_stru*)m_native + 4) = value;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Double at offset 12 in either record, ending at byte 19 just before CenterNode.
        /// </summary>
        public unsafe double Demanded
        {
            get 
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        double dou0;
                        if ((ResStopInf_stru*)m_native0 == null)
                            dou0 = 0;
                        else
                            dou0 = *(double*)((byte*)(ResStopInf_stru*)m_native0 + 12);
                        return dou0;
                    case ElemType.EgdeElem:
                        double dou;
                        if ((ResLineInf_stru*)m_native == null)
                            dou = 0;
                        else
                            dou = *(double*)((byte*)(ResLineInf_stru*)m_native + 12);
                        return dou;
                    default:
                        return 0;
                 }
      
            }
            set 
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        if ((ResStopInf_stru*)m_native0 != null)
                            *(double*)((byte*)(ResStopInf_stru*)m_native0 + 12) = value;
                        break;
                    case ElemType.EgdeElem:
                        if ((ResLineInf_stru*)m_native != null)
                            *(double*)((byte*)(ResLineInf_stru*)m_native + 12) = value;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// An int at offset 20 in both layouts, after the two doubles at 4 and 12.
        /// </summary>
        public unsafe Int32 CenterNode
        {
            get
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        Int32 nId;
                        if ((ResStopInf_stru*)m_native0 == null)
                            nId = 0;
                        else
                            nId = *(Int32*)((byte*)(ResStopInf_stru*)m_native0 + 20);
                            return nId;
                    case ElemType.EgdeElem:
                        Int32 nId0;
                        if ((ResLineInf_stru*)m_native == null)
                            nId0 = 0;
                        else
                            nId0 = *(Int32*)((byte*)(ResLineInf_stru*)m_native + 20);
                        return nId0;
                    default:
                        return 0;
                }
            }
            set 
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        if ((ResStopInf_stru*)m_native0 != null)
                            *(Int32*)((byte*)(ResStopInf_stru*)m_native0 + 20) = value;
                        break;
                    case ElemType.EgdeElem:
                        if ((ResLineInf_stru*)m_native != null)
                            *(Int32*)((byte*)(ResLineInf_stru*)m_native + 20) = value;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// An int at offset 24 in both layouts, after CenterNode's four bytes.
        /// </summary>
        public unsafe Int32 PreEdge
        {
            get
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        Int32 nId;
                        if ((ResStopInf_stru*)m_native0 == null)
                            nId = 0;
                        else
                            nId = *(Int32*)((byte*)(ResStopInf_stru*)m_native0 + 24);
                        return nId;
                     
                    case ElemType.EgdeElem:
                        Int32 nId0;
                        if ((ResLineInf_stru*)m_native == null)
                            nId0 = 0;
                        else
                            nId0 = *(Int32*)((byte*)(ResLineInf_stru*)m_native + 24);
                        return nId0;

                    default:
                        return 0;

                }
                
            }
            set 
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        if ((ResStopInf_stru*)m_native0 != null)
                            *(int*)((byte*)(ResStopInf_stru*)m_native0 + 24) = value;
                        break;
                    case ElemType.EgdeElem:
                        if ((ResLineInf_stru*)m_native != null)
                            *(int*)((byte*)(ResLineInf_stru*)m_native + 24) = value;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// This double at 28 ends at byte 35, which completes the 36-byte node record; the edge
        /// record has one more byte after it.
        /// </summary>
        public unsafe double CumuImped
        {
            get 
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        Double dou;
                        if ((ResStopInf_stru*)m_native0 == null)
                            dou = 0;
                        else
                            dou = *(Double*)((byte*)(ResStopInf_stru*)m_native0 + 28);
                        return dou;
                   
                    case ElemType.EgdeElem:
                        Double dou0;
                        if ((ResLineInf_stru*)m_native == null)
                            dou0 = 0;
                        else
                           dou0 = *(Double*)((byte*)(ResLineInf_stru*)m_native + 28);
                        return dou0;

                    default:
                        return 0;
                 }
            }
            set 
            {
                switch (m_type)
                {
                    case ElemType.NodeElem:
                        if ((ResStopInf_stru*)m_native0 != null)
                            *(double*)((byte*)(ResStopInf_stru*)m_native0 + 28) = value;
                        break;
                    case ElemType.EgdeElem:
                        if ((ResLineInf_stru*)m_native != null)
                            *(double*)((byte*)(ResLineInf_stru*)m_native + 28) = value;
                        break;
                    default:
                        break;
                }
            }

        }
        /// <summary>
        /// Only edge records carry the direction byte at 36, so a node element or a missing edge
        /// record reads DirectDown. Stored bytes 0 to 5 map in order to DirectDown, DirectUp,
        /// DirectBoth, DirectNotConnect, DirectIndeter and DirectNotInitial. Any other byte, such
        /// as 9, also reads DirectDown, as does a zeroed record.
        /// </summary>
        public unsafe DirectType AllocDirect
        {
            get
            {
                DirectType result;
                if ((ResLineInf_stru*)m_native == null || m_type == ElemType.NodeElem)
                    result = DirectType.DirectDown;
                else
                {
                    Int32 tmp;
                    tmp = *(sbyte*)((byte*)(ResLineInf_stru*)m_native + 36);
                    switch (tmp)
                    {
                        case 0:
                            result = DirectType.DirectDown;
                            break;
                        case 1:
                            result = DirectType.DirectUp;
                            break;
                        case 2:
                            result = DirectType.DirectBoth;
                            break;
                        case 3:
                            result = DirectType.DirectNotConnect;
                            break;
                        case 4:
                            result = DirectType.DirectIndeter;
                            break;
                        case 5:
                            result = DirectType.DirectNotInitial;
                            break;
                        default:
                            result = DirectType.DirectDown;
                            break;
                    }
                }
                return result;
            }
            // Ignored for node elements; an enum value outside the six named ones leaves the byte
            // as it was.
            set
            {
                if ((ResLineInf_stru*)m_native == null || m_type == ElemType.NodeElem)
                    return;
                DirectType pan;

                pan = value;
                switch (pan)
                {
                    case DirectType.DirectDown:
                        *(sbyte*)((byte*)(ResLineInf_stru*)m_native + 36) = 0;
                        break;
                    case DirectType.DirectUp:
                        *(sbyte*)((byte*)(ResLineInf_stru*)m_native + 36) = 1;
                        break;
                    case DirectType.DirectBoth:
                        *(sbyte*)((byte*)(ResLineInf_stru*)m_native + 36) = 2;
                        break;
                    case DirectType.DirectNotConnect:
                        *(sbyte*)((byte*)(ResLineInf_stru*)m_native + 36) = 3;
                        break;
                    case DirectType.DirectIndeter:
                        *(sbyte*)((byte*)(ResLineInf_stru*)m_native + 36) = 4;
                        break;
                    case DirectType.DirectNotInitial:
                        *(sbyte*)((byte*)(ResLineInf_stru*)m_native + 36) = 5;
                        break;
                    default:
                        break;
                }
                return;
            }
        }
 
         /// <summary>
         /// Fills the record chosen by Type from the start of b. An edge needs at least 37 bytes
         /// and a node 36, and only those first bytes are used. For example, a 37-byte edge array
         /// loaded while Type is NodeElem fills the node record from its first 36 bytes. Exceptions
         /// are caught and reported as false.
         /// </summary>
         public unsafe bool Load(byte[] b)
        {
            // The guard tests the holder chosen by Type, so an element without that record
            // returns false here.
            if ((m_type == ElemType.EgdeElem ? (void*)(ResLineInf_stru*)m_native : (void*)(ResStopInf_stru*)m_native0) == null || b == null)
                return false;
            byte* p = null;
            try
            {
                int length;
                length = b.Length;
                if (length < (this.m_type == ElemType.EgdeElem ? 37 : 36))
                    return false;
                // Stages the whole array in a native buffer from Module1.dxu, then copies the record
                // from it, and frees the buffer with Module1.dyb.
                p =(byte*)Module1.dxu((uint)length);
                if (p == null)
                    return false;
                IntPtr ptr;
                ptr = new IntPtr((void*)p);
                // Marshal.Copy moves all length bytes, so the buffer holds the whole array even
                // though at most 37 bytes are kept.
                System.Runtime.InteropServices.Marshal.Copy(b,0,ptr,length);
                if (this.m_type == ElemType.EgdeElem)
                    Module1.memcpy((ResLineInf_stru*)m_native, p, 37);
                else
                    Module1.memcpy((ResStopInf_stru*)m_native0, p, 36);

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
        /// Returns a copy of 37 bytes for an edge record or 36 for a node record, or null if the
        /// record chosen by Type is not attached or allocation fails.
        /// </summary>
        public unsafe byte[] Save()
        {
            Int32 length;
            byte* p = null;
            byte[] b = null;
            if ((m_type == ElemType.EgdeElem ? (void*)(ResLineInf_stru*)this.m_native : (void*)(ResStopInf_stru*)this.m_native0) == null)
                return null;
            b = null;
            try
            {
                // Any Type other than EgdeElem saves as a 36-byte node record, matching the guard
                // above, which also tests the node holder for those values.
                length = 0;
                if (m_type == ElemType.EgdeElem)
                    length = 37;
                else
                    length = 36;
                p = (byte*)Module1.dxu((uint)length);
                if (p == null)
                    return null;
                if (this.m_type == ElemType.EgdeElem)
                    Module1.memcpy(p, (ResLineInf_stru*)m_native, (uint)length);
                else
                    Module1.memcpy(p, (ResStopInf_stru*)m_native0, (uint)length);
                // The array has exactly the record size, so Save yields 37 bytes for an edge and
                // 36 for a node, the minimum sizes Load accepts.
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
        /// Edge record holder; its record is deleted with Module1.delete when this element is
        /// disposed.
        /// </summary>
        private readonly LineInfoPtr m_native = new LineInfoPtr();
        /// <summary>
        /// Node record holder, freed the same way.
        /// </summary>
        private readonly StopInfoPtr m_native0 = new StopInfoPtr();
        /// <summary>
        /// Defaults to NodeElem, so a new element, or one from Create(ResStopInf_stru*), reads the
        /// node record without Type being set.
        /// </summary>
        private ElemType m_type = ElemType.NodeElem;

        public void OnDisposing()
        {
        }

        /// <summary>
        /// The node record is freed first, and the nested finally frees the edge record even if
        /// that throws. Both holders are freed whatever Type is.
        /// </summary>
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
                    try
                    {
                        m_native0.Dispose();
                    }
                    finally
                    {
                        m_native.Dispose();
                    }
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
