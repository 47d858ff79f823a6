/*
 * Holds the CGMapsArgs pointer that MapsEventArgs attaches through op_Assign and then marks with
 * SetFreeFlag(false). A new handle holds null with _bFree true. op_Assign passes a pointer to
 * Attach and returns the handle, and Detach returns the pointer and clears it. Dispose(true) calls
 * Destruct, which calls ReleaseNative, and Dispose(false) calls ReleaseNative itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class MapsEventArgsHandle : IDisposable
{
	private unsafe CGMapsArgs* _ptr;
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
	public unsafe MapsEventArgsHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}
	/// <summary>
	/// 包装数据赋值
	/// </summary>
	[SpecialName]
	public unsafe MapsEventArgsHandle op_Assign(CGMapsArgs* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CGMapsArgs* op_MemberSelection(MapsEventArgsHandle an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator CGMapsArgs*(MapsEventArgsHandle an)
	{
		return an._ptr;
	}
	/// <summary>
	/// 解开原始数据和包装的联系， 返回原始数据
	/// </summary>
	public unsafe CGMapsArgs* Detach()
	{
		// After this MapsEventArgs works on a null pointer: its map getters return null and Index
		// returns -1.
		CGMapsArgs* result = this._ptr;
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
