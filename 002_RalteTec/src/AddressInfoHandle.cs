/*
 * Owns one native AddressBase_InfoStru record through a raw pointer, which callers reach by
 * implicit conversion or through op_MemberSelection for field access. op_Assign and Attach swap in
 * a new record and delete the previous one. Detach hands the pointer back without freeing it.
 * Dispose frees the record only while _bFree is true; the constructor sets it and nothing here
 * clears it.
 */
using System;

class AddressInfoHandle : IDisposable
{
	unsafe AddressBase_InfoStru* _ptr;
	Boolean _bFree;

	private unsafe void FreeNative()
	{
		if (_bFree && _ptr != default(AddressBase_InfoStru*))
		{
			Module1.@delete(_ptr);
			_ptr = default(AddressBase_InfoStru*);
		}
	}

	/// <summary>
	/// 析构函数，也可以自己调用，但必须注意线程安全
	/// </summary>
	private void Destroy()
	{
		FreeNative();

	}
	protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
	{
        if (b)
			Destroy();
		else
		{
			FreeNative();
		}
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}


	//构造函数：用于初始化内存指针
	public unsafe AddressInfoHandle()
	{
		_ptr = default(AddressBase_InfoStru*); _bFree = true;
	}


	//初始化结构指针取消释放
	public unsafe AddressInfoHandle op_Assign(AddressBase_InfoStru* t)
	{
		Attach(t);
		return this;
	}
	//重载->方法指向指针结构
	public static unsafe AddressBase_InfoStru* op_MemberSelection(AddressInfoHandle an)
	{
		return (an._ptr);
	}

	//	Method: operator AddressBase_InfoStru*
	public static unsafe implicit operator AddressBase_InfoStru*(AddressInfoHandle an)
	{
		return (an._ptr);
	}
	//Method: Detach 释放内存许可
	public unsafe AddressBase_InfoStru* Detach()
	{
		AddressBase_InfoStru* t; t = _ptr; _ptr = default(AddressBase_InfoStru*);
		return t;
	}
	//MethodAttach: 初始化内存指针
	public unsafe void Attach(AddressBase_InfoStru* t)
	{
		// A null argument only drops the current pointer through Detach and does not delete it.
		// Attaching the pointer already held changes nothing.
		if (t != default(AddressBase_InfoStru*))
		{
			if (_ptr != t)
			{
				Module1.@delete(_ptr); _ptr = t;
			}
		}
		else
		{
			Detach();
		}
	}
}
