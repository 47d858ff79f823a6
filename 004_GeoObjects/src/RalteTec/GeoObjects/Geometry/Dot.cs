/*
 * Presents a native D_DOT as a 2D point whose memory is read as two consecutive doubles, X at
 * index 0 and Y at index 1. The parameterless and (x, y) constructors allocate a block that this
 * object owns. The IntPtr constructor wraps an existing block and clears the handle's free flag,
 * so the block is never deleted here. Load and Save move exactly 16 raw bytes between a byte array
 * and the native block through a temporary unmanaged buffer, and Dispose releases the block
 * through DotHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry
{
    public partial class Dot: IDisposable
    {
        /// <summary>
        /// Every accessor goes through this handle's implicit pointer conversion and checks the
        /// pointer for null first.
        /// </summary>
        private readonly DotHandle m_native;

        /// <summary>
        /// A new point at (0, 0), owned by this object.
        /// </summary>
        public Dot()
        {
            unsafe
            {
                m_native = new DotHandle();
                // The fresh handle keeps its default free flag, so disposing this Dot deletes the
                // block.
                m_native.Assign((D_DOT*)Module1.@new((uint)sizeof(D_DOT)));
            }
        }

        /// <summary>
        /// A new point at (x, y), owned by this object.
        /// </summary>
        public Dot(double x, double y) : this()
        {
            // this() has already allocated the block, so these setters write into it instead of
            // being ignored.
            X = x;
            Y = y;
        }

        /// <summary>
        /// Wraps an existing native point without copying it; the caller keeps ownership, so this
        /// object does not free it.
        /// </summary>
        public Dot(IntPtr handle)
        {
            unsafe
            {
                m_native = new DotHandle();
                m_native.Assign((D_DOT*)handle.ToPointer());
                // If handle is IntPtr.Zero, Assign only detaches, leaving a null pointer, so the
                // getters return 0 and the setters do nothing.
                m_native.SetFreeFlag(false);
            }
        }

        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // Returns the same address the point uses, not a copy, so writes through it
                    // change this Dot.
                    IntPtr tPtr = new IntPtr((void*)(D_DOT*)m_native);
                    return tPtr;
                }
            }
        }

        public double X
        {
            get
            {
                unsafe
                {
                    // A null pointer, such as one from wrapping IntPtr.Zero, reads as 0 instead of
                    // being dereferenced.
                    if ((D_DOT*)m_native != null)                    
                        return ((double*)(D_DOT*)m_native)[0];                        
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    // Writes to a null block are dropped without an error.
                    if ((D_DOT*)m_native == null)
                        return ;
                    ((double*)(D_DOT*)m_native)[0] = value;
                }
            }
        }

        public double Y
        {
            get
            {
                unsafe
                {
                    if ((D_DOT*)m_native != null)
                        return ((double*)(D_DOT*)m_native)[1];
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    if ((D_DOT*)m_native == null)
                        return;
                    ((double*)(D_DOT*)m_native)[1] = value;
                }
            }
        }

        public Dot Clone()
        {
            unsafe
            {
                if ((D_DOT*)m_native == null)
                    return null;
                // The copy gets its own owned block, so it stays valid after this Dot, or the
                // memory it wraps, goes away.
                Dot dot = new Dot(((double*)(D_DOT*)m_native)[0], ((double*)(D_DOT*)m_native)[1]);
                if (dot != null)
                    return dot;
                return null;
            }
        }

        public override string ToString()
        {
            unsafe
            {
                if ((D_DOT*)m_native == null)
                    return string.Empty;
                // string.Format uses the current culture, so X = 1.5, Y = 2 gives "1.5,2" where
                // the decimal separator is a dot.
                return string.Format("{0},{1}", ((double*)(D_DOT*)m_native)[0], ((double*)(D_DOT*)m_native)[1]);
            }
        }

        public bool Load(byte[] b)
        {
            unsafe
            {
                if ((D_DOT*)m_native == null || b == null)
                    return false;
                try
                {
                    int bCount = b.Length;
                    // Sixteen bytes hold two doubles; longer arrays are accepted, but only their
                    // first 16 bytes reach the point.
                    if (bCount < 16)
                        return false;
                    sbyte* temp = (sbyte*)Module1.AllocUnmanagedBuffer((uint)bCount);
                   
                    if (temp == null)
                        return false;
                    IntPtr p = (IntPtr)temp;
                    // The whole array is staged in unmanaged memory, and then only its first 16
                    // bytes are copied into the point.
                    Marshal.Copy(b, 0, p, bCount);
                    Module1.memcpy((void*)(D_DOT*)m_native, temp, (uint)16);
                    Module1.FreeUnmanagedBuffer((void*)temp);
                    temp = null;
                    return true;
                    
                }
                catch (Exception)
                {

                }
                // Reached only when an exception was caught, which reports false.
                return false;
            }
        }

        public byte[] Save()
        {
            unsafe
            {
                sbyte* temp = null;

                // Uses the same 16-byte layout that Load reads: X then Y, as raw doubles in the
                // machine's byte order.
                int bufCount = 16;
                byte[] b = null;
                if ((D_DOT*)m_native == null)
                    return null;
                b = null;
                try
                {

                    temp = (sbyte*)Module1.AllocUnmanagedBuffer((uint)bufCount);
                    if (temp == null)

                        return null;
                    Module1.memcpy(temp, (void*)(D_DOT*)m_native, (uint)bufCount);
                    b = new byte[bufCount];
                    IntPtr p = (IntPtr)temp;
                    Marshal.Copy(p, b, 0, bufCount);
                    Module1.FreeUnmanagedBuffer(temp);
                    temp = null;
                }
                catch (Exception)
                {
                }
                return b;
            }
        }
        public void ReleaseManaged()
        {

        }

        /// <summary>
        /// ReleaseManaged is empty, so disposing only releases the handle, which deletes the block
        /// only when this Dot owns it; with b false nothing is done.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


    }
}
