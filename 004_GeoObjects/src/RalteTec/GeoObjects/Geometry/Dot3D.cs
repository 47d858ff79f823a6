/*
 * Presents a native D_3DOT as a 3D point whose memory is read as three consecutive doubles, X at
 * index 0, Y at 1 and Z at 2. The parameterless and (x, y, z) constructors allocate a block that
 * this object owns. The IntPtr constructor wraps an existing block and clears the handle's free
 * flag, so Dispose leaves that block alone. Load and Save move exactly 24 raw bytes between a byte
 * array and the native block through a temporary unmanaged buffer, and Dispose releases the block
 * through Dot3DHandle.
 */
using System;
using System.Runtime.InteropServices;
namespace RalteTec.GeoObjects.Geometry
{
    public partial class Dot3D : IDisposable
    {
        /// <summary>
        /// Each accessor converts this handle to a D_3DOT pointer and checks it for null before
        /// touching memory.
        /// </summary>
        private readonly Dot3DHandle m_native;

        /// <summary>
        /// A new point at (0, 0, 0), owned by this object.
        /// </summary>
        public Dot3D()
        {
            unsafe
            {
                m_native = new Dot3DHandle();
                // The new handle keeps its default free flag, so disposing this Dot3D deletes the
                // block.
                m_native.Assign((D_3DOT*)Module1.@new((uint)sizeof(D_3DOT)));
            }
        }

        /// <summary>
        /// A new point at (x, y, z), owned by this object.
        /// </summary>
        public Dot3D(double x, double y, double z) : this()
        {
            // this() has already run, so these setters write into the freshly allocated block.
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Wraps an existing native point without copying it; the caller keeps ownership, so this
        /// object does not free it.
        /// </summary>
        public Dot3D(IntPtr handle)
        {
            unsafe
            {
                m_native = new Dot3DHandle();
                m_native.Assign((D_3DOT*)handle.ToPointer());
                // With IntPtr.Zero, Assign only detaches, so the point reads 0, 0, 0 and ignores
                // writes.
                m_native.SetFreeFlag(false);
            }
        }
        
        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // Hands out the live address, not a copy, and it is only as valid as the block
                    // behind it.
                    IntPtr tPtr = new IntPtr((void*)(D_3DOT*)m_native);
                    return tPtr;
                }
            }
        }

        public  double X
        {
            get
            {
                unsafe
                {
                    if ((D_3DOT*)m_native != null)
                        return ((double*)(D_3DOT*)m_native)[0];
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    // Setting a coordinate on a null block is silently skipped.
                    if ((D_3DOT*)m_native == null)
                       return ;
                    ((double*)(D_3DOT*)m_native)[0] = value;
                }
            }
        }

        public double Y
        {
            get
            {
                unsafe
                {
                    if ((D_3DOT*)m_native != null)
                        return ((double*)(D_3DOT*)m_native)[1];
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    if ((D_3DOT*)m_native == null)
                        return ;
                    ((double*)(D_3DOT*)m_native)[1] = value;
                }
            }
        }

        public double Z
        {
            get
            {
                unsafe
                {
                    // Z is the third double, at byte offset 16.
                    if ((D_3DOT*)m_native != null)
                        return ((double*)(D_3DOT*)m_native)[2];
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    if ((D_3DOT*)m_native == null)
                        return;
                    ((double*)(D_3DOT*)m_native)[2] = value;
                }
            }
        }

        public Dot3D Clone()
        {
            unsafe
            {
                if ((D_3DOT*)m_native == null)
                    return null;
                // The clone owns a new block holding copies of all three values, so it outlives a
                // borrowed source.
                Dot3D dot = new Dot3D(((double*)(D_3DOT*)m_native)[0], ((double*)(D_3DOT*)m_native)[1], ((double*)(D_3DOT*)m_native)[2]);
                if (dot != null)
                    return dot;
                return null;
            }
        }

        public override string ToString()
        {
            unsafe
            {
                if ((D_3DOT*)m_native == null)
                    return string.Empty;
                // Uses the current culture's number format, so X = 1, Y = 2.5, Z = 3 gives
                // "1,2.5,3" where the decimal separator is a dot.
                return string.Format("{0},{1},{2}", ((double*)(D_3DOT*)m_native)[0], ((double*)(D_3DOT*)m_native)[1], ((double*)(D_3DOT*)m_native)[2]);
            }
        }

        public bool Load(byte[] b)
        {
            unsafe
            {
                if ((D_3DOT*)m_native == null || b == null)
                    return false;
                try
                {
                    int bCount = b.Length;
                    // Twenty-four bytes are three doubles; longer arrays are accepted, and only
                    // their first 24 bytes reach the point.
                    if (bCount < 24)
                        return false;
                    sbyte* temp = (sbyte*)Module1.AllocUnmanagedBuffer((uint)bCount);
                    if (temp == null)
                        return false;
                    IntPtr p = (IntPtr)temp;
                    // The whole array is staged in unmanaged memory before 24 bytes are copied out
                    // of it.
                    Marshal.Copy(b, 0, p, bCount);
                    Module1.memcpy((void*)(D_3DOT*)m_native, temp, (uint)24);
                    Module1.FreeUnmanagedBuffer((void*)temp);
                    temp = null;
                    return true;
                   
                }
                catch (Exception)
                {

                }
                // Reached only when an exception was caught, and the result is false.
                return false;
            }

        }

        public byte[] Save()
        {
            unsafe
            {
                sbyte* temp = null;

                // Uses the same 24-byte X, Y, Z layout that Load expects, as raw doubles in the
                // machine's byte order.
                int bufCount = 24;
                byte[] b = null;
                if ((D_3DOT*)m_native == null)
                    return null;
                b = null;
                try
                {
                    temp = (sbyte*)Module1.AllocUnmanagedBuffer((uint)bufCount);
                    if (temp == null)
                    
                        return null;
                    Module1.memcpy(temp, (void*)(D_3DOT*)m_native, (uint)bufCount);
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
        /// ReleaseManaged is empty, so disposing only releases the handle, which frees the block
        /// only when this object owns it; with b false nothing is done.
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
