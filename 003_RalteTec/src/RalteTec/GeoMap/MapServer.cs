/*
 * Holds a native map server pointer and its owner object, exposing the pointer through Handle.
 * Disposal only drops the owner reference.
 */
using System;
using System.Runtime.InteropServices;


namespace RalteTec.GeoMap
{
    public class MapServer : IDisposable
    {
        private object m_parent;
        unsafe public GMapServer* m_native;
        public bool m_isFree;
        /// <summary>
        /// A null handle returns early with m_native null, and Handle then yields IntPtr.Zero.
        /// </summary>
        unsafe public MapServer(IntPtr handle, object parent)
        {
            m_native = null;
            m_parent = parent;
            m_native = (GMapServer*)handle.ToPointer();
            if (m_native == null)
            {
                return;
            }
            m_isFree = false;
        }

        /// <summary>
        /// Builds a wrapper with no native object and m_isFree set to true.
        /// </summary>
        unsafe protected MapServer()
        {
            m_native = null;
            m_isFree = true;
        }

        private void Init_MapServer_CommonBasic_Setter_Getter_Dispose()
        {

            m_parent = null;

        }

        private void MapServer_Dispose()
        {
            Init_MapServer_CommonBasic_Setter_Getter_Dispose();
        }

        unsafe public IntPtr Handle
        {
            get
            {

                IntPtr Tem_Void_Ptr = new IntPtr(m_native);
                return Tem_Void_Ptr;
            }
        }

        /// <summary>
        /// Both branches run the same cleanup, which clears m_parent and leaves the native pointer
        /// as it is.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                MapServer_Dispose();
            }
            else
            {
                Init_MapServer_CommonBasic_Setter_Getter_Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
