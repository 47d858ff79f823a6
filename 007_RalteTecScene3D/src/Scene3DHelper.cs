/*
 * Wraps native parameter and result blocks for terrain analysis, explosions, sections, length,
 * area and sunlight as managed objects. Each wrapper keeps the pointer passed to its constructor
 * and reads or writes fields at fixed byte offsets from it, so those offsets must match the native
 * layout. The three TerrainAnalyzeInfo subclasses also point the base field m_native_inner at the
 * same block and set m_type. Every constructor sets m_bfree to false, and while it stays false
 * FreeNative deletes nothing, leaving the block to whoever allocated it. Handle returns the same
 * address for passing back to native calls.
 */
using System;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// 可视域分析信息类
    /// </summary>
    public class ViewShedAnalyzeInfo : TerrainAnalyzeInfo
    {
        /// <summary>
        /// Holds the same address as the base m_native_inner, typed as CViewShedInfo so the
        /// properties below can reach its fields.
        /// </summary>
        private unsafe CViewShedInfo* m_native;

        /// <summary>
        /// The base constructor gets IntPtr.Zero, and the real handle is attached afterwards.
        /// </summary>
        public unsafe ViewShedAnalyzeInfo(IntPtr handle) : base(IntPtr.Zero)
        {
            bool bSuc = false;
            try
            {
                // Anything the base constructor left in m_native_inner is deleted first, so that
                // block is not lost when the field is repointed at the handle.
                if (m_native_inner != null)
                {
                    Module1.delete((void*)m_native_inner);
                    m_native_inner = null;
                }
                // handle must point to a live CViewShedInfo block. Nothing here checks for zero,
                // and the accessors dereference it directly.
                m_native = (CViewShedInfo*)handle.ToPointer();
                m_native_inner = (CAnalyzeData*)m_native;
                // The wrapper does not own the block, so FreeNative skips the delete unless
                // m_bfree is later set to true.
                m_bfree = false;
                m_type = TerrainAnalyzeType.ViewShed_Analyze;
                bSuc = true;
            }
            finally
            {
                // Reached only when a step above throws; Dispose(true) then runs before the
                // exception leaves the constructor.
                if (!bSuc)
                    Dispose(true);
            }
        }

        /// <summary>
        /// Deletes the block only when it is non-null and owned, and it clears both pointers so
        /// that a second call does nothing.
        /// </summary>
        private unsafe void FreeNative()
        {
            if (m_native != null && m_bfree)
            {
                Module1.delete((void*)m_native);
                m_native = null;
                m_native_inner = null;
            }
        }

        /// <summary>
        /// Both branches free the native block and then, in a finally, run base disposal even if
        /// FreeNative throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    FreeNative();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    FreeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        ///	<summary>
        /// 句柄
        ///	</summary>
        public unsafe IntPtr Handle
        {
            // Returns the same address that was passed in, not a copy.
            get { return (IntPtr)(void*)m_native; }
        }

        ///	<summary>
        /// 起始位置
        ///	</summary>
        public unsafe int StartPos
        {
            get
            {
                // The layout read here is an int at offset 0, an int at 4, then doubles at 8 and
                // 16.
                int result = *(int*)m_native;
                return result;
            }
            set { *(int*)m_native = value; }
        }

        ///	<summary>
        /// 起始范围
        ///	</summary>
        public unsafe int StartReg
        {
            get
            {
                int result = *(int*)((byte*)m_native + 4);
                return result;
            }
            set { *(int*)((byte*)m_native + 4) = value; }
        }

        ///	<summary>
        /// 高度
        ///	</summary>
        public unsafe double Height
        {
            get
            {
                // The double starts at offset 8, right after the two 4-byte ints.
                double result = *(double*)((byte*)m_native + 8);
                return result;
            }
            set { *(double*)((byte*)m_native + 8) = value; }
        }

        ///	<summary>
        /// 容差
        ///	</summary>
        public unsafe double Alpha
        {
            get
            {
                double result = *(double*)((byte*)m_native + 16);
                return result;
            }
            set { *(double*)((byte*)m_native + 16) = value; }
        }
    }

    /// <summary>
    /// Exposes a point query result stored as seven consecutive doubles: three coordinates at 0, 8
    /// and 16, then single values from offset 24 to 56 in steps of 8.
    /// </summary>
    public class PointQueryInfo : TerrainAnalyzeInfo
    {
        private unsafe CPointQueryInfo* m_native;

        /// <summary>
        /// Follows the same attach sequence as ViewShedAnalyzeInfo and tags the data as
        /// TerrainAnalyzeType.Point_Query.
        /// </summary>
        public unsafe PointQueryInfo(IntPtr handle) : base(IntPtr.Zero)
        {
            bool bSuc = false;
            try
            {
                if (m_native_inner != null)
                {
                    Module1.delete((void*)m_native_inner);
                    m_native_inner = null;
                }
                m_native = (CPointQueryInfo*)handle.ToPointer();
                m_native_inner = (CAnalyzeData*)m_native;
                m_bfree = false;
                m_type = TerrainAnalyzeType.Point_Query;
                bSuc = true;
            }
            finally
            {
                if (!bSuc)
                    Dispose(true);
            }
        }

        /// <summary>
        /// Follows the same rule as ViewShedAnalyzeInfo: only an owned, non-null block is deleted.
        /// </summary>
        private unsafe void FreeNative()
        {
            if (m_native != null && m_bfree)
            {
                Module1.delete((void*)m_native);
                m_native = null;
                m_native_inner = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Follows the same chain: free the owned block, then run base disposal in a finally.
            if (disposing)
            {
                try
                {
                    FreeNative();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    FreeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        public unsafe IntPtr Handle
        {
            get { return (IntPtr)(void*)m_native; }
        }

        public unsafe RalteTec.GeoObjects.Geometry.Dot3D Pnt
        {
            get
            {
                // A new Dot3D is built from the three doubles on each get, so changing the
                // returned value does not write back; assign Pnt to update the block.
                RalteTec.GeoObjects.Geometry.Dot3D dot3d = new RalteTec.GeoObjects.Geometry.Dot3D(*(double*)m_native, *(double*)((byte*)m_native + 8), *(double*)((byte*)m_native + 16));
                return dot3d;
            }
            set
            {
                *(double*)m_native = value.X;
                *(double*)((byte*)m_native + 8) = value.Y;
                *(double*)((byte*)m_native + 16) = value.Z;
            }
        }

        public unsafe double Lon
        {
            get
            {
                // Offset 24 follows the 24 bytes used by Pnt.
                double result = *(double*)((byte*)m_native + 24);
                return result;
            }
            set { *(double*)((byte*)m_native + 24) = value; }
        }

        public unsafe double Lat
        {
            get
            {
                double result = *(double*)((byte*)m_native + 32);
                return result;
            }
            set { *(double*)((byte*)m_native + 32) = value; }
        }

        public unsafe double Height
        {
            get
            {
                double result = *(double*)((byte*)m_native + 40);
                return result;
            }
            set { *(double*)((byte*)m_native + 40) = value; }
        }

        public unsafe double Slope
        {
            get
            {
                double result = *(double*)((byte*)m_native + 48);
                return result;
            }
            set { *(double*)((byte*)m_native + 48) = value; }
        }

        public unsafe double Aspect
        {
            get
            {
                // Offset 56 holds the last of the seven doubles, so the block must be at least 64
                // bytes.
                double result = *(double*)((byte*)m_native + 56);
                return result;
            }
            set { *(double*)((byte*)m_native + 56) = value; }
        }
    }

    /// <summary>
    /// Exposes two 3D points and an int: the start point at offsets 0 to 16, the end point at 24 to
    /// 40, and Visible at 48.
    /// </summary>
    public class VisibleInfo : TerrainAnalyzeInfo
    {
        private unsafe CVisibleInfo* m_native;

        public unsafe VisibleInfo(IntPtr handle) : base(IntPtr.Zero)
        {
            bool bSuc = false;
            try
            {
                if (m_native_inner != null)
                {
                    Module1.delete((void*)m_native_inner);
                    m_native_inner = null;
                }
                m_native = (CVisibleInfo*)handle.ToPointer();
                m_native_inner = (CAnalyzeData*)m_native;
                m_bfree = false;
                m_type = TerrainAnalyzeType.Visible_Analyze;
                bSuc = true;
            }
            finally
            {
                if (!bSuc)
                    Dispose(true);
            }
        }

        private unsafe void FreeNative()
        {
            if (m_native != null && m_bfree)
            {
                Module1.delete((void*)m_native);
                m_native = null;
                m_native_inner = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    FreeNative();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    FreeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        public unsafe IntPtr Handle
        {
            get { return (IntPtr)(void*)m_native; }
        }

        public unsafe RalteTec.GeoObjects.Geometry.Dot3D StartDot
        {
            get
            {
                RalteTec.GeoObjects.Geometry.Dot3D dot3d = new RalteTec.GeoObjects.Geometry.Dot3D(*(double*)m_native, *(double*)((byte*)m_native + 8), *(double*)((byte*)m_native + 16));
                return dot3d;
            }
            set
            {
                *(double*)m_native = value.X;
                *(double*)((byte*)m_native + 8) = value.Y;
                *(double*)((byte*)m_native + 16) = value.Z;
            }
        }

        public unsafe RalteTec.GeoObjects.Geometry.Dot3D EndDot
        {
            get
            {
                // EndDot reads the second run of three doubles. For example, a block holding 1, 2,
                // 3, 4, 5, 6 gives StartDot (1,2,3) and EndDot (4,5,6).
                RalteTec.GeoObjects.Geometry.Dot3D dot3d = new RalteTec.GeoObjects.Geometry.Dot3D(*(double*)((byte*)m_native + 24), *(double*)((byte*)m_native + 32), *(double*)((byte*)m_native + 40));
                return dot3d;
            }
            set
            {
                *(double*)((byte*)m_native + 24) = value.X;
                *(double*)((byte*)m_native + 32) = value.Y;
                *(double*)((byte*)m_native + 40) = value.Z;
            }
        }

        public unsafe int Visible
        {
            get
            {
                // This int sits at 48, right after EndDot's last double, which ends at byte 47.
                int result = *(int*)((byte*)m_native + 48);
                return result;
            }
            set { *(int*)((byte*)m_native + 48) = value; }
        }
    }

    /// <summary>
    /// A standalone wrapper, not a TerrainAnalyzeInfo. Its block holds an int style at 0, an int
    /// axis at 4, a float at 8, an int at 12 and a float at 16, 20 bytes in all.
    /// </summary>
    public class BombInfo : IDisposable
    {
        private unsafe CBombInfo* m_native;
        private bool m_bfree;

        public unsafe BombInfo(IntPtr handle)
        {
            if (m_native != null)
            {
                Module1.delete((void*)m_native);
                m_native = null;
            }
            // The block stays with the caller because m_bfree is false, so Dispose will not delete
            // it.
            m_native = (CBombInfo*)handle.ToPointer();
            m_bfree = false;
        }

        private unsafe void FreeNative()
        {
            if (m_native != null && m_bfree)
            {
                Module1.delete((void*)m_native);
                m_native = null;
            }
        }

        /// <summary>
        /// disposing makes no difference here, since both branches only call FreeNative.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNative();
            }
            else
            {
                FreeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // SuppressFinalize tells the garbage collector not to run a finalizer for this object
            // once it is disposed.
            GC.SuppressFinalize(this);
        }

        public unsafe IntPtr Handle
        {
            get { return (IntPtr)(void*)m_native; }
        }

        public unsafe BombType CurBombStyle
        {
            get
            {
                // The stored int is cast straight to BombType, so a value with no matching member
                // still comes back as that number.
                BombType result = (BombType)(*(int*)m_native);
                return result;
            }
            set { *(int*)m_native = (int)value; }
        }

        public unsafe AxisDirection AxisType
        {
            get
            {
                // The native int is offset by 3 from the AxisDirection value. A stored 0 reads as
                // the member numbered 3, and setting a member numbered 5 stores 2.
                AxisDirection result = (AxisDirection)(*(int*)((byte*)m_native + 4) + 3);
                return result;
            }
            set { *(int*)((byte*)m_native + 4) = (int)value - 3; }
        }

        public unsafe float ExpDis
        {
            get
            {
                // Reads a 4-byte float, unlike the doubles used by the terrain wrappers.
                float result = *(float*)((byte*)m_native + 8);
                return result;
            }
            set { *(float*)((byte*)m_native + 8) = value; }
        }

        public unsafe int BombFrameNum
        {
            get
            {
                int result = *(int*)((byte*)m_native + 12);
                return result;
            }
            set { *(int*)((byte*)m_native + 12) = value; }
        }

        public unsafe float RadioScale
        {
            get
            {
                float result = *(float*)((byte*)m_native + 16);
                return result;
            }
            set { *(float*)((byte*)m_native + 16) = value; }
        }
    }

    /// <summary>
    /// Wraps a section block. The accessors use a double at 8 and ints at 16, 20 and 24, and they
    /// leave bytes 0 to 7 untouched.
    /// </summary>
    public class TerrainCutInfo : IDisposable
    {
        private unsafe CTerSectInfo* m_native;
        private bool m_bfree;

        public unsafe TerrainCutInfo(IntPtr handle)
        {
            if (m_native != null)
            {
                Module1.delete((void*)m_native);
                m_native = null;
            }

            // The block is not owned, since m_bfree is false, so FreeNative leaves it in place.
            m_native = (CTerSectInfo*)handle.ToPointer();
            m_bfree = false;
        }

        /// <summary>
        /// m_native is cleared after the delete, so a repeated Dispose does not delete twice.
        /// </summary>
        private unsafe void FreeNative()
        {
            if (m_native != null && m_bfree)
            {
                Module1.delete((void*)m_native);
                m_native = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNative();
            }
            else
            {
                FreeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe IntPtr Handle
        {
            get { return (IntPtr)(void*)m_native; }
        }

        public unsafe int ShowSection
        {
            get
            {
                int result = *(int*)((byte*)m_native + 16);
                return result;
            }
            set { *(int*)((byte*)m_native + 16) = value; }
        }

        public unsafe int SampleState
        {
            get
            {
                int result = *(int*)((byte*)m_native + 20);
                return result;
            }
            set { *(int*)((byte*)m_native + 20) = value; }
        }

        public unsafe double LinWidth
        {
            get
            {
                // LinWidth sits at offset 8, before ShowSection, although it is declared after it
                // here.
                double result = *(double*)((byte*)m_native + 8);
                return result;
            }
            set { *(double*)((byte*)m_native + 8) = value; }
        }

        public unsafe int SamplePntNum
        {
            get
            {
                // SamplePntNum at 24 is the last int. Together with LinWidth at 8, the accessors
                // cover bytes 8 to 27.
                int result = *(int*)((byte*)m_native + 24);
                return result;
            }
            set { *(int*)((byte*)m_native + 24) = value; }
        }
    }

    /// <summary>
    /// Gives access only to the handle of a length result; none of the block's fields are read
    /// here.
    /// </summary>
    public class LinLengthInfo : IDisposable
    {
        private unsafe CLinLengthInfo* m_native;
        private bool m_bfree;

        public unsafe LinLengthInfo(IntPtr handle)
        {
            if (m_native != null)
            {
                Module1.delete((void*)m_native);
                m_native = null;
            }
            // When LengthMeasureTool.GetMeasureInfo builds this wrapper, the address lies inside
            // the tool, which is why m_bfree must stay false.
            m_native = (CLinLengthInfo*)handle.ToPointer();
            m_bfree = false;
        }

        private unsafe void FreeNative()
        {
            if (m_native != null && m_bfree)
            {
                Module1.delete((void*)m_native);
                m_native = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNative();
            }
            else
            {
                FreeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe IntPtr Handle
        {
            get { return (IntPtr)(void*)m_native; }
        }
    }

    /// <summary>
    /// A read-only view of an area result, with Area as a double at offset 0 and PrjArea at 8.
    /// </summary>
    public class SurfaceAreaInfo : IDisposable
    {
        private bool m_bfree;
        private unsafe CSurfaceAreaInfo* m_native;

        public unsafe SurfaceAreaInfo(IntPtr handle)
        {
            if (m_native != null)
            {
                Module1.delete((void*)m_native);
                m_native = null;
            }
            // AreaMeasureTool.GetMeasureInfo passes the address of its m_hit field here, so the
            // data belongs to the tool and is read live on each get.
            m_native = (CSurfaceAreaInfo*)handle.ToPointer();
            m_bfree = false;
        }

        private unsafe void FreeNative()
        {
            if (m_native != null && m_bfree)
            {
                Module1.delete((void*)m_native);
                m_native = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNative();
            }
            else
            {
                FreeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe IntPtr Handle
        {
            get { return (IntPtr)(void*)m_native; }
        }

        public unsafe double Area
        {
            get
            {
                double result = *(double*)m_native;
                return result;
            }
        }

        public unsafe double PrjArea
        {
            get
            {
                // PrjArea is the double at offset 8, so the block holds at least 16 bytes.
                double result = *(double*)((byte*)m_native + 8);
                return result;
            }
        }
    }

    /// <summary>
    /// Holds sunlight settings: an int at 0, two one-byte flags at 20 and 21, and doubles at 24 and
    /// 32.
    /// </summary>
    public class SunLightInfo : IDisposable
    {
        private bool m_bfree;
        private unsafe CSunLightInfo* m_native;

        /// <summary>
        /// Takes the handle without owning it. A zero handle is stored as null, and the accessors
        /// would then dereference it.
        /// </summary>
        public unsafe SunLightInfo(IntPtr handle)
        {
            m_native = (CSunLightInfo*)handle.ToPointer();
            m_bfree = false;
        }

        private unsafe void FreeNative()
        {
            if (m_native != null && m_bfree)
            {
                Module1.delete((void*)m_native);
                m_native = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                FreeNative();
            }
            else
            {
                FreeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe IntPtr Handle
        {
            get { return (IntPtr)(void*)m_native; }
        }

        public unsafe int TimeZone
        {
            get
            {
                // TimeZone is the int at offset 0; bytes 4 to 19 are not reached by any accessor.
                int result = *(int*)m_native;
                return result;
            }
            set { *(int*)m_native = value; }
        }

        public unsafe bool IsUseAmbient
        {
            get
            {
                // Reads one byte and treats any non-zero value as true. The setter writes one byte
                // through bool*, so 1 or 0 is stored.
                bool flag = *((byte*)m_native + 20) != 0;
                return flag;
            }
            set { *(bool*)((byte*)m_native + 20) = value; }
        }

        public unsafe bool IsPlaneMode
        {
            get
            {
                bool flag = *((byte*)m_native + 21) != 0;
                return flag;
            }
            set { *(bool*)((byte*)m_native + 21) = value; }
        }

        public unsafe double AltitudeAngle
        {
            get
            {
                // Offset 24 is the first multiple of 8 after the flag bytes at 20 and 21.
                double result = *(double*)((byte*)m_native + 24);
                return result;
            }
            set { *(double*)((byte*)m_native + 24) = value; }
        }

        public unsafe double AzimuthAngle
        {
            get
            {
                double result = *(double*)((byte*)m_native + 32);
                return result;
            }
            set { *(double*)((byte*)m_native + 32) = value; }
        }
    }
}
