using System;
using RalteTec.Native;
using System.Runtime.CompilerServices;

/// <summary>
/// Owns one native map sheet set description pointer and releases it through DeRef.
/// </summary>
internal class MapsetDescHandle: IDisposable
{
	unsafe private CMDMapsetDesc* _ptr;
	private bool _bFree;        // 释放对象标志


	unsafe public MapsetDescHandle ()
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
                CMDMapsetDesc* pTemp = _ptr;
				void* dRef = __StackObjFunRef.DeRef( pTemp, 1);
                _ptr = null;
			}
		}
	}


	private void Destroy ()
	{
		ReleasePtr ();
	}
    
	~MapsetDescHandle () 
	{ 
		ReleasePtr (); 
	}   

	public void Dispose()
	{
		Dispose( true );
		System.GC.SuppressFinalize( this ); 
	}




	unsafe public MapsetDescHandle op_Assign ( CMDMapsetDesc* t )
	{ 
		this.Attach( t ); 
		return this; 
	}


	unsafe public static CMDMapsetDesc* op_MemberSelection( MapsetDescHandle an)
	{ 
        CMDMapsetDesc* pT =an._ptr;
		return pT;
	}


	unsafe public static implicit operator CMDMapsetDesc*(MapsetDescHandle an)
	{
        CMDMapsetDesc* pT = an._ptr;
		return pT;
	}


	/// <summary>
    /// offer to C++ DLL 
	/// </summary>
	unsafe public CMDMapsetDesc* Detach()
	{  
        CMDMapsetDesc* tt = _ptr;    
		// The caller now owns the pointer, and this holder will not release it.
		_ptr = null; // Ownership transferred here	
		return tt; 
	}
       

    /// <summary>
    /// A different pointer releases the old one first when the free flag is on. The same pointer is ignored, and null
    /// detaches without releasing.
    /// </summary>
    unsafe public void Attach(CMDMapsetDesc* t)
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
