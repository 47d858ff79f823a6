/*
 * Defines VectorLayer, the wrapper GetLayerInstance returns for the vector-type native layers, and
 * exposes four display settings of the native vector layer. Each getter and setter repeats the
 * same guard: native pointer and listener present, then listener still valid. Only after that is
 * m_native read as a GVectorLayer and the matching Module1 call made. Getters fall back to false
 * or zero when a guard fails, and setters then do nothing, so writes to an invalid layer are lost
 * without error. Disposal follows the MapLayer pattern.
 */
using System.Runtime.InteropServices;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 矢量图层类
    /// </summary>
    public partial class VectorLayer : MapLayer
    {
        object m_parent;

        /// <summary>
        /// Wraps an existing native vector layer, which its map or select set owns.
        /// </summary>
        /// <param name="handle">GLayer 指针</param>
        /// <param name="parent">父对象</param>
        public VectorLayer(System.IntPtr handle, object parent)
            : base(handle, parent)
        {
            // Stored after MapLayer's constructors have set up the callback and adopted the
            // handle.
            this.m_parent = parent;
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

        /// <summary>
        ///  是否符号化展示
        /// </summary>
         public virtual bool SymbolShow
         {
             [return: MarshalAs(UnmanagedType.U1)]
             get
             {
                 unsafe
                 {
                     // False is also what an invalid layer reports, so a false result does not
                     // show whether symbols are off or the layer is unavailable.
                     if (null == m_native || null == m_listener)
                     {
                         return false;
                     }
                     if (!Module1.GListener_isProValid(this.m_listener))
                     {
                         return false;
                     }
                     // m_native, already known non-null, is reinterpreted as a GVectorLayer
                     // pointer for the native call.
                     GVectorLayer* pLayer = (GVectorLayer*)m_native;
                     if (pLayer == null)
                     {
                         return false;
                     }
                     return Module1.GVectorLayer_isSymbolShown(pLayer);
                 }
             }
             [param: MarshalAs(UnmanagedType.U1)]
             set
             {
                 unsafe
                 {
                     // The setter uses the same guards as the getter; any failure leaves the
                     // native setting unchanged.
                     if (null == m_native || null == m_listener)
                     {
                         return;
                     }
                     if (!Module1.GListener_isProValid(this.m_listener))
                     {
                         return;
                     }
                     GVectorLayer* pLayer = (GVectorLayer*)m_native;
                     if (pLayer == null)
                     {
                         return;
                     }
                     // The bool goes straight to the native setter, marshalled as one byte per the
                     // U1 attribute on the setter parameter.
                     Module1.GVectorLayer_setSymbolShown(pLayer, value);
                 }
             }
         }

        /// <summary>
        ///  是否跟随放大缩小
        /// </summary>
         public virtual bool FollowZoom
         {
             [return: MarshalAs(UnmanagedType.U1)]
             get
             {
                 unsafe
                 {
                     // Same guard sequence as SymbolShow, backed by GVectorLayer_isFollowZoom.
                     if (null == m_native || null == m_listener)
                     {
                         return false;
                     }
                     if (!Module1.GListener_isProValid(this.m_listener))
                     {
                         return false;
                     }
                     GVectorLayer* pLayer = (GVectorLayer*)m_native;
                     if (pLayer == null)
                     {
                         return false;
                     }
                     return Module1.GVectorLayer_isFollowZoom(pLayer);
                 }
             }
             [param: MarshalAs(UnmanagedType.U1)]
             set
             {
                 unsafe
                 {
                     if (null == m_native || null == m_listener)
                     {
                         return;
                     }
                     if (!Module1.GListener_isProValid(this.m_listener))
                     {
                         return;
                     }
                     GVectorLayer* pLayer = (GVectorLayer*)m_native;
                     if (pLayer == null)
                     {
                         return;
                     }
                     // Reached only when every guard above passed; otherwise the write is dropped.
                     Module1.GVectorLayer_setFollowZoom(pLayer, value);
                 }
             }
         }

        /// <summary>
        /// 地物在该图层中显示的最小尺寸
        /// 不小于0
        /// </summary>
         public virtual double MinVisibleGeomSize
         {
             get
             {
                 unsafe
                 {
                     if (null == m_native || null == m_listener)
                     {
                         // Zero is both the invalid-layer result and the smallest value the setter
                         // accepts.
                         return 0;
                     }
                     if (!Module1.GListener_isProValid(this.m_listener))
                     {
                         return 0;
                     }
                     GVectorLayer* pLayer = (GVectorLayer*)m_native;
                     if (pLayer == null)
                     {
                         return 0;
                     }
                     return Module1.GVectorLayer_getMinVisibleGeomSize(pLayer);
                 }
             }
             set
             {
                 unsafe
                 {
                     // Negative sizes are dropped along with the missing-pointer cases: -1.5
                     // leaves the old value, while 0.0 is passed on.
                     if (null == m_native || null == m_listener || value < 0.0)
                     {
                         return;
                     }
                     if (!Module1.GListener_isProValid(this.m_listener))
                     {
                         return;
                     }
                     GVectorLayer* pLayer = (GVectorLayer*)m_native;
                     if (pLayer == null)
                     {
                         return;
                     }
                     Module1.GVectorLayer_setMinVisibleGeomSize(pLayer, value);
                 }
             }
         }

        /// <summary>
        /// 获得和设置透明度
        /// </summary>
         public virtual byte Transparency
         {
             get
             {
                 unsafe
                 {
                     if (null == m_native || null == m_listener)
                     {
                         return 0;
                     }
                     if (!Module1.GListener_isProValid(this.m_listener))
                     {
                         return 0;
                     }
                     GVectorLayer* pLayer = (GVectorLayer*)m_native;
                     if (pLayer == null)
                     {
                         return 0;
                     }
                     // The native result is narrowed to byte by an explicit cast; an invalid layer
                     // reports 0.
                     return (byte)Module1.GVectorLayer_getTransparency(pLayer);
                 }
             }
             set
             {
                 unsafe
                 {
                     if (null == m_native || null == m_listener || value < 0)
                     {
                         return;
                     }
                     if (!Module1.GListener_isProValid(this.m_listener))
                     {
                         return;
                     }
                     GVectorLayer* pLayer = (GVectorLayer*)m_native;
                     if (pLayer == null)
                     {
                         return;
                     }
                     // The byte is passed to GVectorLayer_setTransparency as is, so the full 0 to
                     // 255 range reaches the native layer.
                     Module1.GVectorLayer_setTransparency(pLayer, value);
                 }
             }
         }
    }
}
