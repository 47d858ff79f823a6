/*
 * Wraps a native colour object behind a pointer and exposes its colour number, name, RGB channels,
 * CMYK values, a second "base" CMYK set, indexed special-colour values and the colour library it
 * belongs to. Every member first checks the pointer. With no native object, getters return 0, an
 * empty string, null or Color.Empty, setters do nothing, and the Set and action methods report
 * false. A native integer result becomes true only when it is above zero. Disposing deletes the
 * native object only when the free flag is set, but it clears the pointer either way, so later
 * calls fall back to the defaults.
 */
namespace RalteTec.GeoMap
{
  using System;
  using System.Drawing;
  using System.Runtime;
  using System.Runtime.InteropServices;
  using System.Xml.Serialization;
  /// <summary>
  /// Plain pair of 16-bit X and Y values with no behaviour of its own.
  /// </summary>
  public class SDot
  {
    public short X;
    public short Y;
  }
  public partial class Color
  : IDisposable
  {
    /// <summary>
    /// Native colour this wrapper points at; it is null after disposal, and every member then takes
    /// its default path.
    /// </summary>
    private unsafe CGColor* m_native;
    /// <summary>
    /// Decides whether disposal deletes the native colour; the handle constructor sets it false, so
    /// a wrapped handle is left alive after Dispose.
    /// </summary>
    private bool m_bfree;
    /// <summary>
    /// Takes the pointer as given, without copying it and without taking ownership, so the native
    /// colour must stay valid while this wrapper is used.
    /// </summary>
    public unsafe Color(IntPtr handle)
    {
      m_native = (CGColor*)handle.ToPointer();
      m_bfree = false;
    }
    /// <summary>
    /// Shared by both Dispose paths: it deletes only an owned colour, then nulls the pointer even
    /// when the colour was not owned.
    /// </summary>
    private unsafe void onautomatedelete()
    {
      if (m_native != null && m_bfree)
      {
        Module1.DeleteColor(m_native, 1u);
      }
      m_native = null;
    }
    private void onautomatedeletecontrol()
    {
      onautomatedelete();
    }
    public unsafe IntPtr Handle
    {
      get
      {
        return new IntPtr(m_native);
      }
    }
    /// <summary>
    /// Builds a new Color through the parameterless constructor, then calls Color_Copy with the new
    /// object's pointer as destination and this colour's pointer as source.
    /// </summary>
    public unsafe Color Clone()
    {
      Color color = new Color();
      Module1.Color_Copy(color.m_native, m_native);
      return color;
    }
    public unsafe int ColorNo
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetColorNo(m_native);
      }
      set
      {
        if (m_native != null)
        {
          Module1.Color_SetColorNo(m_native, value);
        }
      }
    }
    public unsafe string Name
    {
      get
      {
        if (m_native == null)
        {
          return string.Empty;
        }
        // The native name comes back as an ANSI string and is converted to a managed string here.
        return Module1.UnManagedString2ManagedStringA(Module1.Color_GetName(m_native));
      }
      set
      {
        if (m_native != null)
        {
          // The managed text is marshalled to a temporary ANSI buffer that is freed right after
          // Color_SetName, so the native side cannot keep that pointer.
          sbyte* text = Module1.ManagedString2UnmanagedStringA(value);
          Module1.Color_SetName(m_native, text);
          if (text != null)
          {
            Module1.FreeString(text);
          }
        }
      }
    }
    public unsafe ColorLibrary GetColorLibrary()
    {
      if (m_native == null)
      {
        return null;
      }
      // Whatever pointer comes back is wrapped, so the result is null only when this colour has no
      // native object.
      CGColorLibrary* library = Module1.Color_GetColorLibrary(m_native);
      return new ColorLibrary(new IntPtr(library));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetRGB(byte r, byte g, byte b)
    {
      if (m_native == null)
      {
        return false;
      }
      return Module1.Color_SetRGB(m_native, r, g, b) > 0;
    }
    public unsafe byte R
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetR(m_native);
      }
    }
    public unsafe byte G
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetG(m_native);
      }
    }
    public unsafe byte B
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetB(m_native);
      }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetCMYK(byte c, byte m, byte y, byte k)
    {
      if (m_native == null)
      {
        return false;
      }
      return Module1.Color_SetCMYK(m_native, c, m, y, k) > 0;
    }
    public unsafe byte Cyan
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetCyan(m_native);
      }
    }
    public unsafe byte Magenta
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetMagenta(m_native);
      }
    }
    public unsafe byte Yellow
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetYellow(m_native);
      }
    }
    public unsafe byte Black
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetBlack(m_native);
      }
    }
    /// <summary>
    /// Only the RGB channels are passed on. Alpha is dropped, and unlike SetRGB the native result
    /// is discarded.
    /// </summary>
    public unsafe void SetColor(System.Drawing.Color color)
    {
      if (m_native != null)
      {
        Module1.Color_SetRGB(m_native, color.R, color.G, color.B);
      }
    }
    public unsafe System.Drawing.Color GetColor()
    {
      if (m_native == null)
      {
        return System.Drawing.Color.Empty;
      }
      // The native value holds red in the lowest byte, green in the next and blue in the third;
      // for example 0x00FF8040 gives R=0x40, G=0x80, B=0xFF, and the top byte is ignored.
      uint rgb = Module1.Color_GetRGBValue(m_native);
      byte r = (byte)(rgb & 0xFFu);
      byte g = (byte)((rgb >> 8) & 0xFFu);
      byte b = (byte)((rgb >> 16) & 0xFFu);
      return System.Drawing.Color.FromArgb(r, g, b);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetBaseCMYK(byte c, byte m, byte y, byte k)
    {
      if (m_native == null)
      {
        return false;
      }
      return Module1.Color_SetBaseCMYK(m_native, c, m, y, k) > 0;
    }
    public unsafe byte BaseCyan
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetBaseCyan(m_native);
      }
    }
    public unsafe byte BaseMagenta
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetBaseMagenta(m_native);
      }
    }
    public unsafe byte BaseYellow
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetBaseYellow(m_native);
      }
    }
    public unsafe byte BaseBlack
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetBaseBlack(m_native);
      }
    }
    public unsafe int SpecialColorCount
    {
      get
      {
        if (m_native == null)
        {
          return 0;
        }
        return Module1.Color_GetSpecialColorCount(m_native);
      }
      set
      {
        if (m_native != null)
        {
          Module1.Color_SetSpecialColorCount(m_native, value);
        }
      }
    }
    /// <summary>
    /// The index goes straight to the native call; the managed side does not compare it with
    /// SpecialColorCount.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetSpecialColorValue(int index, byte val)
    {
      if (m_native == null)
      {
        return false;
      }
      return Module1.Color_SetSpecialColorValue(m_native, index, val) > 0;
    }
    public unsafe byte GetSpecialColorValue(int index)
    {
      if (m_native == null)
      {
        return 0;
      }
      return Module1.Color_GetSpecialColorValue(m_native, index);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool UpdateToLib()
    {
      if (m_native == null)
      {
        return false;
      }
      return Module1.Color_UpdateToLib(m_native) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Restore()
    {
      if (m_native == null)
      {
        return false;
      }
      return Module1.Color_Restore(m_native) > 0;
    }
    /// <summary>
    /// Both branches end in the same deletion; the flag only decides whether the call goes through
    /// onautomatedeletecontrol.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
    {
      if (a)
      {
        onautomatedeletecontrol();
      }
      else
      {
        onautomatedelete();
      }
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
