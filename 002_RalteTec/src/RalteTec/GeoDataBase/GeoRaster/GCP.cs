/*
 * Wraps one native ground control point record through a GcpNativeHandle. It exposes pixel, line,
 * X, Y, Z and an in-use flag by reading fixed byte offsets in that record. The ID and information
 * texts are not stored in the record; they live in two native strings that this object owns,
 * replaces on each set and deletes in Release. A GCP either owns a freshly allocated record or
 * borrows one from a handle, and the handle's free flag decides whether disposing deletes the
 * record. Clone always returns an owning copy.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.GeoRaster
{
    public class GCP : IDisposable
    {


        #region 字段
        /// <summary>
        /// Readonly, so Dispose always reaches the same holder that the constructor filled.
        /// </summary>
        private readonly GcpNativeHandle m_native;
        /// <summary>
        /// This object owns the native copy of the ID text, which stays null until ID is first set
        /// with a non-null value.
        /// </summary>
        private unsafe sbyte* m_pszId = null;
        /// <summary>
        /// This object also owns the native copy of the information text, which follows the same
        /// rules as m_pszId.
        /// </summary>
        private unsafe sbyte* m_pszInfo = null;

        #endregion
        #region 资源
        /// <summary>
        /// Frees only the two text buffers; the record itself is released when m_native is
        /// disposed.
        /// </summary>
        private void Release()
        {
            unsafe
            {
                if (m_pszId != null)
                {
                    Module1.delete(m_pszId);
                    m_pszId = null;
                }
                if (m_pszInfo != null)
                {
                    Module1.delete(m_pszInfo);
                    m_pszInfo = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Creates a new zeroed control point record that this object owns; ID and Information
        /// start empty.
        /// </summary>
        public unsafe GCP()
        {
            m_native = new GcpNativeHandle();
            // The holder keeps its default free flag, so disposing this GCP deletes the freshly
            // allocated record.
            m_native.op_Assign((NativeGcp*)Module1.@new((uint)sizeof(NativeGcp)));
        }

        /// <summary>
        /// Wraps the control point record at handle in place, without owning it; Clone gives an
        /// owned copy.
        /// </summary>
        public unsafe GCP(IntPtr handle)
        {
            m_native = new GcpNativeHandle();
            m_native.op_Assign((NativeGcp*)handle.ToPointer());
            // The flag is cleared after op_Assign, so the borrowed record is never deleted by this
            // wrapper.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// A new control point owning a copy of the record and of the ID and Information texts.
        /// </summary>
        public unsafe GCP Clone()
        {
            GCP gcp = new GCP();
            // Copies the whole record byte for byte, so every offset that the double properties
            // read carries over to the clone.
            if ((NativeGcp*)m_native != null)
            {
                Module1.memcpy((NativeGcp*)gcp.m_native, (NativeGcp*)m_native, (uint)sizeof(NativeGcp));
            }
            // The texts are rebuilt as new native strings through the setters, so the clone never
            // shares a buffer with this object.
            if (m_pszId != null)
            {
                gcp.ID = new string(m_pszId);
            }
            if (m_pszInfo != null)
            {
                gcp.Information = new string(m_pszInfo);
            }
            return gcp;
        }

        public unsafe IntPtr Handle
        {
            get
            {
                // Returns the raw record pointer; ownership stays with the holder, which may be
                // borrowing.
                return (IntPtr)(NativeGcp*)m_native;
            }
        }
        /// <summary>
        /// 控制点  编号
        /// </summary>
        public unsafe string ID
        {
            get
            {
                string pszid;
                pszid = null;
                // An unset ID reads as the empty string rather than null, and Information behaves
                // the same way.
                if (m_pszId == null)
                {
                    string pszidss = "";
                    pszid = pszidss;
                    return pszid;

                }
                pszid = new string(m_pszId);
                return pszid;
            }
            set
            {
                unsafe
                {
                    // Null leaves the current ID in place; any other value deletes the old buffer
                    // before converting the new one.
                    if (value == null)
                    {
                        return;
                    }

                    if (m_pszId != null)
                    {
                        Module1.delete(m_pszId);
                        m_pszId = null;
                    }

                    m_pszId = Module1.ManagedString2UnmanagedStringA(value);
                }
            }
             
        }
        /// <summary>
        ///  控制点  信息
        /// </summary>
         
        public unsafe string Information
        {
            get
            {
                string psinfomation;
                psinfomation = null;
                if (m_pszInfo == null)
                {
                    string pszinfoss = "";
                    psinfomation = pszinfoss;
                    return psinfomation;
                }
                psinfomation = new string(m_pszInfo);
                return psinfomation;
            }
            set
            {
                unsafe
                {
                    if (value == null)
                    {
                        return;
                    }

                    if (m_pszInfo != null)
                    {
                        Module1.delete(m_pszInfo);
                        m_pszInfo = null;
                    }

                    m_pszInfo = Module1.ManagedString2UnmanagedStringA(value);
                }
            }
        }
        /// <summary>
        ///  控制点  像点
        /// </summary>
        public unsafe double GCPPixel
        {
            get
            {
                unsafe
                {
                    double dpixel = 0.0;
                    if ((NativeGcp*)m_native != null)
                    {
                        // Reads the double at byte offset 8 of the record; GCPLine, GCPX, GCPY and
                        // GCPZ follow at offsets 16, 24, 32 and 40, 8 bytes apart.
                        dpixel = (*(double*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 8));
                        return dpixel;
                    }
                    return 0.0;

                }
            }
            set
            {
                unsafe
                {
                    if ((NativeGcp*)m_native != null)
                    {
                        (*(double*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 8)) = value;
                    }
                }

            }
        }
        /// <summary>
        ///  控制点  行
        /// </summary>
        public unsafe double GCPLine
        {
            get
            {
                unsafe
                {
                    double dline = 0.0;
                    if ((NativeGcp*)m_native != null)
                    {
                        dline = (*(double*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 16));
                        return dline;
                    }
                    return 0.0;
                }

            }
            set
            {
                unsafe
                {
                    if ((NativeGcp*)m_native != null)
                    {

                        (*(double*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 16)) = value;
                    }
                }
            }
        }
        /// <summary>
        ///   控制点  东坐标
        /// </summary>
        public unsafe double GCPX
        {
            get
            {
                unsafe
                {
                    double dgcpx = 0.0;
                    if ((NativeGcp*)m_native != null)
                    {
                        dgcpx = (*(double*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 24));
                        return dgcpx;
                    }
                    return 0.0;
                }
            }
            set
            {
                unsafe
                {
                    if ((NativeGcp*)m_native != null)
                    {
                        (*(double*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 24)) = value;
                    }
                }

            }
        }
        /// <summary>
        /// 控制点  北坐标
        /// </summary>
        public unsafe double GCPY
        {
            get
            {
                unsafe
                {
                    double dgcpy = 0.0;
                    if ((NativeGcp*)m_native != null)
                    {
                        dgcpy = (*(double*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 32));
                        return dgcpy;
                    }
                    return 0.0;
                }

            }
            set
            {
                unsafe
                {
                    if ((NativeGcp*)m_native != null)
                    {
                        (*(double*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 32)) = value;
                    }
                }

            }
        }
        /// <summary>
        /// 控制点  高程
        /// </summary>
        public unsafe double GCPZ
        {
            get
            {
                unsafe
                {
                    double dgcpz = 0.0;
                    if ((NativeGcp*)m_native != null)
                    {
                        dgcpz = (*(double*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 40));
                        return dgcpz;
                    }
                    return 0.0;
                }
            }
            set
            {
                unsafe
                {
                    if ((NativeGcp*)m_native != null)
                    {
                        (*(double*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 40)) = value;
                    }
                }

            }
        }
        /// <summary>
        /// 控制点  是否在使用
        /// </summary>
        public unsafe byte IsInUse
        {
            get
            {
                unsafe
                {
                    byte muse = 0;
                    if ((NativeGcp*)m_native != null)
                    {
                        // The single byte at offset 48 is stored as sbyte, and the casts keep its
                        // bit pattern, so writing 200 reads back as 200.
                        muse = ((byte)(*(sbyte*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 48)));
                        return muse;
                    }
                    return 0;
                }

            }
            set
            {
                unsafe
                {
                    if ((NativeGcp*)m_native != null)
                    {
                        (*(sbyte*)((byte*)GcpNativeHandle.op_MemberSelection(m_native) + 48)) = ((sbyte)(value));
                    }
                }

            }
        }
        #region IDisposable
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool b)
        {
            if (b)
            {
                // The finally ensures the record holder is disposed even if freeing the texts
                // throws.
                try
                {
                    Release();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
            else
            {
                // This branch releases only the text buffers and leaves the holder untouched.
                Release();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
