/*
 * Wraps a native CTRAN_PAR transformation parameter block. The constructor allocates the block,
 * and TransParamsHandle owns it and deletes it on dispose. Dx, Dy, Angle, Rx and Ry go through
 * native getter and setter functions instead of raw memory, and they read 0 and ignore writes when
 * the pointer is null. SetTransTypes turns a managed array of TransType values into a byte list of
 * native eTransType codes, passes it to CTransParam_SetFirstPar and frees it again.
 */
using System;

namespace RalteTec.GeoObjects.SpatialRef
{
    public class TransParams : IDisposable
    {
        /// <summary>
        /// Created in the constructor and never given a cleared free flag, so disposing deletes the
        /// native block.
        /// </summary>
        private readonly TransParamsHandle m_native;

        /// <summary>
        /// Creates new zeroed native transformation parameters that this object owns and frees on
        /// dispose.
        /// </summary>
        public unsafe TransParams()
        {
            m_native = new TransParamsHandle();
            // Raw storage of sizeof(CTRAN_PAR) bytes; if the allocation returns null, Attach just
            // detaches and every property falls back to 0 or a no-op.
            m_native.Assign((CTRAN_PAR*)Module1.@new((uint)sizeof(CTRAN_PAR)));
        }

        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // The address stays owned by this object and is invalid once the object is
                    // disposed.
                    IntPtr tPtr = new IntPtr((void*)(CTRAN_PAR*)m_native);
                    return tPtr;
                }
            }
        }

        public double Dx
        {
            get
            {
                unsafe
                {
                    if ((CTRAN_PAR*)m_native == null)
                        return 0;
                    // Values go through the native getter and setter functions, never through raw
                    // offsets, so the field layout of CTRAN_PAR matters only on the native side.
                    return Module1.CTransParam_GetDx((CTRAN_PAR*)m_native);
                }
            }
            set
            {
                unsafe
                {
                    // Writes to a null block are dropped without an error.
                    if ((CTRAN_PAR*)m_native == null)
                        return;
                    Module1.CTransParam_SetDx((CTRAN_PAR*)m_native, value);
                }
            }
        }

        public double Dy
        {
            get
            {
                unsafe
                {
                    if ((CTRAN_PAR*)m_native == null)
                        return 0;
                    return Module1.CTransParam_GetDy((CTRAN_PAR*)m_native);
                }
            }
            set
            {
                unsafe
                {
                    if ((CTRAN_PAR*)m_native == null)
                        return;
                    Module1.CTransParam_SetDy((CTRAN_PAR*)m_native, value);
                }
            }
        }

        public double Angle
        {
            get
            {
                unsafe
                {
                    if ((CTRAN_PAR*)m_native == null)
                        return 0;
                    return Module1.CTransParam_GetAngle((CTRAN_PAR*)m_native);
                }
            }
            set
            {
                unsafe
                {
                    if ((CTRAN_PAR*)m_native == null)
                        return;
                    Module1.CTransParam_SetAngle((CTRAN_PAR*)m_native, value);
                }
            }
        }

        public double Rx
        {
            get
            {
                unsafe
                {
                    if ((CTRAN_PAR*)m_native == null)
                        return 0;
                    return Module1.CTransParam_GetRx((CTRAN_PAR*)m_native);
                }
            }
            set
            {
                unsafe
                {
                    if ((CTRAN_PAR*)m_native == null)
                        return;
                    Module1.CTransParam_SetRx((CTRAN_PAR*)m_native, value);
                }
            }
        }

        public double Ry
        {
            get
            {
                unsafe
                {
                    if ((CTRAN_PAR*)m_native == null)
                        return 0;
                    return Module1.CTransParam_GetRy((CTRAN_PAR*)m_native);
                }
            }
            set
            {
                unsafe
                {
                    if ((CTRAN_PAR*)m_native == null)
                        return;
                    Module1.CTransParam_SetRy((CTRAN_PAR*)m_native, value);
                }
            }
        }

        public unsafe bool SetTransTypes(TransType []Types)
        {          
            // A null array, or one with no elements, returns false before anything is allocated.
            if ((CTRAN_PAR*)m_native == null||Types == null)
                return false;
            int icount = Types.Length;
            if (icount<1)
                return false;
            unsafe {
                // One sbyte per entry, in the same order as Types.
                sbyte *transType = (sbyte *)Module1.AllocUnmanagedBuffer((uint)icount);
                if (transType == null)
                    return false;
                // For example, { Move, Rotate } produces two bytes, EFIRST_MOVE then EFIRST_ANGLE,
                // sent with a count of 2.
                for (int i = 0; i < icount;i++ )
                {                  
                    TransType  type = Types[i];
                    switch (type)
                    {
                        case TransType.NoTrans:
                            transType[i] = (sbyte)(eTransType.EFIRST_NOTRAN);
                            break;
                        case TransType.Move:
                            transType[i] = (sbyte)(eTransType.EFIRST_MOVE);
                            break;
                        case TransType.Rotate:
                            transType[i] = (sbyte)(eTransType.EFIRST_ANGLE);
                            break;
                        case TransType.Enlarge:
                            transType[i] = (sbyte)(eTransType.EFIRST_MULT);
                            break;
                    }
                }
                // The count is narrowed to short for the native call.
                int iflag = Module1.CTransParam_SetFirstPar((CTRAN_PAR*)m_native,transType,(short) icount);
                // The staging buffer is freed whatever the native call returned.
                Module1.FreeUnmanagedBuffer(transType);
                // Only a positive native result counts as success.
                if (iflag > 0)
                    return true;
                return false;
            }
        }

        public void ReleaseManaged()
        {

        }

        /// <summary>
        /// The finally makes the handle's release run even if ReleaseManaged throws; with b false
        /// nothing is released.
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
                    m_native.Dispose();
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
