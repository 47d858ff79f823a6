/*
 * Presents a native CGLinePlaceInfo structure as typed properties for placing labels along lines.
 * The constructor wraps an existing pointer in a LinePlaceHandle and clears its free flag, so
 * disposing this object never deletes the structure and its owner must keep it alive while this
 * wrapper is used. Each property converts the handle to the raw pointer on every access and reads
 * or writes one field, casting between managed enums and native int codes. With a null pointer,
 * getters return Unknown or 0 and setters do nothing.
 */
using System;

namespace RalteTec.GeoMap
{
    public class LinePlaceInfo : IDisposable
    {
        readonly LinePlaceHandle m_native;

        /// <summary>
        /// 构造函数：包装已有的线注记放置信息，不拥有该指针
        /// </summary>
        public unsafe LinePlaceInfo(System.IntPtr handle)
        {
            m_native = new LinePlaceHandle((CGLinePlaceInfo*)handle.ToPointer());
            // The handle constructor marks its pointer as owned, so clearing the flag right after
            // is what makes this wrapper non-owning.
            m_native.SetFreeFlag(false);
        }

        public IntPtr Handle
        {
            // Returns IntPtr.Zero when the wrapped pointer is null.
            get { unsafe { return new IntPtr((CGLinePlaceInfo*)m_native); } }
        }

        public LinePlaceType Type
        {
            get
            {
                unsafe
                {
                    if ((CGLinePlaceInfo*)m_native == null)
                        return LinePlaceType.Unknown;

                    // The native int is cast straight to the enum, so a code with no matching
                    // member comes back as an unnamed enum value.
                    return (LinePlaceType)((CGLinePlaceInfo*)m_native)->Type;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGLinePlaceInfo*)m_native == null)
                        return;

                    ((CGLinePlaceInfo*)m_native)->Type = (int)value;
                }
            }
        }

        public double Offset
        {
            get
            {
                unsafe
                {
                    return (CGLinePlaceInfo*)m_native == null ? 0 : ((CGLinePlaceInfo*)m_native)->Offset;
                }
            }
            set
            {
                unsafe
                {
                    // A negative offset is dropped without error and the previous value stays; for
                    // example assigning -2 changes nothing, while 0 is stored.
                    if ((CGLinePlaceInfo*)m_native == null || value < 0)
                        return;

                    ((CGLinePlaceInfo*)m_native)->Offset = value;
                }
            }
        }

        public LineRestrictType RestrictType
        {
            get
            {
                unsafe
                {
                    if ((CGLinePlaceInfo*)m_native == null)
                        return LineRestrictType.Unknown;

                    return (LineRestrictType)((CGLinePlaceInfo*)m_native)->RestrictType;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGLinePlaceInfo*)m_native == null)
                        return;

                    ((CGLinePlaceInfo*)m_native)->RestrictType = (int)value;
                }
            }
        }

        public LineSpreadType SpreadType
        {
            get
            {
                unsafe
                {
                    if ((CGLinePlaceInfo*)m_native == null)
                        return LineSpreadType.Unknown;

                    // The getter casts the stored code directly while the setter maps through the
                    // switch below, so after assigning Unknown this returns the member whose value
                    // is 0.
                    return (LineSpreadType)((CGLinePlaceInfo*)m_native)->SpreadType;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGLinePlaceInfo*)m_native == null)
                        return;

                    // Only these three spread types map to native codes 0, 1 and 2. Any other
                    // value, Unknown included, is stored as 0, the same code as AutoSpread.
                    switch (value)
                    {
                        case LineSpreadType.AutoSpread:
                            ((CGLinePlaceInfo*)m_native)->SpreadType = 0;
                            break;
                        case LineSpreadType.CentralizationSpread:
                            ((CGLinePlaceInfo*)m_native)->SpreadType = 1;
                            break;
                        case LineSpreadType.DecentralizeSpread:
                            ((CGLinePlaceInfo*)m_native)->SpreadType = 2;
                            break;
                        default:
                            ((CGLinePlaceInfo*)m_native)->SpreadType = 0;
                            break;
                    }
                }
            }
        }

        public LineRepeatType RepeatType
        {
            get
            {
                unsafe
                {
                    if ((CGLinePlaceInfo*)m_native == null)
                        return LineRepeatType.Unknown;

                    return (LineRepeatType)((CGLinePlaceInfo*)m_native)->RepeatType;
                }
            }
            set
            {
                unsafe
                {
                    if ((CGLinePlaceInfo*)m_native == null)
                        return;

                    ((CGLinePlaceInfo*)m_native)->RepeatType = (int)value;
                }
            }
        }

        public double Interval
        {
            get
            {
                unsafe
                {
                    return (CGLinePlaceInfo*)m_native == null ? 0 : ((CGLinePlaceInfo*)m_native)->Interval;
                }
            }
            set
            {
                unsafe
                {
                    // As with Offset, a negative interval is ignored and zero is stored.
                    if ((CGLinePlaceInfo*)m_native == null || value < 0)
                        return;

                    ((CGLinePlaceInfo*)m_native)->Interval = value;
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // With disposing false nothing is released; the handle is disposed only on an explicit
            // Dispose call.
            if (disposing)
            {
                try
                {
                    // The finally block disposes the handle even if ReleaseManagedLinePlace
                    // throws; with the free flag false, that leaves the native structure in place.
                    ReleaseManagedLinePlace();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseManagedLinePlace()
        {

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
