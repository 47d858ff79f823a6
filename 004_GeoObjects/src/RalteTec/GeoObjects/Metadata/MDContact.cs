/*
 * Wraps a native CMDContact record and exposes its eight text fields as .NET strings. Each getter
 * reads its field through its own Module1 call and converts the result with
 * UnManagedString2ManagedStringA. Each setter converts the value with
 * ManagedString2UnmanagedStringA, passes the temporary to the matching Module1 call and then
 * disposes it. Ownership is tracked by the NativeContact handle and its free flag: the
 * parameterless constructor allocates a record of its own, the IntPtr constructor borrows one, and
 * Clone always builds a new record of its own.
 */
namespace RalteTec.GeoObjects.Metadata
{
  public partial class MDContact : System.IDisposable
  {
    /// <summary>
    /// Every member reaches the record through this handle's pointer conversion, so when it yields
    /// null (as after the IntPtr constructor is given IntPtr.Zero) getters return null and setters
    /// return without converting their value.
    /// </summary>
    private readonly NativeContact m_native;

    /// <summary>
    /// Creates an empty native record that this object owns and frees on dispose.
    /// </summary>
    public unsafe MDContact()
    {
      m_native = new NativeContact();
      // The block from Module1.@new is sized by sizeof(CMDContact) and attached before any
      // property can reach it.
      m_native.op_Assign((CMDContact*)Module1.@new((uint)sizeof(CMDContact)));
    }

    /// <summary>
    /// Wraps a native record owned elsewhere (by the record that holds it); disposing this
    /// object leaves that record alone.
    /// </summary>
    public unsafe MDContact(System.IntPtr handle)
    {
      m_native = new NativeContact();
      m_native.op_Assign((CMDContact*)handle.ToPointer());
      // The flag is cleared only after the attach, so disposing this wrapper leaves the borrowed
      // record with whatever holds it.
      m_native.SetFreeFlag(false);
    }

    /// <summary>
    /// Returns the raw record address, which is only usable while the record's owner keeps it; a
    /// wrapper holding no record returns IntPtr.Zero.
    /// </summary>
    public unsafe System.IntPtr Handle
    {
      get
      {
        return (System.IntPtr)((CMDContact*)this.m_native);
      }
    }

    /// <summary>
    /// Module1.bla gets the new record's pointer first and this object's pointer second; the result
    /// owns its record even when this wrapper only borrows its own.
    /// </summary>
    public unsafe RalteTec.GeoObjects.Metadata.MDContact Clone()
    {
      RalteTec.GeoObjects.Metadata.MDContact mdContact = new RalteTec.GeoObjects.Metadata.MDContact();
      System.IntPtr handle = mdContact.Handle;
      Module1.bla((CMDContact*)handle.ToPointer(), (CMDContact*)this.m_native);
      return mdContact;
    }

    public unsafe string Country
    {
      get
      {
        string result;
        // Without a record the getter returns null and makes no Module1 call.
        if ((CMDContact*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bic(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        // The record check sits outside the try, so a missing record skips the string conversion
        // entirely and no temporary is ever built.
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDContact*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            // The converted text is placed in the UnmanagedString wrapper so that disposing the
            // wrapper is the single cleanup step for it.
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bib(this.m_native, (sbyte*)uSbyte);
            flag = true;
          }
          finally
          {
            // If the conversion or Module1.bib throws, flag is still false and the temporary is
            // disposed here before the exception moves on; on success the finally skips it and the
            // line after the block disposes it, so each path disposes it exactly once.
            if (!flag)
              uSbyte.Dispose();
          }
          uSbyte.Dispose();
        }
      }
    }

    public unsafe string Province
    {
      get
      {
        string result;
        if ((CMDContact*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhw(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDContact*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhv(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string City
    {
      get
      {
        string result;
        if ((CMDContact*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bia(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDContact*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhz(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string Address
    {
      get
      {
        string result;
        if ((CMDContact*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhy(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDContact*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhx(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string PostalCode
    {
      get
      {
        string result;
        if ((CMDContact*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhu(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDContact*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bht(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string Phone
    {
      get
      {
        string result;
        if ((CMDContact*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhs(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDContact*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhr(this.m_native, (sbyte*)uSbyte);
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

    public unsafe string Fax
    {
      get
      {
        string result;
        if ((CMDContact*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bhq(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDContact*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhp(this.m_native, (sbyte*)uSbyte);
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
    /// Like the other fields, assigning Email on a wrapper that holds no record converts nothing
    /// and is silently dropped.
    /// </summary>
    public unsafe string Email
    {
      get
      {
        string result;
        if ((CMDContact*)this.m_native != null)
          result = Module1.UnManagedString2ManagedStringA(Module1.bho(this.m_native));
        else
          result = (string)null;
        return result;
      }
      set
      {
        UnmanagedString uSbyte = (UnmanagedString)null;
        if ((CMDContact*)this.m_native != null)
        {
          UnmanagedString uSbyte2 = new UnmanagedString((sbyte*)null);
          bool flag = false;
          try
          {
            uSbyte = uSbyte2;
            uSbyte.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
            Module1.bhn(this.m_native, (sbyte*)uSbyte);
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

    /// <summary>
    /// With b false this method releases nothing; the try/finally makes sure the handle is disposed
    /// even if DisposeManaged throws.
    /// </summary>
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
          // Whether the record is actually released is decided by the handle's free flag, so a
          // borrowed record survives this call.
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
