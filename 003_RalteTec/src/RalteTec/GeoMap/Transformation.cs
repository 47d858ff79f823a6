/*
 * Wraps a native coordinate transformation used by a display. It converts between window, logical
 * and map coordinates and sets the rectangles, origin, scales, rotation and spatial references the
 * transformation works from. The native pointer is held in a TransformationPtr whose free flag is
 * cleared at construction, so this wrapper never deletes the transformation. Each member checks
 * the pointer first and, when it is missing, does nothing or returns null, 0 or false. Spatial
 * references read out are copied into new managed objects, while rectangles and parameters passed
 * in are handed over as native buffers or plain numbers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime;
using System.Xml.Serialization;
namespace RalteTec.GeoMap
{
  using System;
  using System.Runtime;
  using System.Runtime.InteropServices;
  public class Transformation
  : IDisposable
  {
    /// <summary>
    /// Non-owning holder of the native transformation; it is readonly, so the pointer can change
    /// only through TransformationPtr itself.
    /// </summary>
    private readonly TransformationPtr m_native;
    /// <summary>
    /// Wraps a native transformation owned by its view; disposing this wrapper leaves it.
    /// </summary>
    public unsafe Transformation(IntPtr handle)
    {
      m_native = new TransformationPtr((CGTransformation*)handle.ToPointer());
      // Without this, TransformationPtr would keep its default and delete the native
      // transformation when this wrapper is disposed.
      m_native.SetFreeFlag(false);
    }
    /// <summary>
    /// Window (device pixel) position to logical coordinates; the outputs are left as they are
    /// when there is no native transformation.
    /// </summary>
    public unsafe void WpToLp(double wx, double wy, ref double lx, ref double ly)
    {
      if ((CGTransformation*)m_native == null)
      {
        return;
      }
      // The ref values are copied into locals whose addresses can be taken without pinning. The
      // native call writes through those addresses, and the results are copied back, so if the
      // call writes nothing the caller's values come back unchanged.
      double x = lx, y = ly;
      Module1.Transformation_WpToLp(TransformationPtr.op_MemberSelection(m_native), wx, wy, &x, &y);
      lx = x;
      ly = y;
    }
    /// <summary>
    /// Logical coordinates to a window (device pixel) position.
    /// </summary>
    public unsafe void LpToWp(double lx, double ly, ref int wx, ref int wy)
    {
      if ((CGTransformation*)m_native == null)
      {
        return;
      }
      // Same copy-in, copy-out pattern, but with int outputs, because the window position is in
      // whole pixels.
      int x = wx, y = wy;
      Module1.Transformation_LpToWp(TransformationPtr.op_MemberSelection(m_native), lx, ly, &x, &y);
      wx = x;
      wy = y;
    }
    /// <summary>
    /// Map coordinates to logical coordinates.
    /// </summary>
    public unsafe void MpToLp(double mx, double my, ref double lx, ref double ly)
    {
      if ((CGTransformation*)m_native == null)
      {
        return;
      }
      double x = lx, y = ly;
      Module1.Transformation_MpToLp(TransformationPtr.op_MemberSelection(m_native), mx, my, &x, &y);
      lx = x;
      ly = y;
    }
    /// <summary>
    /// Logical coordinates to map coordinates.
    /// </summary>
    public unsafe void LpToMp(double lx, double ly, ref double mx, ref double my)
    {
      if ((CGTransformation*)m_native == null)
      {
        return;
      }
      double x = mx, y = my;
      Module1.Transformation_LpToMp(TransformationPtr.op_MemberSelection(m_native), lx, ly, &x, &y);
      mx = x;
      my = y;
    }
    /// <summary>
    /// The display origin and scales as last set; null when there is no native transformation.
    /// </summary>
    public unsafe DispParam GetDispParam()
    {
      if ((CGTransformation*)m_native == null)
      {
        return null;
      }
      // The values start at zero, so a native call that fills nothing yields a DispParam with a
      // zero origin and zero scales.
      double x = 0, y = 0, xScale = 0, yScale = 0;
      Module1.Transformation_GetDispParam(TransformationPtr.op_MemberSelection(m_native), &x, &y, &xScale, &yScale);
      DispParam param = new DispParam();
      param.OriPos = new GeoObjects.Geometry.Dot(x, y);
      param.XScale = xScale;
      param.YScale = yScale;
      return param;
    }
    public unsafe IntPtr Handle
    {
      get
      {
        return new IntPtr((void*)(CGTransformation*)m_native);
      }
    }
    public unsafe bool IsProjTrans
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        if ((CGTransformation*)m_native == null)
        {
          return false;
        }
        return Module1.Transformation_GetIsProjTrans(TransformationPtr.op_MemberSelection(m_native));
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if ((CGTransformation*)m_native != null)
        {
          Module1.Transformation_SetIsProjTrans(TransformationPtr.op_MemberSelection(m_native), value);
        }
      }
    }
    /// <summary>
    /// Returns null when there is no transformation or when it has no source reference.
    /// </summary>
    public unsafe GeoObjects.SpatialRef.SRefData GetSourceSRef()
    {
      if ((CGTransformation*)m_native == null)
      {
        return null;
      }
      MAP_SRSstruct* sref = Module1.Transformation_GetSourceSRef(TransformationPtr.op_MemberSelection(m_native));
      if (sref == null)
      {
        return null;
      }
      GeoObjects.SpatialRef.SRefData copy = new GeoObjects.SpatialRef.SRefData();
      // Copies sizeof(MAP_SRSstruct) bytes into the new SRefData's buffer, so the result does not
      // follow later changes to the native reference; this relies on that buffer being at least
      // that large.
      Module1.memcpy(copy.Handle.ToPointer(), sref, (uint)sizeof(MAP_SRSstruct));
      return copy;
    }
    public unsafe void SetSourceSRef(GeoObjects.SpatialRef.SRefData newVal)
    {
      if ((CGTransformation*)m_native == null || newVal == null)
      {
        return;
      }
      // Passes the SRefData's own buffer, not a copy; a null newVal is ignored.
      Module1.Transformation_SetSourceSRef(TransformationPtr.op_MemberSelection(m_native), (MAP_SRSstruct*)newVal.Handle.ToPointer());
    }
    public unsafe GeoObjects.SpatialRef.SRefData GetTargetSRef()
    {
      if ((CGTransformation*)m_native == null)
      {
        return null;
      }
      MAP_SRSstruct* sref = Module1.Transformation_GetTargetSRef(TransformationPtr.op_MemberSelection(m_native));
      if (sref == null)
      {
        return null;
      }
      GeoObjects.SpatialRef.SRefData copy = new GeoObjects.SpatialRef.SRefData();
      Module1.memcpy(copy.Handle.ToPointer(), sref, (uint)sizeof(MAP_SRSstruct));
      return copy;
    }
    public unsafe void SetTargetSRef(GeoObjects.SpatialRef.SRefData newVal)
    {
      if ((CGTransformation*)m_native == null)
      {
        return;
      }
      // Unlike SetSourceSRef, a null newVal is passed on as a null pointer instead of being
      // ignored.
      MAP_SRSstruct* sref = newVal == null ? null : (MAP_SRSstruct*)newVal.Handle.ToPointer();
      Module1.Transformation_SetTargetSRef(TransformationPtr.op_MemberSelection(m_native), sref);
    }
    /// <summary>
    /// Each rectangle setter passes the Rect's native D_RECT buffer directly and ignores a null
    /// Rect; the four setters differ only in the native call they make.
    /// </summary>
    public unsafe void SetClientRect(GeoObjects.Geometry.Rect newVal)
    {
      if ((CGTransformation*)m_native == null || newVal == null)
      {
        return;
      }
      Module1.Transformation_SetClientRect(TransformationPtr.op_MemberSelection(m_native), (D_RECT*)newVal.Handle.ToPointer());
    }
    public unsafe void SetDeviceRect(GeoObjects.Geometry.Rect newVal)
    {
      if ((CGTransformation*)m_native == null || newVal == null)
      {
        return;
      }
      Module1.Transformation_SetDeviceRect(TransformationPtr.op_MemberSelection(m_native), (D_RECT*)newVal.Handle.ToPointer());
    }
    public unsafe void SetDispRect(GeoObjects.Geometry.Rect newVal)
    {
      if ((CGTransformation*)m_native == null || newVal == null)
      {
        return;
      }
      Module1.Transformation_SetDispRect(TransformationPtr.op_MemberSelection(m_native), (D_RECT*)newVal.Handle.ToPointer());
    }
    public unsafe void SetMapRange(GeoObjects.Geometry.Rect newVal)
    {
      if ((CGTransformation*)m_native == null || newVal == null)
      {
        return;
      }
      Module1.Transformation_SetMapRange(TransformationPtr.op_MemberSelection(m_native), (D_RECT*)newVal.Handle.ToPointer());
    }
    public unsafe void SetDispParam(DispParam newVal)
    {
      if ((CGTransformation*)m_native == null || newVal == null)
      {
        return;
      }
      // Both the parameter and its origin must be present; a DispParam without OriPos changes
      // nothing, scales included.
      GeoObjects.Geometry.Dot origin = newVal.OriPos;
      if (origin == null)
      {
        return;
      }
      // Origin and scales go over as four numbers, in the same order GetDispParam reads them back.
      Module1.Transformation_SetDispParam(TransformationPtr.op_MemberSelection(m_native), origin.X, origin.Y, newVal.XScale, newVal.YScale);
    }
    public unsafe double DispScale
    {
      get
      {
        if ((CGTransformation*)m_native == null)
        {
          return 0d;
        }
        return Module1.Transformation_GetDispScale(TransformationPtr.op_MemberSelection(m_native));
      }
    }
    public unsafe void SetDeviceOrigin(GeoObjects.Geometry.Dot newVal)
    {
      if ((CGTransformation*)m_native == null || newVal == null)
      {
        return;
      }
      Module1.Transformation_SetDeviceOrigin(TransformationPtr.op_MemberSelection(m_native), newVal.X, newVal.Y);
    }
    public unsafe void SetRotateCenter(GeoObjects.Geometry.Dot newVal)
    {
      if ((CGTransformation*)m_native == null || newVal == null)
      {
        return;
      }
      Module1.Transformation_SetRotateCenter(TransformationPtr.op_MemberSelection(m_native), newVal.X, newVal.Y);
    }
    public unsafe double RotateAngle
    {
      get
      {
        if ((CGTransformation*)m_native == null)
        {
          return 0d;
        }
        return Module1.Transformation_GetRotateAngle(TransformationPtr.op_MemberSelection(m_native));
      }
      set
      {
        if ((CGTransformation*)m_native != null)
        {
          Module1.Transformation_SetRotateAngle(TransformationPtr.op_MemberSelection(m_native), value);
        }
      }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetSRSIndex(GeoObjects.SpatialRef.ElpTransParam directParam, GeoObjects.SpatialRef.ElpTransParam reverseParam)
    {
      if ((CGTransformation*)m_native == null)
      {
        return false;
      }
      // Each parameter set becomes a temporary native GElpTransParam for the call, and both are
      // deleted right after, whatever the result.
      GElpTransParam* direct = Module1.NewGElpTransParam(directParam);
      GElpTransParam* reverse = Module1.NewGElpTransParam(reverseParam);
      int result = Module1.Transformation_SetSRSIndex(TransformationPtr.op_MemberSelection(m_native), direct, reverse);
      if (direct != null)
      {
        Module1.Delete(direct);
      }
      if (reverse != null)
      {
        Module1.Delete(reverse);
      }
      return result > 0;
    }
    public void DisposeManaged()
    {
    }
    /// <summary>
    /// Only the explicit path releases anything. With the free flag cleared, disposing m_native
    /// leaves the native transformation and its pointer in place, so the members keep working on it
    /// after Dispose.
    /// </summary>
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
          ((IDisposable)m_native).Dispose();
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
