/*
 * Exposes the fields of a wrapped SGDataLabelInfo as managed properties that read and write the
 * native structure directly through the handle's pointer. Flags are stored as 1 or 0. Dispose runs
 * ReleaseLabelResources before disposing the handle, which deletes the structure if its free flag
 * is set.
 */
using System;

using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 专业统计图全局须知信息
	/// </summary>
	public class ChartDataLabelInfo : IDisposable
	{
		/// <summary>
		/// Actual SGDataLabelInfo this instance is wrapping.
		/// </summary>
		private readonly NativeDataLabelHandle m_native;

		public IntPtr Handle
		{
			get { unsafe { return new IntPtr(m_native.Pointer); } }
		}

		/// <summary>
		/// 是否引导线输出标注
		/// </summary>
		public bool LeadLine
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { unsafe { return 0 < m_native.Pointer->LeadLine; } }
			[param: MarshalAs(UnmanagedType.U1)]
			set { unsafe { m_native.Pointer->LeadLine = (sbyte)(value ? 1 : 0); } }
		}

		/// <summary>
		/// 输出的数据值类型 ：0为数据值，1为数据百分比
		/// </summary>
		public byte DispValueType
		{
			get { unsafe { return (byte)(m_native.Pointer->Type); } }
			// The byte is reinterpreted as sbyte and back, so values survive a round trip: 200 is
			// stored as -56 and read back as 200.
			set { unsafe { m_native.Pointer->Type = (sbyte)value; } }
		}

		/// <summary>
		/// 数据值或百分比间隔符： 0为空格，1为逗号
		/// </summary>
		public byte SeparateType
		{
			get { unsafe { return (byte)(m_native.Pointer->Separate); } }
			set { unsafe { m_native.Pointer->Separate = (sbyte)value; } }
		}

		/// <summary>
		/// 输出专题类型名称
		/// </summary>
		public bool DispName
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set { unsafe { m_native.Pointer->DispName = (sbyte)(value ? 1 : 0); } }
			[return: MarshalAs(UnmanagedType.U1)]
			get { unsafe { return 0 < m_native.Pointer->DispName; } }
		}

		public void ReleaseLabelResources()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseLabelResources();
				}
				finally
				{
					// Sits in finally so the handle is disposed even if ReleaseLabelResources
					// throws.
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
