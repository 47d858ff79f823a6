/*
 * Wraps native edit records so they can be handed to EditHistory. AtomOperData stores a
 * GAtomOperData* and returns it as an IntPtr through the virtual Handle. VectorAtomOperData and
 * LayoutAtomOperData each keep a more specific native pointer, copy it into NativePointer cast to
 * the base type, and override Handle to return it. The m_isFree flag records whether the wrapper
 * manages the record itself; EditHistory.Append clears it once the history accepts the record.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 编辑记录类定义
    /// </summary>
    /// <remarks>
    /// 所有编辑操作类都继承于这个基类，将对象的绘制、撤销编辑记录的对重做编辑记录和撤销编辑记录的操作抽象出来
    /// 可以根据实际需要继承于该类实现自己的编辑记录类
    /// </remarks>
    public class AtomOperData
    {
        /// <summary>
        /// 本地数据指针
        /// </summary>
        protected unsafe GAtomOperData* NativePointer = default(GAtomOperData*);
        /// <summary>
        /// 是否由本身管理
        /// </summary>
        /// <remarks>
        /// 如果由本身管理，那么在外部可以任意释放编辑记录；否则由类的所有者释放该内存
        /// </remarks>
        public bool m_isFree;
        /// <summary>
        /// Wraps an existing native record. The flag ends up false, so the record counts as managed
        /// by its owner rather than by this wrapper.
        /// </summary>
        unsafe public AtomOperData(IntPtr handle)
        {
            NativePointer = default(GAtomOperData*);
            m_isFree = true;
            NativePointer = (GAtomOperData*)(handle.ToPointer());
            m_isFree = false;
        }
        /// <summary>
        /// Creates a wrapper with no native record. Handle returns IntPtr.Zero until a subclass
        /// assigns NativePointer, and m_isFree stays true.
        /// </summary>
        unsafe public AtomOperData()
        {
            NativePointer = default(GAtomOperData*);
            m_isFree = true;
        }
        /// <summary>
        /// Subclasses override this to return their typed pointer. They also store the same address
        /// in NativePointer, so both routes give the same IntPtr.
        /// </summary>
        virtual unsafe public System.IntPtr Handle
        {
            get
            {
                System.IntPtr result;
                System.IntPtr pointer = new System.IntPtr(NativePointer);
                result = pointer;
                return result;
            }
        }
    }

    /// <summary>
    /// 矢量编辑记录类定义
    /// </summary>
    public partial class VectorAtomOperData : AtomOperData, System.IDisposable
    {
        /// <summary>
        /// 本地数据指针
        /// </summary>
        unsafe private CGVectorAtomOperData* m_native = default(CGVectorAtomOperData*);
        /// <summary>
        /// 是否由本身管理
        /// </summary>
        public bool m_isFree;
        /// <summary>
        /// Sets m_native and the base NativePointer from one handle, so the base and the override
        /// agree. This class declares its own m_isFree, separate from the base field. Code that
        /// holds the object as AtomOperData, such as EditHistory.Append, reads and writes only the
        /// base field.
        /// </summary>
        unsafe public VectorAtomOperData(IntPtr handle)
        {
            m_native = default(CGVectorAtomOperData*);
            m_native = (CGVectorAtomOperData*)(handle.ToPointer());
            m_isFree = false;
            NativePointer = (GAtomOperData*)m_native;
        }
        private void YJFree()
        {
            XJFree();
        }
        public override unsafe System.IntPtr Handle
        {
            get
            {
                System.IntPtr result;
                System.IntPtr pointer = new System.IntPtr(m_native);
                result = pointer;
                return result;
            }
        }
        /// <summary>
        /// With disposing true the call goes through YJFree, which itself only calls XJFree, so
        /// both paths end in the same release call.
        /// </summary>
        virtual protected void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing)
            {
                YJFree();
            }
            else
            {
                XJFree();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// 排版编辑记录类定义
    /// </summary>
    public class LayoutAtomOperData : AtomOperData
    {
        /// <summary>
        /// 本地数据指针
        /// </summary>
        unsafe private CGLayOutAtomOperData* m_native = default(CGLayOutAtomOperData*);
        /// <summary>
        /// There is no null test: a zero handle leaves both m_native and NativePointer null, and
        /// Handle then returns IntPtr.Zero.
        /// </summary>
        unsafe public LayoutAtomOperData(IntPtr handle)
        {
            m_native = (CGLayOutAtomOperData*)(handle.ToPointer());
            NativePointer = (GAtomOperData*)m_native;
        }
        override unsafe public System.IntPtr Handle
        {
            get
            {
                System.IntPtr result;
                System.IntPtr pointer = new System.IntPtr(m_native);
                result = pointer;
                return result;
            }
        }
    }
}
