/// <summary>
/// Holds one CMDEntityType pointer plus a free flag that starts out on; while the flag is on, the
/// pointer goes to Module1.anp with 1U when Attach replaces it with a different pointer or when the
/// handle is disposed. MDEntityType attaches its record through op_Assign, which just calls Attach
/// and returns the handle, and reads the raw pointer back through the implicit conversion, which
/// yields null once nothing is attached.
/// </summary>
internal class EntityTypeHandle : System.IDisposable
{
  private unsafe CMDEntityType* _ptr;
  private bool _bFree;

  public unsafe EntityTypeHandle()
  {
    this._ptr = null;
    this._bFree = true;
  }

  private unsafe void Release()
  {
    // Nulling the field after the call turns a second Dispose into a no-op; with the flag off the
    // pointer is kept and left to its owner.
    if (this._bFree && this._ptr != null)
    {
      Module1.anp(this._ptr, 1U);
      this._ptr = null;
    }
  }

  private void DisposeManaged()
  {
    this.Release();
  }

  public unsafe EntityTypeHandle op_Assign(CMDEntityType* t)
  {
    this.Attach(t);
    return this;
  }

  public static unsafe CMDEntityType* op_MemberSelection(EntityTypeHandle handle)
  {
    return handle._ptr;
  }

  public static unsafe implicit operator CMDEntityType*(EntityTypeHandle handle)
  {
    return handle._ptr;
  }

  public unsafe CMDEntityType* Detach()
  {
    CMDEntityType* ptr = this._ptr;
    this._ptr = null;
    return ptr;
  }

  /// <summary>
  /// Null only detaches; a different pointer frees the old record first only when the free
  /// flag is on; the same pointer is kept.
  /// </summary>
  public unsafe void Attach(CMDEntityType* t)
  {
    if (t == null)
    {
      this.Detach();
      return;
    }
    if (this._ptr != t)
    {
      if (this._bFree && this._ptr != null)
        Module1.anp(this._ptr, 1U);
      this._ptr = t;
    }
  }

  public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
  {
    this._bFree = bfree;
  }

  protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
  {
    if (disposing)
      this.DisposeManaged();
    else
      this.Release();
  }

  public void Dispose()
  {
    this.Dispose(true);
    System.GC.SuppressFinalize((object)this);
  }
}
