/*
 * Wraps a native raster colour lookup table. NativeLutHandle holds the CGRasterLut pointer and
 * converts implicitly to it, so RasterLut passes it straight to the Module1 calls for file names,
 * colour counts and colour lookup. A RasterLut allocates its own native table in its constructor
 * and releases it through the handle on Dispose. Clone builds a fresh RasterLut and lets native
 * code fill it from this one.
 */
using System;
using System.Drawing;

/// <summary> 颜色查找表本地对象句柄 </summary>
internal partial class NativeLutHandle : System.IDisposable
{
	private unsafe CGRasterLut* _ptr;
	/// <summary>
	/// Ownership flag passed to HandleGlue; it starts true, so a table created by RasterLut is
	/// released together with its handle.
	/// </summary>
	private bool _bFree;

	private void Release()
	{
		FreeNative();
	}

	public static unsafe implicit operator CGRasterLut*(NativeLutHandle handle)
	{
		return handle._ptr;
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			Release();
		}
		else
		{
			FreeNative();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}

	public unsafe NativeLutHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	public unsafe NativeLutHandle op_Assign(CGRasterLut* t)
	{
		Attach(t);
		return this;
	}

	public static unsafe CGRasterLut* op_MemberSelection(NativeLutHandle handle)
	{
		return handle._ptr;
	}

	/// <summary>
	/// Returns the pointer and clears the field, so a later FreeNative no longer releases that
	/// table.
	/// </summary>
	public unsafe CGRasterLut* Detach()
	{
		CGRasterLut* ptr = _ptr;
		_ptr = null;
		return ptr;
	}

	public void SetFreeFlag(bool bfree)
	{
		_bFree = bfree;
	}

	/// <summary>
	/// Deletes the table when the handle owns it; the pointer is cleared, so a second call does
	/// nothing.
	/// </summary>
	private unsafe void FreeNative() => HandleGlue.Release(_bFree, ref _ptr);

	/// <summary>
	/// Attaching null detaches; a different pointer replaces the held one, which is released first
	/// when owned.
	/// </summary>
	public unsafe void Attach(CGRasterLut* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

namespace RalteTec.GeoMap
{
	/// <summary> 栅格颜色查找表类 </summary>
	#region
	public partial class RasterLut : System.IDisposable
	{
		private readonly NativeLutHandle m_native;

		/// <summary> 构造函数：新的查找表拥有一个新建的本地对象 </summary>
		public unsafe RasterLut()
		{
			m_native = new NativeLutHandle();
			// Raw memory of CGRasterLut size from Module1.@new; it is attached while the handle is
			// still empty, so nothing is released first.
			m_native.Attach((CGRasterLut*)Module1.@new((uint)sizeof(CGRasterLut)));
		}

		#region 函数定义
		/// <summary> 获取本地对象指针 </summary>
		public unsafe System.IntPtr Handle
		{
			get
			{
				return (System.IntPtr)(void*)(CGRasterLut*)m_native;
			}
		}

		/// <summary>   克隆出对象副本</summary>
		/// <returns>RasterLut</returns>
		public unsafe RasterLut Clone()
		{
			RasterLut rlut = null;

			rlut = new RasterLut();

			// The destination comes first and the source second; both handles convert implicitly
			// to their table pointers.
			Module1.RasterLut_Clone(rlut.m_native, m_native);

			return rlut;

		}
		/// <summary> 获取风格文件个数 </summary>
		/// <returns>int</returns>
		public unsafe int GetLutFileNum()
		{
			// -1 marks a handle without a table; otherwise the native count is returned as it is.
			int number = -1;

			if ((CGRasterLut*)m_native == null)
			{
				return number;
			}

			number = Module1.RasterLut_GetLutFileNum(m_native);

			return number;

		}

		/// <summary> 获取表色数量 </summary>
		/// <returns>int</returns>
		public unsafe int GetLutNum()
		{
			int number = -1;

			if ((CGRasterLut*)m_native == null)
			{
				return number;
			}

			number = Module1.RasterLut_GetLutNum(m_native);

			return number;
		}

		/// <summary> 表色数量 LutNum</summary>
		/// <param name="lutNum"> lutNum</param> 
		public unsafe void SetLutNum(int lutNum)
		{
			if ((CGRasterLut*)m_native == null)
			{
				return;
			}

			Module1.RasterLut_SetLutNum(m_native, lutNum);
		}

		/// <summary> 根据索引获取表色
		/// index为0－255 </summary>
		/// <param name="index"> 索引</param> 
		/// <returns>Color[]</returns> 
		public unsafe System.Drawing.Color[] GetLutByIndex(int index)
		{

			int number;

			byte* data_R = null;
			byte* data_G = null;
			byte* data_B = null;

			System.Drawing.Color[] colors = null;

			if ((CGRasterLut*)m_native == null)
			{
				return null;
			}

			// The current colour count sizes all three channel buffers; a count of 0 or less
			// returns null without allocating anything.
			number = Module1.RasterLut_GetLutNum(m_native);

			if (number > 0)
			{
				data_R = (byte*)Module1.new_voidArray((uint)(number));
				data_G = (byte*)Module1.new_voidArray((uint)(number));
				data_B = (byte*)Module1.new_voidArray((uint)(number));


				colors = null;
				// Native code writes one byte per colour into each channel buffer.
				int bret = Module1.RasterLut_GetLutByIndex(m_native, index, (byte*)(void*)data_R, (byte*)(void*)data_G, (byte*)(void*)data_B);


				// Only a positive result builds the array. For example, 3 colours with red bytes
				// {255,0,0}, green {0,255,0} and blue {0,0,255} give opaque red, green and blue,
				// since FromArgb with three values sets alpha to 255.
				if (bret > 0)
				{
					colors = new System.Drawing.Color[number];

					for (int i = 0; i < number; i++)
					{
						colors[i] = System.Drawing.Color.FromArgb((int)data_R[i], (int)data_G[i], (int)data_B[i]);
					}
				}

				// The buffers are freed whether or not the lookup succeeded, so a failed lookup
				// returns null and leaves no buffer behind.
				if (data_R != null)
				{
					Module1.delete_voidArray(data_R);
					data_R = null;
				}
				if (data_G != null)
				{
					Module1.delete_voidArray(data_G);
					data_G = null;
				}
				if (data_B != null)
				{
					Module1.delete_voidArray(data_B);
					data_B = null;
				}
				return colors;
			}

			return null;
		}
		/// <summary> 获取风格文件名 </summary>
		/// <returns>string</returns>
		public unsafe string GetLutFileName(int index)
		{
			string name = null;

			name = null;
			if ((CGRasterLut*)m_native == null)
			{
				return null;
			}
			sbyte* pTemp = Module1.RasterLut_GetLutFileName(m_native, index);

			// Converts the native ANSI name into a managed string.
			name = Module1.UnManagedString2ManagedStringA(pTemp);

			return name;
		}


		#endregion

		public void ReleaseResources()
		{

		}
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					// Disposing the handle in finally releases the native table even if
					// ReleaseResources throws.
					m_native.Dispose();
				}
			}
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}

	#endregion
}
