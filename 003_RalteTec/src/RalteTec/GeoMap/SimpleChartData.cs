/*
 * Gives managed access to one GSimpleChartData record by raw byte offset: a 128-byte name field at
 * the start, a double Value at offset 128 and an int Color at offset 136. Every accessor first
 * checks that the held pointer is non-null. If it is null, getters return null or 0 and setters do
 * nothing. Disposing calls the holder's Dispose, which releases any pointer it still holds.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    public class SimpleChartData : IDisposable
    {
        /// <summary>
        /// Holds the native record. Handle, every property and Dispose reach it through the
        /// holder's pointer conversion.
        /// </summary>
        private readonly NativeChartData m_native;

        #region Public Properties
        public unsafe IntPtr Handle
        {
            get
            {
                // Zero when no record is held, since the conversion then yields a null pointer.
                IntPtr ip = new IntPtr((GSimpleChartData*)m_native);
                return ip;
            }
        }

        public unsafe string SzName
        {
            get
            {
                if ((GSimpleChartData*)m_native != null)
                {
                    // The name is read from the start of the record, where the setter writes it.
                    return Module1.UnManagedString2ManagedStringA((sbyte*)NativeChartData.op_MemberSelection(m_native));
                }
                return null;
            }
            set
            {
                if ((GSimpleChartData*)m_native != null)
                {
                    sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                    // If the conversion yields null, the stored name is left unchanged.
                    if (ptr != null)
                    {
                        uint num;
                        // Names are truncated to the 128-byte field; for example, 200 characters
                        // store the first 127 and a terminator.
                        if (Module1.strlen(ptr) > 127)
                        {
                            num = 127;
                        }
                        else
                        {
                            num = Module1.strlen(ptr);
                        }
                        // Copies num bytes of the converted string into the name field, without
                        // its terminator, which is written next.
                        Module1.memcpy((GSimpleChartData*)m_native, ptr, num);
                        // At most 127 bytes are copied, so the terminator always fits in the
                        // field.
                        if (num < 128)
                        {
                            ((sbyte*)NativeChartData.op_MemberSelection(m_native))[num] = 0;
                        }
                        // The converted buffer is handed to Module1.dic once its bytes have been
                        // copied.
                        Module1.dic(ptr);
                    }
                }
            }
        }

        public unsafe double Value
        {
            get
            {
                if ((GSimpleChartData*)m_native != null)
                {
                    // Value occupies bytes 128 to 135, directly after the name field.
                    return *(double*)((IntPtr)NativeChartData.op_MemberSelection(m_native) + 128);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartData*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartData.op_MemberSelection(m_native) + 128) = value;
                }
            }
        }

        public unsafe int Color
        {
            get
            {
                if ((GSimpleChartData*)m_native != null)
                {
                    // Color is a raw 32-bit int at offset 136, after the 8-byte Value.
                    return *(int*)((IntPtr)NativeChartData.op_MemberSelection(m_native) + 136);
                }
                return 0;
            }
            set
            {
                if ((GSimpleChartData*)m_native != null)
                {
                    *(int*)((IntPtr)NativeChartData.op_MemberSelection(m_native) + 136) = value;
                }
            }
        }

        #endregion

        #region Common-Part

        public void ReleaseManagedData()
        {

        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block makes m_native.Dispose run even if ReleaseManagedData throws.
                try
                {
                    ReleaseManagedData();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
