namespace RalteTec.GeoMap
{
  using System;
  using System.Runtime.InteropServices;
  using RalteTec.GeoObjects.Geometry;
  using RalteTec.GeoObjects.Info;
  /// <summary>
  /// Drawing on the display: each member hands its geometry and display info to the kernel's
  /// display and reports whether it drew; false when there is no display.
  /// </summary>
  public partial class Display
  {
    private unsafe CGDisplay* DrawTarget
    {
      get { return (CGDisplay*)m_native; }
    }
    private static unsafe void* Ptr(IntPtr handle)
    {
      return handle.ToPointer();
    }
    /// <summary>Starts a drawing; pair it with End.</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Begin()
    {
      return DrawTarget != null && Module1.Display_Begin(DrawTarget) > 0;
    }
    /// <summary>Ends a drawing started with Begin and shows it.</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool End()
    {
      return DrawTarget != null && Module1.Display_End(DrawTarget) > 0;
    }
    /// <summary>Sets the width and colour number of the pen for the shapes drawn after it.</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetPen(double width, int color)
    {
      return DrawTarget != null && Module1.Display_SetPen(DrawTarget, width, color) > 0;
    }
    /// <summary>Sets the pen's raster mode (10 draws in XOR).</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetPenMode(int mode)
    {
      return DrawTarget != null && Module1.Display_SetPenMode(DrawTarget, mode) > 0;
    }
    /// <summary>Moves the current position, where Arc and Circle draw.</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool MoveTo(Dot dot)
    {
      return DrawTarget != null && dot != null && Module1.Display_MoveTo(DrawTarget, Ptr(dot.Handle)) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool DrawPoint(Dot dot, PntInfo info, int mode)
    {
      return DrawTarget != null && dot != null && info != null && Module1.Display_DrawGeom(DrawTarget, 1, Ptr(dot.Handle), Ptr(info.Handle), mode) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool DrawLine(GeoVarLine line, LinInfo info, int mode)
    {
      return DrawTarget != null && line != null && info != null && Module1.Display_DrawGeom(DrawTarget, 2, Ptr(line.Handle), Ptr(info.Handle), mode) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool DrawReg(GeoPolygon poly, RegInfo info, int mode)
    {
      return DrawTarget != null && poly != null && info != null && Module1.Display_DrawGeom(DrawTarget, 3, Ptr(poly.Handle), Ptr(info.Handle), mode) > 0;
    }
    /// <summary>Draws a note at the dot; the text goes to the kernel as an ANSI copy.</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool DrawText(Dot dot, string text, TextAnnInfo info)
    {
      if (DrawTarget == null || dot == null || text == null || info == null)
      {
        return false;
      }
      sbyte* pText = Module1.ManagedString2UnmanagedStringA(text);
      int ret = Module1.Display_DrawText(DrawTarget, Ptr(dot.Handle), pText, Ptr(info.Handle));
      Module1.free(pText);
      return ret > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool DispPoint(Dot dot, PntInfo info)
    {
      return DrawPoint(dot, info, 0);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool DispPointSymbol(Dot dot, PntInfo info, PSymbolLocType locType)
    {
      return DrawTarget != null && dot != null && info != null && Module1.Display_DispPointSymbol(DrawTarget, Ptr(dot.Handle), Ptr(info.Handle), (int)locType) > 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool DispPolyLine(GeoVarLine line, LinInfo info)
    {
      return DrawLine(line, info, 0);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool DispPolyGon(GeoPolygon poly, RegInfo info)
    {
      return DrawReg(poly, info, 0);
    }
    /// <summary>Draws the rectangle's outline with the current pen.</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Rect(Rect rect)
    {
      return DrawTarget != null && rect != null && Module1.Display_DrawShape(DrawTarget, 1, Ptr(rect.Handle), 0) > 0;
    }
    /// <summary>Draws the Bézier curve with the current pen, each span as the given number of segments.</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Bezier(GeoBezier bezier, int segments)
    {
      return DrawTarget != null && bezier != null && Module1.Display_DrawShape(DrawTarget, 2, Ptr(bezier.Handle), segments) > 0;
    }
    /// <summary>Draws the arc with the current pen.</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Arc(GeoArc arc)
    {
      return DrawTarget != null && arc != null && Module1.Display_DrawShape(DrawTarget, 3, Ptr(arc.Handle), 0) > 0;
    }
    /// <summary>Draws a circle of the given radius about the current position (see MoveTo).</summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Circle(double radius)
    {
      return DrawTarget != null && Module1.Display_Circle(DrawTarget, radius) > 0;
    }
  }
}
