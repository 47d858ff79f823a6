/*
 * Wraps a native CMDEntityType record with a numeric Code and two text fields, Name and
 * Description, each read and written through Module1 calls on the EntityTypeHandle's raw pointer.
 * The constructor allocates and attaches a record with the handle's free flag left on, and Clone
 * passes a freshly allocated record and this one to Module1.bkx. Dispose hands the record to the
 * handle, which passes it to Module1.anp.
 */
namespace RalteTec.GeoObjects.Metadata
{
  public partial class MDEntityType : System.IDisposable
  {
    private readonly EntityTypeHandle m_native;

    /// <summary>
    /// Creates an empty native record that this object owns and frees on dispose.
    /// </summary>
    public unsafe MDEntityType()
    {
      m_native = new EntityTypeHandle();
      m_native.op_Assign((CMDEntityType*)Module1.@new((uint)sizeof(CMDEntityType)));
    }

    public unsafe System.IntPtr Handle
    {
      get
      {
        return (System.IntPtr)((CMDEntityType*)this.m_native);
      }
    }

    public unsafe RalteTec.GeoObjects.Metadata.MDEntityType Clone()
    {
      RalteTec.GeoObjects.Metadata.MDEntityType mdEntityType = new RalteTec.GeoObjects.Metadata.MDEntityType();
      System.IntPtr handle = mdEntityType.Handle;
      Module1.bkx((CMDEntityType*)handle.ToPointer(), (CMDEntityType*)this.m_native);
      return mdEntityType;
    }

    public unsafe int Code
    {
      get
      {
        int result;
        if ((CMDEntityType*)this.m_native != null)
          result = (int)Module1.bgt(this.m_native);
        else
          result = -1;
        return result;
      }
      set
      {
        if ((CMDEntityType*)this.m_native == null)
          return;
        // The int is narrowed to short without a check: 40000 is stored as -25536 and 70000 as
        // 4464, so only -32768 through 32767 come back unchanged.
        Module1.bgs(this.m_native, (short)value);
      }
    }

    public unsafe string Name
    {
      get
      {
        string result;
        if ((CMDEntityType*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bgr(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDEntityType*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bgq(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string Description
    {
      get
      {
        string result;
        if ((CMDEntityType*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bgp(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDEntityType*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bgo(this.m_native, (sbyte*)uSbyte);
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
          // EntityTypeHandle.Dispose passes the record to Module1.anp and nulls the pointer, after
          // which Handle is IntPtr.Zero, Code reads -1 and the text fields read null.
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
