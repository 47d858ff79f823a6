/*
 * Wraps a native point object held in a PointsHandle and exposes it as a geometry. Every operation
 * casts the handle to a CPoints pointer, widens it to CGeomBase, and passes it to a static native
 * routine on Module1. Predicates resolve the other geometry to its own native base with
 * gm_GetGeomBase and call an _IsXxx routine; the overloads that take a tolerance call the variant
 * ending in 2. Constructive operations return whatever object the native routine writes through
 * its ref output. The native block is allocated in the constructor and released only through
 * Dispose.
 */
using RalteTec.GeoObjects.Geometry;
using System;
using System.Runtime.InteropServices;
namespace RalteTec.GeoObjects.Geometry{
public partial class GeoPoint: IGeometryExp, IDisposable{private readonly PointsHandle m_native;
/// <summary>
/// Converts the handle to a CPoints pointer and wraps that address in an IntPtr, so callers get the
/// raw native address rather than a copy of the point data.
/// </summary>
public virtual unsafe IntPtr Handle{get{IntPtr result; IntPtr ptr;ptr= (new IntPtr((void*)(CPoints*)m_native));result=ptr; return result;}}
/// <summary>
/// Returns the constant Point without reading the native object; the same constant is passed as the
/// type argument of TransSRS, Mirror, Offset, Resize and Rotate.
/// </summary>
public virtual GeometryType Type{get{GeometryType type=GeometryType.Point;return type;}}
/// <summary>
/// Returns null if the native pointer is null; otherwise it returns whatever gm_GetBoundary writes
/// into boundary, which may itself still be null.
/// </summary>
public virtual unsafe IGeometry Boundary(){IGeometry result;IGeometry boundary=null;if(((CPoints*)m_native)==null){result= null;}else{boundary= null;Module1.gm_GetBoundary((CGeomBase*)(CPoints*)m_native, ref boundary);result= boundary;}return result;}
/// <summary>
/// endCapStyle is cast to short for the native call, while lDis and rDis are passed unchanged as
/// separate left and right distances. The output is typed as a GeoPolygon and returned as
/// IGeometry.
/// </summary>
public virtual unsafe IGeometry Buffer(double lDis,double rDis,int endCapStyle){IGeometry result;IGeometry geometry;GeoPolygon polygon=null;geometry= null;if(((CPoints*)m_native)==null){result= null;}else{polygon= null;Module1.gm_Buffer((CGeomBase*)(CPoints*)m_native, lDis,rDis,(short)(endCapStyle), ref polygon);geometry= polygon;result= geometry;}return result;}
/// <summary>
/// Behaves like the three-argument overload with the end-cap style fixed at 0.
/// </summary>
public virtual unsafe IGeometry Buffer(double lDis,double rDis){IGeometry result;IGeometry geometry;GeoPolygon polygon=null;geometry= null;if(((CPoints*)m_native)==null){result= null;}else{polygon= null;Module1.gm_Buffer((CGeomBase*)(CPoints*)m_native, lDis,rDis,0, ref polygon);geometry= polygon;result= geometry;}return result;}
/// <summary>
/// Returns false if either the native pointer or geom is null. Only a native return of exactly 1
/// maps to true, so a native failure cannot be told apart from a plain no.
/// </summary>
public virtual unsafe bool Contains(IGeometry geom,double tolerance){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsContains2((CGeomBase*)(CPoints*)m_native, other,tolerance);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe bool Contains(IGeometry geom){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsContains((CGeomBase*)(CPoints*)m_native, other);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
/// <summary>
/// gm_ConvexHull fills a GeoPolygon reference, which is then widened to IGeometry; the result is
/// null if the native pointer is null.
/// </summary>
public virtual unsafe IGeometry ConvexHull(){IGeometry hull;hull= null;IGeometry result;if(((CPoints*)m_native)==null){result= null;}else{GeoPolygon polygon=null;hull= null;Module1.gm_ConvexHull((CGeomBase*)(CPoints*)m_native, ref polygon);hull= polygon;result= hull;}return result;}
public virtual unsafe bool Crosses(IGeometry geom,double tolerance){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsCrosses2((CGeomBase*)(CPoints*)m_native, other,tolerance);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe bool Crosses(IGeometry geom){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsCrosses((CGeomBase*)(CPoints*)m_native, other);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
/// <summary>
/// gm_SpaOprator receives the managed geom directly, not its native base. The operation is chosen
/// by a leading code: 1 here for Difference, 2 for Intersection, 3 for Union, and 4 for
/// SymmetricDifference.
/// </summary>
public virtual unsafe IGeometry Difference(IGeometry geom){IGeometry result;IGeometry output=null;if(((CPoints*)m_native)==null||geom==null){result= null;}else{output= null;Module1.gm_SpaOprator(1, (CGeomBase*)(CPoints*)m_native, geom, ref output);result= output;}return result;}
public virtual unsafe bool Disjoint(IGeometry geom,double tolerance){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsDisjoint2((CGeomBase*)(CPoints*)m_native, other,tolerance);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe bool Disjoint(IGeometry geom){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsDisjoint((CGeomBase*)(CPoints*)m_native, other);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe bool Equals(IGeometry geom,double tolerance){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsEquals2((CGeomBase*)(CPoints*)m_native, other,tolerance);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe bool Equals(IGeometry geom){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsEquals((CGeomBase*)(CPoints*)m_native, other);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe IGeometry Intersection(IGeometry geom){IGeometry result;IGeometry output=null;if(((CPoints*)m_native)==null||geom==null){result= null;}else{output= null;Module1.gm_SpaOprator(2, (CGeomBase*)(CPoints*)m_native, geom, ref output);result= output;}return result;}
/// <summary>
/// Derived from the disjoint routine with the result inverted. A return of 0 means the shapes are
/// not disjoint, so the method returns true. Any other value, including 1, gives false.
/// </summary>
public virtual unsafe bool Intersects(IGeometry geom,double tolerance){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsDisjoint2((CGeomBase*)(CPoints*)m_native, other,tolerance);if(ret==0){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
/// <summary>
/// Uses the same inversion as the tolerance overload, but calls _IsDisjoint with no tolerance.
/// </summary>
public virtual unsafe bool Intersects(IGeometry geom){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsDisjoint((CGeomBase*)(CPoints*)m_native, other);if(ret==0){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe bool Overlaps(IGeometry geom,double tolerance){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsOverlaps2((CGeomBase*)(CPoints*)m_native, other,tolerance);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe bool Overlaps(IGeometry geom){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsOverlaps((CGeomBase*)(CPoints*)m_native, other);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
/// <summary>
/// desc is converted to an unmanaged ANSI string for the native matcher. The buffer is freed right
/// after the call and before the result is mapped, so it is released whichever way the match goes.
/// </summary>
public virtual unsafe bool Relation(string desc,IGeometry geom,double tolerance){bool result;if(((CPoints*)m_native)!=null&&geom!=null){sbyte*pattern=null;pattern= Module1.ManagedString2UnmanagedStringA(desc);bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsRelation2((CGeomBase*)(CPoints*)m_native, other,pattern,tolerance);if(pattern!=null){Module1.FreeUnmanagedBuffer((void*)pattern);pattern=null;}if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
/// <summary>
/// Unlike the tolerance overload, this one also returns false for a null desc before any string
/// conversion takes place.
/// </summary>
public virtual unsafe bool Relation(string desc,IGeometry geom){bool result;if(((CPoints*)m_native)==null||geom==null||desc==null){result=false;}else{sbyte*pattern=null;pattern= Module1.ManagedString2UnmanagedStringA(desc);bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsRelation((CGeomBase*)(CPoints*)m_native, other,pattern);if(pattern!=null){Module1.FreeUnmanagedBuffer((void*)pattern);pattern=null;}if(ret==1){matched=true;}else{matched=false;}result=matched;}return result;}
/// <summary>
/// The tolerance is passed through unchanged. The result is null if the native pointer is null, and
/// otherwise whatever gm_Simplify writes.
/// </summary>
public virtual unsafe IGeometry Simplify(double tolerance){IGeometry result;IGeometry simplified=null;if(((CPoints*)m_native)==null){result= null;}else{simplified= null;Module1.gm_Simplify((CGeomBase*)(CPoints*)m_native, tolerance, ref simplified);result= simplified;}return result;}
/// <summary>
/// When both the native pointer and line are non-null, the result is a two-element array even if
/// the native call leaves a part null. If only the first part is produced, the result is {first,
/// null}, so callers must check each entry.
/// </summary>
public virtual unsafe IGeometry[]Split(IGeoLine line){IGeometry[]result;IGeometry[]parts;IGeometry second;IGeometry first=null;second= null;result= null;parts= null;if(((CPoints*)m_native)==null||line==null){result= null;}else{first= null;second= null;Module1.gm_Split((CGeomBase*)(CPoints*)m_native, line, ref first,ref second);result= new IGeometry[2];result[0] = first;result[1] = second;parts= result;result= parts;}return result;}
public virtual unsafe IGeometry SymmetricDifference(IGeometry geom){IGeometry result;IGeometry output=null;if(((CPoints*)m_native)==null||geom==null){result= null;}else{output= null;Module1.gm_SpaOprator(4, (CGeomBase*)(CPoints*)m_native, geom, ref output);result= output;}return result;}
public virtual unsafe bool Touches(IGeometry geom,double tolerance){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsTouches2((CGeomBase*)(CPoints*)m_native, other,tolerance);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe bool Touches(IGeometry geom){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsTouches((CGeomBase*)(CPoints*)m_native, other);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe IGeometry Union(IGeometry geom){IGeometry result;IGeometry output=null;if(((CPoints*)m_native)==null||geom==null){result= null;}else{output= null;Module1.gm_SpaOprator(3, (CGeomBase*)(CPoints*)m_native, geom, ref output);result= output;}return result;}
public virtual unsafe bool Within(IGeometry geom,double tolerance){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsWithin2((CGeomBase*)(CPoints*)m_native, other,tolerance);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
public virtual unsafe bool Within(IGeometry geom){bool result;if(((CPoints*)m_native)!=null&&geom!=null){bool matched;int ret=0;CGeomBase*other=null;ret= 0;other= Module1.gm_GetGeomBase(geom);ret= Module1._IsWithin((CGeomBase*)(CPoints*)m_native, other);if(ret==1){matched=true;}else{matched=false;}result=matched;}else{result=false;}return result;}
/// <summary>
/// The new GeoPoint allocates its own native block in its constructor, and CopyPoints then copies
/// from this instance into it. The clone therefore owns a separate block and must be disposed on
/// its own.
/// </summary>
public virtual unsafe IGeometry Clone(){GeoPoint copy;IGeometry result;IGeometry clone=null;copy= null;if(((CPoints*)m_native)==null){result= null;}else{clone= null;copy= new GeoPoint();Module1.CopyPoints((CPoints*)copy.m_native, (CPoints*)m_native);clone= copy;result= clone;}return result;}
/// <summary>
/// Returns Dim3 as a fixed value without consulting the native object.
/// </summary>
public virtual GeometryDimension Dimension{get{GeometryDimension result;GeometryDimension dimension=GeometryDimension.Dim3;

result= dimension;return result;}}
/// <summary>
/// ret starts at -2, and only a positive native return counts as empty. Zero or negative means
/// non-empty. A null native pointer reports empty instead of failing.
/// </summary>
public virtual unsafe bool IsEmpty{[return:MarshalAs(UnmanagedType.U1)]get{bool result;if(((CPoints*)m_native)!=null){bool empty;int ret=-2;ret= Module1.gm_IsEmpty((CGeomBase*)(CPoints*)m_native);if(ret>0){empty=true;}else{empty=false;}result=empty;}else{result=true;}return result;}}
/// <summary>
/// Copies the whole array into an unmanaged buffer of the same length and lets Load_WKB parse it.
/// The buffer is freed before the return code is read. A null native pointer, a null array or a
/// failed allocation returns false without touching the native object.
/// </summary>
public virtual unsafe bool LoadWKB(Byte[]bytes){bool result;if(((CPoints*)m_native)==null||bytes==null){result=false;}else{sbyte*buffer=null;int length=bytes.Length;buffer=(sbyte*)Module1.AllocUnmanagedBuffer((uint)length);if(buffer==null){result=false;}else{bool loaded;int ret;IntPtr ptr=(new IntPtr((void*)buffer));Marshal.Copy(bytes,0,ptr, length);ret= Module1.Load_WKB((CGeomBase*)(CPoints*)m_native, buffer,length);Module1.FreeUnmanagedBuffer((void*)buffer);buffer= null;if(ret>0){loaded=true;}else{loaded=false;}result=loaded;}}return result;}
/// <summary>
/// Works in two passes: it asks for the encoded size first, then allocates exactly that many bytes.
/// For example, a reported length of 40 gives a 40-byte buffer and, on success, a 40-byte array. A
/// length below 1 or a failed allocation returns null. If Save_WKB does not return a positive
/// value, no managed array is created and the result is null; the buffer is freed either way.
/// </summary>
public virtual unsafe Byte[]SaveWKB(){Byte[]result;if(((CPoints*)m_native)==null){result= null;}else{int length=Module1.GetWKBLength((CGeomBase*)(CPoints*)m_native);if(length<1){result= null;}else{sbyte*buffer=(sbyte*)Module1.AllocUnmanagedBuffer((uint)length);if(buffer==null){result= null;}else{int saved=Module1.Save_WKB((CGeomBase*)(CPoints*)m_native, buffer,length);Byte[]bytes=null;if(saved>0){bytes= new Byte[length];Marshal.Copy((IntPtr)(buffer),bytes,0, length);}Module1.FreeUnmanagedBuffer((void*)buffer);buffer= null;result= bytes;}}}return result;}
/// <summary>
/// Contains no statements; Dispose calls it just before releasing the native handle.
/// </summary>
public void ReleaseManaged(){}
/// <summary>
/// Only the disposing path releases anything, so a call with false does nothing. The finally block
/// makes sure the native handle is disposed even if ReleaseManaged throws.
/// </summary>
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing){if(disposing){try{ReleaseManaged();}finally{((IDisposable)m_native).Dispose();}}}
/// <summary>
/// Disposes managed and native state, then suppresses finalization of this instance.
/// </summary>
public void Dispose(){Dispose(true);GC.SuppressFinalize(this);}
/// <summary>
/// 构造函数：创建一个空的点，本地对象由当前实例拥有并在Dispose时释放。
/// </summary>
public unsafe GeoPoint()
{
    // The handle object is created first, so the op_Assign call on the next line has a target to
    // receive the native pointer.
    m_native = new PointsHandle();
    // Allocates sizeof(CPoints) bytes through Module1.@new and hands the pointer to the handle.
    // The handle then holds it until Dispose, which is the only release path in this class.
    m_native.op_Assign((CPoints*)Module1.@new((uint)sizeof(CPoints)));
}

/// <summary>
/// 获取实体字节长度，本地对象为空时返回0
/// </summary>
public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CPoints*)m_native);

/// <summary>
/// 装载实体
/// </summary>
public virtual unsafe bool Load(byte[] b) => Module1.gm_LoadBytes((CGeomBase*)(CPoints*)m_native, b);

/// <summary>
/// 保存实体
/// </summary>
public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CPoints*)m_native);

/// <summary>
/// 将实体置为空
/// </summary>
public virtual unsafe bool Empty() => Module1.gm_SetEmpty((CGeomBase*)(CPoints*)m_native);

/// <summary>
/// 获取实体最小外接矩形，本地对象为空时返回null
/// </summary>
public virtual unsafe Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CPoints*)m_native, false);

/// <summary>
/// 判断实体是否包含于指定矩形
/// </summary>
public virtual unsafe bool IsInRect(Rect rc, Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CPoints*)m_native, rc, rc1);

/// <summary>
/// 判断实体是否与指定矩形相交
/// </summary>
public virtual unsafe bool IsInterRect(Rect rc, Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CPoints*)m_native, rc, rc1);

/// <summary>
/// 按照指定方式求最小或最大距离
/// </summary>
public virtual unsafe double Distance(DistanceType type, IGeometry geom) => Module1.gm_DistanceTo((CGeomBase*)(CPoints*)m_native, type, geom);

/// <summary>
/// 将几何实体转换到指定投影坐标系
/// </summary>
/// <param name="srsSref">待转换几何实体的投影坐标系结构，不可为空</param>
/// <param name="desSref">目标投影坐标系结构，不可为空</param>
/// <param name="param">椭球参数</param>
/// <returns>返回副本，参数或本地对象为空时返回null</returns>
public virtual unsafe IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param) => Module1.gm_TransSRSTo((CGeomBase*)(CPoints*)m_native, srsSref, desSref, param, GeometryType.Point);

/// <summary>
/// 将几何实体转换到指定投影坐标系
/// </summary>
/// <param name="srsSref">待转换几何实体的投影坐标系结构，不可为空</param>
/// <param name="desSref">目标投影坐标系结构，不可为空</param>
/// <returns>返回副本，参数或本地对象为空时返回null</returns>
public virtual unsafe IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref) => Module1.gm_TransSRSTo((CGeomBase*)(CPoints*)m_native, srsSref, desSref, null, GeometryType.Point);

/// <summary>
/// 镜像
/// </summary>
/// <param name="dot1">点1</param>
/// <param name="dot2">点2</param>
/// <returns>返回一个新实体，是当前实体的镜像</returns>
public virtual unsafe IGeometry Mirror(Dot dot1, Dot dot2) => Module1.gm_MirrorBy((CGeomBase*)(CPoints*)m_native, dot1, dot2, GeometryType.Point);

/// <summary>
/// 平移
/// </summary>
/// <param name="offsetx">x方向平移距离</param>
/// <param name="offsety">y方向平移距离</param>
/// <returns>平移后的实体副本</returns>
public virtual unsafe IGeometry Offset(double offsetx, double offsety) => Module1.gm_OffsetBy((CGeomBase*)(CPoints*)m_native, offsetx, offsety, GeometryType.Point);

/// <summary>
/// 对实体进行缩放到指定矩形范围
/// </summary>
/// <param name="rc">指定矩形范围</param>
/// <returns>缩放后的图元实体</returns>
public virtual unsafe IGeometry Resize(Rect rc) => Module1.gm_ResizeTo((CGeomBase*)(CPoints*)m_native, rc, GeometryType.Point);

/// <summary>
/// 对实体进行旋转
/// </summary>
/// <param name="dot">旋转轴</param>
/// <param name="angle">旋转角度</param>
/// <returns>旋转后的图元实体</returns>
public virtual unsafe IGeometry Rotate(Dot dot, double angle) => Module1.gm_RotateBy((CGeomBase*)(CPoints*)m_native, dot, angle, GeometryType.Point);
}}
