using System;
using RalteTec.Native;
using System.Runtime.CompilerServices;

/// <summary>
/// Owns one native vector dataset description pointer and releases it through DeRef.
/// </summary>
internal class FDatasetDescHandle: IDisposable
{
	unsafe private CMDFDatasetDesc* _ptr;
	private bool _bFree;        // 释放对象标志


	unsafe public FDatasetDescHandle ()
	{
		_ptr = null; 
		_bFree = true;
	}


	/// <summary>
	/// This does nothing when the free flag is false. It clears the pointer afterwards, so Dispose
	/// followed by finalization does not release it twice.
	/// </summary>
	unsafe private void ReleasePtr ()
	{    
		if( _bFree )
		{
			if(_ptr != null)
			{
                CMDFDatasetDesc* pTemp = _ptr;
				void* dRef = __StackObjFunRef.DeRef( pTemp, 1);
                _ptr = null;
			}
		}
	}


	private void Destroy ()
	{
		ReleasePtr ();
	}
    
	~FDatasetDescHandle () 
	{ 
		ReleasePtr (); 
	}   

	public void Dispose()
	{
		Dispose( true );
		System.GC.SuppressFinalize( this ); 
	}




	unsafe public FDatasetDescHandle op_Assign ( CMDFDatasetDesc* t )
	{ 
		this.Attach( t ); 
		return this; 
	}


	unsafe public static CMDFDatasetDesc* op_MemberSelection( FDatasetDescHandle an)
	{ 
        CMDFDatasetDesc* pT =an._ptr;
		return pT;
	}


	unsafe public static implicit operator CMDFDatasetDesc*(FDatasetDescHandle an)
	{
        CMDFDatasetDesc* pT = an._ptr;
		return pT;
	}


	/// <summary>
    /// offer to C++ DLL 
	/// </summary>
	unsafe public CMDFDatasetDesc* Detach()
	{  
        CMDFDatasetDesc* tt = _ptr;    
		// The caller now owns the pointer, and this holder no longer releases it.
		_ptr = null; // Ownership transferred here	
		return tt; 
	}
       

    /// <summary>
    /// Attaching a new pointer releases the old one first when the free flag is on. Reattaching the same pointer changes
    /// nothing, and null detaches without releasing.
    /// </summary>
    unsafe public void Attach(CMDFDatasetDesc* t)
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
