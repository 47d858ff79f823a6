/*
 * Wraps a native tagTraceInfoStrcT record that the constructor allocates, passes through
 * Module1.ResetTraceInfo and then attaches to a TraceInfoPointer. Properties map fixed offsets:
 * two doubles at 0 and 8, an int Code at 16, the FieldSetName NUL-terminated byte string in a
 * buffer from 20, and lRegColorNo at 276. The string setter converts, cuts and copies through
 * Module1 helpers, and the getter builds a string from the bytes. Dispose runs an empty hook and
 * frees the record.
 */
using System;
using System.Runtime.InteropServices;
namespace RalteTec.RasCommonObj
{
    public class TraceInfo_Stru : IDisposable
    {
        private readonly TraceInfoPointer m_native;

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe TraceInfo_Stru()
        {
            m_native = new TraceInfoPointer();
            // The pointer ResetTraceInfo returns is the one attached and later deleted, so Dispose
            // frees whatever it gives back.
            m_native.Attach(Module1.ResetTraceInfo((tagTraceInfoStrcT*)Module1.@new((uint)sizeof(tagTraceInfoStrcT))));
        }
        /// <summary>
        /// Yields IntPtr.Zero once Dispose has freed the record.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    IntPtr ptrStrc = new IntPtr(TraceInfoPointer.op_MemberSelection(m_native));
                    return ptrStrc;
                }
            }

        }

        public double MinValue
        {
            set
            {
                unsafe
                {
                    tagTraceInfoStrcT* t = TraceInfoPointer.op_MemberSelection(m_native);
                    if (t == null)
                        return;
                    *(double*)t = value;
                }
            }
            get
            {
                unsafe
                {
                    tagTraceInfoStrcT* t = TraceInfoPointer.op_MemberSelection(m_native);
                    if (t == null)
                        return 0;
                    return *(double*)t;
                }
            }
        }

        public double MaxValue
        {
            set
            {
                unsafe
                {
                    tagTraceInfoStrcT* t = TraceInfoPointer.op_MemberSelection(m_native);
                    if (t == null)
                        return;
                    *(double*)((byte*)t + 8) = value;
                }
            }
            get
            {
                unsafe
                {
                    tagTraceInfoStrcT* t = TraceInfoPointer.op_MemberSelection(m_native);
                    if (t == null)
                        return 0;
                    return *(double*)((byte*)t + 8);
                }
            }
        }

        /// <summary>
        /// Code at 16 is four bytes, ending where the string buffer starts at 20.
        /// </summary>
        public int Code
        {
            set
            {
                unsafe
                {
                    tagTraceInfoStrcT* t = TraceInfoPointer.op_MemberSelection(m_native);
                    if (t == null)
                        return;
                    *(int*)((byte*)t + 16) = value;
                }
            }
            get
            {
                unsafe
                {
                    tagTraceInfoStrcT* t = TraceInfoPointer.op_MemberSelection(m_native);
                    if (t == null)
                        return 0;
                    return *(int*)((byte*)t + 16);
                }
            }
        }

        public string FieldSetName
        {
            set
            {
                unsafe
                {
                    tagTraceInfoStrcT* t = TraceInfoPointer.op_MemberSelection(m_native);
                    if (t == null)
                        return;
                    // If the conversion yields null, nothing is copied and the field keeps its
                    // previous text.
                    sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                    if (ptr != null)
                    {
                        int n = 0;
                        // Scans at most 255 bytes: a 300-byte result stops at n = 255 and gets its
                        // terminator there, while a 10-byte one stops at its own NUL.
                        while (n < 255 && ptr[n] != 0)
                            n++;
                        ptr[n] = 0;
                    }
                    // Copies into the buffer at 20 after the text is cut to 255 bytes; the next
                    // field starts at 276, so the text plus its terminator must fit in 256 bytes
                    // or it overwrites lRegColorNo.
                    if (ptr != null)
                        Module1.strcpy((sbyte*)((byte*)t + 20), ptr);
                    // Module1.bvf receives the converted buffer only after strcpy has copied from
                    // it.
                    if (ptr != null)
                        Module1.bvf(ptr);
                }
            }
            get
            {
                unsafe
                {
                    tagTraceInfoStrcT* t = TraceInfoPointer.op_MemberSelection(m_native);
                    // Returns null, not an empty string, when no record is held.
                    if (t == null)
                        return null;
                    string str = null;
                    // Reads bytes from offset 20 up to the first NUL; when the text was set
                    // through this property, the 255-byte cut keeps that NUL at or before byte
                    // 275.
                    str = new String((sbyte*)((byte*)t + 20));
                    return str;
                }
            }
        }

        /// <summary>
        /// lRegColorNo at 276 sits right after the 256-byte buffer that starts at 20.
        /// </summary>
        public int lRegColorNo
        {
            set
            {
                unsafe
                {
                    tagTraceInfoStrcT* t = TraceInfoPointer.op_MemberSelection(m_native);
                    if (t == null)
                        return;
                    *(int*)((byte*)t + 276) = value;
                }
            }
            get
            {
                unsafe
                {
                    tagTraceInfoStrcT* t = TraceInfoPointer.op_MemberSelection(m_native);
                    if (t == null)
                        return 0;
                    return *(int*)((byte*)t + 276);
                }
            }
        }

        /// <summary>
        /// Empty hook that Dispose runs before the record is freed.
        /// </summary>
        public void ReleaseTraceInfo()
		{
		}
		/// <summary>
		/// The finally frees the record even if ReleaseTraceInfo throws; with disposing false
		/// nothing is done.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseTraceInfo();
				}
				finally
				{
					this.m_native.Dispose();
				}
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
