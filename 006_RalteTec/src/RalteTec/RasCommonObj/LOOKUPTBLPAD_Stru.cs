/*
 * Presents a native LOOKUPTBLPAD record as managed properties. The constructor allocates
 * sizeof(LOOKUPTBLPAD) bytes with Module1.@new and attaches them to a LookupTablePadHandle that
 * keeps its default owning flag, so Dispose deletes the block. Each property works at a fixed byte
 * offset; it reads 0 and ignores writes when the pointer is null. Handle exposes the raw address
 * for native calls.
 */
using Microsoft.VisualC;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RalteTec.RasCommonObj
{
    public class LOOKUPTBLPAD_Stru : IDisposable
    {
        private readonly LookupTablePadHandle m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe LOOKUPTBLPAD_Stru()
        {
            m_native = new LookupTablePadHandle();
            m_native.Attach((LOOKUPTBLPAD*)Module1.@new((uint)sizeof(LOOKUPTBLPAD)));
        }

        /// <summary>
        /// After Dispose the holder's pointer is null, so this returns IntPtr.Zero and every
        /// property falls back to 0.
        /// </summary>
        public unsafe nint Handle => new IntPtr((void*)(LOOKUPTBLPAD*)m_native);
        
        public unsafe sbyte RealCode
        {
            // RealCode is the single byte at offset 0, read as signed. A stored 0xFF comes back as
            // -1, and writing -2 stores 0xFE.
            get => ((LOOKUPTBLPAD*)m_native != null) ? ((sbyte)(*(byte*)LookupTablePadHandle.op_MemberSelection(m_native))) : (sbyte)0;

            set
            {
                if ((LOOKUPTBLPAD*)m_native != null)
                {
                    *(byte*)LookupTablePadHandle.op_MemberSelection(m_native) = (byte)value;
                }
            }
        }

        public unsafe sbyte Weight
        {
            // Weight is the next byte, at offset 1, and is reinterpreted as signed in the same
            // way.
            get => ((LOOKUPTBLPAD*)m_native != null) ? ((sbyte)(*((byte*)LookupTablePadHandle.op_MemberSelection(m_native) + 1))) : (sbyte)0;

            set
            {
                if ((LOOKUPTBLPAD*)m_native != null)
                {
                    *((byte*)LookupTablePadHandle.op_MemberSelection(m_native) + 1) = (byte)value;
                }
            }
        }

        public unsafe double DefWeight
        {
            // DefWeight is the double at offset 8, so these properties never touch bytes 2 to 7.
            get => ((LOOKUPTBLPAD*)m_native != null) ? (*(double*)((byte*)LookupTablePadHandle.op_MemberSelection(m_native) + 8)) : 0;
            set
            {
                if ((LOOKUPTBLPAD*)m_native != null)
                {
                    *(double*)((byte*)LookupTablePadHandle.op_MemberSelection(m_native) + 8) = value;
                }
            }
        }

        /// <returns cref="void"/>
        public void ReleaseManagedPadTable() {}

        /// <returns cref="void"/>
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally disposes the handle even if the release step throws. With disposing
                // false, nothing is freed here.
                try
                {
                    ReleaseManagedPadTable();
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
