using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Map;
using RalteTec.GeoObjects.Geod;
using RalteTec.GeoObjects.SpatialQuery;
using RalteTec.GeoObjects.GraElems;
using RalteTec.GeoObjects.Cartoon;
using RalteTec.GeoObjects.Raster;
using RalteTec.GeoObjects.DataManager;
using RalteTec.GeoObjects.DataHandler;
using RalteTec.GeoObjects.Layer;
using RalteTec.GeoObjects.GeoDrawing;
using RalteTec.GeoObjects.GeoMath;
using RalteTec.GeoObjects.GeoMathAnalysis;

namespace RalteTec.GeoDataBase.Net
{
    public partial class PathWgtParam:IDisposable
    {
        /// <summary>
        /// Zero is exposed through Handle when no native object is held.
        /// </summary>
        private unsafe CPathWgtParam* m_native;

        ~PathWgtParam()
        {
            Dispose(false);
        }

        private void DisposeManaged()
        {
            FreeNative();
        }

        public unsafe nint Handle
        {
            get
            {
                return (IntPtr)m_native;
            }
        }

        /// <summary>
        /// Both the Dispose() path and the finalizer path release the native object through
        /// FreeNative.
        /// </summary>
        protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                DisposeManaged();
            }
            else
            {
                FreeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
