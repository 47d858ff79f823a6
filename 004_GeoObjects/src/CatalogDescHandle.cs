using System;
using RalteTec.Native;
using System.Runtime.CompilerServices;

/// <summary>
/// Owns one native catalog description pointer and releases one reference on it through DeRef.
/// </summary>
internal class CatalogDescHandle: IDisposable
{
	unsafe private CMDRCatalogDesc* _ptr;
	private bool _bFree;        // 释放对象标志


	unsafe public CatalogDescHandle ()
	{
		_ptr = null; 
		_bFree = true;
	}


	/// <summary>
	/// This releases nothing when the free flag is false, so the pointer is left for other code to
	/// free. It clears the pointer, so a second call does nothing.
	/// </summary>
	unsafe private void ReleasePtr ()
	{    
		if( _bFree )
		{
			if(_ptr != null)
			{
                CMDRCatalogDesc* pTemp = _ptr;
				void* dRef = __StackObjFunRef.DeRef( pTemp, 1);
                _ptr = null;
			}
		}
	}


	private void Destroy ()
	{
		ReleasePtr ();
	}
    
	~CatalogDescHandle () 
	{ 
		ReleasePtr (); 
	}   

	public void Dispose()
	{
		Dispose( true );
		System.GC.SuppressFinalize( this ); 
	}




	unsafe public CatalogDescHandle op_Assign ( CMDRCatalogDesc* t )
	{ 
		this.Attach( t ); 
		return this; 
	}


	unsafe public static CMDRCatalogDesc* op_MemberSelection( CatalogDescHandle an)
	{ 
        CMDRCatalogDesc* pT =an._ptr;
		return pT;
	}


	unsafe public static implicit operator CMDRCatalogDesc*(CatalogDescHandle an)
	{
        CMDRCatalogDesc* pT = an._ptr;
		return pT;
	}


	/// <summary>
    /// offer to C++ DLL 
	/// </summary>
	unsafe public CMDRCatalogDesc* Detach()
	{  
        CMDRCatalogDesc* tt = _ptr;    
		// The caller owns the returned pointer, and this holder will no longer release it.
		_ptr = null; // Ownership transferred here	
		return tt; 
	}
       

    /// <summary>
    /// Attaching a different pointer first releases the old one when the free flag is on. Attaching the same pointer is a
    /// no-op, and attaching null detaches without releasing.
    /// </summary>
    unsafe public void Attach(CMDRCatalogDesc* t)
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
