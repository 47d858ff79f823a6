/*
 * Wraps a 53-byte native centre record that CenterInfoPtr owns, giving typed access to its fields
 * at fixed byte offsets and round trips through byte arrays. Each accessor reads or writes
 * straight through the holder's pointer; with no record held, reads return 0 (or AllocSink) and
 * writes are ignored. The fields are packed without padding, so the doubles after the one-byte
 * type flag at offset 28 start at the odd offsets 29, 37 and 45. Load and Save stage bytes in a
 * scratch buffer from Module1.dxu and release it with Module1.dyb.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
    /// Record layout as the accessors use it: NodeID int at 0, then doubles Capacity at 4, Limit at
    /// 12 and Delay at 20, the allocation-type byte at 28, then doubles PercentCapa at 29, MaxImped
    /// at 37 and AverImped at 45, whose eight bytes end at 53, the record size.
    /// </summary>
    public class ResCenterInfo:System.IDisposable
    {
        /// <summary>
        /// Creates a new zeroed 53-byte record that this object owns and frees on dispose.
        /// </summary>
        public unsafe ResCenterInfo()
        {
            m_native.op_Assign((ResCenterInf_stru*)Module1.@new(53u));
        }

        /// <summary>
        /// This is the address AllocInfo.SetCenterInfo copies 53 bytes from. It is zero only when
        /// the holder has no record, and it points at memory that Dispose frees.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                #region Implementation
                IntPtr result=new IntPtr((void*)(ResCenterInf_stru*)m_native);
                return result;
                #endregion
            }
        }
        /// <summary>
        /// Double at offset 4, right after the four-byte NodeID.
        /// </summary>
        public unsafe double Capacity
        {
            get
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return 0;
                else
                    return *(double*)((byte*)(ResCenterInf_stru*)m_native + 4);
            }
            set
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return;
                else
                    *(double*)((byte*)(ResCenterInf_stru*)m_native + 4) = value;
            }
        }
        public unsafe double Limit
        {
            get
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return 0;
                else
                    return *(double*)((byte*)(ResCenterInf_stru*)m_native +12);
            }
            set
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return;
                else
                    *(double*)((byte*)(ResCenterInf_stru*)m_native + 12) = value;
            }
        }
        public unsafe Int32 NodeID
        {
            get
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return 0;
                else
                    return *(int*)((ResCenterInf_stru*)m_native);
            }
            set 
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return;
                else
                    *(int*)((ResCenterInf_stru*)m_native) = value;
            }
        }

        public unsafe double Delay
        {
            get
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return 0;
                else
                    return *(double*)((byte*)(ResCenterInf_stru*)m_native + 20);
            }
            set 
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return;
                else
                    *(double*)((byte*)(ResCenterInf_stru*)m_native + 20) = value;
            }
        }

        /// <summary>
        /// Offset 29 follows the single type byte at 28 with no padding, so this double occupies
        /// bytes 29 to 36.
        /// </summary>
        public unsafe double PercentCapa
        {
            get
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return 0;
                else
                    return *(double*)((byte*)(ResCenterInf_stru*)m_native + 29);
            }
            set 
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return;
                else
                    *(double*)((byte*)(ResCenterInf_stru*)m_native + 29) = value;



            }
        }
        public unsafe double MaxImped
        {
            get
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return 0;
                else
                    return *(double*)((byte*)(ResCenterInf_stru*)m_native + 37);
            }
            set 
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return;
                else
                    *(double*)((byte*)(ResCenterInf_stru*)m_native + 37) = value;


            }
        }
        /// <summary>
        /// Bytes 45 to 52 are the last of the 53-byte record, so no field follows this one.
        /// </summary>
        public unsafe double AverImped
        {
            get
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return 0;
                else
                    return *(double*)((byte*)(ResCenterInf_stru*)m_native + 45);
            }
            set 
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return;
                else
                    *(double*)((byte*)(ResCenterInf_stru*)m_native + 45) = value;

            }
        }

        /// <summary>
        /// The byte at 28 maps 0 to AllocSource and every other value to AllocSink, as does a
        /// missing record. A freshly zeroed record therefore reads as AllocSource.
        /// </summary>
        public unsafe ResAllocType AllocType
        {
            get
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return ResAllocType.AllocSink;
                else
                {
                    int tmp;
                    tmp = *(sbyte*)((byte*)(ResCenterInf_stru*)m_native + 28);
                    switch (tmp)
                    {
                        case 0:
                            return ResAllocType.AllocSource;
                        case 1:
                            return ResAllocType.AllocSink;
                        default:
                            return ResAllocType.AllocSink;
                    }
                }
            }
            // Only the two named values write a byte (0 or 1); any other enum value leaves the
            // stored byte unchanged.
            set
            {
                if ((ResCenterInf_stru*)m_native == null)
                    return;
                else
                {
                    ResAllocType pan;
                    pan = value;
                    switch (pan)
                    {
                        case ResAllocType.AllocSource:
                            *(sbyte*)((byte*)(ResCenterInf_stru*)m_native + 28) = 0;
                            break;
                        case ResAllocType.AllocSink:
                            *(sbyte*)((byte*)(ResCenterInf_stru*)m_native + 28) = 1;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Needs at least 53 bytes and keeps only the first 53, so a 60-byte array fills the record
        /// from its first 53 bytes and the rest is ignored. Any exception is caught and reported as
        /// false.
        /// </summary>
        public unsafe bool Load(byte[] b)
        {
            if ((ResCenterInf_stru*)m_native == null || b == null)
                return false;
            byte* p = null;
            try
            {
                int length;
                length = b.Length;
                if (length < 53)
                    return false;
                // The whole array, not just 53 bytes, is staged in this buffer before the record
                // is filled from it.
                p =(byte*)Module1.dxu((uint)length);
                if (p == null)
                    return false;
                IntPtr ptr;
                ptr = new IntPtr((void*)p);
                System.Runtime.InteropServices.Marshal.Copy(b,0,ptr,length);
                Module1.memcpy((ResCenterInf_stru*)m_native, p, 53);
 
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
        /// Returns a new 53-byte array, which Load accepts as input. It returns null when there is
        /// no record or the scratch buffer cannot be allocated.
        /// </summary>
        public unsafe byte[] Save()
        {
            byte* p = null;
            byte[] b = null;
            Int32 length;  
            if ((ResCenterInf_stru*)this.m_native == null)
                return null;
            b = null;
            try
            {
                length = 53;
                p = (byte*)Module1.dxu((uint)length);
                if (p == null)
                    return null;
                    Module1.memcpy(p, (ResCenterInf_stru*)m_native, (uint)length);
                b = new byte[(UInt32)length];
                if (b == null)
                    return null;
                IntPtr ptr0;
                ptr0 = new IntPtr((void*)p);
                Marshal.Copy(ptr0, b, 0, (int)length);
                Module1.dyb(p);
                p = null;

            }
            catch (Exception ex)
            {

            }
            return b;
        }

        /// <summary>
        /// Created with the object and freed through Dispose; the holder itself is never replaced.
        /// </summary>
        private readonly CenterInfoPtr m_native = new CenterInfoPtr();
 
        public void OnDisposing()
        {
        }

        /// <summary>
        /// The record is freed only on the b == true path, and the finally disposes the holder even
        /// if OnDisposing throws.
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
