/*
 * Presents one native tagMAPSET_FRM_INFO record as managed properties by reading and writing at
 * fixed byte offsets through a MapSetFrmHandle. The name sits at 0, SrID at 64, RevID at 68, and
 * four rectangle doubles from 72 to 96. The constructor puts a new record into the handle, and
 * Dispose disposes the handle, which deletes the record while the handle's free flag is still set.
 * Each accessor first checks for a null record and then does nothing or returns a default: an
 * empty string, 0, null or IntPtr.Zero.
 */
using System;
using System.Runtime.InteropServices;


namespace RalteTec.GeoDataBase
{
    public class MapSetFrmInfo : IDisposable
    {
        /// <summary>
        /// readonly, so one handle serves the whole object's life; the record it holds is the only
        /// storage behind the properties.
        /// </summary>
        private readonly MapSetFrmHandle m_native;

        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr value11;
                // The cast goes through the handle's implicit operator and yields the raw pointer
                // for the null test.
                if ((tagMAPSET_FRM_INFO*)this.m_native == null)
                {
                    value11 = IntPtr.Zero;
                }
                else
                {
                    IntPtr intPtr = new IntPtr((void*)((tagMAPSET_FRM_INFO*)this.m_native));
                    value11 = intPtr;
                }
                return value11;
            }
        }

        public unsafe string Name
        {
            get
            {
                string value;
                string value7 = null;
                if ((tagMAPSET_FRM_INFO*)this.m_native == null)
                {
                    value = string.Empty;
                }
                else
                {
                    // The record begins with the name bytes, so the record pointer itself is read
                    // as a null-terminated narrow string.
                    value7 = new string((sbyte*)MapSetFrmHandle.op_MemberSelection(this.m_native));
                    if (value7 == null)
                    {
                        value = string.Empty;
                    }
                    else
                    {
                        value = value7;
                    }
                }
                return value;
            }
            set
            {
                if ((tagMAPSET_FRM_INFO*)this.m_native == null || value == null)
                {
                }
                else
                {
                    sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                    if (ptr != null)
                    {
                        // Copies at most 63 bytes and always terminates the name inside its
                        // 64-byte field, so the next read stops before SrID.
                        Module1.strncpy((sbyte*)MapSetFrmHandle.op_MemberSelection(this.m_native), ptr, 63u);
                        ((sbyte*)MapSetFrmHandle.op_MemberSelection(this.m_native))[63] = 0;
                        Module1.dyb(ptr);
                    }
                }
            }
        }
        public unsafe int SrID
        {
            get
            {
                int value8;
                if ((tagMAPSET_FRM_INFO*)this.m_native == null)
                {
                    value8 = 0;
                }
                else
                {
                    // SrID is the int right after the 64-byte name field, at byte 64.
                    value8 = *(int*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 64);
                }
                return value8;
            }
            set
            {
                if ((tagMAPSET_FRM_INFO*)this.m_native == null)
                {
                }
                else
                {
                    *(int*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 64) = value;
                }
            }
        }

        public unsafe RalteTec.GeoObjects.Geometry.Rect GetRc()
        {
            RalteTec.GeoObjects.Geometry.Rect value;
            RalteTec.GeoObjects.Geometry.Rect rect = null;
            if ((tagMAPSET_FRM_INFO*)this.m_native == null)
            {
                value = null;
            }
            else
            {
                // Reads XMin, YMin, XMax and YMax from offsets 72, 80, 88 and 96, the same slots
                // SetRc fills. Each call returns a new Rect, so changing that Rect does not touch
                // the record.
                rect = new RalteTec.GeoObjects.Geometry.Rect(*(double*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 72), *(double*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 80), *(double*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 88), *(double*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 96));
                value = rect;
            }
            return value;
        }
        public unsafe void SetRc(RalteTec.GeoObjects.Geometry.Rect newVal)
        {
            // A null Rect leaves the stored rectangle as it was.
            if ((tagMAPSET_FRM_INFO*)this.m_native == null || newVal == null)
            {
            }
            else
            {
                *(double*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 72) = newVal.XMin;
                *(double*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 88) = newVal.XMax;
                *(double*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 80) = newVal.YMin;
                *(double*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 96) = newVal.YMax;
            }
        }
        public unsafe int RevID
        {
            get
            {
                int value13;
                if ((tagMAPSET_FRM_INFO*)this.m_native == null)
                {
                    value13 = 0;
                }
                else
                {
                    // RevID is the int after SrID, at byte 68.
                    value13 = *(int*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 68);
                }
                return value13;
            }
            set
            {
                if ((tagMAPSET_FRM_INFO*)this.m_native == null)
                {
                }
                else
                {
                    *(int*)((IntPtr)(void*)MapSetFrmHandle.op_MemberSelection(this.m_native) + 68) = value;
                }
            }
        }

       
        /// <summary>
        /// Empty hook that Dispose(true) runs before the handle is disposed.
        /// </summary>
        public void DisposeManagedState()
        {
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // The finally block disposes the handle even if DisposeManagedState throws.
                try
                {
                    this.DisposeManagedState();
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

        /// <summary>
        /// A new MapSetFrmInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe MapSetFrmInfo()
        {
            this.m_native = new MapSetFrmHandle();
            // If gdb_New returns null, Attach leaves the handle empty, and every property falls
            // back to its default.
            this.m_native.op_Assign(Module1.gdb_New<tagMAPSET_FRM_INFO>());
        }
    }
}
