/*
 * Holds one CGChangeElementOrderArgs pointer so managed code can pass it around and dispose of it.
 * A new handle holds null with _bFree set to true. op_Assign hands a pointer to Attach and returns
 * the same handle, and Detach takes the pointer back out. Dispose(true) reaches ReleaseNative by
 * way of Destruct, while Dispose(false) calls it directly. The implicit conversion and
 * op_MemberSelection return the raw pointer that ChangeElementOrderArgs passes to Module1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class ChangeElementOrderArgsHandle : IDisposable
{
	private unsafe CGChangeElementOrderArgs* _ptr;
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
	public unsafe ChangeElementOrderArgsHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}
	/// <summary>
	/// 包装数据赋值
	/// </summary>
	[SpecialName]
	public unsafe ChangeElementOrderArgsHandle op_Assign(CGChangeElementOrderArgs* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CGChangeElementOrderArgs* op_MemberSelection(ChangeElementOrderArgsHandle an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator CGChangeElementOrderArgs*(ChangeElementOrderArgsHandle an)
	{
		return an._ptr;
	}
	/// <summary>
	/// 解开原始数据和包装的联系， 返回原始数据
	/// </summary>
	public unsafe CGChangeElementOrderArgs* Detach()
	{
		// After Detach both conversions yield null, so ChangeElementOrderArgs reports -1 for both
		// orders.
		CGChangeElementOrderArgs* result = this._ptr;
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
