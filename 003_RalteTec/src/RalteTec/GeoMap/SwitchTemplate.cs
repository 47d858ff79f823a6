/*
 * Holds a raw CGSwitchTmpl pointer and passes it to Module1.delete_arr on disposal, then nulls the
 * field.
 */
using System;

namespace RalteTec.GeoMap
{
    public class SwitchTemplate : IDisposable
    {
        private unsafe CGSwitchTmpl* m_native;

        void UpdateUnManagedResource()
        {
            DisposeUnmanaged();
        }

        unsafe void DisposeUnmanaged()
        {
            // The null check together with clearing the field makes a second Dispose call a no-op.
            if (m_native != null)
            {
                var p = m_native;
                Module1.delete_arr(p);
                m_native = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                UpdateUnManagedResource();
            else
            {
                DisposeUnmanaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
