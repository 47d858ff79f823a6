using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for MapLayout.
	/// </summary>
	public partial class DecorationSimpleLegend : Decoration
	{
		#region creator

		/// <summary>
		/// Typed pointer to the native simple legend; every member below checks it for null first
		/// and then returns a neutral value (empty string, 0 or false) without calling into native
		/// code.
		/// </summary>
		private unsafe CGDecorationSimpleLegend* m_nativeex;

		#endregion // creator

		/// <summary>
		/// Wraps an existing native decoration that it does not own (m_isFree is false).
		/// </summary>
		public unsafe DecorationSimpleLegend(IntPtr handle) : base(handle)
		{
			m_nativeex = (CGDecorationSimpleLegend*)handle.ToPointer();
		}

		/// <summary>
		/// 克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.
		/// </summary>
		public override unsafe Decoration Clone()
		{
			IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
			return pCopy == IntPtr.Zero ? null : new DecorationSimpleLegend(pCopy) { m_isFree = true };
		}

		/// <summary>
		/// 获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.
		/// </summary>
		public override unsafe int GetSize(out double width, out double height)
			=> GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

		/// <summary>
		/// Deletes the native decoration only when this wrapper owns it; the pointer is cleared, so a
		/// second call does nothing.
		/// </summary>
		private unsafe void Dispose_DecorationSimpleLegend_UnManaged()
		{
			GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
			m_nativeex = null;
		}

		#region property

		public unsafe string Title
		{
			get
			{
				string sRet = string.Empty;

				if( m_nativeex != null )
				{
					// The returned native string is only read and copied into a managed string
					// here; it is never freed on this side.
					sbyte* sTitle  = Module1.SimpleLegendGetTitle(m_nativeex);
					if( sTitle != null )
					{
						sRet = Module1.UnManagedString2ManagedStringA(sTitle);
					}
					else
					{
						sRet = string.Empty;
					}
				}
				return sRet;
			}
			set
			{
				if( m_nativeex != null )
				{
					// The converted ANSI copy is freed right after the native setter returns. If
					// conversion yields null, the title is left unchanged instead of being set to
					// an empty value.
					sbyte* sTitle = Module1.ManagedString2UnmanagedStringA( value );
					if( sTitle != null )
					{
						Module1.SimpleLegendSetTitle(m_nativeex,sTitle);
						Module1.FreeMemory(sTitle);
                        sTitle = null;
					}
				}
			}
		}

		#endregion // property

		#region public method

		/// <summary>
		/// Returns the native result as is, or 0 when there is no native legend. The label buffer
		/// is freed whether or not the add succeeds.
		/// </summary>
		public unsafe int AddItem(string label,int color,[MarshalAs (UnmanagedType.U1)] bool border)
		{
			if( m_nativeex == null )
				return 0;

			sbyte* pLabel = Module1.ManagedString2UnmanagedStringA(label);
			int nRet = Module1.SimpleLegendAddItem(m_nativeex,pLabel,color,border );
			
			if( pLabel != null )
			{
				Module1.FreeMemory(pLabel);
                pLabel = null;
			}
			return nRet;
		}

		public unsafe int GetNum()
		{
			if( m_nativeex == null )
				return 0;

			return Module1.SimpleLegendGetNum(m_nativeex);
		}

		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool ClearItems()
		{
			if( m_nativeex == null )
				return false;

			int nRet = Module1.SimpleLegendClearItems(m_nativeex);
			// Native calls report success as a positive int. This maps 0 and negative results to
			// false.
			return nRet>0 ? true:false;
		}

		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool SetBlockWidth(int num,double width)
		{
			if( m_nativeex == null )
				return false;

			// num selects a legend item. The index is passed through without a range check, so
			// bounds handling is left to native code.
			int nRet = Module1.SimpleLegendSetBlockWidth(m_nativeex,num,width );
			return nRet>0 ? true:false;
		}

		public unsafe double GetBlockWidth(int num)
		{
			if( m_nativeex == null )
				return 0;

			return Module1.SimpleLegendGetBlockWidth(m_nativeex,num);
		}

		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool SetBlockHeight(int num,double height)
		{
			if( m_nativeex == null )
				return false;

			int nRet = Module1.SimpleLegendSetBlockHeight(m_nativeex,num,height );
			return nRet>0 ? true:false;
		}

		public unsafe double GetBlockHeight(int num)
		{
			if( m_nativeex == null )
				return 0;

			return Module1.SimpleLegendGetBlockHeight(m_nativeex,num );
		}

		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool SetLimitColumns(int columns)
		{
			if( m_nativeex == null )
				return false;

			int nRet = Module1.SimpleLegendSetLimitColumns(m_nativeex,columns );
			return nRet > 0 ? true:false;
		}

		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool SetLimitWidth(double width)
		{
			if( m_nativeex == null )
				return false;

			int nRet = Module1.SimpleLegendSetLimitWidth(m_nativeex, width );
			return nRet>0 ? true:false;
		}

		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool SetLimitHeight(double height)
		{
			if( m_nativeex == null )
				return false;

			int nRet = Module1.SimpleLegendSetLimitHeight(m_nativeex, height);
			return nRet>0 ? true:false;
		}

		#endregion // public method

		#region Dispose
		/// <summary>
		/// Releases this class's native part first and then calls the base in finally, so the base
		/// chain runs even if the derived cleanup throws.
		/// </summary>
		protected override void Dispose([MarshalAs (UnmanagedType.U1)] bool bManaged)
	    { 
            try
            {
                if (bManaged)
                {
                    //dispose managed resources
                    Dispose_DecorationSimpleLegend();
                }
                else
                {
                    //dispose unmanaged resources
                    Dispose_DecorationSimpleLegend_UnManaged();
                }
            }
            finally
            {
                if (bManaged)
                {
                    base.Dispose(true);
                }
                else
                {
                    base.Dispose(false);
                }
            }
	    }


        /// <summary>
        /// The managed and unmanaged paths do the same work here, so disposing with true or false
        /// releases the same native state.
        /// </summary>
        private void Dispose_DecorationSimpleLegend()
        {
            Dispose_DecorationSimpleLegend_UnManaged();
        }
	    #endregion

	}
    public partial class DecorationGISData : Decoration
    {
        #region creator

        private unsafe CGDecorationGISData* m_nativeex;

        #endregion // creator

		/// <summary>
		/// Wraps an existing native decoration that it does not own (m_isFree is false).
		/// </summary>
		public unsafe DecorationGISData(IntPtr handle) : base(handle)
		{
			m_nativeex = (CGDecorationGISData*)handle.ToPointer();
		}

		/// <summary>
		/// 克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.
		/// </summary>
		public override unsafe Decoration Clone()
		{
			IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
			return pCopy == IntPtr.Zero ? null : new DecorationGISData(pCopy) { m_isFree = true };
		}

		/// <summary>
		/// 获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.
		/// </summary>
		public override unsafe int GetSize(out double width, out double height)
			=> GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

		/// <summary>
		/// Deletes the native decoration only when this wrapper owns it; the pointer is cleared, so a
		/// second call does nothing.
		/// </summary>
		private unsafe void Dispose_DecorationGISData_UnManaged()
		{
			GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
			m_nativeex = null;
		}

        #region public method

        [return: MarshalAs (UnmanagedType.U1)]
        public unsafe bool AddData(string url)
        {
            if (m_nativeex == null)
                return false;

            sbyte* pUrl = Module1.ManagedString2UnmanagedStringA(url);
            // The buffer is freed after the call, so the native side must not keep the pointer
            // beyond this call.
            int nRet = Module1.GISDataAddData(m_nativeex, pUrl);

            if (pUrl != null)
            {
                Module1.FreeMemory(pUrl);
                pUrl = null;
            }
            return nRet > 0 ? true : false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ClearDatas()
        {
            if (m_nativeex == null)
                return false;

            int nRet = Module1.GISDataClearDatas(m_nativeex);
            return nRet > 0 ? true : false;
        }

        [return: MarshalAs (UnmanagedType.U1)]
        public unsafe bool SetSize(double width,double height)
        {
            if( m_nativeex == null )
                return false;

            int nRet = Module1.GISDataSetSize(m_nativeex,width,height );
            return nRet>0 ? true:false;
        }

        #endregion // public method

        #region Dispose
        protected override void Dispose([MarshalAs (UnmanagedType.U1)] bool bManaged)
        {
            try
            {
                if (bManaged)
                {
                    //dispose managed resources
                    Dispose_DecorationGISData();
                }
                else
                {
                    //dispose unmanaged resources
                    Dispose_DecorationGISData_UnManaged();
                }
            }
            finally
            {
                if (bManaged)
                {
                    base.Dispose(true);
                }
                else
                {
                    base.Dispose(false);
                }
            }
        }


        private void Dispose_DecorationGISData()
        {
            Dispose_DecorationGISData_UnManaged();
        }
        #endregion

    }
	/// <summary>
	/// Base for shape decorations. Unlike the other decorations, it stores its native pointer in
	/// the shared base field m_native.
	/// </summary>
	public abstract class DecorationShape : Decoration 
	{
        [return: MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
		public abstract bool HaveBaseLine();

		/// <summary>
		/// Wraps an existing native decoration that it does not own (m_isFree is false). If the
		/// assignment throws, the base is disposed so the partly built object does not keep the
		/// pointer.
		/// </summary>
		public unsafe DecorationShape( IntPtr handle ):base()
		{
            bool failed = true;
            try
            {
                m_native = (GDecoration*)handle.ToPointer();
                m_isFree = false;
                failed = false;
            }
            finally
            {
                if (failed)
                {
                    base.Dispose(true);
                }

            }
		}

		/// <summary>
		/// Creates an empty wrapper with no native object yet. m_isFree is true, marking it as
		/// owning whatever native object is attached later.
		/// </summary>
		public unsafe DecorationShape():base()
		{
			bool failed = true;
            try
            {
                m_native = null;
                m_isFree = true;
                failed = false;
            }
            finally
            {
                if (failed)
                {
                    base.Dispose(true);
                }
            }
		}

		#region public propery
		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					// Returns IntPtr.Zero when there is no native object or after disposal,
					// because disposal sets m_native to null.
					return new IntPtr(this.m_native);
				}

			}
		}

		#endregion //public propery


		#region Dispose
        /// <summary>
        /// Only drops the reference here; any native delete is left to the base Dispose.
        /// </summary>
        private unsafe void Dispose_DecorationShapeBase_UnManaged()
        {
            m_native = null;
        }

        private void Dispose_DecorationShapeBase()
        {
            Dispose_DecorationShapeBase_UnManaged();
        }

		protected override void Dispose([MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool bManaged)
		{
            try
            {
                if (bManaged)
                {
                    //dispose managed resources
                    Dispose_DecorationShapeBase();
                }
                else
                {
                    //dispose unmanaged resources
                    Dispose_DecorationShapeBase_UnManaged();
                }
            }
            finally
            {
                if (bManaged)
                {
                    //recursively call base class's Dispose(bManaged) method
                    base.Dispose(true);
                }
                else
                {
                    //call base class's Dispose(bManaged) method
                    base.Dispose(false);
                }
            }
		}
		#endregion
	}

	public partial class DecorationShapeRectangle : DecorationShape
	{
		#region creator
		private unsafe CGDecorationShapeRectangle* m_nativeex;

		#endregion // creator

		/// <summary>
		/// Wraps an existing native decoration that it does not own (m_isFree is false).
		/// </summary>
		public unsafe DecorationShapeRectangle(IntPtr handle) : base(handle)
		{
			m_nativeex = (CGDecorationShapeRectangle*)handle.ToPointer();
		}

		/// <summary>
		/// 克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.
		/// </summary>
		public override unsafe Decoration Clone()
		{
			IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
			return pCopy == IntPtr.Zero ? null : new DecorationShapeRectangle(pCopy) { m_isFree = true };
		}

		/// <summary>
		/// 获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.
		/// </summary>
		public override unsafe int GetSize(out double width, out double height)
			=> GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

		/// <summary>
		/// Whether the shape is drawn with a base line; false when there is no native decoration.
		/// </summary>
		[return: MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
		public override unsafe bool HaveBaseLine() => GeoMapGlue.ShapeHaveBaseLine(m_nativeex, m_native);

		/// <summary>
		/// Deletes the native decoration only when this wrapper owns it; the pointer is cleared, so a
		/// second call does nothing.
		/// </summary>
		private unsafe void Dispose_DecorationShapeRectangle_UnManaged()
		{
			GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
			m_nativeex = null;
		}

		#region Dispose
        private void Dispose_DecorationShapeRectangle()
        {
            Dispose_DecorationShapeRectangle_UnManaged();
        }

		protected override void Dispose([MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool bManaged)
		{
            try
            {
                if (bManaged)
                {
                    //dispose managed resources
                    Dispose_DecorationShapeRectangle();
                }
                else
                {
                    //dispose unmanaged resources
                    Dispose_DecorationShapeRectangle_UnManaged();
                }
            }
            finally
            {
                if (bManaged)
                {
                    base.Dispose(true);
                }
                else
                {
                    base.Dispose(false);
                }
            }
		}
		#endregion
	}

    public partial class DecorationShapeTriangle : DecorationShape
    {
        #region creator
		private unsafe CGDecorationShapeTriangle* m_nativeex;
        
		#endregion // creator

		/// <summary>
		/// Wraps an existing native decoration that it does not own (m_isFree is false).
		/// </summary>
		public unsafe DecorationShapeTriangle(IntPtr handle) : base(handle)
		{
			m_nativeex = (CGDecorationShapeTriangle*)handle.ToPointer();
		}

		/// <summary>
		/// 克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.
		/// </summary>
		public override unsafe Decoration Clone()
		{
			IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
			return pCopy == IntPtr.Zero ? null : new DecorationShapeTriangle(pCopy) { m_isFree = true };
		}

		/// <summary>
		/// 获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.
		/// </summary>
		public override unsafe int GetSize(out double width, out double height)
			=> GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

		/// <summary>
		/// Whether the shape is drawn with a base line; false when there is no native decoration.
		/// </summary>
		[return: MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
		public override unsafe bool HaveBaseLine() => GeoMapGlue.ShapeHaveBaseLine(m_nativeex, m_native);

		/// <summary>
		/// Deletes the native decoration only when this wrapper owns it; the pointer is cleared, so a
		/// second call does nothing.
		/// </summary>
		private unsafe void Dispose_DecorationShapeTriangle_UnManaged()
		{
			GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
			m_nativeex = null;
		}

		#region Dispose
        private void Dispose_DecorationShapeTriangle()
        {
            Dispose_DecorationShapeTriangle_UnManaged();
        }

		protected override void Dispose([MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool bManaged)
		{
            try
            {
                if (bManaged)
                {
                    //dispose managed resources
                    Dispose_DecorationShapeTriangle();
                }
                else
                {
                    //dispose unmanaged resources
                    Dispose_DecorationShapeTriangle_UnManaged();
                }
            }
            finally
            {
                if (bManaged)
                {
                    base.Dispose(true);
                }
                else
                {
                    base.Dispose(false);
                }
            }
		}
		#endregion

        #region public method

        /// <summary>
        /// Returns the native result, or 0 when there is no native triangle. 0 here cannot be told
        /// apart from a native result of 0.
        /// </summary>
        public unsafe int SetTriangleType(sbyte type)
        {
            if (m_nativeex == null)
                return 0;

            return Module1.ShapeTriangleSetType(m_nativeex,type);
        }

        public unsafe sbyte GetTriangleType()
        {
            if (m_nativeex == null)
                return 0;

            // With no native triangle this returns type 0, which looks the same as a real type 0.
            return Module1.ShapeTriangleGetType(m_nativeex);
        }
        #endregion
    }

	public partial class DecorationShapeCircle : DecorationShape
	{
		#region creator

		private unsafe CGDecorationShapeCircle* m_nativeex;
        
		#endregion // creator

		/// <summary>
		/// Wraps an existing native decoration that it does not own (m_isFree is false).
		/// </summary>
		public unsafe DecorationShapeCircle(IntPtr handle) : base(handle)
		{
			m_nativeex = (CGDecorationShapeCircle*)handle.ToPointer();
		}

		/// <summary>
		/// 克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.
		/// </summary>
		public override unsafe Decoration Clone()
		{
			IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
			return pCopy == IntPtr.Zero ? null : new DecorationShapeCircle(pCopy) { m_isFree = true };
		}

		/// <summary>
		/// 获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.
		/// </summary>
		public override unsafe int GetSize(out double width, out double height)
			=> GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

		/// <summary>
		/// Whether the shape is drawn with a base line; false when there is no native decoration.
		/// </summary>
		[return: MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
		public override unsafe bool HaveBaseLine() => GeoMapGlue.ShapeHaveBaseLine(m_nativeex, m_native);

		/// <summary>
		/// Deletes the native decoration only when this wrapper owns it; the pointer is cleared, so a
		/// second call does nothing.
		/// </summary>
		private unsafe void Dispose_DecorationShapeCircle_UnManaged()
		{
			GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
			m_nativeex = null;
		}

		#region Dispose
       
        private void Dispose_DecorationShapeCircle()
        {
            Dispose_DecorationShapeCircle_UnManaged();
        }

		protected override void Dispose([MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool bManaged)
		{
            try
            {
                if (bManaged)
                {
                    //dispose managed resources
                    Dispose_DecorationShapeCircle();
                }
                else
                {
                    //dispose unmanaged resources
                    Dispose_DecorationShapeCircle_UnManaged();
                }
            }
            finally
            {
                if (bManaged)
                {
                    base.Dispose(true);
                }
                else
                {
                    base.Dispose(false);
                }
            }
		}
		#endregion
	}

	public partial class DecorationShapeSemicircle : DecorationShape
	{
		#region creator
		private unsafe CGDecorationShapeSemicircle* m_nativeex;
        
		#endregion // creator

		/// <summary>
		/// Wraps an existing native decoration that it does not own (m_isFree is false).
		/// </summary>
		public unsafe DecorationShapeSemicircle(IntPtr handle) : base(handle)
		{
			m_nativeex = (CGDecorationShapeSemicircle*)handle.ToPointer();
		}

		/// <summary>
		/// 克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.
		/// </summary>
		public override unsafe Decoration Clone()
		{
			IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
			return pCopy == IntPtr.Zero ? null : new DecorationShapeSemicircle(pCopy) { m_isFree = true };
		}

		/// <summary>
		/// 获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.
		/// </summary>
		public override unsafe int GetSize(out double width, out double height)
			=> GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

		/// <summary>
		/// Whether the shape is drawn with a base line; false when there is no native decoration.
		/// </summary>
		[return: MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)]
		public override unsafe bool HaveBaseLine() => GeoMapGlue.ShapeHaveBaseLine(m_nativeex, m_native);

		/// <summary>
		/// Deletes the native decoration only when this wrapper owns it; the pointer is cleared, so a
		/// second call does nothing.
		/// </summary>
		private unsafe void Dispose_DecorationShapeSemicircle_UnManaged()
		{
			GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
			m_nativeex = null;
		}

		#region Dispose
        private void Dispose_DecorationShapeSemicircle()
        {
            Dispose_DecorationShapeSemicircle_UnManaged();
        }

        protected override void Dispose([MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool bManaged)
		{
            try
            {
                if (bManaged)
                {
                    //dispose managed resources
                    Dispose_DecorationShapeSemicircle();
                }
                else
                {
                    //dispose unmanaged resources
                    Dispose_DecorationShapeSemicircle_UnManaged();
                }
            }
            finally
            {
                if (bManaged)
                {
                    base.Dispose(true);
                }
                else
                {
                    base.Dispose(false);
                }
            }
		}
		#endregion
	}
	public partial class DecorationGradeLegend : Decoration
	{
		#region creator

		private unsafe CGDecorationGradeLegend* m_nativeex;

		#endregion // creator

		/// <summary>
		/// Wraps an existing native decoration that it does not own (m_isFree is false).
		/// </summary>
		public unsafe DecorationGradeLegend(IntPtr handle) : base(handle)
		{
			m_nativeex = (CGDecorationGradeLegend*)handle.ToPointer();
		}

		/// <summary>
		/// 克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.
		/// </summary>
		public override unsafe Decoration Clone()
		{
			IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
			return pCopy == IntPtr.Zero ? null : new DecorationGradeLegend(pCopy) { m_isFree = true };
		}

		/// <summary>
		/// 获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.
		/// </summary>
		public override unsafe int GetSize(out double width, out double height)
			=> GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

		/// <summary>
		/// Deletes the native decoration only when this wrapper owns it; the pointer is cleared, so a
		/// second call does nothing.
		/// </summary>
		private unsafe void Dispose_DecorationGradeLegend_UnManaged()
		{
			GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
			m_nativeex = null;
		}

		#region property
		
		public unsafe string Title
		{
			get
			{
				string sRet = string.Empty;

				if( m_nativeex != null )
				{
					// The grade legend title is read-only borrowed memory. It is copied and not
					// freed here.
					sbyte* sTitle  = Module1.GradeLegendGetTitle(m_nativeex);
					if( sTitle != null )
					{
						sRet = Module1.UnManagedString2ManagedStringA(sTitle);
					}
					else
					{
						sRet = string.Empty;
					}

				}
				return sRet;
			}
			set
			{
				if( m_nativeex != null )
				{
					// A null conversion result skips the native call, so a failed conversion keeps
					// the old title.
					sbyte* sTitle = Module1.ManagedString2UnmanagedStringA( value );
					if( sTitle != null )
					{
						Module1.GradeLegendSetTitle(m_nativeex,sTitle);
						Module1.FreeMemory (sTitle);
                        sTitle = null;
					}
				}
			}
		
		}
		public unsafe string Unit
		{
			get
			{
				string sRet = string.Empty;

				if( m_nativeex != null )
				{
					// The local is named sTitle but holds the unit string.
					sbyte* sTitle  = Module1.GradeLegendGetUnit(m_nativeex);

					if( sTitle != null )
					{
						sRet = Module1.UnManagedString2ManagedStringA(sTitle);
					}
					else
					{
						sRet=string.Empty;
					}
				}
				return sRet;
			}
			set
			{
				if( m_nativeex != null )
				{
					// Same pattern as Title: convert, set, then free the temporary ANSI buffer
					// straight away.
					sbyte* sTitle = Module1.ManagedString2UnmanagedStringA( value );
					if( sTitle != null )
					{
						Module1.GradeLegendSetUnit(m_nativeex,sTitle);
						Module1.FreeMemory (sTitle);
                        sTitle = null;
					}
				}
			}
		}
		#endregion // property

		#region public method
		public unsafe void ClearItems()
		{
			if( m_nativeex == null )
				return;

			Module1.GradeLegendClearItems(m_nativeex);
		}
		#endregion // public method

		#region Dispose
        private void Dispose_DecorationGradeLegend()
        {
            Dispose_DecorationGradeLegend_UnManaged();
        }
		protected override void Dispose([MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool bManaged)
		{
            try
            {
                if (bManaged)
                {
                    //dispose managed resources
                    Dispose_DecorationGradeLegend();
                }
                else
                {
                    //dispose unmanaged resources
                    Dispose_DecorationGradeLegend_UnManaged();
                }
            }
            finally
            {
                if (bManaged)
                {
                    base.Dispose(true);
                }
                else
                {
                    base.Dispose(false);
                }
            }
		}
		#endregion
	}

	public partial class DecorationCompound : Decoration
	{
		#region creator
		private unsafe CGDecorationCompound* m_nativeex;

		#endregion // creator

		/// <summary>
		/// Wraps an existing native decoration that it does not own (m_isFree is false).
		/// </summary>
		public unsafe DecorationCompound(IntPtr handle) : base(handle)
		{
			m_nativeex = (CGDecorationCompound*)handle.ToPointer();
		}

		/// <summary>
		/// 克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.
		/// </summary>
		public override unsafe Decoration Clone()
		{
			IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
			return pCopy == IntPtr.Zero ? null : new DecorationCompound(pCopy) { m_isFree = true };
		}

		/// <summary>
		/// 获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.
		/// </summary>
		public override unsafe int GetSize(out double width, out double height)
			=> GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

		/// <summary>
		/// Deletes the native decoration only when this wrapper owns it; the pointer is cleared, so a
		/// second call does nothing.
		/// </summary>
		private unsafe void Dispose_DecorationCompound_UnManaged()
		{
			GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
			m_nativeex = null;
		}

		#region public method

		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool Remove(string name)
		{
			if( m_nativeex == null )
				return false;

			sbyte* sName = Module1.ManagedString2UnmanagedStringA (name);
			// Removes the child decoration with this name. Returns true only when the native
			// result is positive.
			int nRet = Module1.CompoundRemove(m_nativeex,sName );
			if( sName != null )
			{
				Module1.FreeMemory(sName);
                sName = null;
			}
			return nRet>0?true:false;
		}

		public unsafe void RemoveAll()
		{
			if( m_nativeex == null )
				return;

			Module1.CompoundRemoveAll(m_nativeex );
		}

		public unsafe int Num
		{
			get
			{
				int nRet = 0;
				if( m_nativeex != null )
				{
					nRet = Module1.CompoundGetNum(m_nativeex);
				}
				return nRet;
			}
		}

		/// <summary>
		/// Positions the named child using two reference pairs per axis, an offset and an angle.
		/// Each string is converted to its own ANSI buffer, and all buffers are freed after the
		/// single native call.
		/// </summary>
		public unsafe int SetLocation(string name,
			double px, double py, 
			string xref1, string xdot1, 
			string xref2, string xdot2, double pxref, double dx, 
			string yref1, string ydot1, 
			string yref2, string ydot2, double pyref, double dy, byte angle)
		{
			if( m_nativeex == null )
				return 0;

			sbyte* sName = Module1.ManagedString2UnmanagedStringA (name);

			sbyte* sXi = Module1.ManagedString2UnmanagedStringA(xref1);
			sbyte* sXj = Module1.ManagedString2UnmanagedStringA(xdot1);
			sbyte* sXiRef = Module1.ManagedString2UnmanagedStringA(xref2);
			sbyte* sXjRef = Module1.ManagedString2UnmanagedStringA(xdot2);

			sbyte* sYi = Module1.ManagedString2UnmanagedStringA(yref1);
			sbyte* sYj = Module1.ManagedString2UnmanagedStringA(ydot1);
			sbyte* sYiRef = Module1.ManagedString2UnmanagedStringA(yref2);
			sbyte* sYjRef = Module1.ManagedString2UnmanagedStringA(ydot2);
			
			int nRet = Module1.CompoundSetLocation(m_nativeex,
				sName,px,py,
				sXi,sXj,sXiRef,sXjRef,pxref,dx,
				sYi,sYj,sYiRef,sYjRef,pyref,dy,(sbyte)angle );
			
			// Each buffer is freed on its own null check, so a conversion that returned null skips
			// only its own free.
			if( sName != null )
			{
				Module1.FreeMemory (sName);
                sName = null;
			}
			if( sXi != null ){
				Module1.FreeMemory (sXi);
                sXi = null;
			}
			if( sXj != null ){
				Module1.FreeMemory (sXj);
                sXj = null;
			}
			if( sXiRef != null ){
				Module1.FreeMemory (sXiRef);
                sXiRef = null;
			}
			if( sXjRef != null ){
				Module1.FreeMemory (sXjRef);
                sXjRef = null;
			}
			if( sYi != null ){
				Module1.FreeMemory (sYi);
                sYi = null;
			}
			if( sYj != null ){
				Module1.FreeMemory (sYj);
                sYj = null;
			}
			if( sYiRef != null ){
				Module1.FreeMemory (sYiRef);
                sYiRef = null;
			}
			if( sYjRef != null ){
				Module1.FreeMemory (sYjRef);
                sYjRef = null;
			}

			return nRet;
		}

		/// <summary>
		/// Returns the raw native int, with 0 when there is no native object, rather than a bool
		/// like the other checks.
		/// </summary>
		public unsafe int IsValid()
		{
			if( m_nativeex == null )
				return 0;

			return Module1.CompoundIsValid(m_nativeex);
		}

		public unsafe int Calculate()
		{
			if( m_nativeex == null )
				return 0;

			return Module1.CompoundCalculate(m_nativeex);
		}
		#endregion // public method

		#region Dispose
        private void Dispose_DecorationCompound()
        {
            Dispose_DecorationCompound_UnManaged();
        }
		protected override void Dispose([MarshalAs (System.Runtime.InteropServices.UnmanagedType.U1)] bool bManaged)
		{
            try
            {
                if (bManaged)
                {
                    //dispose managed resources
                    Dispose_DecorationCompound();
                }
                else
                {
                    //dispose unmanaged resources
                    Dispose_DecorationCompound_UnManaged();
                }
            }
            finally
            {
                if (bManaged)
                {
                    //recursively call base class's Dispose(bManaged) method
                    base.Dispose(true);
                }
                else
                {
                    //call base class's Dispose(bManaged) method
                    base.Dispose(false);
                }
            }
		}
		#endregion
	}
	/// <summary>
	/// Wrapper for the map-wide decoration. m_parent keeps the creating object reachable while this
	/// wrapper exists.
	/// </summary>
	public class MapDecoration : IDisposable
	{
        #region creator
		private unsafe CGMapDecoration* m_native;
		private bool m_isFree;
		private object m_parent;

		/// <summary>
		/// The handle is borrowed. m_isFree stays false, so disposal never deletes the native
		/// object.
		/// </summary>
		public unsafe MapDecoration (IntPtr handle,object parent)
		{
			m_parent = parent;
			m_native = (CGMapDecoration*)handle.ToPointer ();
			m_isFree = false;
		}
		#endregion

        #region Dispose

		private unsafe void Dispose_MapDecoration()
		{
			m_parent = null;

			// Native delete runs only for owned instances. Both paths then null the pointer, so a
			// second Dispose does nothing.
			if( m_isFree)
			{
				if( m_native != null)
				{
					Module1.DeleteMapDecoration (m_native,1u);
				}
			}
			m_native = null;
		}
		/// <summary>
		/// Both branches run the same cleanup, and there is no finalizer, so this only runs through
		/// Dispose().
		/// </summary>
		protected virtual void Dispose ([MarshalAs (UnmanagedType.U1)] bool bManaged)
		{
			if( bManaged )
			{
				//dispose managed resources
				Dispose_MapDecoration();
			}
			else
			{
				//dispose unmanaged resources
                Dispose_MapDecoration();
			}
		}

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		#endregion

        #region public method

		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool Remove(string name)
		{
			if( m_native == null )
				return false;

			sbyte* sName = Module1.ManagedString2UnmanagedStringA (name);
			int nRet = Module1.MapDecorationRemove(m_native,sName );
			if( sName != null )
			{
				Module1.FreeMemory(sName);
                sName = null;
			}
			return nRet>0?true:false;
		}

		public unsafe void RemoveAll()
		{
			if( m_native == null )
				return;

			Module1.MapDecorationRemoveAll(m_native );
		}

		public unsafe int Num
		{
			get
			{
				int nRet = 0;
				if( m_native != null )
				{
					nRet = Module1.MapDecorationGetNum(m_native );
				}
				return nRet;
			}
		}

		/// <summary>
		/// Same location protocol as DecorationCompound.SetLocation, applied to the map-wide
		/// decoration. The same byte-to-sbyte angle cast applies.
		/// </summary>
		public unsafe int SetLocation(string name,
			double px, double py, 
			string xref1, string xdot1, 
			string xref2, string xdot2, double pxref, double dx, 
			string yref1, string ydot1, 
			string yref2, string ydot2, double pyref, double dy, byte angle)
		{
			if( m_native == null )
				return 0;

			sbyte* sName = Module1.ManagedString2UnmanagedStringA (name);

			sbyte* sXi = Module1.ManagedString2UnmanagedStringA(xref1);
			sbyte* sXj = Module1.ManagedString2UnmanagedStringA(xdot1);
			sbyte* sXiRef = Module1.ManagedString2UnmanagedStringA(xref2);
			sbyte* sXjRef = Module1.ManagedString2UnmanagedStringA(xdot2);

			sbyte* sYi = Module1.ManagedString2UnmanagedStringA(yref1);
			sbyte* sYj = Module1.ManagedString2UnmanagedStringA(ydot1);
			sbyte* sYiRef = Module1.ManagedString2UnmanagedStringA(yref2);
			sbyte* sYjRef = Module1.ManagedString2UnmanagedStringA(ydot2);
			
			int nRet = Module1.MapDecorationSetLocation(m_native,
				sName,px,py,
				sXi,sXj,sXiRef,sXjRef,pxref,dx,
				sYi,sYj,sYiRef,sYjRef,pyref,dy,(sbyte)angle );
			
			if( sName != null )
			{
				Module1.FreeMemory (sName);
                sName = null;
			}
			if( sXi != null ){
				Module1.FreeMemory (sXi);
                sXi = null;
			}
			if( sXj != null ){
				Module1.FreeMemory (sXj);
                sXj = null;
			}
			if( sXiRef != null ){
				Module1.FreeMemory (sXiRef);
                sXiRef = null;
			}
			if( sXjRef != null ){
				Module1.FreeMemory (sXjRef);
                sXjRef = null;
			}
			if( sYi != null ){
				Module1.FreeMemory (sYi);
                sYi = null;
			}
			if( sYj != null ){
				Module1.FreeMemory (sYj);
                sYj = null;
			}
			if( sYiRef != null ){
				Module1.FreeMemory (sYiRef);
                sYiRef = null;
			}
			if( sYjRef != null ){
				Module1.FreeMemory (sYjRef);
                sYjRef = null;
			}

			return nRet;
		}

		public unsafe int IsValid()
		{
			if( m_native == null )
				return 0;

			return Module1.MapDecorationIsValid(m_native);
		}

		public unsafe int Calculate()
		{
			if( m_native == null )
				return 0;

			return Module1.MapDecorationCalculate(m_native);
		}

		#endregion // public method
	}


}
