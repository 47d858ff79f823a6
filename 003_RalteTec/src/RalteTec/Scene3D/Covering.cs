/*
 * Wraps four kinds of native 3D scene objects around pointers passed in by the caller: a bounding
 * cover, a terrain grid, a model and a model set. Each constructor sets m_bfree to false. Each
 * release routine deletes the native object only when m_bfree is true, and afterwards it clears
 * the pointer. Data methods return a default when the pointer is null. Otherwise they forward to
 * Module1 functions and copy results into managed arrays, strings, cloned rectangles or new
 * wrapper objects. ModelSet works like a cursor: MoveFirst and MoveNext report whether the move
 * succeeded, and Get wraps the current native model in a new Model.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// 物体外包矩形，边界范围
    /// </summary>
    public partial class Covering : IDisposable
    {
        /// <summary>
        /// Set from the constructor argument and reset to null only after jss deletes it.
        /// </summary>
        private unsafe CGCovering* m_native;
        /// <summary>
        /// When true, jss deletes m_native on dispose; the constructor sets it to false.
        /// </summary>
        private bool m_bfree;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle"></param>
        public unsafe Covering(IntPtr handle)
        {
            // Borrowed by default: disposing this wrapper leaves the native cover to whoever
            // passed it in.
            m_bfree = false;

            // No null check; IntPtr.Zero gives a null pointer, and each data method then returns
            // its default.
            m_native = (CGCovering*)handle.ToPointer();
        }

        private void Release()
        {
            // Both dispose paths end in jss, so explicit disposal and the disposing-false path
            // release in the same way.
            jss();
        }

        /// <summary>
        /// Frees the native covering only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void jss()
        {
            // Clearing m_native after the delete turns a second Dispose into a no-op and makes
            // later calls return defaults.
            if (m_bfree && m_native != null)
            {
                Module1.delete(m_native);
                m_native = null;
            }
        }

        /// <summary>
        /// Protected virtual 析构函数，释放自己非托管资源。
        /// </summary>
        /// <remarks>
        /// 实现此方法用自动释放功能代替具有常规用途的 Finalize。
        /// </remarks>
        /// <param name="disposing">为 true 时释放托管和非托管资源；为 false 时仅释放非托管资源。</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Release();
            }
            else
            {
                jss();
            }
        }

        /// <summary>
        /// 原生对象句柄。
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // IntPtr.Zero once the pointer is null, either from the start or after jss deleted
                // it.
                IntPtr n = new IntPtr(m_native);

                return n;
            }
        }

        /// <summary>
        /// 导入外包矩形数据数据
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        public unsafe int Load(byte[] dat)
        {
            // Returns 0 for a missing cover or a null array; an empty array is not rejected here
            // and reaches dqh with size 0.
            if (m_native == null || dat == null)
            {
                return 0;
            }

            int size = dat.Length;
            // iky takes a native byte pointer, so the managed bytes are first copied into a buffer
            // from Module1.dqh; if dqh gives null, 0 is returned before anything is copied.
            byte* data = (byte*)Module1.dqh((uint)size);

            if (data == null)
            {
                return 0;
            }

            IntPtr ptr = (IntPtr)data;
            Marshal.Copy(dat, 0, ptr, size);
            // k is the native result, returned as is; the early exits also return 0, so a 0 here
            // cannot be told apart from them.
            int k = Module1.iky(m_native, data, size);
            // The buffer goes to Module1.dic right after iky, and the local pointer is cleared so
            // it is not used again.
            Module1.dic(data); data = null;

            return k;
        }

        /// <summary>
        /// 导出外包矩形数据数据
        /// </summary>
        public unsafe byte[] GetData()
        {
            if (m_native == null)
            {
                return null;
            }

            // num is the native byte count; a count below 1 gives null, not an empty array.
            int num = Module1.ikx(m_native);

            if (num < 1)
            {
                return null;
            }

            byte* data = Module1.ikw(m_native);

            if (data == null)
            {
                return null;
            }

            // The returned array is a copy of num bytes, so later changes on the native side do
            // not show in it.
            byte[] dat = new byte[num];
            Marshal.Copy((IntPtr)data, dat, 0, num);
            return dat;
        }

        /// <summary>
        /// 获取外包矩形范围(介质坐标系)
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Geometry.Rect GetRange()
        {
            if (m_native == null)
            {
                return null;
            }

            D_RECT* rect = Module1.iku(m_native);
            nint n = new IntPtr(rect);
            // Returns a clone, so the result does not follow later changes to the cover's range.
            return new RalteTec.GeoObjects.Geometry.Rect(n).Clone() as RalteTec.GeoObjects.Geometry.Rect;
        }


        #region IDisposable 成员
        /// <summary>
        /// Public 析构函数，调用 virtual 析构函数。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }

    /// <summary>
    /// 数字高程模型
    /// </summary>
    public partial class Terrain : IDisposable
    {
        private unsafe CGTerrain* m_native;
        private bool m_bfree;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle"></param>
        public unsafe Terrain(IntPtr handle)
        {
            // Borrowed like Covering: m_bfree false means jsu will not delete the native terrain.
            m_bfree = false;

            m_native = (CGTerrain*)handle.ToPointer();
        }

        private void Release()
        {
            jsu();
        }

        /// <summary>
        /// Frees the native terrain only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void jsu()
        {
            // Deletes only an owned terrain and then nulls the pointer so repeated disposal does
            // nothing.
            if (m_bfree && m_native != null)
            {
                Module1.delete(m_native);
                m_native = null;
            }
        }

        /// <summary>
        /// Protected virtual 析构函数，释放自己非托管资源。
        /// </summary>
        /// <remarks>
        /// 实现此方法用自动释放功能代替具有常规用途的 Finalize。
        /// </remarks>
        /// <param name="disposing">为 true 时释放托管和非托管资源；为 false 时仅释放非托管资源。</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Release();
            }
            else
            {
                jsu();
            }
        }

        /// <summary>
        /// 原生对象句柄。
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr n = new IntPtr(m_native);

                return n;
            }
        }

        /// <summary>
        /// 新建地形数据矩阵数据
        /// </summary>
        /// <param name="rNum">新的行数</param>
        /// <param name="cNum">新的列数</param>
        /// <returns></returns>
        public unsafe double[] New(int rNum, int cNum)
        {
            double[] ret = null;

            if (m_native == null)
            {
                return null;
            }

            // The returned matrix is null when the native call fails, and then null is returned.
            double* matrix = Module1.iks(m_native, rNum, cNum);

            if (matrix == null)
            {
                return null;
            }

            // The element count comes from RowNum and ColNum read after iks, not from rNum and
            // cNum; if the grid then reports 3 rows and 4 columns, 12 doubles are copied.
            int num = RowNum * ColNum;
            ret = new double[num];
            Marshal.Copy((IntPtr)matrix, ret, 0, num);
            return ret;
        }

        /// <summary>
        /// 获取地形数据的具体数据(修改矩阵值后需要调用UI的刷新操作!)
        /// </summary>
        /// <returns></returns>
        public unsafe double[] Matrix
        {
            get
            {
                double[] ret = null;

                if (m_native == null)
                {
                    return null;
                }

                // Each read copies the whole grid into a new array, so writing to that array does
                // not change the terrain.
                double* matrix = Module1.ekv(m_native);

                if (matrix == null)
                {
                    return null;
                }

                // Length is RowNum * ColNum; a 100 by 200 grid gives 20000 doubles.
                int num = RowNum * ColNum;
                ret = new double[num];
                Marshal.Copy((IntPtr)matrix, ret, 0, num);
                return ret;
            }
        }

        /// <summary>
        /// 获取行数
        /// </summary>
        public unsafe int RowNum
        {
            get
            {
                if (m_native == null)
                {
                    return 0;
                }

                // 0 without a native terrain.
                return Module1.ekx(m_native);
            }
        }

        /// <summary>
        /// 获取列数
        /// </summary>
        public unsafe int ColNum
        {
            get
            {
                if (m_native == null)
                {
                    return 0;
                }

                // 0 without a native terrain; Matrix and New return early in that case anyway.
                return Module1.ekw(m_native);
            }
        }

        /// <summary>
        /// 获取地形的范围(地理坐标系)
        /// </summary>
        public unsafe RalteTec.GeoObjects.Geometry.Rect Range
        {
            get
            {
                if (m_native == null)
                {
                    return null;
                }

                D_RECT* rect = Module1.eku(m_native);
                nint n = new IntPtr(rect);
                // A clone is returned, so later terrain changes do not alter it.
                return new RalteTec.GeoObjects.Geometry.Rect(n).Clone() as RalteTec.GeoObjects.Geometry.Rect;
            }
        }

        /// <summary>
        /// 设置极小值和极大值
        /// </summary>
        /// <param name="terrainMin"></param>
        /// <param name="terrainMax"></param>
        /// <returns></returns>
        public unsafe bool SetTerrainMinMax(double terrainMin, double terrainMax)
        {
            if (m_native == null)
            {
                return false;
            }

            // The two values are passed as given, with no check of their order; only a positive
            // native result counts as success.
            int k = Module1.ikp(m_native, terrainMin, terrainMax);

            return k > 0 ? true : false;
        }

        #region IDisposable 成员
        /// <summary>
        /// Public 析构函数，调用 virtual 析构函数。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// 三维模型
    /// </summary>
    public partial class Model : IDisposable
    {
        private unsafe CGModel* m_native;
        private bool m_bfree;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle"></param>
        public unsafe Model(IntPtr handle)
        {
            // Borrowed: jsw deletes the native model only if m_bfree is later true.
            m_bfree = false;

            m_native = (CGModel*)handle.ToPointer();
        }

        private void Release()
        {
            jsw();
        }

        /// <summary>
        /// Frees the native model only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void jsw()
        {
            if (m_bfree && m_native != null)
            {
                Module1.delete(m_native);
                m_native = null;
            }
        }

        /// <summary>
        /// Protected virtual 析构函数，释放自己非托管资源。
        /// </summary>
        /// <remarks>
        /// 实现此方法用自动释放功能代替具有常规用途的 Finalize。
        /// </remarks>
        /// <param name="disposing">为 true 时释放托管和非托管资源；为 false 时仅释放非托管资源。</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Release();
            }
            else
            {
                jsw();
            }
        }

        /// <summary>
        /// 原生对象句柄。
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr n = new IntPtr(m_native);

                return n;
            }
        }

        /// <summary>
        /// 根据规则集数据,创建表面模型
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Geometry3D.GeoAnySurface CreateAnySurface()
        {
            if (m_native == null)
            {
                return null;
            }

            // The GeoAnySurface is built straight on the pointer from ikl rather than filled into
            // a geometry created here, as CreatePolyLine and CreatePolygon do.
            CAnySurface* anySurface = Module1.ikl(m_native);
            nint n = new IntPtr(anySurface);
            return new RalteTec.GeoObjects.Geometry3D.GeoAnySurface(n);
        }

        /// <summary>
        /// 根据规则集数据,创建复杂表面模型
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Geometry3D.GeoMultiSurface CreateMultiSurface()
        {
            if (m_native == null)
            {
                return null;
            }

            // Builds a GeoMultiSurface on the pointer from ikj.
            CMultiSurface* anySurface = Module1.ikj(m_native);
            nint n = new IntPtr(anySurface);
            return new RalteTec.GeoObjects.Geometry3D.GeoMultiSurface(n);
        }

        /// <summary>
        /// 根据规则集数据,创建服实体模型
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Geometry3D.GeoAnyEntity CreateAnyEntity()
        {
            if (m_native == null)
            {
                return null;
            }
            // The entity wrapper is built on the pointer ikk returns.
            CAnyEntity* anySurface = Module1.ikk(m_native);
            nint n = new IntPtr(anySurface);
            return new RalteTec.GeoObjects.Geometry3D.GeoAnyEntity(n);
        }
        /// <summary>
        /// 根据规则集数据,创建复杂服实体模型
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Geometry3D.GeoMultiEntity CreateMultiEntity()
        {
            if (m_native == null)
            {
                return null;
            }

            // A new GeoMultiEntity is built on the pointer returned by iki.
            CMultiEntity* anySurface = Module1.iki(m_native);
            nint n = new IntPtr(anySurface);
            return new RalteTec.GeoObjects.Geometry3D.GeoMultiEntity(n);
        }
        /// <summary>
        /// 根据规则集数据,创建点
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Geometry.GeoPoints CreatePoints()
        {
            if (m_native == null)
            {
                return null;
            }

            // Builds GeoPoints on the pointer from ikh.
            CPoints* anySurface = Module1.ikh(m_native);
            nint n = new IntPtr(anySurface);
            return new RalteTec.GeoObjects.Geometry.GeoPoints(n);
        }

        /// <summary>
        /// 根据规则集数据,创建线
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Geometry.GeoLines CreatePolyLine()
        {
            if (m_native == null)
            {
                return null;
            }

            // A null polyline gives null before any managed geometry is created.
            CPolyLine* line = Module1.ikf(m_native);
            if (line == null)
            {
                return null;
            }

            var retPolyLine = new RalteTec.GeoObjects.Geometry.GeoLines();

            CMultiLine* polyLine;
            IntPtr handle = retPolyLine.Handle;
            polyLine = (CMultiLine*)handle.ToPointer();
            // The new GeoLines' native multi-line and the model's polyline are passed to
            // Module1.dor; the object returned is the one created here, not a wrapper around the
            // polyline pointer.
            Module1.dor(polyLine, line);

            return retPolyLine;
        }

        /// <summary>
        /// 根据规则集数据,创建面
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Geometry.GeoPolygon CreatePolygon()
        {
            if (m_native == null)
            {
                return null;
            }

            // A null polygon gives null before any managed geometry is created.
            CPolygon* pln = Module1.ikg(m_native);
            if (pln == null)
            {
                return null;
            }

            var polygon = new RalteTec.GeoObjects.Geometry.GeoPolygon();
            CAnyPolygon* any;
            IntPtr handle = polygon.Handle;
            any = (CAnyPolygon*)handle.ToPointer();
            // The new GeoPolygon's native polygon and the model's polygon go to Module1.djl; the
            // caller gets the polygon created in this method.
            Module1.djl(any, pln);

            return polygon;

        }

        /// <summary>
        /// 设置材质脚本路径,此设置将覆盖规则集材质脚本.
        /// </summary>
        /// <param name="path">材质脚本路径</param>
        /// <returns></returns>
        public unsafe int SetMatrialScript(string path)
        {
            // Returns 0 for a missing model or for a null or empty path, without calling ikd.
            if (m_native == null || string.IsNullOrEmpty(path))
            {
                return 0;
            }

            // The path is turned into a native string for ikd and then handed to Module1.dic once
            // ikd returns; nref is ikd's result, returned as is.
            var ptr = Module1.ManagedString2UnmanagedStringA(path);
            var nref = Module1.ikd(m_native, ptr);

            if (ptr != null)
            {
                Module1.dic(ptr);
                ptr = null;
            }

            return nref;
        }

        /// <summary>
        /// 获取材质脚本
        /// </summary>
        /// <returns></returns>
        public unsafe string GetMatrialScript()
        {
            if (m_native == null)
            {
                // Returns string.Empty, not null, when there is no model.
                return string.Empty;
            }

            var strPtr = Module1.ikc(m_native);

            // The native string is converted into a new managed string.
            return Module1.UnManagedString2ManagedStringA(strPtr);
        }

        /// <summary>
        /// 获取点渲染信息
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Info.PntInfo GetPointInfo()
        {
            if (m_native == null)
            {
                return null;
            }

            PNTSYMBOL_INFOstruct* entity = Module1.ijy(m_native);
            nint handle = (IntPtr)entity;
            // Built on the pointer from ijy without Clone(), unlike the range and leader-line
            // getters.
            var renderObj = new RalteTec.GeoObjects.Info.PntInfo(handle);

            return renderObj;
        }

        /// <summary>
        /// 获取线渲染信息
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Info.LinInfo GetLineInfo()
        {
            if (m_native == null)
            {
                return null;
            }

            LINSTYLE_INFOstruct* entity = Module1.ijx(m_native);
            nint handle = (IntPtr)entity;
            // A LinInfo is built on the pointer from ijx; no clone is made.
            var renderObj = new RalteTec.GeoObjects.Info.LinInfo(handle);

            return renderObj;
        }

        /// <summary>
        /// 获取面渲染信息
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Info.RegInfo GetRegionInfo()
        {
            if (m_native == null)
            {
                return null;
            }

            PATTERN_INFOstruct* entity = Module1.ijw(m_native);
            nint handle = (IntPtr)entity;
            // Builds a RegInfo on the pattern pointer from ijw.
            var renderObj = new RalteTec.GeoObjects.Info.RegInfo(handle);

            return renderObj;
        }

        /// <summary>
        /// 获取面渲染信息
        /// </summary>
        /// <returns></returns>
        public unsafe RalteTec.GeoObjects.Info.SurfaceInfo GetSurfaceInfo()
        {
            if (m_native == null)
            {
                return null;
            }

            // The same native call ijw as in GetRegionInfo; only the managed wrapper type differs.
            PATTERN_INFOstruct* entity = Module1.ijw(m_native);
            nint handle = (IntPtr)entity;
            var renderObj = new RalteTec.GeoObjects.Info.SurfaceInfo(handle);

            return renderObj;
        }

        /// <summary>
        /// 设置模型ID,必须是连续的正数,每次加1
        /// </summary>
        /// <param name="fid"></param>
        /// <returns>返回设置是否成功</returns>
        public unsafe int SetModelID(long fid)
        {
            if (m_native == null)
            {
                return -1;
            }

            // -1 signals a missing model; otherwise ijv's result is returned. Nothing here checks
            // that IDs are consecutive or positive.
            return Module1.ijv(m_native, fid);
        }

        /// <summary>
        /// 获取模型ID
        /// </summary>
        /// <returns>返回模型的ID</returns>
        public unsafe long GetModelID()
        {
            if (m_native == null)
            {
                return -1;
            }
            // -1 without a model; any other value comes from iju.
            return Module1.iju(m_native);
        }

        #region IDisposable 成员
        /// <summary>
        /// Public 析构函数，调用 virtual 析构函数。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// 模型库
    /// </summary>
    public partial class ModelSet : IDisposable
    {
        private unsafe CGModelSet* m_native;
        private bool m_bfree;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle"></param>
        public unsafe ModelSet(IntPtr handle)
        {
            // Borrowed set: m_bfree false keeps jsy from deleting it.
            m_bfree = false;

            m_native = (CGModelSet*)handle.ToPointer();
        }

        private void Release()
        {
            jsy();
        }

        /// <summary>
        /// Frees the native model set only when this wrapper owns it; a borrowed one is left to its owner.
        /// </summary>
        private unsafe void jsy()
        {
            if (m_bfree && m_native != null)
            {
                Module1.delete(m_native);
                m_native = null;
            }
        }

        /// <summary>
        /// Protected virtual 析构函数，释放自己非托管资源。
        /// </summary>
        /// <remarks>
        /// 实现此方法用自动释放功能代替具有常规用途的 Finalize。
        /// </remarks>
        /// <param name="disposing">为 true 时释放托管和非托管资源；为 false 时仅释放非托管资源。</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Release();
            }
            else
            {
                jsy();
            }
        }

        /// <summary>
        /// 原生对象句柄。
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr n = new IntPtr(m_native);

                return n;
            }
        }

        /// <summary>
        /// 新建一个CGModel对象,并设置默认属性值
        /// </summary>
        public unsafe Model New()
        {
            if (m_native == null)
            {
                return null;
            }

            // The new Model is a borrowing wrapper with m_bfree false, so disposing it does not
            // delete the native model.
            CGModel* model = Module1.ijr(m_native);
            nint n = new IntPtr(model);
            return new Model(n);
        }

        /// <summary>
        /// 遍历模型库的第一个模型
        /// </summary>
        /// <returns></returns>
        public unsafe bool MoveFirst()
        {
            if (m_native == null)
            {
                return false;
            }

            int value;
            // The int result is reinterpreted as uint: -1 becomes uint.MaxValue and -100 becomes
            // 4294967196u. Only those two values mean failure; any other value, 0 included, gives
            // true.
            uint refv = (uint)Module1.ijq(m_native);

            if (refv == uint.MaxValue || refv == 4294967196u)
                value = 0;
            else
                value = 1;

            return value > 0 ? true : false;
        }

        /// <summary>
        /// 遍历模型库的下一个模型
        /// </summary>
        /// <returns></returns>
        public unsafe bool MoveNext()
        {
            if (m_native == null)
            {
                return false;
            }

            int value;
            // Same test as MoveFirst: -1 or -100 from ijp ends the walk, and anything else moves
            // on.
            uint refv = (uint)Module1.ijp(m_native);

            if (refv == uint.MaxValue || refv == 4294967196u)
                value = 0;
            else
                value = 1;

            return value > 0 ? true : false;
        }

        /// <summary>
        /// 返回当前模型
        /// </summary>
        /// <returns></returns>
        public unsafe Model Get()
        {
            if (m_native == null)
            {
                return null;
            }

            // Each call builds a new Model on the current native model, so two Get calls without a
            // move give two wrappers for one pointer.
            CGModel* model = Module1.ijo(m_native);
            nint n = new IntPtr(model);

            return new Model(n);
        }

        /// <summary>
        /// 清空模型库里的所有的模型
        /// </summary>
        /// <returns></returns>
        public unsafe uint RemoveAll()
        {
            if (m_native == null)
            {
                return 0;
            }

            // The native result is cast to uint, so a negative value becomes large; for example -1
            // gives 4294967295.
            return (uint)Module1.ijn(m_native);
        }
        #region IDisposable 成员
        /// <summary>
        /// Public 析构函数，调用 virtual 析构函数。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
