/*
 * Presents the horizontal-axis settings of a wrapped SGHCoordInfo as managed properties, each
 * reading or writing the native field at once, with no copy kept on the managed side. Boolean
 * properties store 1 or 0 in sbyte fields, style numbers pass through sbyte, and lengths in
 * millimetres are floats. Disposing runs ReleaseCoordResources and then, in a finally block,
 * disposes the handle, which deletes the structure if its free flag is set.
 */
using System;

using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 横坐标信息SGHCoordInfo
	/// </summary>
	public class ChartHCoordInfo : IDisposable
	{
		/// <summary>
		/// Actual SGHCoordInfo this instance is wrapping.
		/// </summary>
		private readonly NativeHCoordHandle m_native;

		public IntPtr Handle
		{
			// The address is that of the live native structure, so native code given it sees every
			// later property change.
			get { unsafe { return new IntPtr(m_native.Pointer); } }
		}

		/// <summary>
		/// 是否输出三维效果
		/// </summary>
		public bool Is3DMode
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { unsafe { return 0 < m_native.Pointer->Is3DMode; } }
			[param: MarshalAs(UnmanagedType.U1)]
			set { unsafe { m_native.Pointer->Is3DMode = (sbyte)(value ? 1 : 0); } }
		}
		/// <summary>
		/// 是否输出坐标轴标度
		/// </summary>
		public bool IsDispLabel
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { unsafe { return 0 < m_native.Pointer->IsDispLabel; } }
			[param: MarshalAs(UnmanagedType.U1)]
			set { unsafe { m_native.Pointer->IsDispLabel = (sbyte)(value ? 1 : 0); } }
		}
		/// <summary>
		/// 是否输出坐标轴名称
		/// </summary>
		public bool IsDispAxisName
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { unsafe { return 0 < m_native.Pointer->IsDispAxisName; } }
			[param: MarshalAs(UnmanagedType.U1)]
			set { unsafe { m_native.Pointer->IsDispAxisName = (sbyte)(value ? 1 : 0); } }
		}

		/// <summary>
		/// 纵标从线：0不输出，1单线，2双线
		/// </summary>
		public byte GradLineStyle
		{
			get { unsafe { return (byte)(m_native.Pointer->GradLineStyle); } }
			// The cast keeps the bit pattern: 255 is stored as -1 and read back as 255. No range
			// check limits the value to the listed styles.
			set { unsafe { m_native.Pointer->GradLineStyle = (sbyte)value; } }
		}

		/// <summary>
		/// 横标从线：0不输出，1单横标线，2单横标间隔线，3双线
		/// </summary>
		public byte GridLineStyle
		{
			get { unsafe { return (byte)(m_native.Pointer->GridLineStyle); } }
			// Same sbyte round trip as GradLineStyle; values outside 0 to 3 are stored unchanged.
			set { unsafe { m_native.Pointer->GridLineStyle = (sbyte)value; } }
		}
		/// <summary>
		/// 是否属表格性图
		/// </summary>
		public bool TableLegend
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { unsafe { return 0 < m_native.Pointer->TableLegend; } }
			[param: MarshalAs(UnmanagedType.U1)]
			set { unsafe { m_native.Pointer->TableLegend = (sbyte)(value ? 1 : 0); } }
		}

		/// <summary>
		/// 是否自动求算标注间隔
		/// </summary>
		public bool AutoInterval
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { unsafe { return 0 < m_native.Pointer->AutoInterval; } }
			[param: MarshalAs(UnmanagedType.U1)]
			set { unsafe { m_native.Pointer->AutoInterval = (sbyte)(value ? 1 : 0); } }
		}
		/// <summary>
		/// 标注间隔点数
		/// </summary>
		public short LabelInterval
		{
			get { unsafe { return (short)(m_native.Pointer->LabelInterval); } }
			// Written straight to the native short; nothing here ties it to AutoInterval.
			set { unsafe { m_native.Pointer->LabelInterval = (short)value; } }
		}

		/// <summary>
		/// 长从线长度
		/// </summary>
		public float GradLen
		{
			get { unsafe { return (float)(m_native.Pointer->GradLen); } }
			// Floats pass through unchanged, and no unit conversion happens on either side.
			set { unsafe { m_native.Pointer->GradLen = (float)value; } }
		}

		/// <summary>
		/// 短纵标长度
		/// </summary>
		public float GradSubLen
		{
			get { unsafe { return (float)(m_native.Pointer->GradSubLen); } }
			set { unsafe { m_native.Pointer->GradSubLen = (float)value; } }
		}
		/// <summary>
		/// 纵标间隔数，两横标线中间的纵标数
		/// </summary>
		public float GapGradLines
		{
			get { unsafe { return (float)(m_native.Pointer->GapGradLines); } }
			set { unsafe { m_native.Pointer->GapGradLines = (float)value; } }
		}

		/// <summary>
		/// 横标间隔数，两纵标线中间的横标数
		/// </summary>
		public short GradInterval
		{
			get { unsafe { return (short)(m_native.Pointer->GradInterval); } }
			set { unsafe { m_native.Pointer->GradInterval = (short)value; } }
		}

		/// <summary>
		/// 三维厚（毫米）
		/// </summary>
		public float Thick3D
		{
			get { unsafe { return (float)(m_native.Pointer->Thick3D); } }
			set { unsafe { m_native.Pointer->Thick3D = (float)value; } }
		}

		/// <summary>
		/// 标度到坐标轴距离（毫米）
		/// </summary>
		public float OutSpaceLabel
		{
			get { unsafe { return (float)(m_native.Pointer->OutSpaceLabel); } }
			set { unsafe { m_native.Pointer->OutSpaceLabel = (float)value; } }
		}

		/// <summary>
		/// 坐标名到标度间隔（毫米）
		/// </summary>
		public float OutSpaceName
		{
			get { unsafe { return (float)(m_native.Pointer->OutSpaceName); } }
			set { unsafe { m_native.Pointer->OutSpaceName = (float)value; } }
		}

		public void ReleaseCoordResources()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Runs inside try so the finally block still disposes the native handle if
					// this call throws.
					ReleaseCoordResources();
				}
				finally
				{
					m_native.Dispose();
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
