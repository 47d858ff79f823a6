/*
 * Managed wrappers over native map-theme settings blocks, each reading and writing struct fields
 * through a raw pointer. ChartThemeRepresentInfo allocates its own block and reaches it through a
 * handle object, guarding each data accessor against a null pointer. ThemeInfo keeps a pointer
 * supplied by the caller and picks a geometry-info wrapper from the geometry type. Its Unique,
 * Range, Chart and MultiClass subclasses reinterpret that same pointer as their own struct to
 * expose extra fields. Disposal runs the subclass cleanup first and then the base cleanup; each
 * frees only when m_isFree is set and nulls m_native so the next level skips it. ThemePos and
 * ClassItemValue are plain managed holders.
 */
using System;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Chart-theme display settings held in native memory behind m_native. Each data property
	/// returns a zero value (false, 0, 0.0, Unknown or null) when the pointer is null, and ignores
	/// writes in that case.
	/// </summary>
	public class ChartThemeRepresentInfo : IDisposable
	{
		/// <summary>
		/// A new settings block: zeroed native memory that this object owns and frees on dispose.
		/// </summary>
		public unsafe ChartThemeRepresentInfo()
		{
			m_native = new ChartThemeRepresentInfoHandle();
			// Allocates exactly sizeof the native struct through Module1.@new and hands it to the
			// handle. Here global:: names the native struct of the same name, not this managed
			// class.
			m_native.op_Assign((global::ChartThemeRepresentInfo*)Module1.@new((uint)sizeof(global::ChartThemeRepresentInfo)));
		}

		/// <summary>
		/// Gives the native block's address as an IntPtr, taken through the handle's conversion to
		/// a pointer. It is IntPtr.Zero when that pointer is null.
		/// </summary>
		public virtual IntPtr Handle
		{
			get
			{
				unsafe
				{
					IntPtr result = new IntPtr((void*)(global::ChartThemeRepresentInfo*)m_native);
					return result;
				}
			}
		}

		public virtual bool IsDrawLabel
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return false;
					}
					// The native flag is read as one signed byte and any nonzero byte counts as
					// true; the setter writes exactly 1 or 0. IsAvoid, IsStepwise, DrawAxis and
					// DrawLegend work the same way.
					return *(sbyte*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->IsDrawLabel) != 0;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					*(sbyte*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->IsDrawLabel) = (value ? (sbyte)1 : (sbyte)0);
				}
			}
		}

		public virtual ChartLabelFormat FormatLabel
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return ChartLabelFormat.Unknown;
					}
					// Stored code 1 maps to Value and 2 to Percent; any other code, such as 0,
					// reads as Unknown.
					switch (ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->FormatLabel)
					{
						case 1:
							return ChartLabelFormat.Value;

						case 2:
							return ChartLabelFormat.Percent;

						default:
							return ChartLabelFormat.Unknown;
					}
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					// Only Value and Percent are written. Assigning Unknown leaves the stored code
					// as it was: with 2 stored, setting Unknown still reads back as Percent.
					switch (value)
					{
						case ChartLabelFormat.Value:
							ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->FormatLabel = 1;
							break;

						case ChartLabelFormat.Percent:
							ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->FormatLabel = 2;
							break;
					}
				}
			}
		}

		public virtual int DigitLabel
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->DigitLabel;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->DigitLabel = value;
				}
			}
		}

		public virtual TextAnnInfo AnnInfoLabel
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return null;
					}
					// Passes the address of the AnnInfoLabel field embedded in this block to a new
					// TextAnnInfo on every read; the property has no setter.
					IntPtr intPtr = new IntPtr((void*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->AnnInfoLabel));
					return new TextAnnInfo(intPtr);
				}
			}
		}

		public virtual int LineColor
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->LineColor;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->LineColor = value;
				}
			}
		}

		/// <summary>
		/// The double settings from here on share one pattern: 0.0 when unattached, and values
		/// written as given with no range check.
		/// </summary>
		public virtual double MaxLength
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->MaxLength;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->MaxLength = value;
				}
			}
		}

		public virtual double MinRadius
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->MinRadius;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->MinRadius = value;
				}
			}
		}

		public virtual double Width
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->Width;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->Width = value;
				}
			}
		}

		public virtual double PlotRadius
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->PlotRadius;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->PlotRadius = value;
				}
			}
		}

		public virtual double ThickPersent
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->ThickPersent;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->ThickPersent = value;
				}
			}
		}

		public virtual double PieTiltedAngle
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->PieTiltedAngle;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->PieTiltedAngle = value;
				}
			}
		}

		/// <summary>
		/// Kept as a raw int rather than turned into a bool like the flags, so any stored value
		/// passes through unchanged.
		/// </summary>
		public virtual int PieSizeFixFlag
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->PieSizeFixFlag;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->PieSizeFixFlag = value;
				}
			}
		}

		public virtual bool IsAvoid
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return false;
					}
					return *(sbyte*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->IsAvoid) != 0;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					*(sbyte*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->IsAvoid) = (value ? (sbyte)1 : (sbyte)0);
				}
			}
		}

		/// <summary>
		/// TxtIndex and TxtLength are stored independently; nothing here checks one against the
		/// other.
		/// </summary>
		public virtual int TxtIndex
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->TxtIndex;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->TxtIndex = value;
				}
			}
		}

		public virtual int TxtLength
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->TxtLength;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->TxtLength = value;
				}
			}
		}

		public virtual bool IsStepwise
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return false;
					}
					return *(sbyte*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->IsStepwise) != 0;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					*(sbyte*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->IsStepwise) = (value ? (sbyte)1 : (sbyte)0);
				}
			}
		}

		/// <summary>
		/// StepType and StepAng are raw ints written without validation, whatever IsStepwise holds.
		/// </summary>
		public virtual int StepType
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->StepType;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->StepType = value;
				}
			}
		}

		public virtual int StepAng
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->StepAng;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->StepAng = value;
				}
			}
		}

		/// <summary>
		/// MaxAttSum and MinAttSum are separate fields; nothing here keeps MinAttSum at or below
		/// MaxAttSum.
		/// </summary>
		public virtual double MaxAttSum
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->MaxAttSum;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->MaxAttSum = value;
				}
			}
		}

		public virtual double MinAttSum
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->MinAttSum;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->MinAttSum = value;
				}
			}
		}

		public virtual double BarSpace
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->BarSpace;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->BarSpace = value;
				}
			}
		}

		public virtual double RingabPercent
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->RingabPercent;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->RingabPercent = value;
				}
			}
		}

		public virtual double StartAngle
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return 0.0;
					}
					return ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->StartAngle;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->StartAngle = value;
				}
			}
		}

		public virtual bool DrawAxis
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return false;
					}
					return *(sbyte*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->DrawAxis) != 0;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					*(sbyte*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->DrawAxis) = (value ? (sbyte)1 : (sbyte)0);
				}
			}
		}

		public virtual bool DrawLegend
		{
			get
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return false;
					}
					return *(sbyte*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->DrawLegend) != 0;
				}
			}
			set
			{
				unsafe
				{
					if ((global::ChartThemeRepresentInfo*)m_native == null)
					{
						return;
					}
					*(sbyte*)(&ChartThemeRepresentInfoHandle.op_MemberSelection(m_native)->DrawLegend) = (value ? (sbyte)1 : (sbyte)0);
				}
			}
		}

		/// <summary>
		/// Set once in the constructor and never replaced. Every accessor above reads through it,
		/// and Dispose(bool) disposes it.
		/// </summary>
		private readonly ChartThemeRepresentInfoHandle m_native;

		public void ClearNative()
		{
		}

		/// <summary>
		/// Runs ClearNative inside try and disposes the handle in finally, so the handle is still
		/// disposed if ClearNative throws. With disposing false nothing is done.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				ClearNative();
				}
				finally
				{
					((IDisposable)m_native).Dispose();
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
namespace RalteTec.GeoMap
{
	/// <summary>
	/// Base wrapper over a native theme block it does not allocate. It keeps the caller's pointer,
	/// the geometry type and a matching geometry-info wrapper, and deletes the block only if
	/// m_isFree is true.
	/// </summary>
	public class ThemeInfo : IDisposable
	{
		public unsafe IntPtr Handle
		{
			get
			{
				IntPtr result = new IntPtr((void*)m_native);
				return result;
			}
		}

		public unsafe string Caption
		{
			get
			{
				string result = null;
				result = null;
				if (m_native != null)
				{
					result = Module1.UnManagedString2ManagedStringA(&m_native->Caption);
				}
				return result;
			}
			set
			{
				if (m_native != null)
				{
					sbyte* s1 = Module1.ManagedString2UnmanagedStringA(value);
					// A null result from the conversion leaves the caption unchanged, as does an
					// unattached wrapper.
					if (s1 != null)
					{
						// Copies the converted string plus its terminator, capped at 256 bytes,
						// then forces byte 255 to zero. For example, "abc" gives strlen 3 and
						// copies 4 bytes; a 300-byte string copies 256 bytes and keeps 255 bytes
						// of text.
						int num = (int)Module1.strlen(s1) + 1;
						int num2;

						if ((uint)num <= 256u)
						{
							num2 = num;
						}
						else
						{
							num2 = 256;
						}
						int n = num2;
						Module1.memcpy((void*)(&m_native->Caption), (void*)s1, (uint)n);
						(&m_native->Caption)[255] = 0;
						Module1.dic((void*)s1);
					}
				}
			}
		}

		public unsafe bool IsVisible
		{
			get
			{
				// Unlike Caption, IsVisible, MinScale and MaxScale dereference m_native with no
				// null check, so they need a wrapper attached to a non-null block.
				bool result = *(sbyte*)(&m_native->IsVisible) != 0;
				return result;
			}
			set
			{
				*(sbyte*)(&m_native->IsVisible) = (value ? (sbyte)1 : (sbyte)0);
			}
		}

		public unsafe double MinScale
		{
			get
			{
				double result = *(double*)(&m_native->MinScale);
				return result;
			}
			set
			{
				*(double*)(&m_native->MinScale) = value;
			}
		}

		public unsafe double MaxScale
		{
			get
			{
				double result = *(double*)(&m_native->MaxScale);
				return result;
			}
			set
			{
				*(double*)(&m_native->MaxScale) = value;
			}
		}

		/// <summary>
		/// Zero when the constructor returned early for a non-positive type or a null handle;
		/// otherwise it is the type passed in.
		/// </summary>
		public int GeomType
		{
			get
			{
				int result = m_geomType;
				return result;
			}
		}

		/// <summary>
		/// Null for unattached wrappers and for geometry types the constructor's switch does not
		/// handle.
		/// </summary>
		public GeomInfo GeoInfo
		{
			get
			{
				GeomInfo result = m_GeomInfo;
				return result;
			}
		}

		private object m_parent;

		/// <summary>
		/// Shared with the subclasses, which overwrite it with the same handle cast to their own
		/// struct; null means no block is attached.
		/// </summary>
		protected unsafe CGThemeInfo* m_native;

		/// <summary>
		/// When true, ReleaseNative deletes the block. Each constructor in this file leaves it
		/// false, so the memory stays with whoever supplied the handle.
		/// </summary>
		protected bool m_isFree;

		protected int m_geomType;

		protected GeomInfo m_GeomInfo;

		public unsafe ThemeInfo(System.IntPtr handle, int geomType, object parent)
		{
			m_parent = parent;
			CGThemeInfo* ptr = null;
			// A non-positive geometry type or a null handle leaves m_native and m_GeomInfo null
			// and m_geomType at 0.
			if (geomType <= 0)
			{
				return;
			}
			ptr = (CGThemeInfo*)handle.ToPointer();
			if (ptr == null)
			{
				return;
			}
			m_native = ptr;
			m_isFree = false;
			// Picks the geometry-info wrapper by geomType - 1 and gives it an address at a fixed
			// byte offset into the same block. 3D variants reuse their 2D counterparts' offsets,
			// and SurfaceInfo and EntityInfo share RegInfo's. For example, geomType 2 hits case 1
			// and wraps ptr + 332 as LinInfo; geomType 4 falls to default and gets no wrapper.
			switch (geomType - 1)
			{
				case 0:
				{
					m_GeomInfo = new PntInfo(new IntPtr((byte*)ptr + 280));
					break;
				}
				case 1:
				{
					m_GeomInfo = new LinInfo(new IntPtr((byte*)ptr + 332));
					break;
				}
				case 2:
				{
					m_GeomInfo = new RegInfo(new IntPtr((byte*)ptr + 375));
					break;
				}
				case 4:
				{
					m_GeomInfo = new TextAnnInfo(new IntPtr((byte*)ptr + 413));
					break;
				}
				case 5:
				{
					m_GeomInfo = new PntInfo3D(new IntPtr((byte*)ptr + 280));
					break;
				}
				case 6:
				{
					m_GeomInfo = new LinInfo3D(new IntPtr((byte*)ptr + 332));
					break;
				}
				case 20:
				{
					m_GeomInfo = new SurfaceInfo(new IntPtr((byte*)ptr + 375));
					break;
				}
				case 22:
				{
					m_GeomInfo = new EntityInfo(new IntPtr((byte*)ptr + 375));
					break;
				}
				default:
				{
					m_GeomInfo = null;
					break;
				}
			}
			m_geomType = geomType;
		}

		/// <summary>
		/// Always drops the parent reference. It deletes the block only when m_isFree is set and
		/// then nulls m_native, so a repeated call deletes nothing.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			m_parent = null;
			if (m_native != null && m_isFree)
			{
				Module1.delete((void*)m_native);
				m_native = null;
			}
		}

		private void Destroy()
		{
			ReleaseNative();
		}

		/// <summary>
		/// Both branches end in ReleaseNative, the disposing one by way of Destroy. This class has
		/// no finalizer, so the false branch runs only when a subclass passes false.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				Destroy();
			}
			else
			{
				ReleaseNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace RalteTec.GeoMap
{
    /// <summary>
    /// Theme wrapper whose block is read as CGUniqueThemeInfo to expose the Value string.
    /// </summary>
    public class UniqueThemeInfo : ThemeInfo
    {
        public unsafe UniqueThemeInfo(System.IntPtr handle, int geomType, object parent)
            : base(handle, geomType, parent)
        {
            // After the base constructor runs, the handle is attached again as the subclass
            // struct, even when the base rejected a non-positive geomType; GeoInfo then stays
            // null. constructed becomes true on both branches, so base.Dispose(true) runs only if
            // an exception leaves the try block.
            bool constructed = false;
            try
            {
                CGUniqueThemeInfo* ptr = (CGUniqueThemeInfo*)handle.ToPointer();
                if (ptr == null)
                {
                    constructed = true;
                }
                else
                {
                    m_isFree = false;
                    m_native = (CGThemeInfo*)ptr;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Private and not virtual, so it is this class's own cleanup. Nulling m_native after the
        /// delete makes the base ReleaseNative that runs next skip a second delete.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (m_native == null)
            {
                return;
            }
            if (m_isFree)
            {
                CGUniqueThemeInfo* ptr = (CGUniqueThemeInfo*)m_native;
                Module1.delete((void*)ptr);
                m_native = null;
            }
        }

        private void Destroy()
        {
            ReleaseNative();
        }

        /// <summary>
        /// Reads and writes through m_native with no null check. The setter uses the same 256-byte
        /// cap and forced zero at byte 255 as ThemeInfo.Caption.
        /// </summary>
        public unsafe string Value
        {
            get
            {
                string result = Module1.UnManagedString2ManagedStringA(&((CGUniqueThemeInfo*)m_native)->Value);
                return result;
            }
            set
            {
                sbyte* s1 = Module1.ManagedString2UnmanagedStringA(value);
                if (s1 != null)
                {
                    int num = (int)Module1.strlen(s1) + 1;
                    int num2 = ((uint)num > 256u) ? 256 : num;
                    int n = num2;
                    Module1.memcpy((void*)(&((CGUniqueThemeInfo*)m_native)->Value), (void*)s1, (uint)n);
                    (&((CGUniqueThemeInfo*)m_native)->Value)[255] = 0;
                    Module1.dic((void*)s1);
                }
            }
        }

        /// <summary>
        /// Cleans up this level first and calls the base in finally, so base cleanup, including
        /// clearing the parent reference, runs even if the subclass step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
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
                    ReleaseNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
namespace RalteTec.GeoMap
{
    /// <summary>
    /// Same attach and dispose pattern as UniqueThemeInfo, over CGRangeThemeInfo, exposing the
    /// range bounds as two strings.
    /// </summary>
    public class RangeThemeInfo : ThemeInfo
    {
        public unsafe RangeThemeInfo(System.IntPtr handle, int geomType, object parent)
            : base(handle, geomType, parent)
        {
            bool constructed = false;
            try
            {
                CGRangeThemeInfo* ptr = (CGRangeThemeInfo*)handle.ToPointer();
                if (ptr == null)
                {
                    constructed = true;
                }
                else
                {
                    m_isFree = false;
                    m_native = (CGThemeInfo*)ptr;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        private unsafe void ReleaseNative()
        {
            if (m_native == null)
            {
                return;
            }
            if (m_isFree)
            {
                CGRangeThemeInfo* ptr = (CGRangeThemeInfo*)m_native;
                Module1.delete((void*)ptr);
                m_native = null;
            }
        }

        private void Destroy()
        {
            ReleaseNative();
        }

        /// <summary>
        /// Each bound has its own buffer and setter, and each copy is capped at 256 bytes with byte
        /// 255 forced to zero.
        /// </summary>
        public unsafe string StartValue
        {
            get
            {
                string result = Module1.UnManagedString2ManagedStringA(&((CGRangeThemeInfo*)m_native)->StartValue);
                return result;
            }
            set
            {
                sbyte* s1 = Module1.ManagedString2UnmanagedStringA(value);
                if (s1 != null)
                {
                    int num = (int)Module1.strlen(s1) + 1;
                    int num2 = ((uint)num > 256u) ? 256 : num;
                    int n = num2;
                    Module1.memcpy((void*)(&((CGRangeThemeInfo*)m_native)->StartValue), (void*)s1, (uint)n);
                    (&((CGRangeThemeInfo*)m_native)->StartValue)[255] = 0;
                    Module1.dic((void*)s1);
                }
            }
        }

        public unsafe string EndValue
        {
            get
            {
                string result = Module1.UnManagedString2ManagedStringA(&((CGRangeThemeInfo*)m_native)->EndValue);
                return result;
            }
            set
            {
                sbyte* s1 = Module1.ManagedString2UnmanagedStringA(value);
                if (s1 != null)
                {
                    int num = (int)Module1.strlen(s1) + 1;
                    int num2 = ((uint)num > 256u) ? 256 : num;
                    int n = num2;
                    Module1.memcpy((void*)(&((CGRangeThemeInfo*)m_native)->EndValue), (void*)s1, (uint)n);
                    (&((CGRangeThemeInfo*)m_native)->EndValue)[255] = 0;
                    Module1.dic((void*)s1);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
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
                    ReleaseNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
namespace RalteTec.GeoMap
{
	/// <summary>
	/// Same attach and dispose pattern, over CGChartThemeInfo, adding the Expression string with
	/// the same 256-byte copy rule.
	/// </summary>
	public class ChartThemeInfo : ThemeInfo
	{
		public unsafe ChartThemeInfo(System.IntPtr handle, int geomType, object parent)
			: base(handle, geomType, parent)
		{
			bool constructed = false;
			try
			{
				CGChartThemeInfo* ptr = (CGChartThemeInfo*)handle.ToPointer();
				if (ptr == null)
				{
					constructed = true;
				}
				else
				{
					m_isFree = false;
					m_native = (CGThemeInfo*)ptr;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		private unsafe void ReleaseNative()
		{
			if (m_native == null)
			{
				return;
			}
			if (m_isFree)
			{
				CGChartThemeInfo* ptr = (CGChartThemeInfo*)m_native;
				Module1.delete((void*)ptr);
				m_native = null;
			}
		}

		private void Destroy()
		{
			ReleaseNative();
		}

		public unsafe string Expression
		{
			get
			{
				string result = Module1.UnManagedString2ManagedStringA(&((CGChartThemeInfo*)m_native)->Expression);
				return result;
			}
			set
			{
				sbyte* s1 = Module1.ManagedString2UnmanagedStringA(value);
				if (s1 != null)
				{
					int num = (int)Module1.strlen(s1) + 1;
					int num2 = ((uint)num > 256u) ? 256 : num;
					int n = num2;
					Module1.memcpy((void*)(&((CGChartThemeInfo*)m_native)->Expression), (void*)s1, (uint)n);
					(&((CGChartThemeInfo*)m_native)->Expression)[255] = 0;
					Module1.dic((void*)s1);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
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
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
namespace RalteTec.GeoMap
{
    /// <summary>
    /// Managed copy of one multi-class item, filled by MultiClassThemeInfo.GetValue; for unique
    /// items both strings hold the same stored value.
    /// </summary>
    public class ClassItemValue
    {
        public ClassItemType Type;

        public string StartValue;

        public string EndValue;
    }
}
namespace RalteTec.GeoMap
{
	/// <summary>
	/// Theme wrapper over CGMultiClassThemeInfo whose items are read one at a time into
	/// ClassItemValue copies.
	/// </summary>
	public class MultiClassThemeInfo : ThemeInfo
	{
		/// <summary>
		/// Declares its own Handle, which returns the same block address as ThemeInfo.Handle.
		/// </summary>
		public virtual IntPtr Handle
		{
			get
			{
				unsafe
				{
					IntPtr result = new IntPtr((void*)m_native);
					return result;
				}
			}
		}

		public virtual int Count
		{
			get
			{
				unsafe
				{
					// -1 marks an unattached wrapper; otherwise the count is whatever Module1.dhi
					// returns for the embedded Array field.
					if (m_native == null)
					{
						return -1;
					}
					CGMultiClassThemeInfo* ptr = (CGMultiClassThemeInfo*)m_native;
					if (ptr != null)
					{
						return Module1.dhi(&ptr->Array);
					}
					return -1;
				}
			}
		}

		public unsafe ClassItemValue GetValue(int index)
		{
			ClassItemValue result = null;
			CGClassItemValue* ptr = null;
			result = null;
			ClassItemValue classItemValue;
			// An unattached wrapper, an index outside 0 to Count - 1, or a null item pointer from
			// Module1.jbu all give null.
			if (m_native == null)
			{
				classItemValue = null;
			}
			else if (index < 0)
			{
				classItemValue = null;
			}
			else if (index >= Count)
			{
				classItemValue = null;
			}
			else
			{
				CGMultiClassThemeInfo* ptr2 = (CGMultiClassThemeInfo*)m_native;
				if (ptr2 == null)
				{
					classItemValue = null;
				}
				else
				{
					ptr = Module1.jbu(ptr2, index);
					if (ptr == null)
					{
						classItemValue = null;
					}
					else
					{
						result = new ClassItemValue();
						if (result == null)
						{
							classItemValue = null;
						}
						else
						{
							// Type 1 copies the stored StartValue into both strings as
							// UniqueTheme, and type 2 copies both bounds as RangeTheme. Any other
							// code gives two empty strings and Unknown. For example, a type-1 item
							// with StartValue v returns StartValue v and EndValue v.
							switch (ptr->Type)
							{
								case 1:
								{
									result.EndValue = new string(&ptr->StartValue);
									result.StartValue = new string(&ptr->StartValue);
									result.Type = ClassItemType.UniqueTheme;
									break;
								}
								case 2:
								{
									result.EndValue = new string(&ptr->EndValue);
									result.StartValue = new string(&ptr->StartValue);
									result.Type = ClassItemType.RangeTheme;
									break;
								}
								default:
								{
									result.EndValue = string.Empty;
									result.StartValue = string.Empty;
									result.Type = ClassItemType.Unknown;
									break;
								}
							}
							classItemValue = result;
						}
					}
				}
			}
			return classItemValue;
		}

		public unsafe MultiClassThemeInfo(System.IntPtr handle, int geomType, object parent)
			: base(handle, geomType, parent)
		{
			bool constructed = false;
			try
			{
				CGMultiClassThemeInfo* ptr = (CGMultiClassThemeInfo*)handle.ToPointer();
				if (ptr == null)
				{
					constructed = true;
				}
				else
				{
					m_isFree = false;
					m_native = (CGThemeInfo*)ptr;
					constructed = true;
				}
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Hands the block to Module1.csu with argument 1 instead of Module1.delete. It then nulls
		/// m_native so the base cleanup does not delete it again.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (m_native == null)
			{
				return;
			}
			if (m_isFree)
			{
				CGMultiClassThemeInfo* ptr = (CGMultiClassThemeInfo*)m_native;
				if (ptr != null)
				{
					Module1.csu(ptr, 1u);
				}
				m_native = null;
			}
		}

		private void Destroy()
		{
			ReleaseNative();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					Destroy();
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
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
namespace RalteTec.GeoMap
{
	/// <summary>
	/// 专题图类中项的位置信息
	/// </summary>
	public class ThemePos
	{
		private System.Int64 id;
		private Dot dt;

		public ThemePos()
		{
			id = 0;
			dt = null;
		}

		public System.Int64 Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		public Dot Dot
		{
			get
			{
				return dt;
			}
			// Stores a new Dot built from the given X and Y instead of keeping the caller's
			// object; null clears it.
			set
			{
				dt = null;
				if (value != null)
					dt = new Dot(value.X, value.Y);
			}
		}
	}
}
