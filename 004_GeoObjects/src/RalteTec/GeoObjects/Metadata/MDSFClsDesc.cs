/*
 * Wraps a native CMDSFClsDesc record with a text GeomType and a 64-bit Count, each read and
 * written through a Module1 call on the SFClsDescHandle's raw pointer. The parameterless
 * constructor allocates an owned record, the IntPtr constructor borrows one with the free flag
 * off, and Clone passes a new owned record and this one to Module1.bkw. Dispose hands the record
 * to the handle, which passes owned records to Module1.anq.
 */
namespace RalteTec.GeoObjects.Metadata
{
  public partial class MDSFClsDesc : IEntityDesc, System.IDisposable
  {
    private readonly SFClsDescHandle m_native;

    /// <summary>
    /// Creates an empty native record that this object owns and frees on dispose.
    /// </summary>
    public unsafe MDSFClsDesc()
    {
      m_native = new SFClsDescHandle();
      m_native.op_Assign((CMDSFClsDesc*)Module1.@new((uint)sizeof(CMDSFClsDesc)));
    }

    /// <summary>
    /// Wraps a native record owned elsewhere (by the record that holds it); disposing this
    /// object leaves that record alone.
    /// </summary>
    public unsafe MDSFClsDesc(System.IntPtr handle)
    {
      m_native = new SFClsDescHandle();
      m_native.op_Assign((CMDSFClsDesc*)handle.ToPointer());
      // With the flag cleared, Dispose leaves the borrowed record with its owner; IntPtr.Zero
      // gives an empty handle.
      m_native.SetFreeFlag(false);
    }

    public unsafe System.IntPtr Handle
    {
      get
      {
        return (System.IntPtr)((CMDSFClsDesc*)this.m_native);
      }
    }

    public unsafe RalteTec.GeoObjects.Metadata.MDSFClsDesc Clone()
    {
      RalteTec.GeoObjects.Metadata.MDSFClsDesc mdsfClsDesc = new RalteTec.GeoObjects.Metadata.MDSFClsDesc();
      System.IntPtr handle = mdsfClsDesc.Handle;
      Module1.bkw((CMDSFClsDesc*)handle.ToPointer(), (CMDSFClsDesc*)this.m_native);
      return mdsfClsDesc;
    }

    public unsafe string GeomType
    {
      get
      {
        string result;
        if ((CMDSFClsDesc*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bgn(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDSFClsDesc*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bgm(this.m_native, (sbyte*)uSbyte);
            flag = true;
          }
          finally
          {
            if (!flag)
              uSbyte.Dispose();
          }
          uSbyte.Dispose();
        }
      }
    }

    public unsafe long Count
    {
      get
      {
        long result;
        if ((CMDSFClsDesc*)this.m_native != null)
          result = Module1.bgl(this.m_native);
        else
          result = -1L;
        return result;
      }
      set
      {
        if ((CMDSFClsDesc*)this.m_native == null)
          return;
        // The value goes through as a long with no narrowing, unlike the short used by
        // MDEntityType.Code.
        Module1.bgk(this.m_native, value);
      }
    }

    public virtual RalteTec.GeoObjects.Metadata.MDEntityType Type
    {
      set
      {
      }
    }

    public void DisposeManaged()
    {
    }

    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
    {
      if (b)
      {
        try
        {
          this.DisposeManaged();
        }
        finally
        {
          // After an owned record is released the pointer is null, so Count reads -1 and GeomType
          // reads null.
          this.m_native.Dispose();
        }
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      System.GC.SuppressFinalize((object)this);
    }
  }
}
