/*
 * Presents a native CGRegionPlaceInfo structure as typed properties for placing labels on regions:
 * placement type, whether to try outside placement, small-region limits and duplicate handling.
 * The constructor borrows an existing pointer through a RegionPlaceHandle with the free flag
 * cleared, so disposing only drops the wrapper and leaves the structure to its owner. Every
 * property casts the handle to the raw pointer on each access, returns Unknown, false or 0 when it
 * is null, and otherwise reads or writes one native field directly.
 */
using System;

namespace RalteTec.GeoMap
{
    public class RegionPlaceInfo : IDisposable
    {
        readonly RegionPlaceHandle m_native;

        /// <summary>
        /// 构造函数：包装已有的区注记放置信息，不拥有该指针
        /// </summary>
        public unsafe RegionPlaceInfo(System.IntPtr handle)
        {
            m_native = new RegionPlaceHandle((CGRegionPlaceInfo*)handle.ToPointer());
            // The handle constructor marks the pointer as owned; clearing the flag here keeps
            // Dispose from deleting a structure this wrapper only borrows.
            m_native.SetFreeFlag(false);
        }

        public IntPtr Handle
        {
            // Returns IntPtr.Zero when the handle holds null.
            get { unsafe { return new IntPtr((CGRegionPlaceInfo*)m_native); } }
        }

        public RegPlaceType Type
        {
            get
            {
                unsafe
                {
                    if ((CGRegionPlaceInfo*)m_native == null)
                        return RegPlaceType.Unknown;

                    // Native codes are cast directly to RegPlaceType, so an unlisted code yields
                    // an unnamed enum value.
                    return (RegPlaceType)((CGRegionPlaceInfo*)m_native)->Type;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGRegionPlaceInfo*)m_native == null)
                        return;

                    ((CGRegionPlaceInfo*)m_native)->Type = (int)value;
                }
            }
        }

        public bool TryLabelOutside
        {
            get
            {
                unsafe
                {
                    sbyte a_bTryLabelOutside = 0;

                    if ((CGRegionPlaceInfo*)m_native == null)
                        return false;

                    // Only a positive native byte reads as true; the setter writes 1 or 0.
                    a_bTryLabelOutside = (SByte)((CGRegionPlaceInfo*)m_native)->TryLabelOutside;

                    return a_bTryLabelOutside > 0 ? true : false;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGRegionPlaceInfo*)m_native == null)
                        return;

                    ((CGRegionPlaceInfo*)((CGRegionPlaceInfo*)m_native))->TryLabelOutside = value ? (SByte)1 : (SByte)0;
                }
            }
        }

        public bool LimitLabelSmallRegion
        {
            get
            {
                unsafe
                {
                    sbyte a_bLimitLabelSmallRegion = 0;
                    if ((CGRegionPlaceInfo*)m_native == null)
                        return false;

                    // Uses the same positive-means-true byte encoding as TryLabelOutside.
                    a_bLimitLabelSmallRegion = (SByte)((CGRegionPlaceInfo*)m_native)->LimitLabelSmallRegion;

                    return a_bLimitLabelSmallRegion > 0 ? true : false;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGRegionPlaceInfo*)m_native == null)
                        return;

                    ((CGRegionPlaceInfo*)((CGRegionPlaceInfo*)m_native))->LimitLabelSmallRegion = value ? (SByte)1 : (SByte)0;
                }
            }
        }

        public double SmallRegionMaxArea
        {
            get
            {
                unsafe
                {
                    return (CGRegionPlaceInfo*)m_native == null ? 0 : ((CGRegionPlaceInfo*)m_native)->SmallRegionMaxArea;
                }
            }
            set
            {
                unsafe
                {
                    // Negative areas are ignored and keep the previous value; 0 is stored as
                    // given.
                    if ((CGRegionPlaceInfo*)m_native == null || value < 0)
                        return;

                    ((CGRegionPlaceInfo*)m_native)->SmallRegionMaxArea = value;
                }
            }
        }

        public DuplicateType DuplicateType
        {
            get
            {
                unsafe
                {
                    if ((CGRegionPlaceInfo*)m_native == null)
                        return DuplicateType.Unknown;

                    // Cast directly from the native int, like Type.
                    return (DuplicateType)((CGRegionPlaceInfo*)m_native)->DuplicateType;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGRegionPlaceInfo*)m_native == null)
                        return;

                    ((CGRegionPlaceInfo*)m_native)->DuplicateType = (int)value;
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // With disposing false, nothing is released.
            if (disposing)
            {
                try
                {
                    // The finally block disposes the handle even if ReleaseManagedRegionPlace
                    // throws; since the handle does not own the pointer, the structure is not
                    // deleted.
                    ReleaseManagedRegionPlace();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseManagedRegionPlace()
        {

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
