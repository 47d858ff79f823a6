/*
 * Wraps a native middleware configuration object held by a MiddleWareCfgHandle and exposes its
 * open state, item count and item operations. The constructor creates the native object. Each
 * member passes the handle's pointer to a Module1 routine and turns the integer result into a bool
 * or an int. Dispose lets the handle delete the pointer. Most members return false or 0 when no
 * native object is attached.
 */
using RalteTec.GeoObjects;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.MiddleWare
{
    public class MiddleWareConfig : System.IDisposable
    {
        private readonly MiddleWareCfgHandle m_native;

        private void ReleaseResources()
        {
        }

        public unsafe bool IsOpen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (0 == (nint)(COperMiddleWareCfg*)m_native)
                {
                    return false;
                }
                // The object counts as open when eps returns any nonzero value.
                return Module1.eps(MiddleWareCfgHandle.op_MemberSelection(m_native)) != 0;
            }
        }

        public unsafe int Count
        {
            get
            {
                if (0 == (nint)(COperMiddleWareCfg*)m_native)
                {
                    return 0;
                }
                return Module1.epq(MiddleWareCfgHandle.op_MemberSelection(m_native));
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Close()
        {
            if (0 != (nint)(COperMiddleWareCfg*)m_native)
            {
                // Close, Open and DeleteItem count only a result above zero as success, so both 0
                // and negative results give false.
                return Module1.epu(MiddleWareCfgHandle.op_MemberSelection(m_native)) > 0;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Open()
        {
            return Module1.ept(MiddleWareCfgHandle.op_MemberSelection(m_native)) > 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DeleteItem(int ID)
        {
            if (0 != (nint)(COperMiddleWareCfg*)m_native)
            {
                return Module1.epm(MiddleWareCfgHandle.op_MemberSelection(m_native), ID) > 0;
            }
            return false;
        }

        public unsafe int GetItemID(int index)
        {
            int result = 0;
            if ((COperMiddleWareCfg*)m_native != null)
            {
                // Returns epl's result for the given index unchanged, with no range check on this
                // side. Returns 0 when no native object is attached.
                return Module1.epl(MiddleWareCfgHandle.op_MemberSelection(m_native), index);
            }
            return result;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // The finally block keeps the handle's Dispose running even if
                    // ReleaseResources throws.
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new MiddleWareConfig with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe MiddleWareConfig()
        {
            this.m_native = new MiddleWareCfgHandle();
            this.m_native.op_Assign(Module1.gdb_New<COperMiddleWareCfg>());
        }
    }
}
