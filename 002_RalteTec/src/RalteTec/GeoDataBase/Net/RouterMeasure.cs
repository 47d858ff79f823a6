/*
 * Wraps a native route-measure location record whose fields are read and written at fixed byte
 * offsets. NativeRouteMeasureLocation owns the pointer and deletes it on replacement or dispose
 * while its free flag is set. RouteMeasureLoc allocates the record in its constructor and maps
 * each property to a slot: a type byte at 0, a 32-bit route ID at 4, a 16-bit unit code at 8,
 * doubles at 16, 32 and 40, and a 32-bit flag at 24. PntMVal and LineFromMVal share offset 32, so
 * writing one changes what the other reads. After Dispose the pointer is null and every getter
 * returns its default.
 */
using System;


using RalteTec.GeoObjects.Geometry;

/// <summary>
/// Holds one RouteMeasureLocation pointer. The free flag starts true, so the holder deletes what it
/// holds unless told otherwise.
/// </summary>
internal unsafe class NativeRouteMeasureLocation : IDisposable
{
    private RouteMeasureLocation* _ptr;
    /// <summary>
    /// When false, Attach and FreePointer leave the native record alone, and whoever owns it must
    /// release it.
    /// </summary>
    private bool _bFree;

    public NativeRouteMeasureLocation()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreePointer()
    {
        // The field is nulled after deleting, so calling Dispose twice deletes only once.
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void ReleaseAll()
    {
        FreePointer();
    }

    /// <summary>
    /// Returns this so allocation and attachment fit in one expression.
    /// </summary>
    public NativeRouteMeasureLocation Assign(RouteMeasureLocation* t)
    {
        Attach(t);
        return this;
    }

    public static RouteMeasureLocation* GetPointer(NativeRouteMeasureLocation an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Reads the field of an; a null holder throws NullReferenceException rather than giving a null
    /// pointer.
    /// </summary>
    public static implicit operator RouteMeasureLocation*(NativeRouteMeasureLocation an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Gives up ownership without deleting; the returned pointer must be freed by the caller.
    /// </summary>
    public RouteMeasureLocation* Detach()
    {
        RouteMeasureLocation* c = _ptr;
        _ptr = null;
        return c;
    }

    /// <summary>
    /// Attaching a different non-null pointer deletes the current one first, when _bFree is
    /// set. Attaching the same pointer again leaves it alone, which avoids deleting the object
    /// being kept. Attaching null detaches without freeing.
    /// </summary>
    public void Attach(RouteMeasureLocation* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree) Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// The flag is checked at each delete, so changing it just before Dispose decides whether the
    /// record is freed.
    /// </summary>
    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Either argument ends in FreePointer, so both paths release the record the same way.
    /// </summary>
    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            ReleaseAll();
        }
        else
        {
            FreePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
    /// 线状区线目标中的点定位信息
    /// </summary>
    public class RouteMeasureLoc  :  IDisposable
    {
        /// <summary>
        /// Readonly holder created in the constructor; only the pointer inside it can be null.
        /// </summary>
        private readonly NativeRouteMeasureLocation m_pRMLoc;

        /// <summary>
        /// Creates a new zeroed 48-byte record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe RouteMeasureLoc()
        {
            m_pRMLoc = new NativeRouteMeasureLocation();
            // Allocates sizeof(RouteMeasureLocation) bytes and gives ownership to the holder with
            // the free flag true.
            m_pRMLoc.Assign((RouteMeasureLocation*)Module1.@new((uint)sizeof(RouteMeasureLocation)));
        }

        /// <summary>
        /// RouteMeasureLocation指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // After Dispose this becomes IntPtr.Zero, while an IntPtr taken earlier keeps the
                // freed address.
                var ptrSet = new IntPtr((void*)(RouteMeasureLocation*)m_pRMLoc);

                return ptrSet;
            }
        }

        /// <summary>
        /// 定位方式：Point or Line
        /// </summary>
        public unsafe RouteType Type
        {
            get
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return RouteType.MValPnt;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                // Only the first byte decides. 0 is MValPnt and 1 is MValLin; any other byte, for
                // example 7, also reads as MValPnt, the same as the null-record default.
                switch (*((sbyte*)RMLoc))
                {
                    case 0:
                        return RouteType.MValPnt;
                    case 1:
                        return RouteType.MValLin;
                    default:
                        return RouteType.MValPnt;
                }
            }
            set
            {
                // Values outside MValPnt and MValLin are ignored.
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return;
                }
                switch (value)
                {
                    // Writes one byte at offset 0 and leaves the rest of the record as it was.
                    case RouteType.MValPnt:
                        *((sbyte*)(RouteMeasureLocation*)m_pRMLoc) = 0;
                        break;
                    case RouteType.MValLin:
                        *((sbyte*)(RouteMeasureLocation*)m_pRMLoc) = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// 线路ID
        /// </summary>
        public unsafe Int32 RouteID
        {
            get
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return 0;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                // 32-bit value at offset 4. Bytes 1 to 3, between the type byte and this field,
                // are not touched by any property.
                return *((Int32*)((sbyte*)RMLoc + 4));
            }
            set
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                *((Int32*)((sbyte*)RMLoc + 4)) = value;
            }
        }

        /// <summary>
        /// 测量单位:eMUndef=0,eMM=1,eMCM=2,eMDM=3,eMM1=10,eMKM=11,eMINCH=20,eMFOOT=21,eMYARD=22,eMMILE=23
        /// </summary>
        public unsafe Int32 Units
        {
            get
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return 0;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                return *((Int16*)((sbyte*)RMLoc + 8));
            }
            // Stored as a 16-bit value at offset 8 and widened on read. For example, 11 is written
            // as the short 11 and read back as 11, but values outside the 16-bit range do not
            // survive the round trip.
            set
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                *((Int16*)((sbyte*)RMLoc + 8)) = (Int16)value;
            }
        }

        /// <summary>
        /// 偏移量
        /// </summary>
        public unsafe double LateralOffset
        {
            get
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return 0.0;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                // Double at offset 16. Bytes 10 to 15, after the unit code, are not used by any
                // property.
                return *((Double*)((sbyte*)RMLoc + 16));
            }
            set
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                *((Double*)((sbyte*)RMLoc + 16)) = value;
            }
        }

        /// <summary>
        /// 测量值方向偏移
        /// </summary>
        public unsafe bool MDirectionOffsetting
        {
            get
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return false;
                }
                bool bRetValue;
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                // Any nonzero integer, for example 5, reads as true. The setter only ever writes 1
                // or 0.
                bRetValue = (*((Int32*)((sbyte*)RMLoc + 24)) != 0);
                return bRetValue;
            }
            set
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                *((Int32*)((sbyte*)RMLoc + 24)) = value ? 1 : 0;
            }
        }

        /// <summary>
        /// 点事件测量值：如里程400.0
        /// </summary>
        public unsafe double PntMVal
        {
            get
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return 0.0;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                // Shares offset 32 with LineFromMVal: setting PntMVal to 400.0 makes LineFromMVal
                // read 400.0 as well.
                return *((Double*)((sbyte*)RMLoc + 32));
            }
            set
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                *((Double*)((sbyte*)RMLoc + 32)) = value;
            }
        }


        /// <summary>
        /// 线事件起始位置的测量值:如起始已桩号100.0-已桩号300.0为线事件段：100.0就是起始测量值
        /// </summary>
        public unsafe double LineFromMVal
        {
            get
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return 0.0;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                // Same 8 bytes as PntMVal. For a segment from 100.0 to 300.0, this slot holds
                // 100.0 and LineToMVal at offset 40 holds 300.0.
                return *((Double*)((sbyte*)RMLoc + 32));
            }
            set
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                *((Double*)((sbyte*)RMLoc + 32)) = value;
            }
        }

        /// <summary>
        /// 线事件终止位置的测量值:如起始已桩号100.0-已桩号300.0为线事件段：300.0就是终止测量值
        /// </summary>
        public unsafe double LineToMVal
        {
            get
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return 0.0;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                // Offset 40 holds the last 8 bytes of the record and overlaps no other property.
                return *((Double*)((sbyte*)RMLoc + 40));
            }
            set
            {
                if ((RouteMeasureLocation*)m_pRMLoc == null)
                {
                    return;
                }
                RouteMeasureLocation* RMLoc = m_pRMLoc;
                *((Double*)((sbyte*)RMLoc + 40)) = value;
            }
        }

        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseManagedLoc()
        {
        }

        /// <summary>
        /// The finally block frees the native record even if ReleaseManagedLoc throws. The holder
        /// nulls its pointer, so a second Dispose does nothing.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManagedLoc();
                }
                finally
                {
                    m_pRMLoc.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
