/*
 * Wraps one native shape-parameter record of type tagStatShapeParamStrcT behind managed
 * properties. The constructor allocates the record with Module1.@new, passes it through
 * Module1.ResetStatShapeParam and attaches the result to a StatShapeHandle that owns it. Each
 * property checks that the handle still holds a pointer, then reads or writes one field of the
 * record in place, so native code given the Handle address sees changes at once. Dispose frees the
 * record through the handle and nulls its pointer, after which getters return 0, setters do
 * nothing and Handle returns IntPtr.Zero.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;

namespace RalteTec.RasCommonObj
{
    public class StaShape_Stru : IDisposable
    {
        /// <summary>
        /// The constructor attaches a block set to the native defaults; with no block every getter
        /// returns 0 and every setter does nothing.
        /// </summary>
        readonly StatShapeHandle m_native = new StatShapeHandle();

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe StaShape_Stru()
        {
            // The block is sized from sizeof(tagStatShapeParamStrcT), and on this fresh handle
            // Attach has no earlier pointer to close; a null result from ResetStatShapeParam would
            // reach Attach's else branch and leave the handle empty.
            m_native.Attach(Module1.ResetStatShapeParam((tagStatShapeParamStrcT*)Module1.@new((uint)sizeof(tagStatShapeParamStrcT))));
        }
        /// <summary>
        /// The address stays owned by m_native: Dispose deletes the record, so a copy of this
        /// IntPtr taken earlier no longer refers to a live record.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get { return new IntPtr((void*)(tagStatShapeParamStrcT*)m_native); }
        }

        /// <summary>
        /// The only 16-bit field; its getter copies the value into a local before returning, with
        /// the same result as the direct reads in the other getters.
        /// </summary>
        public unsafe Int16 nStatShape
        {
            get
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                {
                    Int16 v = 0;
                    v =  StatShapeHandle.op_MemberSelection(m_native)->nStatShape;
                    return v;
                }
                else
                    return 0; 
            }
            set
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    StatShapeHandle.op_MemberSelection(m_native)->nStatShape = value;
            }
        }
        /// <summary>
        /// This and every double property below follow the same pattern: a null check on the
        /// handle's pointer, then a direct field access with no range or sign checks, so a value
        /// such as a negative width is stored unchanged.
        /// </summary>
        public unsafe double RectWidth
        {
            get
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    return StatShapeHandle.op_MemberSelection(m_native)->RectWidth;
                else
                    return 0;
            }
            set
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    StatShapeHandle.op_MemberSelection(m_native)->RectWidth=value;
            }
        }
        public unsafe double RectHeight
        {
            get
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    return StatShapeHandle.op_MemberSelection(m_native)->RectHeight;
                else
                    return 0;
            }
            set
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    StatShapeHandle.op_MemberSelection(m_native)->RectHeight=value;
            }
        }
        public unsafe double CircleRadius
        {
            get
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    return StatShapeHandle.op_MemberSelection(m_native)->CircleRadius;
                else
                    return 0;
            }
            set
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    StatShapeHandle.op_MemberSelection(m_native)->CircleRadius=value;
            }
        }
        public unsafe double WedgeRadius
        {
            get
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    return StatShapeHandle.op_MemberSelection(m_native)->WedgeRadius;
                else
                    return 0;
            }
            set
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    StatShapeHandle.op_MemberSelection(m_native)->WedgeRadius = value;
            }
        }
        /// <summary>
        /// Begin and end angles are stored independently; nothing here orders them or limits their
        /// range.
        /// </summary>
        public unsafe double WedgeBegAngle
        {
            get
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    return StatShapeHandle.op_MemberSelection(m_native)->WedgeBegAngle;
                else
                    return 0;
            }
            set
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    StatShapeHandle.op_MemberSelection(m_native)->WedgeBegAngle=value;
            }
        }
        public unsafe double WedgeEndAngle
        {
            get
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    return StatShapeHandle.op_MemberSelection(m_native)->WedgeEndAngle;
                else
                    return 0;
            }
            set
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    StatShapeHandle.op_MemberSelection(m_native)->WedgeEndAngle=value;
            }
        }
        /// <summary>
        /// The two annulus radii are also set separately, and no check keeps one larger than the
        /// other.
        /// </summary>
        public unsafe double AnnulusGRadius
        {
            get
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    return StatShapeHandle.op_MemberSelection(m_native)->AnnulusGRadius;
                else
                    return 0;
            }
            set
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    StatShapeHandle.op_MemberSelection(m_native)->AnnulusGRadius=value;
            }
        }
        public unsafe double AnnulusLRadius
        {
            get
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    return StatShapeHandle.op_MemberSelection(m_native)->AnnulusLRadius;
                else
                    return 0;
            }
            set
            {
                if ((tagStatShapeParamStrcT*)m_native != null)
                    StatShapeHandle.op_MemberSelection(m_native)->AnnulusLRadius=value;
            }
        }

        #region 成员方法

        public void ReleaseUnmanagedState()
        {
        }

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// With disposing false nothing happens; no finalizer is declared, so the record is
        /// released only when Dispose() is called.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block disposes the handle even if ReleaseUnmanagedState throws.
                try
                {
                    ReleaseUnmanagedState();
                }
                finally
                {
                    // The handle deletes the record here because its free flag keeps the
                    // constructor value 1; a second Dispose finds the pointer null and deletes
                    // nothing.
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
