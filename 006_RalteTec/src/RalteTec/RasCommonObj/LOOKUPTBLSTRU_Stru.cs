/*
 * Presents a native LOOKUPTBLSTRU record as three double properties. The constructor allocates
 * sizeof(LOOKUPTBLSTRU) bytes with Module1.@new and attaches them to a LookupTableHandle whose
 * owning flag stays at 1, so disposing this object deletes the block. Each accessor checks the
 * pointer first; a null record reads as 0 and ignores writes. Handle gives native code the raw
 * address.
 */
using Microsoft.VisualC;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RalteTec.RasCommonObj
{
    public class LOOKUPTBLSTRU_Stru : IDisposable
    {
        private readonly LookupTableHandle m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe LOOKUPTBLSTRU_Stru()
        {
            m_native = new LookupTableHandle();
            m_native.Attach((LOOKUPTBLSTRU*)Module1.@new((uint)sizeof(LOOKUPTBLSTRU)));
        }

        /// <summary>
        /// Once Dispose has run, the holder's pointer is null and this yields IntPtr.Zero.
        /// </summary>
        public unsafe nint Handle => new IntPtr((void*)(LOOKUPTBLSTRU*)m_native);

        public unsafe double Code
        {
            // Code, RealCode and Weight are doubles at offsets 0, 8 and 16, so together they fill
            // the first 24 bytes of the record.
            get => ((LOOKUPTBLSTRU*)m_native != null) ? (*(double*)LookupTableHandle.op_MemberSelection(m_native)) : 0;

            set
            {
                if ((LOOKUPTBLSTRU*)m_native != null)
                {
                    *(double*)LookupTableHandle.op_MemberSelection(m_native) = value;
                }
            }
        }

        public unsafe double RealCode
        {
            get => ((LOOKUPTBLSTRU*)m_native != null) ? (*(double*)((byte*)LookupTableHandle.op_MemberSelection(m_native) + 8)) : 0;

            set
            {
                if ((LOOKUPTBLSTRU*)m_native != null)
                {
                    *(double*)((byte*)LookupTableHandle.op_MemberSelection(m_native) + 8) = value;
                }
            }
        }

        public unsafe double Weight
        {
            get => ((LOOKUPTBLSTRU*)m_native != null) ? (*(double*)((byte*)LookupTableHandle.op_MemberSelection(m_native) + 16)) : 0;

            set
            {
                if ((LOOKUPTBLSTRU*)m_native != null)
                {
                    *(double*)((byte*)LookupTableHandle.op_MemberSelection(m_native) + 16) = value;
                }
            }
        }

        /// <returns cref="void"/>
        public void ReleaseManagedTable() {}

        /// <returns cref="void"/>
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally still disposes the handle if ReleaseManagedTable throws.
                // Dispose(false) releases nothing.
                try
                {
                    ReleaseManagedTable();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        /// <returns cref="void"/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
