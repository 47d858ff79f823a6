/*
 * Exposes a native MAT_INFOstruct record, reached through a SurfaceHandle, as GeomInfo properties,
 * and converts it to and from a byte array. Every field accessor checks for a held record first:
 * getters return 0 and setters do nothing when there is none. Save and Load both move a fixed 59
 * bytes through a temporary unmanaged buffer, so an array produced by Save is exactly long enough
 * to pass Load's length check. Clone copies the whole struct into a record allocated by the new
 * object, and Dispose(true) disposes the handle.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    ///EntityInfo 的摘要说明。
    /// </summary>
    public class EntityInfo : GeomInfo, IDisposable
    {
        /// <summary>
        /// The handle reference is fixed after construction; only the pointer it holds can change.
        /// </summary>
        private readonly SurfaceHandle m_native;

        /// <summary>
        /// Creates a new zeroed native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe EntityInfo()
        {
            m_native = new SurfaceHandle();
            m_native.op_Assign((MAT_INFOstruct*)Module1.@new((uint)sizeof(MAT_INFOstruct)));
        }

        /// <summary>
        /// Wraps an existing native record without taking ownership: the caller keeps it alive and
        /// frees it.
        /// </summary>
        public unsafe EntityInfo(IntPtr handle)
        {
            m_native = new SurfaceHandle();
            m_native.op_Assign((MAT_INFOstruct*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// Returns a new object that owns a copy of the native record, or null when there is no record.
        /// </summary>
        public virtual unsafe GeomInfo Clone()
        {
            if ((MAT_INFOstruct*)m_native == null)
            {
                return null;
            }
            // The new object allocates its own record first, so the memcpy below fills separate
            // memory instead of sharing this object's pointer.
            EntityInfo info = new EntityInfo();
            Module1.memcpy((MAT_INFOstruct*)info.m_native, (MAT_INFOstruct*)m_native, (uint)sizeof(MAT_INFOstruct));
            return info;
        }
        
        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // With no record held, this wraps a null pointer and yields IntPtr.Zero.
                    return new IntPtr((MAT_INFOstruct*)m_native);
                }
            }
        }
        public virtual GeomType Type
        {
            get
            {
                return GeomType.Entity;
            }
        }
        public virtual unsafe int LibID
        {
            get
            {
                // The getter widens the stored id to int, but the setter narrows with a cast to
                // short, so out-of-range values wrap. For example, setting 40000 stores -25536,
                // and the getter then returns -25536.
                return (MAT_INFOstruct*)m_native != null ? (int)SurfaceHandle.op_MemberSelection(m_native)->id : 0;
            }
            
            set
            {
                if ((MAT_INFOstruct*)m_native != null)
                {
                    SurfaceHandle.op_MemberSelection(m_native)->id = (short)value;
                }
            }
        }
        
        /// <summary>
        /// Always reads false, and the setter discards its value, because no native field backs
        /// this flag.
        /// </summary>
        public virtual bool Ovprnt
        {
            get
            {
                return false;
            }
            
            set
            {
            }
        }
        
        /// <summary>
        /// 保存信息到数据流
        /// </summary>
        /// <returns>数据流</returns>
        public virtual unsafe byte[] Save()
        {
            if ((MAT_INFOstruct*)m_native == null)
            {
                return null;
            }
            byte[] buf = null;
            try
            {
                {
                    sbyte* pBuffer;
                    // Only the first 59 bytes of the record are written out, regardless of
                    // sizeof(MAT_INFOstruct). Load reads back the same count.
                    int len = 59;
                    pBuffer = (sbyte*)(new IntPtr(Module1.AllocUnmanagedBuffer((uint)len)));
                    // A failed allocation gives null, the same result as having no record.
                    if (pBuffer == null)
                    {
                        return null;
                    }
                    
                    Module1.memcpy(pBuffer, (MAT_INFOstruct*)m_native, (uint)len);
                    buf = new byte[len];
                    IntPtr barray = new IntPtr(pBuffer);
                    Marshal.Copy(unchecked(barray), buf, 0, len);
                    Module1.FreeUnmanagedBuffer(pBuffer);
                    pBuffer = null;
                }
            }
            catch (Exception)
            {
            }
            // After a caught exception this is still null if the failure came before the array was
            // created.
            return buf;
        }
        
        /// <summary>
        /// 载入信息
        /// </summary>
        /// <param name="buf">数据流</param>
        /// <returns>bool</returns>
        public virtual unsafe bool Load(byte[] buf)
        {
            if ((MAT_INFOstruct*)m_native == null || buf == null)
            {
                return false;
            }
            try
            {
                {
                    sbyte* pBuffer;
                    int len = buf.Length;
                    // Shorter input is rejected before anything is written, so the record is never
                    // filled from a short array. Longer input passes: a 64-byte array is copied
                    // whole into the buffer, but only its first 59 bytes reach the record.
                    if (len < 59)
                    {
                        return false;
                    }
                    // The buffer is sized to the whole array rather than 59, because Marshal.Copy
                    // below copies buf.Length bytes into it.
                    pBuffer = (sbyte*)(new IntPtr(Module1.AllocUnmanagedBuffer((uint)len)));
                    if (pBuffer == null)
                    {
                        return false;
                    }
                    IntPtr barray = new IntPtr(pBuffer);
                    
                    Marshal.Copy(buf, 0, unchecked(barray), len);
                    
                    Module1.memcpy(unchecked((MAT_INFOstruct*)m_native), pBuffer, unchecked((uint)59));
                    Module1.FreeUnmanagedBuffer(pBuffer);
                    pBuffer = null;
                    return true;
                }
            }
            catch (Exception)
            {
            }
            // Reached only after a caught exception, so false can also mean that a copy step
            // failed, not just that input was missing or short.
            return false;
        }
        
        /// <summary>
        /// 该区域的图案符号ID.　PatternID。
        /// </summary>
        public unsafe int PatternId
        {
            get
            {
                return (MAT_INFOstruct*)m_native != null ? (int)SurfaceHandle.op_MemberSelection(m_native)->PatID : 0;
            }
            
            set
            {
                if ((MAT_INFOstruct*)m_native != null)
                {
                    SurfaceHandle.op_MemberSelection(m_native)->PatID = (int)value;
                }
            }
        }
        
        /// <summary>
        /// 图案符号的颜色．
        ///PatternColor。
        /// </summary>
        public unsafe int FillColor
        {
            get
            {
                return (MAT_INFOstruct*)m_native != null ? (int)SurfaceHandle.op_MemberSelection(m_native)->fill : 0;
            }
            
            set
            {
                if ((MAT_INFOstruct*)m_native != null)
                {
                    SurfaceHandle.op_MemberSelection(m_native)->fill = (int)value;
                }
            }
        }
        
        /// <summary>
        /// 边界线的颜色的透明度．
        ///Bndry_Trsfillclr
        /// </summary>
        public unsafe short TransparentColor
        {
            get
            {
                return (MAT_INFOstruct*)m_native != null ? (short)SurfaceHandle.op_MemberSelection(m_native)->Bndry_Trsfillclr : (short)0;
            }
            
            set
            {
                if ((MAT_INFOstruct*)m_native != null)
                {
                    // The short is narrowed to a byte, keeping only its low eight bits. Setting
                    // 300 stores 44 and setting -1 stores 255, and the getter returns that byte
                    // widened back to short.
                    SurfaceHandle.op_MemberSelection(m_native)->Bndry_Trsfillclr = (byte)value;
                }
            }
        }
        
        /// <summary>
        /// 图案符号的缩放倍数．
        ///PatternScale
        /// </summary>
        public unsafe float TextureScale
        {
            get
            {
                // Returns 0 with no record held, the same value as a stored scale of zero, so
                // callers can't tell the two apart from this result.
                return (MAT_INFOstruct*)m_native != null ? (float)SurfaceHandle.op_MemberSelection(m_native)->scale : 0;
            }
            
            set
            {
                if ((MAT_INFOstruct*)m_native != null)
                {
                    SurfaceHandle.op_MemberSelection(m_native)->scale = (float)value;
                }
            }
        }
        
        /// <summary>
        /// Has no body, so disposing reduces to disposing the native handle.
        /// </summary>
        public void ReleaseEntityResources()
        {
        }
        
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing is released here; only the public Dispose passes true.
            if (disposing)
            {
                try
                {
                    // The finally block below still disposes the handle if this call throws.
                    ReleaseEntityResources();
                }
                finally
                {
                    ((IDisposable)(m_native)).Dispose();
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
