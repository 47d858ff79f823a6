using System;
using System.Runtime.InteropServices;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// Has no ownership flag; the native driver is released only through an explicit call to Free.
    /// </summary>
    public class LocalSDDriver : ISDDriver, IDisposable
    {
        private unsafe CGSDDriver* m_native = null;
        public unsafe LocalSDDriver(IntPtr handle)
        {
            this.m_native = (CGSDDriver*)handle.ToPointer();
        }
        ~LocalSDDriver()
        {
            this.Dispose(false);
        }
        /// <summary>
        /// Does nothing, so neither Dispose nor the finalizer releases the driver.
        /// </summary>
        private void ReleaseNative()
        {
        }
        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr = new IntPtr(this.m_native);
                return ptr;
            }
        }

        /// <summary>
        /// Releases the native driver and clears the pointer, so a second call returns false and
        /// Handle returns zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Free()
        {
            if (this.m_native == null)
            {
                return false;
            }
            Module1.ReleaseSceneDataDriver(this.m_native);
            this.m_native = null;
            return true;
        }


        /// <summary>
        /// The scene mode the native driver reports; GLOBE when there is no native driver.
        /// </summary>
        public unsafe SceneMode GetSceneMode()
        {
            if (this.m_native == null)
            {
                return SceneMode.GLOBE;
            }
            return (SceneMode)Module1.CGSDDriver_GetSceneMode(this.m_native);
        }

        public unsafe uint GetSceneLayerNum()
        {
            if (this.m_native == null)
            {
                return 0;
            }
            return Module1.CGSDDriver_GetSceneLayerNum(this.m_native);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetLayerVisible(uint layerIndex)
        {
            if (this.m_native == null)
            {
                return false;
            }
            return Module1.CGSDDriver_GetLayerVisible(this.m_native, layerIndex) != 0;
        }

        public unsafe uint GetLayerRenderType(uint layerIndex)
        {
            if (this.m_native == null)
            {
                return 0;
            }
            return Module1.CGSDDriver_GetLayerRenderType(this.m_native, layerIndex);
        }

        /// <summary>
        /// A new rectangle holding a copy of the layer's range; null when there is no native driver
        /// or the driver has no range for the layer.
        /// </summary>
        public unsafe RalteTec.GeoObjects.Geometry.Rect GetLayerRange(uint layerIndex)
        {
            if (this.m_native == null)
            {
                return null;
            }
            D_RECT rc = default(D_RECT);
            if (Module1.CGSDDriver_GetLayerRange(this.m_native, layerIndex, &rc) <= 0)
            {
                return null;
            }
            return new RalteTec.GeoObjects.Geometry.Rect(rc.xmin, rc.ymin, rc.xmax, rc.ymax);
        }

        public unsafe uint GetOwnerLayer(uint layerIndex)
        {
            if (this.m_native == null)
            {
                return 0;
            }
            return Module1.CGSDDriver_GetOwnerLayer(this.m_native, layerIndex);
        }

        public unsafe double GetElevation(uint layerIndex)
        {
            if (this.m_native == null)
            {
                return 0.0;
            }
            return Module1.CGSDDriver_GetElevation(this.m_native, layerIndex);
        }

        public unsafe uint GetLayerLODNum(uint layerIndex)
        {
            if (this.m_native == null)
            {
                return 0;
            }
            return Module1.CGSDDriver_GetLayerLODNum(this.m_native, layerIndex);
        }

        /// <summary>
        /// A new dot holding a copy of the level's origin; null when there is no native driver or
        /// the driver has no origin for the level.
        /// </summary>
        public unsafe RalteTec.GeoObjects.Geometry.Dot GetOriginalPoint(uint layerIndex, uint lv)
        {
            if (this.m_native == null)
            {
                return null;
            }
            D_DOT dot = default(D_DOT);
            if (Module1.CGSDDriver_GetOriginalPoint(this.m_native, layerIndex, lv, &dot) <= 0)
            {
                return null;
            }
            return new RalteTec.GeoObjects.Geometry.Dot(dot.x, dot.y);
        }

        /// <summary>
        /// Width and height are written only when the native driver reports success.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetFrameSize(uint layerIndex, uint lv, ref double wid, ref double hei)
        {
            if (this.m_native == null)
            {
                return false;
            }
            double w = 0.0;
            double h = 0.0;
            if (Module1.CGSDDriver_GetFrameSize(this.m_native, layerIndex, lv, &w, &h) <= 0)
            {
                return false;
            }
            wid = w;
            hei = h;
            return true;
        }

        /// <summary>
        /// The tile queries below return the native result; the ref argument gets a wrapper over
        /// the tile data the driver hands back, which stays owned by the driver, or null when there
        /// is none.
        /// </summary>
        public unsafe uint GetCovering(uint layerIndex, uint lv, int row, int col, ref Covering cover)
        {
            if (this.m_native == null)
            {
                return 0;
            }
            CGCovering* p = null;
            uint ret = Module1.CGSDDriver_GetCovering(this.m_native, layerIndex, lv, row, col, &p);
            cover = (p == null) ? null : new Covering(new IntPtr(p));
            return ret;
        }

        public unsafe uint GetModels(uint layerIndex, uint lv, int row, int col, ref ModelSet geoms)
        {
            if (this.m_native == null)
            {
                return 0;
            }
            CGModelSet* p = null;
            uint ret = Module1.CGSDDriver_GetModels(this.m_native, layerIndex, lv, row, col, &p);
            geoms = (p == null) ? null : new ModelSet(new IntPtr(p));
            return ret;
        }

        public unsafe uint GetTerrain(uint layerIndex, uint lv, int row, int col, ref Terrain terrain)
        {
            if (this.m_native == null)
            {
                return 0;
            }
            CGTerrain* p = null;
            uint ret = Module1.CGSDDriver_GetTerrain(this.m_native, layerIndex, lv, row, col, &p);
            terrain = (p == null) ? null : new Terrain(new IntPtr(p));
            return ret;
        }

        public unsafe uint GetLabels(uint layerIndex, uint lv, int row, int col, ref LabelSet labels)
        {
            if (this.m_native == null)
            {
                return 0;
            }
            CGLabelSet* p = null;
            uint ret = Module1.CGSDDriver_GetLabels(this.m_native, layerIndex, lv, row, col, &p);
            labels = (p == null) ? null : new LabelSet(new IntPtr(p));
            return ret;
        }

        /// <summary>
        /// Both paths reach the empty ReleaseNative, so disposing has no native effect.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseNative();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void DisposeManaged()
        {
            this.ReleaseNative();
        }
    }
}
