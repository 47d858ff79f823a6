/*
 * Defines RasterLayer, the MapLayer subclass that GetLayerInstance builds for native raster
 * layers. It keeps the parent it is given and follows the shared dispose pattern, running
 * __OnFinalize before MapLayer's Dispose.
 */
using System.Runtime.InteropServices;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 栅格图层类
    /// </summary>
    public partial class RasterLayer : MapLayer
    {
        object m_parent;

        /// <summary>
        /// 构造函数：包装已有的非托管栅格图层（不拥有该指针）
        /// </summary>
        /// <param name="handle">图层指针</param>
        /// <param name="parent">父对象</param>
        public RasterLayer(System.IntPtr handle, object parent)
            : base(handle, parent)
        {
            // Stored after the base constructors have installed the property-changed callback and
            // adopted the handle.
            m_parent = parent;
        }
        
        #region IDispose
        private void __OnDispose()
        {
            this.__OnFinalize();
        }

        /// <summary>
        /// <para>析构函数</para>
        /// </summary>
        /// <param name="disposing"><para>是不是也要释放托管资源</para></param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in MapLayer.Dispose, and the try/finally keeps that call even if
            // __OnFinalize throws.
            if (disposing)
            {
                try
                {
                    this.__OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.__OnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
	}
}
