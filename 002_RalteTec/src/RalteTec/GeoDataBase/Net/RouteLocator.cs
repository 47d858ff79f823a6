/*
 * Owns a native CRouteLocator and exposes its address through Handle, which is the only access to
 * the native object. NativeRouteLocator holds the pointer with a free flag that starts true.
 * RouteLocator allocates the object with Module1.@new in its constructor, and Dispose releases it
 * through the holder.
 */
using System;
using RalteTec.GeoObjects.Geometry;

internal unsafe partial class NativeRouteLocator : IDisposable
{
    private CRouteLocator* _ptr;
    private bool _bFree;

    /// <summary>
    /// Takes ownership of the given pointer immediately, with the free flag set.
    /// </summary>
    public NativeRouteLocator(CRouteLocator* t)
    {
        _ptr = t;
        _bFree = true;
    }

    public NativeRouteLocator()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleaseAll()
    {
        FreePointer();
    }

    public NativeRouteLocator Assign(CRouteLocator* t)
    {
        Attach(t);
        return this;
    }

    public static implicit operator CRouteLocator*(NativeRouteLocator an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Clears the field without freeing, so a later Dispose leaves the returned object to the
    /// caller.
    /// </summary>
    public CRouteLocator* Detach()
    {
        CRouteLocator* c = _ptr;
        _ptr = null;
        return c;
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Both branches call FreePointer, so the argument does not change what is released.
    /// </summary>
    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            ReleaseAll();
        }
        else
        {
            FreePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public static CRouteLocator* GetPointer(NativeRouteLocator an)
    {
        return an._ptr;
    }
}

namespace RalteTec.GeoDataBase.Net
{
    public class RouteLocator : IDisposable
    {
        private readonly NativeRouteLocator m_pRloc;

        /// <summary>
        /// Creates the native route locator, owned by this object and freed on dispose.
        /// </summary>
        public unsafe RouteLocator()
        {
            // sizeof(CRouteLocator) bytes are allocated and handed to the holder, which owns them
            // until Dispose.
            m_pRloc = new NativeRouteLocator((CRouteLocator*)Module1.@new((uint)sizeof(CRouteLocator)));
        }

        public unsafe IntPtr Handle
        {
            get
            {
                // Read through the holder's implicit conversion; a native function receiving this
                // address works on the object this wrapper owns.
                var ptrSet = new IntPtr((void*)(CRouteLocator*)m_pRloc);

                return ptrSet;
            }
        }

        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseManagedLocator()
        {
        }

        /// <summary>
        /// The finally block releases the native locator even if ReleaseManagedLocator throws.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManagedLocator();
                }
                finally
                {
                    m_pRloc.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
