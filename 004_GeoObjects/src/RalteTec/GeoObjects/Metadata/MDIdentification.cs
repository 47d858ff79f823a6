/*
 * Wraps a native CMDIdentification record and exposes five text fields as .NET strings. Getters
 * read each field through its Module1 call and convert it with UnManagedString2ManagedStringA;
 * setters convert the value with ManagedString2UnmanagedStringA, pass the temporary to the
 * matching Module1 call and dispose it. The IdentificationHandle decides ownership: a record from
 * the parameterless constructor goes to Module1.ann on Dispose, a borrowed one does not, and Clone
 * always builds a new record of its own.
 */
namespace RalteTec.GeoObjects.Metadata
{
  public partial class MDIdentification : System.IDisposable
  {
    /// <summary>
    /// All members go through this handle's implicit pointer conversion, so once it holds null
    /// every getter returns null and every setter returns without converting its value.
    /// </summary>
    private readonly IdentificationHandle m_native;

    /// <summary>
    /// Creates an empty native record that this object owns and frees on dispose.
    /// </summary>
    public unsafe MDIdentification()
    {
      m_native = new IdentificationHandle();
      m_native.op_Assign((CMDIdentification*)Module1.@new((uint)sizeof(CMDIdentification)));
    }

    /// <summary>
    /// Wraps a native record owned elsewhere (by the record that holds it); disposing this
    /// object leaves that record alone.
    /// </summary>
    public unsafe MDIdentification(System.IntPtr handle)
    {
      m_native = new IdentificationHandle();
      m_native.op_Assign((CMDIdentification*)handle.ToPointer());
      // Attaching to a fresh handle releases nothing because its pointer starts out null, and
      // IntPtr.Zero leaves the handle empty since Attach treats null as a detach.
      m_native.SetFreeFlag(false);
    }

    public unsafe System.IntPtr Handle
    {
      get
      {
        // After Dispose of an owned instance the handle has nulled its pointer, so this returns
        // IntPtr.Zero.
        return (System.IntPtr)((CMDIdentification*)this.m_native);
      }
    }

    public unsafe RalteTec.GeoObjects.Metadata.MDIdentification Clone()
    {
      RalteTec.GeoObjects.Metadata.MDIdentification mdIdentification = new RalteTec.GeoObjects.Metadata.MDIdentification();
      System.IntPtr handle = mdIdentification.Handle;
      // Module1.bkz gets the new record's pointer first and this object's pointer second; the
      // result owns its record even when this wrapper only borrows its own.
      Module1.bkz((CMDIdentification*)handle.ToPointer(), (CMDIdentification*)this.m_native);
      return mdIdentification;
    }

    public unsafe string Title
    {
      get
      {
        string result;
        if ((CMDIdentification*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhm(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDIdentification*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhl(this.m_native, (sbyte*)uSbyte);
            flag = true;
          }
          finally
          {
            // If the conversion or Module1.bhl throws, flag is still false and the temporary is
            // disposed here; on success it is disposed just after the block instead, so each path
            // disposes it once.
            if (!flag)
              uSbyte.Dispose();
          }
          uSbyte.Dispose();
        }
      }
    }

    public unsafe string SubTitle
    {
      get
      {
        string result;
        if ((CMDIdentification*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhk(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDIdentification*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhj(this.m_native, (sbyte*)uSbyte);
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

    /// <summary>
    /// Tags is kept as a single string on both sides; nothing here splits or joins individual tags.
    /// </summary>
    public unsafe string Tags
    {
      get
      {
        string result;
        if ((CMDIdentification*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhi(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDIdentification*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhh(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string Abstract
    {
      get
      {
        string result;
        if ((CMDIdentification*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhg(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDIdentification*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhf(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string Location
    {
      get
      {
        string result;
        if ((CMDIdentification*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhe(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDIdentification*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhd(this.m_native, (sbyte*)uSbyte);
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
          // IdentificationHandle.Dispose calls Release, which hands an owned record to Module1.ann
          // and nulls the pointer; for a borrowed record the flag is off and the pointer stays in
          // place.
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
