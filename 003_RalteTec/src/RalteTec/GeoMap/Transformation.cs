using System;
using System.Runtime.InteropServices;
using System.Runtime;
using System.Xml.Serialization;
namespace RalteTec.GeoMap
{
  using System;
  using System.Runtime;
  using System.Runtime.InteropServices;
  /// <summary>
  /// Wraps a native map-to-device transformation; a null native pointer makes getters return
  /// defaults and setters do nothing.
  /// </summary>
  public class Transformation
  : IDisposable
  {
    private readonly TransformationPtr m_native;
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
    /// The result is a clone, so the caller's copy stays valid after the transformation changes or
    /// is disposed.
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
      // Wrapping the native pointer alone would share it; cloning detaches the returned object
      // from it.
      return new GeoObjects.SpatialRef.SRefData(new IntPtr(sref)).Clone();
    }
    public unsafe void SetSourceSRef(GeoObjects.SpatialRef.SRefData newVal)
    {
      // A null reference is ignored here, unlike SetTargetSRef, which passes null on to the native
      // side.
      if ((CGTransformation*)m_native == null || newVal == null)
      {
        return;
      }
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
      return new GeoObjects.SpatialRef.SRefData(new IntPtr(sref)).Clone();
    }
    public unsafe void SetTargetSRef(GeoObjects.SpatialRef.SRefData newVal)
    {
      if ((CGTransformation*)m_native == null)
      {
        return;
      }
      // A null argument is forwarded as a null pointer rather than skipped.
      MAP_SRSstruct* sref = newVal == null ? null : (MAP_SRSstruct*)newVal.Handle.ToPointer();
      Module1.Transformation_SetTargetSRef(TransformationPtr.op_MemberSelection(m_native), sref);
    }
    /// <summary>
    /// The four rectangle setters all skip a null argument and pass the rectangle's native handle
    /// directly.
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
    /// <summary>
    /// Nothing is set when the origin is null, so scale values are never applied without an origin.
    /// </summary>
    public unsafe void SetDispParam(DispParam newVal)
    {
      if ((CGTransformation*)m_native == null || newVal == null)
      {
        return;
      }
      GeoObjects.Geometry.Dot origin = newVal.OriPos;
      if (origin == null)
      {
        return;
      }
      // Origin and scales are applied together in one native call; for example origin (100, 200)
      // with both scales 0.5.
      Module1.Transformation_SetDispParam(TransformationPtr.op_MemberSelection(m_native), origin.X, origin.Y, newVal.XScale, newVal.YScale);
    }
    /// <summary>
    /// Reads 0 when no native transformation exists, which callers cannot tell apart from a real
    /// zero.
    /// </summary>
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
    /// <summary>
    /// Both parameter sets are turned into temporary native copies, used once, and freed before
    /// returning.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool SetSRSIndex(GeoObjects.SpatialRef.ElpTransParam directParam, GeoObjects.SpatialRef.ElpTransParam reverseParam)
    {
      if ((CGTransformation*)m_native == null)
      {
        return false;
      }
      GElpTransParam* direct = Module1.NewGElpTransParam(directParam);
      GElpTransParam* reverse = Module1.NewGElpTransParam(reverseParam);
      // The status is kept first, so the temporary native copies can be freed before the result is
      // returned.
      int result = Module1.Transformation_SetSRSIndex(TransformationPtr.op_MemberSelection(m_native), direct, reverse);
      // Either conversion may yield null, so each copy is deleted only if it was created.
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
    /// Only the managed dispose path releases the native handle; a finalizer call does nothing.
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
