/*
 * Holds the CGMapEventArgs pointer that MapEventArgs attaches through op_Assign just before it
 * calls SetFreeFlag(false). A new handle starts at null with _bFree true. op_Assign forwards to
 * Attach and returns the handle, and Detach hands back the pointer and clears it. Dispose(true)
 * reaches ReleaseNative through Destruct, while Dispose(false) goes there directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class MapEventArgsHandle : IDisposable
{
	private unsafe CGMapEventArgs* _ptr;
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
	public unsafe MapEventArgsHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}
	/// <summary>
	/// 包装数据赋值
	/// </summary>
	[SpecialName]
	public unsafe MapEventArgsHandle op_Assign(CGMapEventArgs* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CGMapEventArgs* op_MemberSelection(MapEventArgsHandle an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator CGMapEventArgs*(MapEventArgsHandle an)
	{
		return an._ptr;
	}
	/// <summary>
	/// 解开原始数据和包装的联系， 返回原始数据
	/// </summary>
	public unsafe CGMapEventArgs* Detach()
	{
		// Afterwards MapEventArgs sees a null pointer and returns null for Map and an empty string
		// for PropertyName.
		CGMapEventArgs* result = this._ptr;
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
