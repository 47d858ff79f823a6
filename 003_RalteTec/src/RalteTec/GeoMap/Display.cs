/*
 * Base wrapper for a native display that holds three handles, one for the display itself, one for
 * its device and one for its transformation, and exposes the device type and named properties.
 * Dispose releases them in a fixed order: transformation, then device, then display. Nested
 * finally blocks make sure a failure in one release does not stop the rest.
 */
namespace RalteTec.GeoMap
{
  using System;
  using System.Runtime;
  using System.Runtime.InteropServices;
  public partial class Display
  : IDisposable
  {
    private protected readonly DisplayHandle m_native;
    private protected readonly DisplayDeviceHandle m_device;
    private protected readonly TransformationPtr m_pTrans;
    public unsafe IntPtr Handle
    {
      get
      {
        return new IntPtr((void*)(CGDisplay*)m_native);
      }
    }
    public unsafe DeviceType DeviceType
    {
      get
      {
        return (DeviceType)Module1.Display_GetDeviceType(DisplayHandle.op_MemberSelection(m_native));
      }
    }
    /// <summary>
    /// A null name gives null; otherwise the two-argument overload fills value, which stays null if
    /// that overload sets nothing.
    /// </summary>
    public virtual object GetProperty(string name)
    {
      if (name == null)
      {
        return null;
      }
      object value = null;
      GetProperty(name, ref value);
      return value;
    }
    public void DisposeManaged()
    {
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
    {
      if (a)
      {
        try
        {
          DisposeManaged();
        }
        finally
        {
          try
          {
            ((IDisposable)m_pTrans).Dispose();
          }
          finally
          {
            try
            {
              ((IDisposable)m_device).Dispose();
            }
            finally
            {
              ((IDisposable)m_native).Dispose();
            }
          }
        }
      }
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
