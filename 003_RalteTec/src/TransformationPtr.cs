/*
 * Holds a raw native transformation pointer and decides whether this holder deletes it. Attach
 * swaps pointers, deleting the old one first when the free flag is set. Detach hands the pointer
 * back without deleting it, and Dispose deletes it only when owned.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
internal class TransformationPtr
: IDisposable
{
  private unsafe CGTransformation* _ptr;
  /// <summary>
  /// True by default in both constructors; Attach and Detach leave it unchanged.
  /// </summary>
  private bool _bFree;
  public unsafe TransformationPtr(CGTransformation* t)
  {
    _ptr = t;
    _bFree = true;
  }
  public unsafe TransformationPtr()
  {
    _ptr = null;
    _bFree = true;
  }
  private unsafe void onautomatedelete()
  {
    if (_bFree && _ptr != null)
    {
      // The pointer is cleared only when it was deleted, so an unowned pointer survives disposal.
      Module1.DeleteTransformation(_ptr, 1u);
      _ptr = null;
    }
  }
  private void onautomatedeletecontrol()
  {
    onautomatedelete();
  }
  [SpecialName]
  public unsafe TransformationPtr op_Assign(CGTransformation* t)
  {
    Attach(t);
    return this;
  }
  [SpecialName]
  public static unsafe CGTransformation* op_MemberSelection(TransformationPtr an)
  {
    // an must not be null; the raw pointer is returned with no change of ownership.
    return an._ptr;
  }
  public static unsafe implicit operator CGTransformation*(TransformationPtr an)
  {
    return an._ptr;
  }
  public unsafe CGTransformation* Detach()
  {
    CGTransformation* ptr = _ptr;
    _ptr = null;
    return ptr;
  }
  public unsafe void Attach(CGTransformation* t)
  {
    // A null argument detaches without deleting, and attaching the current pointer again does
    // nothing, so a pointer is never deleted while it is still held.
    if (t != null)
    {
      if (_ptr != t)
      {
        if (_bFree && _ptr != null)
        {
          // The previous pointer is deleted only when the free flag is true.
          Module1.DeleteTransformation(_ptr, 1u);
        }
        _ptr = t;
      }
    }
    else
    {
      Detach();
    }
  }
  public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
  {
    _bFree = bfree;
  }
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
  {
    if (a)
    {
      onautomatedeletecontrol();
    }
    else
    {
      onautomatedelete();
    }
  }
  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
}
