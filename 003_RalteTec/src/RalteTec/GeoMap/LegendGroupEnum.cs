/*
 * Walks the legend groups of a native group-item enumerator held in m_native and wraps each native
 * item as a LegendGroup. MoveToFirst and MoveToLast position the native cursor and report a
 * positive native result as true. Next and Prev ask the native side for the following or preceding
 * item. Disposal hands the wrapped enumerator pointer object to its own Dispose.
 */
using System;
using System.Runtime.InteropServices;
namespace RalteTec.GeoMap
{   
    /// <summary>
    /// 图例组列表枚举类.
    /// <para>目的是为了快速、有顺序的访问图例table。</para>
    /// <remarks> 用于获取一个图例对象管理组构建的LegendGroup图例组节点.</remarks>
    /// </summary>  
    public class LegendGroupEnum : IDisposable
    {
        /// <summary>
        /// C指针
        /// </summary>        
        private readonly GroupItemEnumPointer m_native;
        // Methods
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr((CGGroupItemEnum*)m_native);
            }
        }
        /// <summary>
        /// 跳转到第一项.
        /// </summary>
        /// <returns>如果操作成功返回true,否则返回false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveToFirst()
        {
            if ((CGGroupItemEnum*)m_native == null)
            {
                return false;
            }

            // Zero and negative native results are both reported as false.
            if (Module1.CGGroupItemEnum_MoveTo_First((CGGroupItemEnum*)m_native) <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 跳转到最后一项.
        /// </summary>
        /// <returns>如果操作成功返回true,否则返回false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveToLast()
        {
            if ((CGGroupItemEnum*)m_native == null)
            {
                return false;
            }

            if (Module1.CGGroupItemEnum_MoveTo_Last((CGGroupItemEnum*)m_native) <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 移动到下一项.
        /// </summary>
        /// <returns>返回LegendGroup对象.</returns>
        public unsafe LegendGroup Next()
        {
            CGGroupItem* pGroupItem;

            if ((CGGroupItemEnum*)m_native == null)
            {
                return null;
            }
            pGroupItem = Module1.CGGroupItemEnum_GetNext((CGGroupItemEnum*)m_native);

            // A null native item is still wrapped, giving a LegendGroup whose handle is
            // IntPtr.Zero. The end of the sequence therefore does not show up as a null return.
            return new LegendGroup(new System.IntPtr(pGroupItem));
        }
        /// <summary>
        /// 移动到上一项.
        /// </summary>
        /// <returns>返回LegendGroup对象.</returns>
        public unsafe LegendGroup Prev()
        {
            CGGroupItem* pGroupItem;

            if ((CGGroupItemEnum*)m_native == null)
            {
                return null;
            }
            pGroupItem = Module1.CGGroupItemEnum_GetPrev((CGGroupItemEnum*)m_native);

            // Prev wraps its result the same way, so a null native item also becomes a LegendGroup
            // over IntPtr.Zero.
            return new LegendGroup(new System.IntPtr(pGroupItem));
        }

        public void ReleaseResources()
        {
        }
        /// <summary>
        /// Dispose(bool disposing)执行指定进行自定义的资源释放/重置操作。
        /// </summary>
        /// <param name="disposing">disposing为 false 时，从终结器的内部调用此方法，不处置任何托管对象。</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path releases anything. ReleaseResources is empty, and the
            // finally block disposes the m_native wrapper even if it throws.
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }
        /// <summary>
        /// 释放new内存
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) runs first. SuppressFinalize then tells the runtime that no finalizer
            // pass is needed for this object.
            GC.SuppressFinalize(this);
        }
    }

}
