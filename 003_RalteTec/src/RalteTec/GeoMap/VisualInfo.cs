/*
 * Owns a native tag_VISUALINFO record of legend-grid display settings: grid size, colors, selected
 * legend and current class. LegendBoard.GetVisualParm fills this record through Handle, and
 * SetVisualParm reads it the same way. The record is allocated with Module1.@new in the
 * constructor and released with Module1.@delete in Free, on Dispose or the finalizer. Every
 * property reads or writes one field of the record directly.
 */
using System;
using GeoObjects = RalteTec.GeoObjects;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例信息类
    /// </summary>
    public class VisualInfo : IDisposable
    {
        private unsafe tag_VISUALINFO * m_native;

        /// <summary>
        /// New, zeroed display parameters owned by this object.
        /// </summary>
        public unsafe VisualInfo()
        {
            // Sized to the native struct so that the LegendBoard parameter calls can read and
            // write it in place.
            m_native = (tag_VISUALINFO*)Module1.@new((uint)sizeof(tag_VISUALINFO));
        }

        ~VisualInfo()
        {
            Dispose(false);
        }

        /// <summary>
        /// 释放本机显示参数
        /// </summary>
        private unsafe void Free()
        {
            if (m_native != null)
            {
                // Released with @delete to pair with the @new allocation. Nulling the pointer
                // keeps a second Free from deleting again.
                Module1.@delete(m_native);
                m_native = null;
            }
        }

        /// <summary>
        /// 获取或设置本机句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // LegendBoard casts this address to tag_VISUALINFO* when passing it to the native
                // calls.
                return new IntPtr(m_native);
            }
        }

        /// <summary>
        /// 获取或设置图例显示的网格窗口的高度
        /// </summary>
        public unsafe int GridHeight
        {
            get
            {
                // Reads the native field directly, so the object must not have been disposed.
                return m_native->dwGridHeight;
            }
            set
            {
                m_native->dwGridHeight = value;
            }

        }

        /// <summary>
        /// 获取或设置图例显示的网格窗口的宽度
        /// </summary>
        public unsafe int GridWidth
        {
            get
            {
                return m_native->dwGridWidth;
            }
            set
            {
                m_native->dwGridWidth = value;
            }
        }

        /// <summary>
        /// 获取或设置图例显示的网格窗口背景色
        /// </summary>
        public unsafe int BackColor
        {
            get
            {
                // Colors are passed through as plain ints. No conversion or validation happens
                // here.
                return m_native->crBackGround;
            }
            set
            {
                m_native->crBackGround = value;
            }
        }

        /// <summary>
        /// 获取或设置选中状态人工显示颜色
        /// </summary>
        public unsafe int SelectColor
        {
            get
            {
                return m_native->SelectFillColor;
            }
            set
            {
                m_native->SelectFillColor = value;
            }

        }

        /// <summary>
        /// 获取或设置选中状态图例显示网格线颜色
        /// </summary>
        public unsafe int GridLineColor
        {
            get
            {
                return m_native->GridColor;
            }
            set
            {
                m_native->GridColor = value;
            }

        }

        /// <summary>
        /// 获取或设置选中状态的图例类型
        /// </summary>
        public unsafe int SelectLegendID
        {
            get
            {
                // The selected legend ID is stored as an int with no check against the board's
                // items.
                return m_native->SelectLegendID;
            }
            set
            {
                m_native->SelectLegendID = value;
            }
        }

        /// <summary>
        /// 获取或设置当前类别标识
        /// </summary>
        public unsafe int CurClassID
        {
            get
            {
                // The current class ID is stored unchecked, as with SelectLegendID.
                return m_native->CurClassID;
            }
            set
            {
                m_native->CurClassID = value;
            }
        }

        #region IDisposable 成员

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            // Both branches call Free, so disposing and finalizing release the record in the same
            // way.
            if (a)
                DisposeUnmanagedResources();
            else
                Free();
        }

        /// <summary>
        /// 实现本机指针资源的释放
        /// </summary>
        private void DisposeUnmanagedResources()
        {
            Free();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
