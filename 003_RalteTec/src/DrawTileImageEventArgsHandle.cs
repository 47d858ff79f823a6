/*
 * Holds the CGDrawTileImageEventArgs pointer that DrawTileImageEventArgs reads; the conversion
 * operator and op_MemberSelection both return the field unchanged. The handle starts empty with
 * _bFree true. It takes a pointer through op_Assign, which forwards to Attach and returns itself,
 * and gives it up through Detach. Either Dispose path ends in ReleaseNative, and Dispose(true)
 * passes through Destruct first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class DrawTileImageEventArgsHandle : IDisposable
{
	private unsafe CGDrawTileImageEventArgs* _ptr;
	private bool _bFree;
	/// <summary>
	/// 构造函数
	///	</summary>
	public unsafe DrawTileImageEventArgsHandle()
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
	public unsafe DrawTileImageEventArgsHandle op_Assign(CGDrawTileImageEventArgs* t)
	{
		this.Attach(t);
		return this;
	}
	/// <summary>
	/// 解开原始数据和包装的联系， 返回原始数据
	/// </summary>
	public unsafe CGDrawTileImageEventArgs* Detach()
	{
		// Once the field is cleared the handle converts to null, and DrawTileImageEventArgs
		// reports 0 for every property.
		CGDrawTileImageEventArgs* result = this._ptr;
		this._ptr = null;
		return result;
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

	[SpecialName]
	public static unsafe CGDrawTileImageEventArgs* op_MemberSelection(DrawTileImageEventArgsHandle an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator CGDrawTileImageEventArgs*(DrawTileImageEventArgsHandle an)
	{
		return an._ptr;
	}
}
