/*
 * Keeps the CGPrefetchTileImageEventArgs pointer behind PrefetchTileImageEventArgs, whose getters
 * and setters convert this handle to the raw pointer on each access. A fresh handle holds null
 * with _bFree true. op_Assign forwards to Attach and returns this handle, Detach returns the
 * pointer and clears it, and SetFreeFlag only stores the flag. Dispose(true) calls Destruct, which
 * calls ReleaseNative, and Dispose(false) calls ReleaseNative itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class PrefetchTileImageEventArgsHandle : IDisposable
{
	private unsafe CGPrefetchTileImageEventArgs* _ptr;
	private bool _bFree;
	/// <summary>
	/// 构造函数
	///	</summary>
	public unsafe PrefetchTileImageEventArgsHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}
	/// <summary>
	/// 析构函数
	/// </summary>
	private void Destruct()
	{
		this.ReleaseNative();
	}
	/// <summary>
	/// 包装数据赋值
	/// </summary>
	[SpecialName]
	public unsafe PrefetchTileImageEventArgsHandle op_Assign(CGPrefetchTileImageEventArgs* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CGPrefetchTileImageEventArgs* op_MemberSelection(PrefetchTileImageEventArgsHandle an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator CGPrefetchTileImageEventArgs*(PrefetchTileImageEventArgsHandle an)
	{
		return an._ptr;
	}
	/// <summary>
	/// 解开原始数据和包装的联系， 返回原始数据
	/// </summary>
	public unsafe CGPrefetchTileImageEventArgs* Detach()
	{
		// After Detach, PrefetchTileImageEventArgs returns 0, null or false from its getters, and
		// its setters do nothing.
		CGPrefetchTileImageEventArgs* result = this._ptr;
		this._ptr = null;
		return result;
	}
	/// <summary>
	/// 设置是否会调用析构函数
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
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
}
