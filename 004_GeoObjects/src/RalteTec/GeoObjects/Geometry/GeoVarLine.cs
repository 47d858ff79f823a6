/*
 * Wraps one native line record, reached through the readonly NativeLineHandle in m_native, and
 * exposes it as a geometry that can be queried, edited and transformed. Most members cast the
 * handle to a CAnyLine pointer, return null, false or 0 when that pointer or a required argument
 * is null, and otherwise forward to a Module1 routine. Spatial predicates turn the native integer
 * into a bool. Operations that build new shapes receive them through ref parameters or return
 * values. Point edits and reads work on the record's radata member and check indexes against
 * GetDotCount first. The parameterless constructor allocates the record, and Dispose releases it
 * through the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry
{
	#pragma warning disable 1591

    #region GeoVarLine 动态曲线

    /// <summary>
    /// 动态曲线对象。
    /// </summary>
    /// <remarks> 
    /// 该类描述任意点集构成的曲线。
    /// </remarks>
    public unsafe partial class GeoVarLine: IGeoLine, IGeometryExp, IDisposable
    {
        /// <summary>
		///  获得当前实例所包装的内部类的指针。
		/// </summary>
        public virtual IntPtr Handle
		{
			// Reads the address from m_native on every call and boxes it in an IntPtr. The handle
			// keeps the record, so the address is only meaningful while this instance has not been
			// disposed.
			get
			{
                // The cast from NativeLineHandle to CAnyLine* is the same conversion every other
                // member uses to reach the native record.
                return new IntPtr((CAnyLine*)m_native);
			}
		}
        /// <summary>
        /// Set once in the parameterless constructor, which the Dots constructor chains to, so
        /// every instance has a handle even when the pointer inside it is null. Clone writes
        /// directly into another instance's m_native, which is allowed because the field is private
        /// to this class.
        /// </summary>
        private readonly NativeLineHandle m_native;
    /// <summary>
	///  获取几何对象的类型。
	/// </summary>  
    public virtual GeometryType Type
		{
			// The same VarLine value is passed to the gml_ transform, mirror, offset, resize and
			// rotate calls, so their results are built as this kind of line.
			get
			{
                return GeometryType.VarLine;				
			}			
		}
    #region 显示变换

    /// <summary>
    /// 进行线的图形变换。
    /// </summary>
    /// <remarks>
    /// 进行线的图形变换：它是主要用于将图形从球面系(如经纬度)向平面投影(如Gauss投影)显示转换或它们的反转换。<br />
    /// 根据不同的图幅显示要求，允许参与变换的线的范围(如横坐标的落差)是有限的，当变换的图形范围(如两边纵坐标的落差)较大时，<br />
    /// 为防止图形文件的拆分，则要求对图形的扫描步长、单位内插的密化数和扫描步长的倍数的调整。<br />
    ///  srsSref、desSref均不可为空。
    /// </remarks>
    /// <param name="srsSref">图形变换的源参考系。</param> 
    /// <param name="desSref">图形变换的目标参考系。</param> 
    /// <param name="param">坐标系统转换中的法系转换参数。</param> 
    /// <returns>变换后的图形对象。</returns> 
		public virtual IGeometry TransSRS(SpatialRef.SRefData srsSref,SpatialRef.SRefData desSref,SpatialRef.ElpTransParam param)
		{
            // Both reference systems are required, but param is forwarded without a null check.
            if ((CAnyLine*)m_native == null || srsSref == null || desSref == null) 
            { 
                return null; 
            }
            IGeometry geom = null;

            // The transformed geometry comes back through the ref argument; if the native call
            // leaves it untouched, the caller gets null.
            Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, param, GeometryType.VarLine, ref geom);

			return geom;
		}

    /// <summary>
    /// 进行线的图形变换。
    /// </summary>
    /// <remarks>
    /// 进行线的图形变换：它是主要用于将图形从球面系(如经纬度)向平面投影(如Gauss投影)显示转换或它们的反转换。<br />
    /// 根据不同的图幅显示要求，允许参与变换的线的范围(如横坐标的落差)是有限的，当变换的图形范围(如两边纵坐标的落差)较大时，<br />
    /// 为防止图形文件的拆分，则要求对图形的扫描步长、单位内插的密化数和扫描步长的倍数的调整。<br />
    /// srsSref、desSref均不可为空。
    /// </remarks>
    /// <param name="srsSref">图形变换的源参考系。</param> 
    /// <param name="desSref">图形变换的目标参考系。</param> 
    /// <returns>返回变换后的图形对象。</returns> 
    public virtual IGeometry TransSRS(SpatialRef.SRefData srsSref, SpatialRef.SRefData desSref)
        {
            // Same guard as the three-argument overload.
            if ((CAnyLine*)m_native == null || srsSref == null || desSref == null) 
            { 
                return null; 
            }
            IGeometry geom = null;

            // This overload calls the gml_TransSRS variant that takes no ElpTransParam; everything
            // else matches the overload above.
            Module1.gml_TransSRS((CAnyLine*)m_native, srsSref, desSref, GeometryType.VarLine, ref geom);

            return geom;
        }

    #endregion

    #region 图形处理

    /// <summary>
    /// 对线几何图形进行平滑处理。
    /// </summary> 
    /// <param name="type">类别: 0为样条插值,1为曲线光滑。</param>
    /// <param name="step">样条插值的插值步长,对曲线光滑无意义。</param>
    /// <returns>返回平滑后的图形对象。</returns> 
		public virtual IGeometry Smooth(int type,double step)
		{
            // Unlike most operations here, smoothing returns its result directly from the native
            // call rather than through a ref parameter.
            if ((CAnyLine*)m_native == null) 
            { 
                return null; 
            }

            // The record is cast up to CGeomBase* so the generic gm_ routines can accept it; type
            // and step go through unchanged.
            return Module1.gm_Smooth((CGeomBase*)(CAnyLine*)m_native, type, step);
		}

    /// <summary>
    /// 将直线段稀疏化。
    /// </summary> 
    /// <param name="step">稀疏化的幅度。</param> 
    /// <returns>返回稀疏化后的图形对象。</returns> 
		public virtual IGeometry Reduce(double step)
		{
            if ((CAnyLine*)m_native == null) 
            { 
                return null; 
            }
            // step is passed through as is; the result comes straight from the native call.
            return Module1.gm_Reduce((CGeomBase*)(CAnyLine*)m_native, step);
		}

    /// <summary>
		/// 获取几何对象的边界。
    /// </summary>
    /// <returns>返回边界的图形对象。</returns>
		public virtual IGeometry Boundary()
		{ 
			// Stays null if the native call produces no boundary, and that null is returned.
			IGeometry boundary = null;
			if ((CAnyLine*)m_native == null) 
			{ 
				return null; 
			}			

			// The boundary is written into the ref argument rather than returned.
			Module1.gm_GetBoundary((CGeomBase*)(CAnyLine*)m_native, ref boundary);
			return boundary;
		}

    /// <summary>
    /// 使用给定距离创建点、折线和多边形几何的缓冲区。
    /// </summary>
    /// <param name="rDis">缓冲区右边距。</param>
    /// <param name="lDis">缓冲区左边距。</param>
    /// <param name="endCapStyle">缓冲区结束帽样式，1:圆头缓冲 2:平头缓冲。</param>
    /// <returns>返回构造的缓冲区几何图形。</returns>
        public virtual IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            // Note the argument order is lDis then rDis, even though the parameter docs list rDis
            // first.
            if ((CAnyLine*)m_native == null) { return null; }
            GeoPolygon polygon = null;
            // endCapStyle is narrowed to short, so values outside its range wrap; for example
            // 65537 becomes 1 when narrowed to 16 bits.
            Module1.gm_Buffer((CGeomBase*)(CAnyLine*)m_native, lDis, rDis,(short)( endCapStyle), ref polygon);
            return polygon;
        }

    /// <summary>
    /// 使用给定距离创建点、折线和多边形几何的缓冲区。
    /// </summary>
    /// <param name="rDis">缓冲区右边距。</param>
    /// <param name="lDis">缓冲区左边距。</param>
    /// <returns>返回构造的缓冲区几何图形。</returns>
        public virtual IGeometry Buffer(double lDis, double rDis)
        {
            if ((CAnyLine*)m_native == null) { return null; }
            GeoPolygon polygon = null;
            // The two-distance overload passes a cap style of 0, which is neither of the 1 or 2
            // values documented on the other overload.
            Module1.gm_Buffer((CGeomBase*)(CAnyLine*)m_native, lDis, rDis, 0, ref polygon);
            return polygon;
        }

    /// <summary>
		/// 进行空间语义查询，该几何对象包含参数geom。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <param name="tolerance">空间位置容差。</param>
    /// <returns>如果该几何对象包含geom返回true，否则返回false。</returns>
        public virtual bool Contains(IGeometry geom, double tolerance)
		{ 
            // A missing native record or a null argument yields false without calling into native
            // code.
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;

            // Converts the managed argument to the native base pointer that the _Is* tests take;
            // the same step opens every predicate in this class.
            geom2 = Module1.gm_GetGeomBase(geom);
            // Every predicate treats only a native result of exactly 1 as true (Intersects treats a
            // disjoint result of exactly 0 as true); any other value, including error codes, reads as false.
            result = Module1._IsContains2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象包含参数geom。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <returns>如果该几何对象包含geom返回true，否则返回false。</returns>
        public virtual bool Contains(IGeometry geom)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;

            geom2 = Module1.gm_GetGeomBase(geom);
            // The overload without a tolerance calls the _IsContains variant; the variants ending
            // in 2 take the extra tolerance argument.
            result = Module1._IsContains((CGeomBase*)(CAnyLine*)m_native, geom2);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 获取该几何对象的最小凸包。
    /// </summary>
    /// <returns>返回的最小凸包的图形对象。</returns>
        public virtual IGeometry ConvexHull()
		{ 
			GeoPolygon hull = null;
			if ((CAnyLine*)m_native == null) 
			{ 
				return null; 
			}

			// hull is typed as GeoPolygon, so the ref parameter is expected to yield a polygon; it
			// stays null if nothing is produced.
			Module1.gm_ConvexHull((CGeomBase*)(CAnyLine*)m_native, ref hull);
            return hull;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom交叉。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <param name="tolerance">空间位置容差。</param>
    /// <returns>如果该几何对象和geom交叉返回true，否则返回false。</returns>
        public virtual bool Crosses(IGeometry geom, double tolerance)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;

            geom2 = Module1.gm_GetGeomBase(geom);
            // Tolerance form of the crossing test; only a native 1 maps to true.
            result = Module1._IsCrosses2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom交叉。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <returns>如果该几何对象和geom交叉返回true，否则返回false。</returns>
        public virtual bool Crosses(IGeometry geom)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;

            geom2 = Module1.gm_GetGeomBase(geom);
            // Exact form of the crossing test, without a tolerance.
            result = Module1._IsCrosses((CGeomBase*)(CAnyLine*)m_native, geom2);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 做空间运算，从调用该方法的几何对象中减去参数指定的几何对象的公共部分。
    /// </summary>
    /// <param name="geom">做空间运算指定的几何对象。</param>
    /// <returns>返回符合空间运算图形对象。</returns>
		public virtual IGeometry Difference(IGeometry geom)
		{
            // A null argument yields null without calling into native code.
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return null; 
            }
            IGeometry geom2 = null;
            
            // gm_SpaOprator takes the managed IGeometry directly, with no gm_GetGeomBase step. The
            // leading code is the only argument that differs between the four set operations: 1
            // here, 2 in Intersection, 3 in Union and 4 in SymmetricDifference.
            Module1.gm_SpaOprator(1,(CGeomBase*)(CAnyLine*)m_native, geom, ref geom2);
            return geom2;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom不相交。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <param name="tolerance">空间位置容差。</param>
    /// <returns>如果该几何对象和geom不相交返回true，否则返回false。</returns>
        public virtual bool Disjoint(IGeometry geom,double tolerance)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;
            geom2 = Module1.gm_GetGeomBase(geom);
            // Only an exact 1 means disjoint. Intersects reuses this same native call and inverts
            // the meaning.
            result = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom不相交。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <returns>如果该几何对象和geom不相交返回true，否则返回false。</returns>
        public virtual bool Disjoint(IGeometry geom)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;
            geom2 = Module1.gm_GetGeomBase(geom);
            // Exact disjoint test; shares its native call with the exact Intersects overload.
            result = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)m_native, geom2);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom相等。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <param name="tolerance">空间位置容差。</param>
    /// <returns>如果该几何对象和geom相等返回true，否则返回false。</returns>
        public virtual bool Equals(IGeometry geom, double tolerance)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;

            geom2 = Module1.gm_GetGeomBase(geom);
            // These are overloads rather than overrides of object.Equals. A call whose argument
            // has static type IGeometry binds here, while a call through object uses the inherited
            // reference comparison.
            result = Module1._IsEquals2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom相等。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <returns>如果该几何对象和geom相等返回true，否则返回false。</returns>
        public virtual bool Equals(IGeometry geom)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;

            geom2 = Module1.gm_GetGeomBase(geom);
            // The exact equality test; a native result other than 1 reads as false.
            result = Module1._IsEquals((CGeomBase*)(CAnyLine*)m_native, geom2);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 做空间运算，求该几何对象和参数geom表示的几何公共部分。
    /// </summary>
    /// <param name="geom">做空间运算指定的几何对象。</param>
    /// <returns>返回符合空间运算图形对象。</returns>
		public virtual IGeometry Intersection(IGeometry geom)
		{
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return null; 
            }
            IGeometry geom2 = null;
            
            // Code 2 selects the intersection; the result comes back through geom2.
            Module1.gm_SpaOprator(2,(CGeomBase*)(CAnyLine*)m_native, geom, ref geom2);
            return geom2;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom相交。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <param name="tolerance">空间位置容差。</param>
    /// <returns>如果该几何对象和geom相交返回true，否则返回false。</returns>
        public virtual bool Intersects(IGeometry geom,double tolerance)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;

            geom2 = Module1.gm_GetGeomBase(geom);
            // Intersects is the negation of the native disjoint test, so touching or overlapping
            // geometries also count as intersecting.
            result = Module1._IsDisjoint2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

            // Worked case: a native disjoint result of 1 gives false, and so does an error value
            // such as -1; only 0 gives true.
            if (result == 0)
            {                
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom相交。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <returns>如果该几何对象和geom相交返回true，否则返回false。</returns>
        public virtual bool Intersects(IGeometry geom)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;
            geom2 = Module1.gm_GetGeomBase(geom);
            // Same inversion as the tolerance overload, using the exact disjoint test.
            result = Module1._IsDisjoint((CGeomBase*)(CAnyLine*)m_native, geom2);

            // The comparison is against 0, not 1, because the native call answers the disjoint
            // question.
            if (result == 0)
            {                
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

        /// <summary>
        /// 作图形镜像，并返回镜像图形的对象。
        /// </summary>
        /// 作任意两点间连线的镜像，并返回镜像图形的对象。
        /// <param name="dot1">两点间连线的起点。</param>
        /// <param name="dot2">两点间连线的终点。</param>
        /// <returns>镜像后图形的几何对象。</returns>
        public virtual IGeometry Mirror(Dot dot1,Dot dot2)
		{ 
            // Either axis point being null returns null before anything is built.
            if ((CAnyLine*)m_native == null || dot1 == null || dot2 == null) 
            { 
                return null; 
            }
			IGeometry geom = null;

            // The mirror axis is passed as a temporary two-point line running from dot1 to dot2,
            // appended in that order.
            Dots dots = new Dots();
            dots.Append(dot1);
            dots.Append(dot2);

            GeoVarLine line = new GeoVarLine(dots);
            // The temporary axis line is passed as the first argument, and this record as the line
            // to be mirrored.
            Module1.gml_Mirror(line, (CAnyLine*)m_native, GeometryType.VarLine, ref geom);

			return geom;
		}

    /// <summary>
    /// 按照给定的坐标值进行偏移。
    /// </summary>
    /// <param name="offsetx">X偏移值。</param>
    /// <param name="offsety">Y偏移值。</param>
    /// <returns>返回偏置后的图形对象。</returns>
    public virtual IGeometry Offset(double offsetx,double offsety)
        {
            if ((CAnyLine*)m_native == null) 
            { 
                return null; 
            }
            IGeometry geom = null;

            // The offsets come first in this call, followed by the record and the result type.
            Module1.gml_Offset(offsetx, offsety, (CAnyLine*)m_native, GeometryType.VarLine, ref geom);

            return geom;
        }

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom交叠。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <param name="tolerance">空间位置容差。</param>
    /// <returns>如果该几何对象和geom交叠返回true，否则返回false。</returns>
        public virtual bool Overlaps(IGeometry geom,double tolerance)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;
            
            geom2 = Module1.gm_GetGeomBase(geom);
            // Tolerance form of the overlap test; only a native 1 maps to true.
            result = Module1._IsOverlaps2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom交叠。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <returns>如果该几何对象和geom交叠返回true，否则返回false。</returns>
        public virtual bool Overlaps(IGeometry geom)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;
            geom2 = Module1.gm_GetGeomBase(geom);
            // Exact form of the overlap test.
            result = Module1._IsOverlaps((CGeomBase*)(CAnyLine*)m_native, geom2);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom按照参数desc指定的条件相关联。
    /// </summary>
    /// <param name="desc">关联条件描述，维度描述可以用 T、F、*、0、1、2表示。可以做如下组合：<br />
    /// T***, T****, ***T**, ****** ：至少有一个符合。<br />
    /// F***, F*****, ***F**, *****F ：要求全部不符合。<br />
    /// TF***FTF* - IsEqual()操作:模式串包含关键字极少，只有真和假方便用户扩展。<br />
    /// 四交矩阵可用字母  a， c， d， h， !  描述：<br />
    /// a = 任何情况都可， c = 只能是2维区域  d = 非空就行  h = 只能是线或点 ! = 空集<br />
    /// ch = 只能是一维区域内和-维线、二维区域内和零维点可能性比较多。cdh = 可能性多。也可用“! “表示<br />
    /// 如果匹配模式的第一个字符串是“f”，那么将返回真，只有当不管什么拓扑关系出现的时候。如果模式匹配的第一个字符是‘ 1’，返回真只有当zero-dimensional 拓扑相交是真的时候，即：两个几何没有通过分离，相交，相离或边界相交。 <br />
    /// </param>
    /// <param name="geom">被判定几何。</param>
    /// <param name="tolerance">空间位置容差。</param>
    /// <returns>如果该几何对象和geom按照参数desc指定的条件相关联，则返回true，否则返回false。</returns>
        public virtual bool Relation(string desc, IGeometry geom, double tolerance)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
            sbyte* desc2;
			CGeomBase* geom2 = null;
            // The pattern string is converted to an ANSI buffer in unmanaged memory, because the
            // native relation test takes a char pointer rather than a managed string.
            desc2 = Module1.ManagedString2UnmanagedStringA(desc);
            geom2 = Module1.gm_GetGeomBase(geom);
            result = Module1._IsRelation2((CGeomBase*)(CAnyLine*)m_native, geom2, desc2, tolerance);

			// The buffer is freed after the native result has been captured, and only when the
			// conversion returned a non-null pointer.
			if (desc2 != (sbyte*)0)
			{
				Module1.FreeUnmanagedBuffer(desc2);
			}

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom按照参数desc指定的条件相关联。
    /// </summary>
    /// <param name="desc">关联条件描述，维度描述可以用 T、F、*、0、1、2表示。可以做如下组合：<br />
    /// T***, T****, ***T**, ****** ：至少有一个符合。<br />
    /// F***, F*****, ***F**, *****F ：要求全部不符合。<br />
    /// TF***FTF* - IsEqual()操作:模式串包含关键字极少，只有真和假方便用户扩展。<br />
    /// 四交矩阵可用字母  a， c， d， h， !  描述：<br />
    /// a = 任何情况都可， c = 只能是2维区域  d = 非空就行  h = 只能是线或点 ! = 空集<br />
    /// ch = 只能是一维区域内和-维线、二维区域内和零维点可能性比较多。cdh = 可能性多。也可用“! “表示<br />
    /// 如果匹配模式的第一个字符串是“f”，那么将返回真，只有当不管什么拓扑关系出现的时候。如果模式匹配的第一个字符是‘ 1’，返回真只有当zero-dimensional 拓扑相交是真的时候，即：两个几何没有通过分离，相交，相离或边界相交。 <br />
    /// </param>
    /// <param name="geom">被判定几何。</param>
    /// <returns>如果该几何对象和geom按照参数desc指定的条件相关联，则返回true，否则返回false。</returns>
        public virtual bool Relation(string desc, IGeometry geom)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
            sbyte* desc2;
			CGeomBase* geom2 = null;
            desc2 = Module1.ManagedString2UnmanagedStringA(desc);
            geom2 = Module1.gm_GetGeomBase(geom);
            // Same conversion, call and release as the tolerance overload, using the _IsRelation
            // variant without a tolerance.
            result = Module1._IsRelation((CGeomBase*)(CAnyLine*)m_native, geom2, desc2);

			if (desc2 != (sbyte*)0)
			{
				Module1.FreeUnmanagedBuffer(desc2);
			}

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 按照指定的矩形，以控制点的形式进行放缩。
        /// </summary>
        /// <param name="rc">调整后的矩形。</param>
        /// <returns>返回调整后图形的图形对象。</returns>
        public virtual IGeometry Resize(Rect rc)
		{ 
            // A null rectangle returns null before the native call.
            if ((CAnyLine*)m_native == null || rc == null) 
            { 
                return null; 
            }
			IGeometry geom = null;

            // The target rectangle is passed first; the resized copy comes back through geom.
            Module1.gml_Resize(rc, (CAnyLine*)m_native, GeometryType.VarLine, ref geom);

			return geom;
		}

    /// <summary>
    /// 按照指定点和指定角度进行旋转。在进行旋转变换时，旋转角以度为单位。
    /// </summary>
    /// <param name="dot">旋转中心点。</param>
    /// <param name="angle">旋转角度。</param>
    /// <returns>旋转后图形的图形对象。</returns>
        public virtual IGeometry Rotate(Dot dot,double angle)
		{ 
            // A null centre point returns null.
            if ((CAnyLine*)m_native == null || dot == null) 
            { 
                return null; 
            }
			IGeometry geom = null;

            // The angle is passed unchanged; the method's documentation gives it in degrees.
            Module1.gml_Rotate(dot, angle, (CAnyLine*)m_native, GeometryType.VarLine, ref geom);

			return geom;
		}

    /// <summary>
    /// 对线几何图形的锚点进行优化。
    /// </summary>
    /// <param name="tolerance">锚点简化的幅度。</param> 
    /// <returns>返回优化后的图形对象。</returns> 
        public virtual IGeometry Simplify (double tolerance)
		{
            if ((CAnyLine*)m_native == null) 
            { 
                return null; 
            }
            IGeometry geom = null;

            // tolerance controls how far the anchor points are simplified; the result comes back
            // through the ref argument.
            Module1.gm_Simplify((CGeomBase*)(CAnyLine*)m_native, tolerance, ref geom);

			return geom;
		}

    /// <summary>
    /// 按照该图形对象上的点,用指定几何拆分该图形对象为两个部分。
    /// </summary>
    /// <param name="line">用于拆分的线对象。</param>
    /// <returns>返回两个部分几何对象，如果两个部分是线对象,则按拆分点中靠近该图形对象的一个点为共供点另一个作为自身的终点。</returns>
        public virtual IGeometry[] Split(IGeoLine line)
		{
            // Returns null when either side is missing; otherwise an array is returned.
            if ((CAnyLine*)m_native == null || line == null) 
            { 
                return null;
            }
			// The array always has two slots once the guards pass. A slot holds null if the native
			// split leaves the matching ref argument unset.
			IGeometry[] geom = new IGeometry[2];
            IGeometry p1 = null;
            IGeometry p2 = null;

            // The splitting line is passed as the managed IGeoLine; the two parts come back
            // through p1 and p2 in that order.
            Module1.gm_Split((CGeomBase*)(CAnyLine*)m_native, line, ref p1, ref p2);

            geom[0] = p1;
            geom[1] = p2;

			return geom;
		}

    /// <summary>
		/// 做空间运算，求该几何对象与参数geom表示的几何中相互没有公共部分的几何。
    /// </summary>
    /// <param name="geom">做空间运算指定的几何对象。</param>
    /// <returns>返回符合空间运算图形对象。</returns>
        public virtual IGeometry SymmetricDifference(IGeometry geom)
		{
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return null; 
            }
            IGeometry geom2 = null;

            // Code 4 selects the symmetric difference.
            Module1.gm_SpaOprator(4, (CGeomBase*)(CAnyLine*)m_native, geom, ref geom2);
            return geom2;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom邻接。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <param name="tolerance">空间位置容差。</param>
    /// <returns>如果该几何对象和geom邻接返回true，否则返回false。</returns>
        public virtual bool Touches(IGeometry geom,double tolerance)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;

            geom2 = Module1.gm_GetGeomBase(geom);
            // Tolerance form of the touch test; only a native 1 maps to true.
            result = Module1._IsTouches2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象和参数geom邻接。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <returns>如果该几何对象和geom邻接返回true，否则返回false。</returns>
        public virtual bool Touches(IGeometry geom)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;

            geom2 = Module1.gm_GetGeomBase(geom);
            // Exact form of the touch test.
            result = Module1._IsTouches((CGeomBase*)(CAnyLine*)m_native, geom2);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 做空间运算，求该几何对象和参数geom表示的几何的合并。
    /// </summary>
    /// <param name="geom">做空间运算指定的几何对象。</param>
    /// <returns>返回符合空间运算图形对象。</returns>
		public virtual IGeometry Union(IGeometry geom)
		{
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return null; 
            }
            IGeometry geom2 = null;

            // Code 3 selects the union.
            Module1.gm_SpaOprator(3, (CGeomBase*)(CAnyLine*)m_native, geom, ref geom2);
            return geom2;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象被参数geom包含。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <param name="tolerance">空间位置容差。</param>
    /// <returns>如果该几何对象被geom包含返回true，否则返回false。</returns>
        public virtual bool Within(IGeometry geom,double tolerance)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result = 0;
			CGeomBase* geom2 = null;

            geom2 = Module1.gm_GetGeomBase(geom);
            // Tolerance form of the within test, the reverse direction of Contains.
            result = Module1._IsWithin2((CGeomBase*)(CAnyLine*)m_native, geom2, tolerance);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 进行空间语义查询，该几何对象被参数geom包含。
    /// </summary>
    /// <param name="geom">被判定几何。</param>
    /// <returns>如果该几何对象被geom包含返回true，否则返回false。</returns>
        public virtual bool Within(IGeometry geom)
		{ 
            if ((CAnyLine*)m_native == null || geom == null) 
            { 
                return false; 
            }
			bool flag;
			int result;
			CGeomBase* geom2 = null;
			result = 0;

            geom2 = Module1.gm_GetGeomBase(geom);
            // Exact form of the within test; only a native 1 maps to true.
            result = Module1._IsWithin((CGeomBase*)(CAnyLine*)m_native, geom2);

            if (result == 1)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
		}

    /// <summary>
		/// 克隆一份与内容完全相同的几何对象。
    /// </summary>
    /// <returns>返回克隆的图形对象。</returns>
		public virtual IGeometry Clone()
		{
			GeoVarLine ln = null;
            IGeometry geom = null;
			if ((CAnyLine*)m_native == null) 
			{
                return null; 
			}

			// The new line allocates its own empty native record in its constructor, so the copy
			// below has a separate destination to fill.
			ln = new GeoVarLine();

			// CopyLine fills the clone's record from this one, destination first. Afterwards the
			// two instances hold separate handles and are disposed independently.
			Module1.CopyLine((CAnyLine*)ln.m_native, (CAnyLine*)m_native);
            geom	= ln;

			return geom;
		}    
    #endregion

    #region 属性

    /// <summary>
		/// 获取几何图形的维数，区分二维图形和三维图形。
    /// </summary>
		public virtual GeometryDimension Dimension
		{
			get
			{
				if ((CAnyLine*)m_native != null)
				{
					int flag;
					int nDim = 0;
					// The dimension is read from the radata member of the native record, the same
					// source that Get2Dots and IsClosed check.
					nDim = Module1.ReadDimension(&(((CAnyLine*)m_native)->radata));

					flag = nDim;
					// Mapping: -1 gives NoDim, 2 gives Dim2 and 3 gives Dim3. Any other value, for
					// example 4, falls out of the switch and also ends at NoDim.
					if (flag != -1)
					{
						switch (flag)
						{
							case 2:
								return GeometryDimension.Dim2;
							case 3:
								return GeometryDimension.Dim3;
						}
					}
					else
					{
						return GeometryDimension.NoDim;
					}
				}
				return GeometryDimension.NoDim;
			}
		}

		/// <summary>
		/// 反映曲线几何对象是否为空记录。
		/// </summary>
		public virtual bool IsEmpty
		{ 
			get
            {
				bool flag;
                // The initial -2 is only a placeholder; a null record skips the native call and
                // reports empty.
                int result = -2;
                if ((CAnyLine*)m_native != null)
				{
                    result = Module1.gm_IsEmpty((CGeomBase*)(CAnyLine*)m_native);
					// Any positive native result means empty. A result of 0 or below, including
					// negative codes, reports non-empty.
					if (result > 0)
					{
						flag = true;
					}
					else
					{
						flag = false;
					}
					return flag;
				}
				return true;
			}
		}


    /// <summary>
    /// 曲线按给定间隔生成一组离散点。
    /// </summary>
    /// <param name="dStep">离散间隔。</param>
    /// <returns>操作是否成功。</returns>
        public virtual bool DisperseToDots(double dStep)
        {
            bool flag = true;
            return flag;
        }

    #endregion

    #region 功能方法

    /// <summary>
    /// 获取直线的位置坐标值，要求是直线才能返回二维点集构成的点串，变长曲线其它不能返回。
    /// </summary>
    /// <returns>返回二维点集构成的点串。</returns>
		public virtual Dots Get2Dots()
		{
			Dots dots = null;
			if ((CAnyLine*)m_native == null) 
			{
				return null; 
			}
            // Only two-dimensional lines are returned; a three-dimensional line yields null here
            // and should be read with Get3Dots.
            if (Module1.ReadDimension(&(((CAnyLine*)m_native)->radata)) != 2)
			{
				return null;
			}
			dots = new Dots();
            // The new Dots' native storage is reinterpreted as a CVarLine* so that CopyDots can
            // write the points straight into it.
            CVarLine* ln = (CVarLine*)dots.Handle.ToPointer();
            Module1.CopyDots(ln, &(((CAnyLine*)m_native)->radata));
			return dots;
		}

    /// <summary>
    /// 获取曲线的位置坐标值，返回三维点集构成的点串。
    /// </summary>
    /// <returns>三维点集构成的点串曲线。</returns>
		public virtual Dots3D Get3Dots()
		{
            Dots3D dots = null;
			if ((CAnyLine*)m_native == null) 
			{
				return null; 
			}
			// Unlike Get2Dots, there is no dimension check, so any line's points are copied into a
			// Dots3D.
			dots = new Dots3D();
            CVarLine* ln = (CVarLine*)dots.Handle.ToPointer();

            // The destination is the Dots3D's own native storage, obtained through its Handle.
            Module1.CopyDots(ln, &(((CAnyLine*)m_native)->radata));

			return dots;
		}

    /// <summary>
    /// 将参数dot表示的点追加到该曲线几何对象的末尾。
    /// </summary>
    /// <remarks>
    /// 将参数dot表示的点追加到该曲线几何对象的末尾。
    /// 对于点构成的数据集合在实时运行阶段，经常需要向点集的尾部追加点的操作，<br />
    /// 本函数可以完成对点集的追加，根据原始数据的不同格式分别实现二维和三维点集的追加操作。
    /// </remarks>
    /// <param name="dot">追加点对象。</param>
    /// <returns>执行结果：大于0表示成功。</returns>
        public int Append(Dot3D dot)
        {		
			int ret = 0;
            if ((CAnyLine*)m_native == null || dot == null) 
			{
				return 0; 
			}
            ret = 0;
            // The raw address of the point's native data is what AppendDots reads from.
            void* P = dot.Handle.ToPointer();
            // Appends one point whose dimension argument is 3. The Dot overload passes 2 instead,
            // which is the only difference between the two overloads.
            ret = Module1.AppendDots(&(((CAnyLine*)m_native)->radata), P, 1, 3, 0);

			return ret;
		}

    /// <summary>
    /// 将该Dot对象表示的点追加到该曲线几何对象的末尾。
    /// </summary>
    /// <remarks>
    /// 将参数dot表示的点追加到该曲线几何对象的末尾。
    /// 对于点构成的数据集合在实时运行阶段，经常需要向点集的尾部追加点的操作，<br />
    /// 本函数可以完成对点集的追加，根据原始数据的不同格式分别实现二维和三维点集的追加操作。
    /// </remarks>
    /// <param name="dot">追加点对象。</param>
    /// <returns>执行结果：大于0表示成功。</returns>
        public int Append(Dot dot)
        {		
			int ret = 0;
            if ((CAnyLine*)m_native == null || dot == null) 
			{
				return 0; 
			}

            ret = 0;
            void* p = dot.Handle.ToPointer();

			// The same append call with a dimension argument of 2; the native return value is
			// passed straight to the caller.
			ret = Module1.AppendDots(&(((CAnyLine*)m_native)->radata), p, 1, 2, 0);

			return ret;
		}

    /// <summary>
    /// 将参数中表示的点替换该曲线几何对象指定索引处给的点对象。
    /// </summary>
    /// <remarks>
    /// 将参数dot表示的点替换该曲线几何对象指定索引处给的点对象：<br />
    /// 比如曲线几何对象是三维曲线，那么调用该方法需把参数dot对象表示为三维的点。
    /// </remarks>
    /// <param name="index">索引。</param>
    /// <param name="dot">参数点。</param>
    /// <returns>执行结果：成功返回true。</returns>
        public bool Update(int index, Dot3D dot)
		{
			bool flag;
			int num2 = 0;
			int ret = 0;

            if ((CAnyLine*)m_native == null || dot == null) 
			{
				return false; 
			}

            // The count is read before each update so the index check reflects the current number
            // of points.
            num2 = Module1.GetDotCount(&(((CAnyLine*)m_native)->radata));

			// Valid indexes are 0 to count-1. For example, with 5 points an index of 5 or -1
			// returns false without any native call.
			if ((index < 0) || (index >= num2))
			{
				flag = false;
			}
			else
			{
                ret = 0;
                void* p = dot.Handle.ToPointer();
				// Writes the three-dimensional point at index; only a positive native result
				// counts as success.
				ret = Module1.UpdateDot(&(((CAnyLine*)m_native)->radata),index,p,3);
				if (ret > 0)
				{
					return true;
				}
				return false;

			}
			return flag;
		}

    /// <summary>
    /// 将参数中表示的点替换该曲线几何对象指定索引处给的点对象。
    /// </summary>
    /// <remarks>
    /// 将参数dot表示的点替换该曲线几何对象指定索引处给的点对象：<br />
    /// 比如曲线几何对象是二维曲线，那么调用该方法需把参数dot对象表示为二维的点。
    /// </remarks>
    /// <param name="index">索引。</param>
    /// <param name="dot">参数点。</param>
    /// <returns>执行结果：成功返回true。</returns>
        public bool Update(int index, Dot dot)
		{
			bool flag;
			int num2 = 0;
			int ret = 0;

            if ((CAnyLine*)m_native == null || dot == null) 
			{
				return false; 
			}

            num2 = Module1.GetDotCount(&(((CAnyLine*)m_native)->radata));

			if ((index < 0) || (index >= num2))
			{
				flag = false;
			}
			else
			{
                ret = 0;
                void* p = dot.Handle.ToPointer();
				// The two-dimensional form of the update; it matches the Dot3D overload apart from
				// the dimension argument of 2.
				ret = Module1.UpdateDot(&(((CAnyLine*)m_native)->radata),index,p,2);
				if (ret > 0)
				{
					return true;
				}
				return false;

			}
			return flag;
		}

    /// <summary>
		/// 删除点串几何对象指定索引处给的点对象。
    /// </summary>
    /// <param name="index">索引。</param>
    /// <returns>执行结果：成功返回true。</returns>
        public bool Delete(int index)
		{
			bool flag;
			int num = 0;
			if ((CAnyLine*)m_native == null) 
			{
				return false; 
			}
            // Uses the same bounds rule as Update; an out-of-range index returns false.
            num = Module1.GetDotCount(&(((CAnyLine*)m_native)->radata));
           if ((index < 0) || (index >= num))
			{
				flag = false;
			}
			else
			{
				// Once the index is in range, the method reports true; DeleteDot's own outcome is
				// not examined.
				Module1.DeleteDot(&(((CAnyLine*)m_native)->radata), index);
				return true;
			}
			return flag;
		}    
    #endregion

        /// <summary> 
        ///  获得该GeoVarLine对象中的数据点的个数。 
        /// </summary> 
        public int DotNum
        {
            get
            {
                int num = 0;
                if ((CAnyLine*)m_native == null) 
                { 
                    return 0; 
                }
                // The count comes from the native record on every read, so it follows appends,
                // inserts and deletes immediately.
                num = Module1.GetDotCount(&(((CAnyLine*)m_native)->radata));
                return num;
            }
        }

        /// <summary> 
        ///  获得该GeoVarLine对象是否闭合的状态，也就是终点和起点重合。 
        /// </summary> 
		public bool IsClosed
		{
			get
			{
                if ((CAnyLine*)m_native == null) { return false; }

                int nd = 0;
                D_DOT* pd = (D_DOT*)0;
                // Only two-dimensional lines can report closed; any other dimension returns false
                // before the point buffer is read.
                nd = Module1.ReadDimension(&(((CAnyLine*)m_native)->radata));

                    if (nd != 2)
                    {
                        return false;
                    }
                    int num = 0;
                    num = Module1.GetDotCount(&(((CAnyLine*)m_native)->radata));
                    // The buffer is read as consecutive D_DOT entries, so pd->x is the first point
                    // and pd[num - 1] is the last.
                    pd = (D_DOT*)Module1.GetDotBuffer(&(((CAnyLine*)m_native)->radata));

                    // Fewer than four points never counts as closed. For example,
                    // (0,0),(1,0),(0,0) returns false even though its ends match.
                    if (num < 4)
                    {
                        return false;
                    }
                    // The 1E-20 threshold makes this effectively an exact match for ordinary
                    // coordinates. For example, (0,0),(1,0),(1,1),(0,0) returns true.
                    if (Math.Abs(pd->x - pd[num - 1].x) < 1E-20 && Math.Abs(pd->y - pd[num - 1].y) < 1E-20)
                    {
                        return true;
                    }
                    return false;
                }
		}


		/// <summary>
		/// 返回第(Index)个点的X坐标值。
		/// </summary>
        public double get_X(int index)
		{
            // An out-of-range index or a null record returns 0, which cannot be told apart from a
            // real X of 0.
            if ((CAnyLine*)m_native == null || index <0 || index >= Module1.GetDotCount(&(((CAnyLine*)m_native)->radata))){return 0;}
            return Module1.GetDotX(&(((CAnyLine*)m_native)->radata), index);
		}

        /// <summary>
        /// 返回第(Index)个点的Y坐标值。
        /// </summary>
        public double get_Y(int index)
        {
            // Same bounds rule and 0 fallback as get_X.
            if ((CAnyLine*)m_native == null || index < 0 || index >= Module1.GetDotCount(&(((CAnyLine*)m_native)->radata))) { return 0; }
            return Module1.GetDotY(&(((CAnyLine*)m_native)->radata), index);
        }

		/// <summary>
        /// 返回第(Index)个点的Z坐标值。
		/// </summary>
        [System.Runtime.CompilerServices.IndexerName("Z")]
        public double this[int index]
		{
			get
			{
                // IndexerName makes this indexer appear to other .NET languages as a property
                // named Z; in C# it is written line[i]. An out-of-range index returns 0.
                if ((CAnyLine*)m_native == null || index < 0 || index >= Module1.GetDotCount(&(((CAnyLine*)m_native)->radata))) { return 0; }
                return Module1.GetDotZ(&(((CAnyLine*)m_native)->radata), index);
			}
		}

		/// <summary>
		/// 读取内存中二进制格式的WKB数据，初始化该几何图形。
		/// </summary>
		public virtual bool LoadWKB(byte[] b)
		{ 
			if ((CAnyLine*)m_native == null || b == null) 
			{ 
				return false; 
			}

			// The managed bytes are copied into an unmanaged buffer of the same length, because
			// Load_WKB takes a native pointer.
			int len = b.Length;	
			sbyte* pByte = (sbyte*)Module1.AllocUnmanagedBuffer((uint)len);	
			// If the allocation fails, false is returned without touching the geometry.
			if (pByte == (sbyte*)0) 
			{ 
				return false; 
			}	
			int ret = 0;
			// The finally block frees the buffer even if Marshal.Copy or Load_WKB throws.
			try 
			{					
				IntPtr ptr = new IntPtr(pByte);					
				Marshal.Copy(b, 0, ptr, len);					
				ret = Module1.Load_WKB((CGeomBase*)(CAnyLine*)m_native, pByte, len);						
			} 
			finally 
			{ 
				Module1.FreeUnmanagedBuffer(pByte); 
				pByte = null; 
			}		
			// Only a positive native result counts as a successful load.
			return ret > 0;
		}


		/// <summary>
		/// 将该几何图形保存到内存中二进制格式的WKB数据。
		/// </summary>
		public virtual byte[] SaveWKB()
		{ 
			if ((CAnyLine*)m_native == null) 
			{ 
				return null; 
			}

			// The size is asked for first, so the buffer matches exactly what Save_WKB will write;
			// a length below 1 returns null.
			int len = Module1.GetWKBLength((CGeomBase*)(CAnyLine*)m_native);			
			if (len < 1) 
			{ 
				return null; 
			}				

			sbyte* pByte = (sbyte*)Module1.AllocUnmanagedBuffer((uint)len);	
			if (pByte == (sbyte*)0) 
			{ 
				return null; 
			}	
			// The buffer is freed in finally on every path, including the return inside the try
			// block.
			try 
			{					
				byte[] wkbValue = null;
				// If the native save returns 0 or less, wkbValue stays null and null is returned.
				int ret = Module1.Save_WKB((CGeomBase*)(CAnyLine*)m_native,pByte, len);
				if (ret > 0)
				{
					wkbValue = new byte[len];

					IntPtr ptr = new IntPtr(pByte);
					// Copies exactly len bytes, the length reported earlier, into a new managed
					// array.
					Marshal.Copy(ptr, wkbValue, 0, len);
				}
				return wkbValue;					
			} 
			finally 
			{ 
				Module1.FreeUnmanagedBuffer(pByte); 
				pByte = null; 
			}		
		}			

        /// <summary>
        /// 释放本地资源前的清理操作。
        /// </summary>
        public void ReleaseNative()
        {
        }

        /// <summary>
        /// 清理GeoVarLine对象内存。释放空间等操作。
        /// </summary>
        /// <param name="flag">是否释放资源标志。</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
        {
            // Only a true flag releases anything; a false flag does nothing here.
            if (flag)
            {
                // ReleaseNative runs inside try, so the handle is still disposed even if that hook
                // throws.
                try
                {
                    ReleaseNative();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// 清理GeoVarLine对象。
        /// </summary>
        public void Dispose()
        {
            // Public disposal always takes the releasing path.
            Dispose(true);
            // Tells the runtime to skip finalization of this instance, since disposal has already
            // run.
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// 构造函数：创建一个空的线，本地对象由当前实例拥有并在Dispose时释放。
        /// </summary>
        public unsafe GeoVarLine()
        {
            // The handle is created before the native record, so m_native is never null, even if
            // the allocation below returns null.
            m_native = new NativeLineHandle();
            // Allocates sizeof(CAnyLine) bytes through Module1.@new and hands the raw pointer to
            // the handle; the unsafe modifier is needed for sizeof on this type.
            m_native.op_Assign((CAnyLine*)Module1.@new((uint)sizeof(CAnyLine)));
        }

        /// <summary>
        /// 构造函数：用点串构造动态曲线，曲线得到点串的副本。
        /// </summary>
        /// <param name="dots">构成曲线的点串，为null时构造空曲线</param>
        public unsafe GeoVarLine(Dots dots) : this()
        {
            // This runs after this(), so the record to fill already exists. A null dots leaves the
            // freshly allocated empty line.
            if (dots != null)
                Module1.CopyDots(&(((CAnyLine*)m_native)->radata), (CVarLine*)dots.Handle.ToPointer());
        }

        /// <summary>
        /// 获取实体字节长度，本地对象为空时返回0
        /// </summary>
        public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CAnyLine*)m_native);

        /// <summary>
        /// 装载实体
        /// </summary>
        public virtual unsafe bool Load(byte[] b) => Module1.gm_LoadBytes((CGeomBase*)(CAnyLine*)m_native, b);

        /// <summary>
        /// 保存实体
        /// </summary>
        public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CAnyLine*)m_native);

        /// <summary>
        /// 将实体置为空
        /// </summary>
        public virtual unsafe bool Empty() => Module1.gm_SetEmpty((CGeomBase*)(CAnyLine*)m_native);

        /// <summary>
        /// 获取实体最小外接矩形，本地对象为空时返回null
        /// </summary>
        public virtual unsafe Rect CalRect() => Module1.gm_CalRect((CGeomBase*)(CAnyLine*)m_native, false);

        /// <summary>
        /// 判断实体是否包含于指定矩形
        /// </summary>
        public virtual unsafe bool IsInRect(Rect rc, Rect rc1) => Module1.gm_IsInRect((CGeomBase*)(CAnyLine*)m_native, rc, rc1);

        /// <summary>
        /// 判断实体是否与指定矩形相交
        /// </summary>
        public virtual unsafe bool IsInterRect(Rect rc, Rect rc1) => Module1.gm_IsInterRect((CGeomBase*)(CAnyLine*)m_native, rc, rc1);

        /// <summary>
        /// 按照指定方式求最小或最大距离
        /// </summary>
        public virtual unsafe double Distance(DistanceType type, IGeometry geom) => Module1.gm_DistanceTo((CGeomBase*)(CAnyLine*)m_native, type, geom);

        /// <summary>
        /// 计算长度，本地对象为空时返回0
        /// </summary>
        public virtual unsafe double CalLength() => Module1.gm_CalLengthOf((CGeomBase*)(CAnyLine*)m_native, null);

        /// <summary>
        /// 计算长度
        /// </summary>
        public virtual unsafe double CalLength(RalteTec.GeoObjects.SpatialRef.SRefData srsdate) => Module1.gm_CalLengthOf((CGeomBase*)(CAnyLine*)m_native, srsdate);

        /// <summary>
        /// 将点串插入到该曲线几何对象的指定索引处。
        /// </summary>
        /// <param name="index">插入位置，0到DotNum之间。</param>
        /// <param name="dots">插入的点串。</param>
        /// <returns>执行结果：插入的点数，大于0表示成功。</returns>
        public int Insert(int index, Dots dots)
        {
            // Returns 0 when either the record or the point string is missing.
            if ((CAnyLine*)m_native == null || dots == null)
            {
                return 0;
            }
            // The Dots' native storage is read as a CVarLine* so its data pointer and count can be
            // taken.
            CVarLine* src = (CVarLine*)dots.Handle.ToPointer();
            // index is forwarded without checking it against DotNum. The hard-coded 2 makes the
            // inserted points two-dimensional, and the native count is returned unchanged.
            return Module1.InsertVarDataLine(&(((CAnyLine*)m_native)->radata), index, Module1.GetVarLineData(src), Module1.GetVarLineCount(src), 2);
        }
	}
    #endregion
}
