/*
 * Two handle classes each hold a pointer to one native record, tagStatShapeParamStrcT or
 * tagClassStatisticStrcT, and delete it with Module1.delete when the handle is closed, disposed or
 * given a different pointer, provided the free flag is nonzero. Attach takes a new pointer after
 * closing the old one, and Detach hands the pointer back without deleting it. op_MemberSelection
 * and the implicit conversion expose the raw pointer for field access. The flag starts at 1, and
 * SetFreeFlag(0) makes the handle stop deleting.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;

class StatShapeHandle:IDisposable 
{
    unsafe tagStatShapeParamStrcT*  _ptr;
    /// <summary>
    /// Nonzero means CLose deletes _ptr; zero leaves the record in place.
    /// </summary>
    int _bFree;

    unsafe void CLose()
    {
        // _ptr is nulled after deletion, so a second close or Dispose does nothing instead of
        // deleting the same block again.
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }
    void CheckForClose()
    {
        CLose();
    }

    public static unsafe implicit operator tagStatShapeParamStrcT*(StatShapeHandle  an)
    {
        return an._ptr;
    }

    #region IDisposable 成员

    /// <summary>
    /// Both branches reach CLose, so the result is the same whichever value is passed.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool iDisposing)
    {
        if (iDisposing)
        {
            CheckForClose();
        }
        else
        {
            CLose();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

     public unsafe StatShapeHandle()
     {
        _ptr=null; _bFree=1;
     }

    public unsafe StatShapeHandle op_Assign(tagStatShapeParamStrcT* t)
    {
       Attach(t);
       StatShapeHandle cs=this;
       return cs;
    }
    public static unsafe tagStatShapeParamStrcT* op_MemberSelection(StatShapeHandle  an)
    {
       return an._ptr;
    }
     
    /// <summary>
    /// The caller becomes responsible for the returned record: nothing is deleted and the free flag
    /// is unchanged.
    /// </summary>
    public unsafe tagStatShapeParamStrcT* Detach()
    {
        tagStatShapeParamStrcT* cs = _ptr;
        _ptr = null;
        return cs;
    }
    /// <summary>
    /// Passing null goes to Detach, which clears the pointer without deleting it.
    /// </summary>
    public unsafe void Attach(tagStatShapeParamStrcT* t)
    {
       if (t != null)
       {
          if (_ptr != t)
          {
             // The old block is deleted before the swap when owned; re-attaching the same pointer is skipped
             // so it is not deleted while still held.
             CLose();
             _ptr = t;
          }
       }
       else Detach();
    }
    /// <summary>
    /// Read only at the next CLose: for example, SetFreeFlag(0) followed by Dispose leaves the
    /// record allocated.
    /// </summary>
    public void SetFreeFlag(int bfree)
    {
       _bFree = bfree;
    }
}
/// <summary>
/// Same ownership rules and members as StatShapeHandle, applied to tagClassStatisticStrcT records.
/// </summary>
class ClassStatisticHandle:IDisposable 
{
    unsafe tagClassStatisticStrcT* _ptr;
    int _bFree;

    unsafe void CLose()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }
    void CheckForClose()
    {
        CLose();
    }

    public static unsafe implicit operator tagClassStatisticStrcT*(ClassStatisticHandle  an)
    {
        return an._ptr;
    }

    #region IDisposable 成员

    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool iDisposing)
    {
        if (iDisposing)
        {
            CheckForClose();
        }
        else
        {
            CLose();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

     public unsafe ClassStatisticHandle()
     {
        _ptr=null; _bFree=1;
     }

    public unsafe ClassStatisticHandle op_Assign(tagClassStatisticStrcT* t)
    {
       Attach(t);
       ClassStatisticHandle cs=this;
       return cs;
    }
    public static unsafe tagClassStatisticStrcT* op_MemberSelection(ClassStatisticHandle  an)
    {
       return an._ptr;
    }
     
    public unsafe tagClassStatisticStrcT* Detach()
    {
        tagClassStatisticStrcT* cs = _ptr;
        _ptr = null;
        return cs;
    }
    public unsafe void Attach(tagClassStatisticStrcT* t)
    {
       if (t != null)
       {
          if (_ptr != t)
          {
             CLose();
             _ptr = t;
          }
       }
       else Detach();
    }
    public void SetFreeFlag(int bfree)
    {
       _bFree = bfree;
    }
}
