/*
 * Wraps a native chart renderer. NativeChartHandle holds the raw CGChartRender pointer and
 * converts implicitly to it, and ChartRender passes that handle to the Module1 calls that set the
 * chart type, attach chart info, append data and draw into a Display. Each ChartRender call checks
 * the pointer and its argument first, and returns -1 without calling native code when either is
 * null. Instances come from CreateInstance, which returns null when native creation fails; Dispose
 * releases the handle.
 */
using System;

/// <summary> 统计图绘制器本地对象句柄 </summary>
internal partial class NativeChartHandle : System.IDisposable
{
	/// <summary>
	/// Raw renderer pointer; null until something is attached, and null again after Detach.
	/// </summary>
	private unsafe CGChartRender* _ptr;
	/// <summary>
	/// Ownership flag; it starts true, and SetFreeFlag can change it.
	/// </summary>
	private bool _bFree;

	private void Release()
	{
		FreeNative();
	}

	/// <summary>
	/// Both branches end in FreeNative, because Release only forwards to it.
	/// </summary>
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

	public unsafe NativeChartHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	/// <summary>
	/// Attaches the pointer and returns this handle, so the assignment can be used as an
	/// expression.
	/// </summary>
	public unsafe NativeChartHandle op_Assign(CGChartRender* t)
	{
		Attach(t);
		return this;
	}

	public static unsafe CGChartRender* op_MemberSelection(NativeChartHandle handle)
	{
		return handle._ptr;
	}

	public static unsafe implicit operator CGChartRender*(NativeChartHandle handle)
	{
		return handle._ptr;
	}

	/// <summary>
	/// Hands the pointer to the caller and clears the field, so this handle no longer refers to
	/// that renderer.
	/// </summary>
	public unsafe CGChartRender* Detach()
	{
		CGChartRender* ptr = _ptr;
		_ptr = null;
		return ptr;
	}

	public void SetFreeFlag(bool bfree)
	{
		_bFree = bfree;
	}
}

namespace RalteTec.GeoMap
{
	/// <summary> 统计图绘制器类 </summary>
	/// <remarks> 地图显示中，统计图绘制器可以将统计图数据绘制到指定的显示区域中\n</remarks>
	public partial class ChartRender : System.IDisposable
	{

		private readonly NativeChartHandle m_native;
		/// <summary>设置统计图类型</summary>
		/// <param name="chartType">图表类型  ChartType </param>
		/// <returns>int</returns> 
		public unsafe int SetChartType(ChartType chartType)
		{
			int nRet = -1;

			unsafe
			{
				// The cast goes through the implicit operator to read the handle's pointer; -1
				// stays the result when no renderer is attached.
				if ((CGChartRender*)m_native != null)
				{
					nRet = Module1.set_chart_type(m_native, (global::ChartType)chartType);
				}
			}
			return nRet;
		}

		/// <summary>设置统计图的统计图数据</summary>
		/// <param name="statCharData">简单统计图数据 SimpleChartInfo</param>
		/// <returns>int</returns> 
		public unsafe int SetChartInfo(SimpleChartInfo statCharData)
		{
			int nRet = -1;

			unsafe
			{
				if (((CGChartRender*)m_native != null) && (statCharData != null))
				{
					// The address of the native chart info record behind the managed wrapper is
					// what reaches native code.
					System.IntPtr nativeSrc = statCharData.Handle;

					nRet = Module1.set_chart_info(m_native, (GSimpleChartInfo*)(void*)nativeSrc);
				}
			}
			return nRet;
		}

		/// <summary>添加统计数据</summary>
		/// <param name="statCharData">统计数据</param> 
		/// <returns>int</returns>
		public unsafe int AppendStatData(SimpleChartData statCharData)
		{
			int nRet = -1;

			unsafe
			{
				if (((CGChartRender*)m_native != null) && (statCharData != null))
				{
					System.IntPtr nativeSrc = statCharData.Handle;

					nRet = Module1.append_stat_data(m_native, (GSimpleChartData*)(void*)nativeSrc);
				}
			}
			return nRet;
		}

		/// <summary>绘制</summary>
		/// <param name="x">绘制中心点X坐标</param> 
		/// <param name="y">绘制中心点y坐标</param> 
		/// <param name="display">显示区域指针 </param> 
		/// <param name="posFlag">  绘制点来源于屏幕坐标(0)或地理坐标(1) </param> 
		/// <returns>int</returns>
		public unsafe int Draw(double x, double y, Display display, int posFlag)
		{
			int nRet = -1;

			unsafe
			{
				if (((CGChartRender*)m_native != null) && (display != null))
				{
					System.IntPtr nativeSrc = display.Handle;

					// posFlag passes through unchanged; it decides whether x and y count as screen
					// or geographic coordinates.
					nRet = Module1.Draw(m_native, x, y, (CGDisplay*)(void*)nativeSrc, (int)posFlag);
				}
			}
			return nRet;
		}

		public static unsafe ChartRender CreateInstance()
		{

			ChartRender Retvalue = null;

			System.IntPtr Retvalue_ = System.IntPtr.Zero;

			CGChartRender* pRetvalue = null;

			// A null from native creation yields null rather than a wrapper around an empty
			// handle.
			pRetvalue = Module1.CreateChartRender();

			if (pRetvalue != null)
			{

				Retvalue_ = (System.IntPtr)(void*)pRetvalue;

				Retvalue = new ChartRender(Retvalue_);


				return Retvalue;
			}
			else
			{
				return null;
			}
		}

		/// <summary>销毁</summary>
		public unsafe void Destroy()
		{
			unsafe
			{
				if ((CGChartRender*)m_native != null)
				{
					// Marks the handle as owning before asking it to destroy the native renderer.
					m_native.SetFreeFlag(true);

					m_native.Destroy();
				}
			}
		}

		public void ReleaseResources()
		{

		}
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{

				try
				{
					// Empty hook; the finally block still disposes the handle if this call throws.
					ReleaseResources();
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
			System.GC.SuppressFinalize(this);
		}
	}
}
