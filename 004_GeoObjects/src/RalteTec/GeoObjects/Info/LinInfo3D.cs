/*
 * Exposes a native LIN_INFO_3D record, reached through a LineHandle, as line properties of a
 * GeomInfo, and converts it to and from a byte array. Every accessor checks for a held record:
 * getters fall back to 0 and setters do nothing when there is none. Save and Load move a fixed 41
 * bytes through a temporary unmanaged buffer, so Save's output satisfies Load's minimum length.
 * Clone copies the full struct into a record allocated by the new object, and Dispose(true)
 * disposes the handle after an empty release step.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    ///LinInfo3D 的摘要说明。
    /// </summary>    
    public class LinInfo3D : GeomInfo, IDisposable
    {
        /// <summary>
        /// Every property reads and writes through this handle. The reference cannot be reassigned
        /// after construction, though the pointer inside it can change.
        /// </summary>
        private readonly LineHandle m_native;

        /// <summary>
        /// Creates a new zeroed native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe LinInfo3D()
        {
            m_native = new LineHandle();
            m_native.op_Assign((LIN_INFO_3D*)Module1.@new((uint)sizeof(LIN_INFO_3D)));
        }

        /// <summary>
        /// Wraps an existing native record without taking ownership: the caller keeps it alive and
        /// frees it.
        /// </summary>
        public unsafe LinInfo3D(IntPtr handle)
        {
            m_native = new LineHandle();
            m_native.op_Assign((LIN_INFO_3D*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// Returns a new object that owns a copy of the native record, or null when there is no record.
        /// </summary>
        public virtual unsafe GeomInfo Clone()
        {
            if ((LIN_INFO_3D*)m_native == null)
            {
                return null;
            }
            // A fresh object with its own allocated record is built first, so the memcpy below
            // writes into that record and the clone never shares this object's pointer.
            LinInfo3D info = new LinInfo3D();
            Module1.memcpy((LIN_INFO_3D*)info.m_native, (LIN_INFO_3D*)m_native, (uint)sizeof(LIN_INFO_3D));
            return info;
        }
        
        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // When no record is held, the result is IntPtr.Zero.
                    return new IntPtr((LIN_INFO_3D*)m_native);
                }
            }
        }
        
        /// <summary>
        /// 获取 该节点的类型。是线还是面
        /// </summary>
        public virtual GeomType Type
        {
            get
            {
                return GeomType.Lin;
            }
        }
        
      
        /// <summary>
        /// 库中对象的ID
        /// </summary>
        public virtual unsafe int LibID
        {
            get
            {
                // The getter widens to int, while the setter casts to short, so values outside the
                // short range wrap. For example, setting 33000 stores -32536, and the getter then
                // reports -32536.
                return (LIN_INFO_3D*)m_native != null ? (int)LineHandle.op_MemberSelection(m_native)->id : 0;
            }
            
            set
            {
                if ((LIN_INFO_3D*)m_native != null)
                {
                    LineHandle.op_MemberSelection(m_native)->id = (short)value;
                }
            }
        }
        
        /// <summary>
        /// 是否压盖(此功能暂未启用)
        /// </summary>
        public virtual bool Ovprnt
        {
            get
            {
                // Always false, and the setter below ignores its value, because no native field
                // stores this flag.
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
            if ((LIN_INFO_3D*)m_native == null)
            {
                return null;
            }
            byte[] buf = null;
            try
            {
                {
                    sbyte* pBuffer;
                    // Exactly 41 bytes from the start of the record are saved, independent of
                    // sizeof(LIN_INFO_3D). Load copies the same 41 back.
                    int len = 41;
                    pBuffer = (sbyte*)(new IntPtr(Module1.AllocUnmanagedBuffer((uint)len)));
                    // An allocation that returns null ends with null, the same as when no record
                    // is held.
                    if (pBuffer == null)
                    {
                        return null;
                    }
                    
                    Module1.memcpy(pBuffer, (LIN_INFO_3D*)m_native, (uint)len);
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
            // If an exception was caught before the array was created, this is still null.
            return buf;
        }
        
        /// <summary>
        /// 载入信息
        /// </summary>
        /// <param name="buf">数据流</param>
        /// <returns>bool</returns>
        public virtual unsafe bool Load(byte[] buf)
        {
            if ((LIN_INFO_3D*)m_native == null || buf == null)
            {
                return false;
            }
            try
            {
                {
                    sbyte* pBuffer;
                    int len = buf.Length;
                    // Arrays under 41 bytes are refused before any write, so the record is never
                    // filled from too little data. A 50-byte array is accepted: all 50 bytes go
                    // into the buffer, but only the first 41 are copied into the record.
                    if (len < 41)
                    {
                        return false;
                    }
                    // Sized to buf.Length because Marshal.Copy below transfers the entire array,
                    // not just 41 bytes.
                    pBuffer = (sbyte*)(new IntPtr(Module1.AllocUnmanagedBuffer((uint)len)));
                    if (pBuffer == null)
                    {
                        return false;
                    }
                    IntPtr barray = new IntPtr(pBuffer);
                    Marshal.Copy(buf, 0, unchecked(barray), len);
                    
                    Module1.memcpy(unchecked((LIN_INFO_3D*)m_native), pBuffer, unchecked((uint)41));
                    Module1.FreeUnmanagedBuffer(pBuffer);
                    pBuffer = null;
                    return true;
                }
            }
            catch (Exception)
            {
            }
            // Only a caught exception reaches here, so false covers a failed copy step as well as
            // missing or short input.
            return false;
        }
        
        /// <summary>
        /// 库中对象的符号id。
        /// </summary>
        public unsafe int SymbolId
        {
            get
            {
                return (LIN_INFO_3D*)m_native != null ? (int)LineHandle.op_MemberSelection(m_native)->symid : 0;
            }
            
            set
            {
                if ((LIN_INFO_3D*)m_native != null)
                {
                    // The int is stored without conversion, so the getter returns exactly what was
                    // set.
                    LineHandle.op_MemberSelection(m_native)->symid = (int)value;
                }
            }
        }
        
        /// <summary>
        ///Fillcolor 线的填充颜色．
        /// </summary>
        public unsafe int FillColor
        {
            get
            {
                return (LIN_INFO_3D*)m_native != null ? (int)LineHandle.op_MemberSelection(m_native)->fill : 0;
            }
            
            set
            {
                if ((LIN_INFO_3D*)m_native != null)
                {
                    LineHandle.op_MemberSelection(m_native)->fill = (int)value;
                }
            }
        }
        
        /// <summary>
        /// Transparentcolor 线的颜色的透明度．
        /// </summary>
        public unsafe short TransparentColor
        {
            get
            {
                return (LIN_INFO_3D*)m_native != null ? (short)LineHandle.op_MemberSelection(m_native)->Trsfillclr : (short)0;
            }
            
            set
            {
                if ((LIN_INFO_3D*)m_native != null)
                {
                    // Narrowing to byte keeps the low eight bits. Setting 256 stores 0 and setting
                    // 511 stores 255, which the getter returns widened to short.
                    LineHandle.op_MemberSelection(m_native)->Trsfillclr = (byte)value;
                }
            }
        }
        
        /// <summary>
        /// 线的纹理缩放倍数。
        /// </summary>
        public unsafe float TextureScale
        {
            get
            {
                // Reads and writes the native Rint field as is, with no conversion. Width and
                // Quality below do the same with rx and angle1.
                return (LIN_INFO_3D*)m_native != null ? LineHandle.op_MemberSelection(m_native)->Rint : 0;
            }
            
            set
            {
                if ((LIN_INFO_3D*)m_native != null)
                {
                    LineHandle.op_MemberSelection(m_native)->Rint = value;
                }
            }
        }
        
        /// <summary>
        /// 绘线的宽度．
        /// </summary>
        public unsafe float Width
        {
            get
            {
                // A zero width from a missing record looks the same as a stored zero width,
                // because the getter falls back to 0.
                return (LIN_INFO_3D*)m_native != null ? LineHandle.op_MemberSelection(m_native)->rx : 0;
            }
            
            set
            {
                if ((LIN_INFO_3D*)m_native != null)
                {
                    LineHandle.op_MemberSelection(m_native)->rx = value;
                }
            }
        }
        
        /// <summary>
        /// 绘制线的质量．
        /// </summary>
        public unsafe float Quality
        {
            get
            {
                return (LIN_INFO_3D*)m_native != null ? LineHandle.op_MemberSelection(m_native)->angle1 : 0;
            }
            
            set
            {
                if ((LIN_INFO_3D*)m_native != null)
                {
                    LineHandle.op_MemberSelection(m_native)->angle1 = value;
                }
            }
        }
        
        /// <summary>
        /// Empty, so disposing only disposes the native handle.
        /// </summary>
        public void ReleaseLinResources()
        {
        }
        
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false, nothing here is released; the public Dispose is the caller
            // that passes true.
            if (disposing)
            {
                try
                {
                    // The finally block below disposes the handle even if this call throws.
                    ReleaseLinResources();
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
