/// <summary>
/// Owns a pointer to a native identification record and deletes it on release unless the free flag
/// has been cleared.
/// </summary>
internal class IdentificationHandle : System.IDisposable
{
  private unsafe CMDIdentification* _ptr;
  /// <summary>
  /// True by default; when false, Release leaves the pointer alone so memory owned elsewhere is not
  /// freed.
  /// </summary>
  private bool _bFree;

  public unsafe IdentificationHandle()
  {
    this._ptr = null;
    this._bFree = true;
  }

  /// <summary>
  /// Frees the native record once and nulls the pointer, so a second call does nothing.
  /// </summary>
  private unsafe void Release()
  {
    if (this._bFree && this._ptr != null)
    {
      Module1.ann(this._ptr, 1U);
      this._ptr = null;
    }
  }

  private void DisposeManaged()
  {
    this.Release();
  }

  public unsafe IdentificationHandle op_Assign(CMDIdentification* t)
  {
    this.Attach(t);
    return this;
  }

  public static unsafe CMDIdentification* op_MemberSelection(IdentificationHandle handle)
  {
    return handle._ptr;
  }

  public static unsafe implicit operator CMDIdentification*(IdentificationHandle handle)
  {
    return handle._ptr;
  }

  /// <summary>
  /// Hands the pointer out without freeing it; the caller becomes responsible for the record.
  /// </summary>
  public unsafe CMDIdentification* Detach()
  {
    CMDIdentification* ptr = this._ptr;
    this._ptr = null;
    return ptr;
  }

  /// <summary>
  /// Attaching null only detaches, without freeing the old record. Attaching a different pointer
  /// frees the old one first only when the free flag is on; attaching the same pointer is a no-op so
  /// it is not freed under itself.
  /// </summary>
  public unsafe void Attach(CMDIdentification* t)
  {
    if (t == null)
    {
      this.Detach();
      return;
    }
    if (this._ptr != t)
    {
      if (this._bFree && this._ptr != null)
        Module1.ann(this._ptr, 1U);
      this._ptr = t;
    }
  }

  public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
  {
    this._bFree = bfree;
  }

  /// <summary>
  /// Both branches end in Release, so the native record is freed whether disposal is explicit or
  /// not.
  /// </summary>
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
