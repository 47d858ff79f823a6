/*
 * Managed views over native terrain-analysis records. TerrainAnalyzeInfo wraps a CAnalyzeData
 * pointer and an analysis type. FloodAnalyzeInfo and CutFillAnalyzeInfo take a pointer to their
 * larger native record and keep it typed in m_native as well as in the inherited m_native_inner.
 * Their properties then read and write the record's fields in native memory directly. Every shown
 * constructor sets m_bfree to false, so disposal deletes nothing until m_bfree becomes true. When
 * it is true, the derived release deletes first and nulls m_native_inner, so the base release does
 * not delete again. The handle passed in must point to a live record for as long as the properties
 * are used.
 */
using System;
using System.Runtime.InteropServices ;

namespace RalteTec.Scene3D
{
    public class TerrainAnalyzeInfo : IDisposable
    {
        /// <summary>
        /// Set to Unknown by the base constructor and replaced by each subclass constructor;
        /// callers may change it through AnalyzeType.
        /// </summary>
        protected TerrainAnalyzeType m_type;
        protected unsafe CAnalyzeData * m_native_inner ;
        /// <summary>
        /// Ownership flag: the native record is deleted on release only when this is true.
        /// </summary>
        protected bool m_bfree;

        /// <summary>
        /// Takes the handle as is without owning it; the subclasses pass IntPtr.Zero here and set
        /// the pointers themselves.
        /// </summary>
        public unsafe TerrainAnalyzeInfo(IntPtr handle)
        {
            if (this.m_native_inner != null)
            {
                Module1.delete(this.m_native_inner);
                this.m_native_inner = null;
            }
            this.m_native_inner = (CAnalyzeData*)handle.ToPointer();
            this.m_type = TerrainAnalyzeType.Unknown;
            this.m_bfree = false;
        }

        /// <summary>
        /// 释放对象，成为析构函数的具体实现
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            // Both conditions are required; nulling the pointer after the delete makes a second
            // Dispose skip it.
            if (this.m_native_inner != null && this.m_bfree)
            {
                Module1.delete(this.m_native_inner);
                this.m_native_inner = null;
            }
        }
        //end Dispose

        private void ReleaseManaged() 
        {
            ReleaseUnmanaged() ;
        }

        /// <summary>
        /// Zero when built from IntPtr.Zero or after the record has been deleted.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr(this.m_native_inner) ;
            }
        }
        
        public TerrainAnalyzeType AnalyzeType
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        // methods
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged() ;
            }
            else
            {
                ReleaseUnmanaged() ;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public class FloodAnalyzeInfo : TerrainAnalyzeInfo
    {
        /// <summary>
        /// Holds the same address as m_native_inner, typed as the flood record.
        /// </summary>
        private unsafe CFloodAnalyzeInfo * m_native ;

        /// <summary>
        /// The base is built with IntPtr.Zero and both pointers are then set from handle; if the
        /// try throws, num stays false and base.Dispose(true) runs.
        /// </summary>
        public unsafe FloodAnalyzeInfo(IntPtr handle) : base(IntPtr.Zero)
        {
            bool num = false;
            try
            {
                if (this.m_native_inner != null)
                {
                    Module1.delete(this.m_native_inner);
                    this.m_native_inner = null;
                }
                //自己管理内存(bfree = false)
                this.m_native = (CFloodAnalyzeInfo*)(handle.ToPointer());
                this.m_native_inner = (CAnalyzeData*)(this.m_native);
                this.m_bfree = false;
                this.m_type = TerrainAnalyzeType.Flood_Analyze;
                num = true;
            }
            finally
            {
                if (!num)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Deletes through the typed pointer and nulls both fields, so the base release that
        /// follows finds m_native_inner null and does not delete the record a second time.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if ((this.m_native != null) && this.m_bfree)
            {
                Module1.delete(this.m_native);
                this.m_native = null;
                this.m_native_inner = null;
            }
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged() ;
        }

        /// <summary>
        /// Declared without override, so which Handle runs depends on the static type used; in the
        /// shown constructors both fields hold the same address.
        /// </summary>
        public unsafe System.IntPtr Handle
        {
            get
            {
                return new IntPtr(this.m_native) ;
            }
        }
        
        /// <summary>
        /// 起始点坐标索引起始-1时
        /// </summary>
        public unsafe int StartPos
        {
            // Get and set go straight to the native record with no copy, so a value written here
            // is what native code reads; every property below works the same way.
            get
            {
                return this.m_native ->dwIndex ;
            }
            set
            {
                this.m_native ->dwIndex = value ;
            }
        }

        public unsafe int StartReg
        {
            get
            {
                return this.m_native->dwRegPos;
            }
            set
            {
                this.m_native ->dwRegPos = value ;
            }
        }

        public unsafe double Height
        {
            get
            {
                return this.m_native ->dfHeightDis ;
            }
            set
            {
                this.m_native ->dfHeightDis = value ;
            }
        }

        public unsafe double MinHgh
        {
            get
            {
                return this.m_native ->dfHeightMin ;
            }
            set
            {
                this.m_native ->dfHeightMin = value ;
            }
        }

        public unsafe double MaxHgh
        {
            get
            {
               return this.m_native ->dfHeightMax ;
            }
            set
            {
                this.m_native ->dfHeightMax = value ;
            }
        }

        public unsafe double RegZoom
        {
            get
            {
                return this.m_native ->dfRegZoom ;
            }
            set
            {
                this.m_native ->dfRegZoom = value ;
            }
        }
        /// <summary>
        /// Alpha reads and writes dfConnectTolerance.
        /// </summary>
        public unsafe double Alpha
        {
            get
            {
               return this.m_native ->dfConnectTolerance ;
            }
            set
            {
                this.m_native ->dfConnectTolerance = value ;
            }
        }

        public unsafe int Connectivity
        {
            get
            {
                return this.m_native ->dwConnectivity ;
            }
            set
            {
                this.m_native ->dwConnectivity = value ;
            }
        }

        /// <summary>
        /// 释放对象，成为析构函数的具体实现
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The derived release runs first and the base release second, inside finally; the
            // second step relies on the nulling in ReleaseUnmanaged above.
            if (disposing)
            {
                try
                {
                    ReleaseManaged();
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
                    ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public class CutFillAnalyzeInfo : TerrainAnalyzeInfo
    {
        private unsafe CCutFillInfo * m_native;

        public unsafe CutFillAnalyzeInfo(IntPtr handle) : base(IntPtr.Zero)
        {
            bool num = false;
            try
            {
                if (this.m_native != null)
                {
                    Module1.delete(this.m_native);
                    this.m_native = null;
                }
                //自己管理内存(bfree = false)
                this.m_native = (CCutFillInfo*)(handle.ToPointer());
                // Sharing the address with the base field lets code that only knows
                // TerrainAnalyzeInfo reach the record through the base Handle.
                this.m_native_inner = (CAnalyzeData*)(this.m_native);
                this.m_bfree = false;
                this.m_type = TerrainAnalyzeType.CutFill_Analyze;
                num = true;
            }
            finally
            {
                if (!num)
                {
                    base.Dispose(true);
                }
            }
        }

        private unsafe void ReleaseUnmanaged()
        {
            // Same ownership check and double-delete guard as in FloodAnalyzeInfo.
            if (this.m_native != null && this.m_bfree)
            {
                Module1.delete(this.m_native);
                this.m_native = null;
                this.m_native_inner = null;
            }
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr(m_native);
            }
        }

	    public  unsafe Int32 StartReg 
	    {
		    get 
		    {
			    return m_native->dwRegPos ;
		    }
		    set 
		    {
			    m_native->dwRegPos = value ;
		    }
	    }

	    public  unsafe Double Height 
	    {
		    get
		    {
                return this.m_native->dfHeightDis;
            }
		    set
		    {
                this.m_native->dfHeightDis = value;
            }
		    
	    }

    	public  unsafe Double MinHgh 
	    {
		    get
		    {
                return this.m_native->dfHeightMin;
            }
		    set
		    {
                this.m_native->dfHeightMin = value;
            }
		    
	    }

	    public  unsafe Double MaxHgh 
	    {
		    get
		    {
                return this.m_native->dfHeightMax;
            }
		    set
		    {
                this.m_native->dfHeightMax = value;
            }
		    
	    }

        /// <summary>
        /// SurfaceArea maps to dfPlaneArea.
        /// </summary>
        public unsafe double SurfaceArea
        {
		    get
		    {
                return this.m_native->dfPlaneArea;
            }
		    set
		    {
                this.m_native->dfPlaneArea = value;
            }
		    
	    }

	    public  unsafe Double FillVolume 
	    {
		    get
		    {
                return this.m_native->dfFillVol;
            }
		    set
		    {
                this.m_native->dfFillVol = value;
            }
		    
	    }

	    public unsafe Double CutVolume
        {
		    get
		    {
                return this.m_native->dfCutVol;
            }
		    set
		    {
                this.m_native->dfCutVol = value;
            }
		    
	    }
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Same order as in FloodAnalyzeInfo: this class's release first, then the base release
			// inside finally.
			if (disposing)
			{
				try
				{
					ReleaseManaged() ;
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
					ReleaseUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
    }
}
