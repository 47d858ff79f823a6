/*
 * Presents a native CGPointPlaceInfo structure as typed properties for placing labels around
 * points. As in the line and region wrappers, the constructor borrows an existing pointer through
 * a PointPlaceHandle with its free flag cleared, so disposal leaves the structure to its owner.
 * Scalar properties guard against a null pointer and negative numbers. The two array properties
 * copy between managed arrays and the native buffers, so changing a returned array has no effect
 * until it is assigned back.
 */
using System;

namespace RalteTec.GeoMap
{
    public class PointPlaceInfo : IDisposable
    {
        readonly PointPlaceHandle m_native;

        /// <summary>
        /// 构造函数：包装已有的点注记放置信息，不拥有该指针
        /// </summary>
        public unsafe PointPlaceInfo(System.IntPtr handle)
        {
            // The handle constructor marks its pointer as owned, so the flag is cleared next to
            // keep Dispose from deleting a borrowed pointer.
            m_native = new PointPlaceHandle((CGPointPlaceInfo*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }

        public IntPtr Handle
        {
            // Gives IntPtr.Zero when the handle holds null.
            get { unsafe { return new IntPtr((CGPointPlaceInfo*)m_native); } }
        }

        public PointPlaceType Type
        {
            get
            {
                unsafe
                {
                    if ((CGPointPlaceInfo*)m_native == null)
                        return PointPlaceType.Unknown;

                    // The native int is cast directly, so codes outside the enum come back as
                    // unnamed values.
                    return (PointPlaceType)((CGPointPlaceInfo*)m_native)->Type;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGPointPlaceInfo*)m_native == null)
                        return;

                    ((CGPointPlaceInfo*)m_native)->Type = (int)value;
                }
            }
        }

        public double Offset
        {
            get
            {
                unsafe
                {
                    return (CGPointPlaceInfo*)m_native == null ? 0 : ((CGPointPlaceInfo*)m_native)->Offset;
                }
            }
            set
            {
                unsafe
                {
                    // Negative offsets are ignored; 0 and positive values are written.
                    if ((CGPointPlaceInfo*)m_native == null || value < 0)
                        return;

                    ((CGPointPlaceInfo*)m_native)->Offset = value;
                }
            }
        }

        public PointEightLocationPriority[] EightLocationPrioritys
        {
            get
            {
                unsafe
                {
                    int i;
                    PointEightLocationPriority[] pEightLocationPriority = null;

                    if ((CGPointPlaceInfo*)m_native == null)
                        return null;

                    // Each read returns a new 8-element copy of the native priority slots cast to
                    // the enum.
                    pEightLocationPriority = new PointEightLocationPriority[8];
                    for (i = 0; i < 8; i++)
                    {
                        pEightLocationPriority[i] = (PointEightLocationPriority)(((CGPointPlaceInfo*)m_native)->EightLocationPriority[i]);
                    }
                    return pEightLocationPriority;
                }
            }
            set
            {
                unsafe
                {
                    // Only arrays of exactly 8 entries are written; null or a length such as 7 or
                    // 9 leaves every slot unchanged.
                    if ((CGPointPlaceInfo*)m_native == null || value == null || value.Length != 8)
                        return;

                    int i;
                    for (i = 0; i < 8; i++)
                    {
                        ((CGPointPlaceInfo*)((CGPointPlaceInfo*)m_native))->EightLocationPriority[i] = (int)value[i];
                    }
                }
            }
        }

        public double[] LocationPrioritys
        {
            get
            {
                unsafe
                {
                    double* pOLocationPriority;

                    int i;
                    double[] pLocationPriority = null;

                    if ((CGPointPlaceInfo*)m_native == null)
                        return null;

                    pOLocationPriority = ((CGPointPlaceInfo*)m_native)->LocationPriority;
                    // The copy length comes from the native LocationPriorityCount, so with a count
                    // of 3 the result holds the first 3 doubles of the buffer.
                    pLocationPriority = new double[((CGPointPlaceInfo*)m_native)->LocationPriorityCount];
                    for (i = 0; i < pLocationPriority.Length; i++)
                    {
                        pLocationPriority[i] = *(((CGPointPlaceInfo*)m_native)->LocationPriority + i);
                    }
                    return pLocationPriority;
                }
            }
            set
            {
                unsafe
                {
                    // A null assignment leaves the buffer contents alone but sets the count to 0,
                    // so the getter then returns an empty array.
                    if ((CGPointPlaceInfo*)m_native == null)
                        return;
                    else if (value == null)
                    {
                        ((CGPointPlaceInfo*)((CGPointPlaceInfo*)m_native))->LocationPriorityCount = 0;
                        return;
                    }

                    double* pOLocationPriority;

                    int i, count;
                    // At most 20 values are written; a 25-element array stores its first 20 and
                    // sets the count to 20.
                    count = value.Length > 20 ? 20 : value.Length;
                    pOLocationPriority = ((CGPointPlaceInfo*)m_native)->LocationPriority;

                    for (i = 0; i < count; i++)
                    {
                        *(((CGPointPlaceInfo*)m_native)->LocationPriority + i) = value[i];

                    }

                    ((CGPointPlaceInfo*)((CGPointPlaceInfo*)m_native))->LocationPriorityCount = count;
                }
            }
        }

        public bool AvoidPointSymbol
        {
            get
            {
                unsafe
                {
                    sbyte a_bAvoidPointSymbol = 0;

                    if ((CGPointPlaceInfo*)m_native == null)
                        return false;

                    // Only a positive native byte reads as true, zero or negative read false, and
                    // the setter writes 1 or 0.
                    a_bAvoidPointSymbol = (SByte)((CGPointPlaceInfo*)m_native)->AvoidPointSymbol;

                    return a_bAvoidPointSymbol > 0 ? true : false;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGPointPlaceInfo*)m_native == null)
                        return;

                    ((CGPointPlaceInfo*)((CGPointPlaceInfo*)m_native))->AvoidPointSymbol = value ? (SByte)1 : (SByte)0;
                }
            }
        }

        public bool FollowPointSymbolBorder
        {
            get
            {
                unsafe
                {
                    sbyte a_bFollowPointSymbolBorder = 0;

                    if ((CGPointPlaceInfo*)m_native == null)
                        return false;

                    // Same byte encoding as AvoidPointSymbol.
                    a_bFollowPointSymbolBorder = (SByte)((CGPointPlaceInfo*)m_native)->FollowPointSymbolBorder;

                    return a_bFollowPointSymbolBorder > 0 ? true : false;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGPointPlaceInfo*)m_native == null)
                        return;

                    ((CGPointPlaceInfo*)((CGPointPlaceInfo*)m_native))->FollowPointSymbolBorder = value ? (SByte)1 : (SByte)0;
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // With disposing false nothing is released.
            if (disposing)
            {
                try
                {
                    // The finally block disposes the handle even if ReleaseManagedPointPlace
                    // throws; with the free flag cleared, the native structure stays intact.
                    ReleaseManagedPointPlace();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseManagedPointPlace()
        {

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
