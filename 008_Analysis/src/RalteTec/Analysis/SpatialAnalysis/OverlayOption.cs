/*
 * Exposes overlay options kept in a native block as managed properties that read and write single
 * bytes: three flags at offsets 0 to 2 and two enum values at offsets 3 and 4. The constructor
 * allocates the block, an OverlayOptionNative owns it, and Handle passes its address to native
 * code. OverlayType lives only in a managed field. Every native accessor checks for a null
 * pointer, so after Dispose the getters return false or the enum defaults and the setters do
 * nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.Analysis.SpatialAnalysis
{
	public class OverlayOption : IDisposable
	{
		/// <summary>
		/// Kept outside the native block, so code that receives only Handle does not see this
		/// value.
		/// </summary>
		private OverlayType m_OverlayType;

		private readonly OverlayOptionNative m_native;

		/// <summary>
		/// Creates the native option block, all options off, that this object owns and frees on
		/// dispose.
		/// </summary>
		public unsafe OverlayOption()
		{
			m_native = new OverlayOptionNative();
			m_native.op_Assign((tag_OVERLAY_OPTION*)Module1.@new((uint)sizeof(tag_OVERLAY_OPTION)));
		}

		public OverlayType OverlayType
		{
			get
			{
				return m_OverlayType;
			}
			set
			{
				m_OverlayType = value;
			}
		}

		/// <summary>
		/// Returns IntPtr.Zero after Dispose, because the native wrapper clears its pointer when it
		/// frees the block.
		/// </summary>
		public unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr((void*)(tag_OVERLAY_OPTION*)m_native);
			}
		}

		public unsafe bool CleanNode
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if ((tag_OVERLAY_OPTION*)m_native == null)
				{
					return false;
				}
				// Any non-zero byte reads as true, and the setters write exactly 1 or 0.
				return ((sbyte*)(tag_OVERLAY_OPTION*)m_native)[0] != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if ((tag_OVERLAY_OPTION*)m_native != null)
				{
					((sbyte*)(tag_OVERLAY_OPTION*)m_native)[0] = (sbyte)(value ? 1 : 0);
				}
			}
		}

		public unsafe bool ValidReg
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if ((tag_OVERLAY_OPTION*)m_native == null)
				{
					return false;
				}
				return ((sbyte*)(tag_OVERLAY_OPTION*)m_native)[1] != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if ((tag_OVERLAY_OPTION*)m_native != null)
				{
					((sbyte*)(tag_OVERLAY_OPTION*)m_native)[1] = (sbyte)(value ? 1 : 0);
				}
			}
		}

		public unsafe bool LabelPnt
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if ((tag_OVERLAY_OPTION*)m_native == null)
				{
					return false;
				}
				return ((sbyte*)(tag_OVERLAY_OPTION*)m_native)[2] != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if ((tag_OVERLAY_OPTION*)m_native != null)
				{
					((sbyte*)(tag_OVERLAY_OPTION*)m_native)[2] = (sbyte)(value ? 1 : 0);
				}
			}
		}

		public unsafe OverlayAttOptType AttOptType
		{
			get
			{
				if ((tag_OVERLAY_OPTION*)m_native != null)
				{
					// Byte 3 is read as a signed byte, so a stored value above 127 comes back
					// negative before the enum cast.
					return (OverlayAttOptType)((sbyte*)(tag_OVERLAY_OPTION*)m_native)[3];
				}
				return OverlayAttOptType.IgnoreAtt;
			}
			set
			{
				if ((tag_OVERLAY_OPTION*)m_native != null)
				{
					((sbyte*)(tag_OVERLAY_OPTION*)m_native)[3] = (sbyte)value;
				}
			}
		}

		public unsafe OverlayInfoOptType InfoOptType
		{
			get
			{
				if ((tag_OVERLAY_OPTION*)m_native != null)
				{
					return (OverlayInfoOptType)((sbyte*)(tag_OVERLAY_OPTION*)m_native)[4];
				}
				return OverlayInfoOptType.RandomInfo;
			}
			set
			{
				if ((tag_OVERLAY_OPTION*)m_native != null)
				{
					((sbyte*)(tag_OVERLAY_OPTION*)m_native)[4] = (sbyte)value;
				}
			}
		}

		public void ReleaseManagedOverlay()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			if (p)
			{
				// The finally block frees the native options even if the managed hook throws. A
				// false argument frees nothing.
				try
				{
					ReleaseManagedOverlay();
				}
				finally
				{
					((IDisposable)m_native).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(p: true);
			GC.SuppressFinalize((object)this);
		}
	}
}
