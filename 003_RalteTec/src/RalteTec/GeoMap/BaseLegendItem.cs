/*
 * Wraps a native legend item pointer for managed code. The constructor stores the given handle,
 * and Handle turns that pointer back into an IntPtr. Clone copies the native state into a fresh
 * instance, and Dispose releases allocated memory.
 */
using System;

using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例基元类
    /// </summary>
    public partial class BaseLegendItem : IDisposable
    {
        /// <summary>
        /// Native legend object shared with subclasses, which cast it to their own native types;
        /// the handle passed in is stored as given.
        /// </summary>
        protected unsafe GBaseLegendItem* m_native;
        public bool m_isFree;

        public unsafe BaseLegendItem(IntPtr handle)
        {
             m_native = (GBaseLegendItem*)handle.ToPointer();
             m_isFree = false; 
        }

        /// <summary>
        /// Both branches call FreeAllocatedPt, so cleanup is the same whether or not disposing is
        /// true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeAllocatedPt();
            }
            else
            {
                FreeAllocatedPt();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr mptr = new IntPtr((void*)m_native);
                return mptr;
            }
        }
        public unsafe BaseLegendItem Clone()
        {
            BaseLegendItem t = null;
            t = new BaseLegendItem();
            
            // Copies this item's native state into the new instance's native object; the target
            // comes first and the source second.
            Module1.CopyInternal(t.m_native, m_native);

            return t;
        }
    }
}
