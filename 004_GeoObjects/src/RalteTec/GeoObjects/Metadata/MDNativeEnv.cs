/*
 * Wraps a native CMDNativeEnv record and exposes four text fields, OSLanguage, OSCharset,
 * OSVersion and SoftwareInfo, as .NET strings converted through UnManagedString2ManagedStringA and
 * ManagedString2UnmanagedStringA around one Module1 getter and setter pair per field. The
 * NativeEnvHandle holds the record: the parameterless constructor allocates one that the handle
 * passes to Module1.ano on Dispose, and the IntPtr constructor borrows one with the free flag off.
 * Clone passes a freshly allocated record and this one to Module1.bky.
 */
namespace RalteTec.GeoObjects.Metadata
{
  public partial class MDNativeEnv : System.IDisposable
  {
    private readonly NativeEnvHandle m_native;

    /// <summary>
    /// Creates an empty native record that this object owns and frees on dispose.
    /// </summary>
    public unsafe MDNativeEnv()
    {
      m_native = new NativeEnvHandle();
      // The block from Module1.@new is sized by sizeof(CMDNativeEnv); the handle's free flag stays
      // on, so this object is responsible for the record.
      m_native.op_Assign((CMDNativeEnv*)Module1.@new((uint)sizeof(CMDNativeEnv)));
    }

    /// <summary>
    /// Wraps a native record owned elsewhere (by the record that holds it); disposing this
    /// object leaves that record alone.
    /// </summary>
    public unsafe MDNativeEnv(System.IntPtr handle)
    {
      m_native = new NativeEnvHandle();
      m_native.op_Assign((CMDNativeEnv*)handle.ToPointer());
      // Clearing the flag after the attach keeps Dispose from passing the borrowed record to
      // Module1.ano; IntPtr.Zero gives a handle with no record, where getters return null and
      // setters do nothing.
      m_native.SetFreeFlag(false);
    }

    public unsafe System.IntPtr Handle
    {
      get
      {
        return (System.IntPtr)((CMDNativeEnv*)this.m_native);
      }
    }

    public unsafe RalteTec.GeoObjects.Metadata.MDNativeEnv Clone()
    {
      RalteTec.GeoObjects.Metadata.MDNativeEnv mdNativeEnv = new RalteTec.GeoObjects.Metadata.MDNativeEnv();
      System.IntPtr handle = mdNativeEnv.Handle;
      Module1.bky((CMDNativeEnv*)handle.ToPointer(), (CMDNativeEnv*)this.m_native);
      return mdNativeEnv;
    }

    public unsafe string OSLanguage
    {
      get
      {
        string result;
        // No record means null is returned without a Module1 call.
        if ((CMDNativeEnv*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhc(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDNativeEnv*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          // flag records whether Module1.bhb returned; the finally disposes the temporary only on
          // an exception and the line after the block disposes it on success, so it is never
          // disposed twice.
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhb(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string OSCharset
    {
      get
      {
        string result;
        if ((CMDNativeEnv*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bha(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDNativeEnv*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bgz(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string OSVersion
    {
      get
      {
        string result;
        if ((CMDNativeEnv*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bgy(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDNativeEnv*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bgx(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string SoftwareInfo
    {
      get
      {
        string result;
        if ((CMDNativeEnv*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bgw(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDNativeEnv*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bgv(this.m_native, (sbyte*)uSbyte);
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
          // For an owned record NativeEnvHandle.Dispose passes it to Module1.ano and nulls the
          // pointer, so OSLanguage and the other fields read null afterwards; a borrowed record
          // stays readable through this wrapper.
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
