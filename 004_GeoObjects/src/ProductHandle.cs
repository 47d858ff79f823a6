using System;
using RalteTec.Native;
using System.Runtime.CompilerServices;

/// <summary>
/// Owns one native product pointer and releases one reference on it through DeRef.
/// </summary>
internal class ProductHandle: IDisposable
{
	unsafe private CMDProduct* _ptr;
	private bool _bFree;        // 释放对象标志


	unsafe public ProductHandle ()
	{
		_ptr = null; 
		_bFree = true;
	}


	/// <summary>
	/// This does nothing when the free flag is false. It clears the pointer afterwards, so a
	/// repeated call does not release it twice.
	/// </summary>
	unsafe private void ReleasePtr ()
	{    
		if( _bFree )
		{
			if(_ptr != null)
			{
                CMDProduct* pTemp = _ptr;
				void* dRef = __StackObjFunRef.DeRef( pTemp, 1);
                _ptr = null;
			}
		}
	}


	private void Destroy ()
	{
		ReleasePtr ();
	}
    
	~ProductHandle () 
	{ 
		ReleasePtr (); 
	}   

	public void Dispose()
	{
		Dispose( true );
		System.GC.SuppressFinalize( this ); 
	}




	unsafe public ProductHandle op_Assign ( CMDProduct* t )
	{ 
		this.Attach( t ); 
		return this; 
	}


	unsafe public static CMDProduct* op_MemberSelection( ProductHandle an)
	{ 
        CMDProduct* pT =an._ptr;
		return pT;
	}


	unsafe public static implicit operator CMDProduct*(ProductHandle an)
	{
        CMDProduct* pT = an._ptr;
		return pT;
	}


	/// <summary>
    /// offer to C++ DLL 
	/// </summary>
	unsafe public CMDProduct* Detach()
	{  
        CMDProduct* tt = _ptr;    
		// The caller now owns the pointer, and this holder will not release it.
		_ptr = null; // Ownership transferred here	
		return tt; 
	}
       

    /// <summary>
    /// A different pointer releases the old one first when the free flag is on. The same pointer is ignored, and null
    /// detaches without releasing.
    /// </summary>
    unsafe public void Attach(CMDProduct* t)
	{ 
		if( null != t )
		{
			if( _ptr != t )
			{ 
				if( _bFree && _ptr != null )
				{
					void* dRef = __StackObjFunRef.DeRef( _ptr, 1);
				}
				_ptr = t;
			}		
		}
		else
			Detach();
    }


	public void SetFreeFlag(bool bfree)
	{
		_bFree = bfree;
	}


	protected virtual void Dispose( bool b )
	{ 
		if( b )
		{
			Destroy();
		}
		else
			ReleasePtr();
	}

}
