/*
 * Wraps a native simplification object created from a raster layer and forwards point queries,
 * settings and automatic runs to it through Module1 calls. The constructor builds the native
 * object from the layer's handle, and every later call passes that pointer back. Each query hands
 * over x, y and a sketch node's native handle, and each call reports success only when the native
 * result is positive. Dispose releases the native object and clears the pointer.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 矢量线化简器
    /// </summary>
    public class RvsTool : IDisposable
    {
        #region 构造析构

        /// <summary>
        /// 构造
        /// </summary>
        public unsafe RvsTool(RasterLayer rasLayer)
        {
            // The native object is created only for a layer with a live handle; otherwise m_native
            // stays null and that null is what later calls pass on.
            if (rasLayer != null && rasLayer.Handle.ToPointer() != null)
            {
                m_native = Module1.NewNative((CGRasterLayer*)rasLayer.Handle.ToPointer());
            }
        }

        private void DisposeUnmanaged()
        {
            DisposeNative();
        }

        private unsafe void DisposeNative()
        {
            // The pointer is cleared after release, so a second dispose finds null and frees
            // nothing twice.
            CGRvsTool *native = m_native;
            if (native != null)
            {
                Module1.DisposeNative(native);
            }
            m_native = null;
        }

        #endregion


        /// <summary>
        /// 外扩节点
        /// </summary>
        public unsafe bool GetConnerDots(double x, double y, ref SketchNode node)
        {
            // A null node returns false without any native call; otherwise the native side works
            // through the node's handle, and the ref reference itself is never replaced.
            return node != null && 0 < Module1.GetConnerDots(m_native, x, y, node == null ? null : (CGSketchNode*)node.Handle.ToPointer());
        }

        /// <summary>
        /// 单独顺坡
        /// </summary>
        public unsafe bool GetOutEdgeDots(double x, double y, ref SketchNode node)
        {
            return node != null && 0 < Module1.GetOutEdgeDots(m_native, x, y, node == null ? null : (CGSketchNode*)node.Handle.ToPointer());
        }

        /// <summary>
        /// 三级交点
        /// </summary>
        public unsafe bool GetMidEdgeDots(double x, double y, ref SketchNode node)
        {
            return node != null && 0 < Module1.GetMidEdgeDots(m_native, x, y, node == null ? null : (CGSketchNode*)node.Handle.ToPointer());
        }

        /// <summary>
        /// 化简
        /// </summary>
        public unsafe bool GetRvsDots(double x, double y, ref SketchNode node)
        {
            return node != null && 0 < Module1.GetRvsDots(m_native, x, y, node == null ? null : (CGSketchNode*)node.Handle.ToPointer());
        }

        /// <summary>
        /// 自动化简
        /// </summary>
        public unsafe bool AutoRvs(ref VectorLayer linLayer, GeomInfo geomInfo, double dMinLinLength)
        {
            LinInfo li = geomInfo as LinInfo;
            // Only a LinInfo style is accepted; any other GeomInfo, or null, returns false before
            // the native call, while a null layer is passed on as a null pointer.
            return li != null && 0 < Module1.AutoRvs(m_native, linLayer == null ? null : (CGSFeatureLayer*)linLayer.Handle.ToPointer(), li == null ? null : (LINSTYLE_INFOstruct*)li.Handle.ToPointer(), dMinLinLength, 0);
        }

        /// <summary>
        /// 设置相对或逆坡标志
        /// </summary>
        public unsafe bool SetOpposite(bool bOpt)
        {
            // The flag is sent as 1 for true and 0 for false.
            return 0 < Module1.SetOpposite(m_native, bOpt ? 1 : 0);
        }

        /// <summary>
        /// 设置合并半径
        /// </summary>
        public unsafe bool SetReduceRadius(double dRadius)
        {
            return 0 < Module1.SetReduceRadius(m_native, dRadius);
        }

        /// <summary>
        /// 设置顺坡线长度
        /// </summary>
        public unsafe bool SetSetp(double dstep)
        {
            return 0 < Module1.SetSetp(m_native, dstep);
        }

        /// <summary>
        /// 结束
        /// </summary>
        public unsafe void Close()
        {
            // Only the native Close call is made here; it does not clear m_native, so the object
            // is released only by Dispose.
            Module1.Close(m_native);
        }

        /// <summary>
        /// Both branches end in DisposeNative, so the native object is freed whether or not
        /// disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeUnmanaged();
            }
            else
            {
                DisposeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region 私有成员

        /// <summary>
        /// Holds the native object owned by this instance; DisposeNative releases it and sets it to
        /// null.
        /// </summary>
        private unsafe CGRvsTool* m_native;

        #endregion
    }
}
