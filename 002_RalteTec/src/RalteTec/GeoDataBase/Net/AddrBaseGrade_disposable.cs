/*
 * Dispose(true) runs DisposeGradeResources and then disposes m_native in a finally block, so the
 * grade record is freed even if that hook throws. Dispose(false) does nothing.
 */
using System;
using System.Runtime.InteropServices;
namespace RalteTec.GeoDataBase.Net
{
    public partial class AddrBaseGrade : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        virtual protected void Dispose([MarshalAs(UnmanagedType.U1)]bool b)
        {
            if(b)
            {
                try
                {
                    DisposeGradeResources();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }
    }
}
