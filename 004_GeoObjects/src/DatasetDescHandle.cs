using System;
using RalteTec.Native;
using System.Runtime.CompilerServices;

/// <summary>
/// Owns one native raster dataset description pointer and releases it through DeRef.
/// </summary>
internal class DatasetDescHandle: IDisposable
{
	unsafe private CMDRDatasetDesc* _ptr;
	private bool _bFree;        // 释放对象标志


	unsafe public DatasetDescHandle ()
	{
		_ptr = null; 
		_bFree = true;
	}


	/// <summary>
	/// This does nothing when the free flag is false. It clears the pointer afterwards, so a
	/// repeated Dispose or a later finalizer does not release it twice.
	/// </summary>
	unsafe private void ReleasePtr ()
	{    
		if( _bFree )
		{
			if(_ptr != null)
			{
                CMDRDatasetDesc* pTemp = _ptr;
				void* dRef = __StackObjFunRef.DeRef( pTemp, 1);
                _ptr = null;
			}
		}
	}


	private void Destroy ()
	{
		ReleasePtr ();
	}
    
	~DatasetDescHandle () 
	{ 
		ReleasePtr (); 
	}   

	public void Dispose()
	{
		Dispose( true );
		System.GC.SuppressFinalize( this ); 
	}




	unsafe public DatasetDescHandle op_Assign ( CMDRDatasetDesc* t )
	{ 
		this.Attach( t ); 
		return this; 
	}


	unsafe public static CMDRDatasetDesc* op_MemberSelection( DatasetDescHandle an)
	{ 
        CMDRDatasetDesc* pT =an._ptr;
		return pT;
	}


	unsafe public static implicit operator CMDRDatasetDesc*(DatasetDescHandle an)
	{
        CMDRDatasetDesc* pT = an._ptr;
		return pT;
	}


	/// <summary>
    /// offer to C++ DLL 
	/// </summary>
	unsafe public CMDRDatasetDesc* Detach()
	{  
        CMDRDatasetDesc* tt = _ptr;    
		// The caller takes over the pointer, and this holder stops releasing it.
		_ptr = null; // Ownership transferred here	
		return tt; 
	}
       

    /// <summary>
    /// Replacing the pointer first releases the old one when the free flag is on. The same pointer is ignored, and null
    /// detaches without releasing.
    /// </summary>
    unsafe public void Attach(CMDRDatasetDesc* t)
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
