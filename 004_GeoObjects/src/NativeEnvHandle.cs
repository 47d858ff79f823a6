/// <summary>
/// Holds one CMDNativeEnv pointer and a free flag that starts out on; with the flag on, the pointer
/// is passed to Module1.ano with 1U when a different pointer is attached or when Dispose runs, and
/// the field is then cleared. MDNativeEnv attaches through op_Assign and clears the flag for
/// records it only borrows, so Dispose then leaves the record alone.
/// </summary>
internal class NativeEnvHandle : System.IDisposable
{
  private unsafe CMDNativeEnv* _ptr;
  private bool _bFree;

  public unsafe NativeEnvHandle()
  {
    this._ptr = null;
    this._bFree = true;
  }

  private unsafe void Release()
  {
    if (this._bFree && this._ptr != null)
    {
      Module1.ano(this._ptr, 1U);
      this._ptr = null;
    }
  }

  private void DisposeManaged()
  {
    this.Release();
  }

  public unsafe NativeEnvHandle op_Assign(CMDNativeEnv* t)
  {
    this.Attach(t);
    return this;
  }

  public static unsafe CMDNativeEnv* op_MemberSelection(NativeEnvHandle handle)
  {
    return handle._ptr;
  }

  public static unsafe implicit operator CMDNativeEnv*(NativeEnvHandle handle)
  {
    return handle._ptr;
  }

  /// <summary>
  /// Returns the pointer without passing it to Module1.ano and clears the field, so a later Dispose
  /// skips it; the free flag is left as it was.
  /// </summary>
  public unsafe CMDNativeEnv* Detach()
  {
    CMDNativeEnv* ptr = this._ptr;
    this._ptr = null;
    return ptr;
  }

  /// <summary>
  /// Null only detaches; a different pointer frees the old record first, only if the free flag is
  /// true; the same pointer is left as is.
  /// </summary>
  public unsafe void Attach(CMDNativeEnv* t)
  {
    if (t == null)
    {
      this.Detach();
      return;
    }
    if (this._ptr != t)
    {
      if (this._bFree && this._ptr != null)
        Module1.ano(this._ptr, 1U);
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
