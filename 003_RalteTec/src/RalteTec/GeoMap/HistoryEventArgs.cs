/*
 * Presents one native edit-history event record to managed code. It reads the record's object ID,
 * layer, operation type and data type through Module1 calls. The record pointer sits in a
 * NativeHistoryEventHandle whose free flag is cleared at construction. Every getter returns 0 or
 * null when the holder has no pointer, instead of calling native code.
 */
using System;
using RalteTec;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 历史事件类
    /// </summary>
    public unsafe class HistoryEventArgs : IDisposable
    {
        private readonly NativeHistoryEventHandle m_native;

        /// <summary>
        /// 构造函数：包装已有的编辑历史事件参数，不拥有该指针
        /// </summary>
        public unsafe HistoryEventArgs(System.IntPtr handle)
        {
            m_native = new NativeHistoryEventHandle();
            m_native.op_Assign((CGHistoryEventArgs*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }
        
        /// <summary>
        /// 获取或设置本机句柄
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                // Converts the holder to its raw pointer, which is IntPtr.Zero when none is
                // attached.
                return new IntPtr((CGHistoryEventArgs*)m_native);
            }
        }

        /// <summary>
        /// 查询要素ID
        /// </summary>
        /// <returns></returns>
        public long GetOID()
        {
            if ((CGHistoryEventArgs*)m_native == null)
                return 0;
            else
                return Module1.CGHistoryEventArgs_GetOID(m_native);
        }

        
        /// <summary>
        /// 获取要素所属图层
        /// </summary>
        /// <returns>要素所属图层</returns>
        public MapLayer GetLayer()
        {
            if ((CGHistoryEventArgs*)m_native == null)
                return null;
            else
            {
                // A non-null layer pointer is mapped to a MapLayer through
                // MapLayer.GetLayerInstance. A null pointer gives a null layer.
                GLayer* pGLayer = Module1.CGHistoryEventArgs_GetLayer(m_native);
                if (pGLayer != null)
                {
                    IntPtr ptr = new IntPtr(pGLayer);
                    MapLayer Layer = MapLayer.GetLayerInstance(ptr);
                    return Layer;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 获取要素操作类型
        /// </summary>
        /// <returns>操作类型</returns>
        public int GetOperType()
        {
            // Returns the native operation code unchanged. 0 is returned both for a missing record
            // and for whatever the native side reports as 0.
            if ((CGHistoryEventArgs*)m_native == null)
                return 0;
            else
                return Module1.CGHistoryEventArgs_GetOperType(m_native);
        }

        
        /// <summary>
        /// 获取要素类型
        /// </summary>
        /// <returns>要素类型</returns>
        public int GetDataType()
        {
            if ((CGHistoryEventArgs*)m_native == null)
                return 0;
            else
                return Module1.CGHistoryEventArgs_GetDataType(m_native);
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            if (a)
            {
                // The holder is disposed in finally, so it is released even if ReleaseNativeEvent
                // throws. Dispose(false) does nothing here.
                try
                {
                    ReleaseNativeEvent();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        public void ReleaseNativeEvent()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
