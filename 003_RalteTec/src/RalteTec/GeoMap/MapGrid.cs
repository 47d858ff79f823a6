using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 经纬网
    /// </summary>
    public partial class MapGrid : IDisposable
    {
        /// <summary>
        /// m_isFree records ownership: true means this object created the native grid, false means
        /// it wraps a borrowed handle.
        /// </summary>
        private unsafe CGMapGrid* m_native;
        private bool m_isFree;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle">指定地图经纬网的句柄</param>
        public unsafe MapGrid(IntPtr handle)
        {
            // A borrowed handle. m_isFree is false, so this object does not take ownership of it.
            m_native = (CGMapGrid*)handle.ToPointer();
            m_isFree = false;
        }

        /// <summary>
        /// 构造函数，新建地图经纬网对象
        /// </summary>
        public unsafe MapGrid()
        {
            // A native grid created here, so m_isFree is true and this object owns it.
            m_native = Module1.NewMapGrid();
            m_isFree = true;
        }

        /// <summary>
        /// 析构函数，由垃圾回收器调用
        /// </summary>
        ~MapGrid()
        {
            Dispose(false);
        }

        /// <summary>
        /// 销毁地图经纬网对象。释放由地图经纬网对象引用的所有资源。
        /// 在不再需要地图经纬网对象时调用 Dispose 。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 释放由地图经纬网对象引用的所有资源。
        /// 该方法在核心层面判定是否释放自身内存
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in InitialFree. Explicit disposal and finalization release the
            // native grid in the same way.
            if (disposing)
            {
                InternalDispose();
            }
            else
            {
                InitialFree();
            }
        }

        /// <summary>
        /// Deletes the native grid only when this object created it; the pointer is cleared, so a
        /// second call (from Dispose and then the finalizer) does nothing.
        /// </summary>
        private unsafe void InitialFree() => HandleGlue.Release(m_isFree, ref m_native);

        /// <summary>
        /// 显式释放时调用
        /// </summary>
        private void InternalDispose()
        {
            InitialFree();
        }

        #region Properties
        /// <summary>
        /// 获取图对象的句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr value = new IntPtr(m_native);
                return value;
            }
        }

        /// <summary>
        /// 获取或设置经纬网的比例尺
        /// </summary>
        public unsafe Int32 Scale
        {
            get
            {
                // The native handle may be null, so the getter returns 0 instead of calling
                // through to the native side.
                if (m_native == null)
                    return 0;
                Int32 scale = Module1.GetGridScale(m_native);
                return scale;
            }
            set
            {
                if (m_native == null)
                    return;
                Module1.SetGridScale(m_native, value);
                return;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// 获取经纬网样式
        /// </summary>
        public unsafe GridStyle GetStyle()
        {
            if (m_native == null)
                return null;
            // A fresh native style is allocated and the grid's style is copied into it. The copy
            // is independent of the grid, and the returned GridStyle is handed the new pointer.
            CGGridStyle* pGridStyle = Module1.NewGridStyle();            //new：新建指针
            // This step must come after the allocation. Returning before the copy would hand out
            // an uninitialized style.
            Module1.GetGridStyle(m_native, pGridStyle);        //old：把CGGridStyle对象拷贝过来

            IntPtr handle = new IntPtr(pGridStyle);
            return new GridStyle(handle);
        }
        #endregion
    }
}
