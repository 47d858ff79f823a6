/*
 * Carries one CGElementArgs pointer for ElementEventArgs, which converts it to the raw pointer
 * before asking Module1.geb for the layout. The handle begins with null and _bFree true. op_Assign
 * gives a pointer to Attach and returns the handle, Detach returns the pointer and clears it, and
 * SetFreeFlag records the flag. Dispose(true) and Dispose(false) both finish in ReleaseNative, the
 * first by way of Destruct.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class ElementArgsHandle : IDisposable
{
	private unsafe CGElementArgs* _ptr;
	private bool _bFree;
	/// <summary>
	/// 析构函数
	/// </summary>
	private void Destruct()
	{
		this.ReleaseNative();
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
	public unsafe ElementArgsHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}
	/// <summary>
	/// 包装数据赋值
	/// </summary>
	[SpecialName]
	public unsafe ElementArgsHandle op_Assign(CGElementArgs* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CGElementArgs* op_MemberSelection(ElementArgsHandle an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator CGElementArgs*(ElementArgsHandle an)
	{
		return an._ptr;
	}
	/// <summary>
	/// 解开原始数据和包装的联系， 返回原始数据
	/// </summary>
	public unsafe CGElementArgs* Detach()
	{
		// With the field cleared the pointer converts to null, and ElementEventArgs.Layout returns
		// null.
		CGElementArgs* result = this._ptr;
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
}
