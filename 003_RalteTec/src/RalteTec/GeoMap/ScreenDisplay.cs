/*
 * Extends Display with the members of a native on-screen display: the window and device contexts
 * it draws into, an off-screen memory bitmap, timing values for blitting, and operations that copy
 * or blend bitmaps to the window. The same handle goes to the base class and is also kept here as
 * a screen-display pointer, so both refer to one native object. Every member checks that pointer
 * first. With no pointer, getters return zero, IntPtr.Zero or false, setters do nothing and
 * operations return false. A native integer result becomes true only when it is above zero.
 */
namespace RalteTec.GeoMap
{
  using System;
  using System.Runtime;
  using System.Runtime.InteropServices;
  public class ScreenDisplay
  : Display
  {
    /// <summary>
    /// Same address as the base handle, typed for the screen-display calls; nothing in this class
    /// frees it.
    /// </summary>
    private unsafe CGScreenDisplay* m_ptNative;
    /// <summary>
    /// Wraps the screen display of a view; the view keeps it.
    /// </summary>
    public unsafe ScreenDisplay(IntPtr handle)
      : base(handle)
    {
      // A zero handle yields a null pointer, which puts every member on its default path.
      m_ptNative = (CGScreenDisplay*)handle.ToPointer();
    }
    /// <summary>
    /// Binds the display to a window's device context, drawn with the given method; the caller
    /// keeps the context valid while the display draws.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetWindowDevice(IntPtr hdc, DrawMethod method)
    {
      if (m_ptNative == null)
      {
        return false;
      }
      // The managed DrawMethod is cast by value to the native enum of the same name, so the two
      // enums must keep matching numbers.
      return Module1.ScreenDisplay_SetWindowDevice(m_ptNative, (HDC__*)hdc.ToPointer(), (global::DrawMethod)method) > 0;
    }
    /// <summary>
    /// The display's transformation, wrapped without being owned; null when there is none.
    /// </summary>
    public unsafe Transformation GetTransformation()
    {
      if (m_ptNative == null)
      {
        return null;
      }
      // A null transformation is returned as null rather than wrapped, so callers can test for it.
      CGTransformation* trans = Module1.ScreenDisplay_GetTransformation(m_ptNative);
      if (trans == null)
      {
        return null;
      }
      // The Transformation constructor clears its free flag, so disposing the result leaves this
      // display's transformation alive.
      return new Transformation(new IntPtr(trans));
    }
    public unsafe IntPtr HWnd
    {
      get
      {
        if (m_ptNative == null)
        {
          return IntPtr.Zero;
        }
        // Window and device-context handles travel as IntPtr and are cast to and from the native
        // handle pointers; IntPtr.Zero maps to a null pointer.
        return new IntPtr(Module1.ScreenDisplay_GetHWnd(m_ptNative));
      }
      set
      {
        if (m_ptNative != null)
        {
          Module1.ScreenDisplay_SetHWnd(m_ptNative, (HWND__*)value.ToPointer());
        }
      }
    }
    public unsafe IntPtr CurrentHDC
    {
      get
      {
        if (m_ptNative == null)
        {
          return IntPtr.Zero;
        }
        return new IntPtr(Module1.ScreenDisplay_GetCurrentHDC(m_ptNative));
      }
      set
      {
        if (m_ptNative != null)
        {
          Module1.ScreenDisplay_SetCurrentHDC(m_ptNative, (HDC__*)value.ToPointer());
        }
      }
    }
    public unsafe IntPtr WndHDC
    {
      get
      {
        if (m_ptNative == null)
        {
          return IntPtr.Zero;
        }
        return new IntPtr(Module1.ScreenDisplay_GetWndHDC(m_ptNative));
      }
    }
    public unsafe IntPtr MemHDC
    {
      get
      {
        if (m_ptNative == null)
        {
          return IntPtr.Zero;
        }
        return new IntPtr(Module1.ScreenDisplay_GetMemHDC(m_ptNative));
      }
    }
    public unsafe bool MemBmpValid
    {
      // The native bool is marshalled as a single byte in both directions.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        if (m_ptNative == null)
        {
          return false;
        }
        return Module1.ScreenDisplay_GetMemBmpValid(m_ptNative);
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (m_ptNative != null)
        {
          Module1.ScreenDisplay_SetMemBmpValid(m_ptNative, value);
        }
      }
    }
    /// <summary>
    /// The setter only replaces the native bitmap handle; this wrapper never frees either the old
    /// handle or the new one.
    /// </summary>
    public unsafe IntPtr MemBitmap
    {
      get
      {
        if (m_ptNative == null)
        {
          return IntPtr.Zero;
        }
        return new IntPtr(Module1.ScreenDisplay_GetMemBitmap(m_ptNative));
      }
      set
      {
        if (m_ptNative != null)
        {
          Module1.ScreenDisplay_SetMemBitmap(m_ptNative, (HBITMAP__*)value.ToPointer());
        }
      }
    }
    /// <summary>
    /// The three timing values are stored and returned as they are; this class neither converts
    /// them nor limits them.
    /// </summary>
    public unsafe uint IntervalBltTime
    {
      get
      {
        if (m_ptNative == null)
        {
          return 0u;
        }
        return Module1.ScreenDisplay_GetIntervalBltTime(m_ptNative);
      }
      set
      {
        if (m_ptNative != null)
        {
          Module1.ScreenDisplay_SetIntervalBltTime(m_ptNative, value);
        }
      }
    }
    public unsafe uint BaseBltTime
    {
      get
      {
        if (m_ptNative == null)
        {
          return 0u;
        }
        return Module1.ScreenDisplay_GetBaseBltTime(m_ptNative);
      }
      set
      {
        if (m_ptNative != null)
        {
          Module1.ScreenDisplay_SetBaseBltTime(m_ptNative, value);
        }
      }
    }
    public unsafe uint EntireDispTime
    {
      get
      {
        if (m_ptNative == null)
        {
          return 0u;
        }
        return Module1.ScreenDisplay_GetEntireDispTime(m_ptNative);
      }
      set
      {
        if (m_ptNative != null)
        {
          Module1.ScreenDisplay_SetEntireDispTime(m_ptNative, value);
        }
      }
    }
    public unsafe bool ShowElemRect
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        if (m_ptNative == null)
        {
          return false;
        }
        return Module1.ScreenDisplay_GetShowElemRect(m_ptNative);
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if (m_ptNative != null)
        {
          Module1.ScreenDisplay_SetShowElemRect(m_ptNative, value);
        }
      }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool EndNoBlt()
    {
      if (m_ptNative == null)
      {
        return false;
      }
      return Module1.ScreenDisplay_EndNoBlt(m_ptNative) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetWorkingState(WorkingState state)
    {
      if (m_ptNative == null)
      {
        return false;
      }
      // WorkingState is cast to the native enum by value, the same way as DrawMethod.
      return Module1.ScreenDisplay_SetWorkingState(m_ptNative, (global::WorkingState)state) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool UpdateWindow([MarshalAs(UnmanagedType.U1)] bool isClearMemBmp)
    {
      if (m_ptNative == null)
      {
        return false;
      }
      // isClearMemBmp is forwarded unchanged as a single-byte bool; this wrapper does nothing to
      // the memory bitmap itself.
      return Module1.ScreenDisplay_UpdateWindow(m_ptNative, isClearMemBmp) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool BackUpMemBitmap()
    {
      if (m_ptNative == null)
      {
        return false;
      }
      return Module1.ScreenDisplay_BackUpMemBitmap(m_ptNative) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool RestoreMemBitmap()
    {
      if (m_ptNative == null)
      {
        return false;
      }
      return Module1.ScreenDisplay_RestoreMemBitmap(m_ptNative) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool TransparentBitBlt(IntPtr hSrcBitmap)
    {
      if (m_ptNative == null)
      {
        return false;
      }
      // The source bitmap handle is only cast and passed on; this method never deletes hSrcBitmap.
      return Module1.ScreenDisplay_TransparentBitBlt(m_ptNative, (HBITMAP__*)hSrcBitmap.ToPointer()) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool TransparentStretchBlt(int xOriginDest, int yOriginDest, int widthDest, int heightDest, IntPtr srcBitmap, int xOriginSrc, int yOriginSrc, int widthSrc, int heightSrc)
    {
      if (m_ptNative == null)
      {
        return false;
      }
      // Arguments keep their order: destination origin and size first, then the source bitmap,
      // then the source origin and size. None of them is checked here, so zero or negative sizes
      // reach the native call.
      return Module1.ScreenDisplay_TransparentStretchBlt(m_ptNative, xOriginDest, yOriginDest, widthDest, heightDest, (HBITMAP__*)srcBitmap.ToPointer(), xOriginSrc, yOriginSrc, widthSrc, heightSrc) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool BitBlt()
    {
      if (m_ptNative == null)
      {
        return false;
      }
      // BitBlt, MiddleBlt, MiddleBltByTime and DrawBkground take no arguments and act only on the
      // native object's own state.
      return Module1.ScreenDisplay_BitBlt(m_ptNative) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool MiddleBlt()
    {
      if (m_ptNative == null)
      {
        return false;
      }
      return Module1.ScreenDisplay_MiddleBlt(m_ptNative) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool MiddleBltByTime()
    {
      if (m_ptNative == null)
      {
        return false;
      }
      return Module1.ScreenDisplay_MiddleBltByTime(m_ptNative) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool DrawBkground()
    {
      if (m_ptNative == null)
      {
        return false;
      }
      return Module1.ScreenDisplay_DrawBkground(m_ptNative) > 0;
    }
  }
}
