/*
 * Keeps one CGCommonEventArgs pointer for ClosingDocumentEventArgs, which converts this handle to
 * the pointer to read and write its cancel byte. A new handle holds null with _bFree true.
 * op_Assign forwards pointers to Attach and returns this, so an assignment can be chained, and
 * SetFreeFlag only stores the flag. Dispose(true) reaches ReleaseNative through Destruct, and
 * Dispose(false) calls it directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class CommonEventArgsHandle : IDisposable
{
	private unsafe CGCommonEventArgs* _ptr;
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
	public unsafe CommonEventArgsHandle()
	{
		this._ptr = null;
		this._bFree = true;
	}
	/// <summary>
	/// 包装数据赋值
	/// </summary>
	[SpecialName]
	public unsafe CommonEventArgsHandle op_Assign(CGCommonEventArgs* t)
	{
		this.Attach(t);
		return this;
	}

	[SpecialName]
	public static unsafe CGCommonEventArgs* op_MemberSelection(CommonEventArgsHandle an)
	{
		return an._ptr;
	}

	public static unsafe implicit operator CGCommonEventArgs*(CommonEventArgsHandle an)
	{
		return an._ptr;
	}
	/// <summary>
	/// 解开原始数据和包装的联系， 返回原始数据
	/// </summary>
	public unsafe CGCommonEventArgs* Detach()
	{
		// The old pointer is read before the field is cleared so the caller gets it back; a second
		// Detach returns null.
		CGCommonEventArgs* result = this._ptr;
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
