using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Handle for a heap-owned ChartThemeRepresentInfo; Attach and ReleaseNative free it with delete.
/// </summary>
internal class ChartThemeRepresentInfoHandle : IDisposable
{
	private unsafe ChartThemeRepresentInfo* _ptr;
	private bool _bFree;
	private unsafe void ReleaseNative()
	{
		// Memory is freed only when owning and non-null, and the field is cleared so that a second
		// call does nothing.
		if (this._bFree && this._ptr != null)
		{
			Module1.delete(this._ptr);
			this._ptr = null;
		}
	}
	/// <summary>
	/// 析构函数
	/// </summary>
	private void Destruct()
	{
		this.ReleaseNative();
	}
	/// <summary>
	/// 包装数据隐式转换
	/// </summary>
	public static unsafe implicit operator ChartThemeRepresentInfo*(ChartThemeRepresentInfoHandle an)
	{
		return an._ptr;
	}
	/// <summary>
	/// 排他析构函数 
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
	{
		if (bDisposing)
		{
			this.Destruct();
			return;
		}
		this.ReleaseNative();
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// 构造函数
	///	</summary>
	public unsafe ChartThemeRepresentInfoHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}
	/// <summary>
	/// 包装数据赋值
	/// </summary>
	[SpecialName]
	public unsafe ChartThemeRepresentInfoHandle op_Assign(ChartThemeRepresentInfo* t)
	{
		this.Attach(t);
		return this;
	}
	/// <summary>
	/// 包装转换为原始数据
	/// </summary>
	[SpecialName]
	public static unsafe ChartThemeRepresentInfo* op_MemberSelection(ChartThemeRepresentInfoHandle an)
	{
		return an._ptr;
	}
	/// <summary>
	/// 解开原始数据和包装的联系， 返回原始数据
	/// </summary>
	public unsafe ChartThemeRepresentInfo* Detach()
	{
		ChartThemeRepresentInfo* result = this._ptr;
		this._ptr = null;
		return result;
	}

	public unsafe void Attach(ChartThemeRepresentInfo* t)
	{
		if (t != null)
		{
			// Re-attaching the same pointer must not delete it, or the handle would keep a freed
			// pointer.
			if (this._ptr != t)
			{
				// The old pointer is deleted here only when _bFree is set, so a non-owning handle
				// does not free it on reassignment.
				if (this._bFree)
					Module1.delete(this._ptr);
			}
			this._ptr = t;
			return;
		}
		// Attaching null only detaches; the old pointer is neither deleted nor returned.
		this.Detach();
	}
	/// <summary>
	/// 设置是否会调用析构函数
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}
}
