/*
 * Defines MapLayer, the managed wrapper over a native layer from which the other layer classes
 * derive. A layer is built either fresh or around an existing native pointer, and GetLayerInstance
 * picks the subclass from the native layer type. Both constructors install a property-changed
 * callback on the listener through a GCHandle-protected delegate. The PropertyChanged event keeps
 * the native observer registered only while it has subscribers. Properties check IsValid before
 * calling into Module1 and fall back to empty or default values. The drawing and editing members
 * are virtual defaults that report failure or null, and DrawRecordSet drives DrawItem over a
 * record set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图层类。
    /// </summary>
    public class MapLayer : DocumentItem
    {
        /// <summary>
        /// C++类的构造函数，用来构造新图层对象的非托管指针。
        /// </summary>
        protected unsafe MapLayer()
		{
			// bSuccess becomes true only after every step; if any step throws, the finally
			// disposes the half-built object before the exception leaves the constructor.
			bool bSuccess = false;
            try
            {
                m_PropertyChanged = null;
                this.RegisterLayerCallback();
				Module1.GListener_setForbidDelete(m_listener, true);
				bSuccess = true;
            }
            finally
            {
                if (!bSuccess)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Wraps an existing native layer: the callback and listener set-up of the parameterless
        /// constructor, then the caller's pointer is adopted without being owned.
        /// </summary>
        /// <param name="handle">GLayer 指针</param>
        /// <param name="parent">父对象</param>
        protected unsafe MapLayer(IntPtr handle, object parent)
            : this()
        {
            this.m_native = (GDocumentItem*)handle.ToPointer();
            this.m_isFree = false;
        }

        /// <summary>
        /// Builds the managed wrapper that matches the native layer's type: a group layer, a raster
        /// layer, a vector layer for the vector kinds, or a plain MapLayer for any other type.
        /// A null handle gives null.
        /// </summary>
        internal static unsafe MapLayer GetLayerInstance(IntPtr handle)
        {
            GLayer* pLayer = (GLayer*)handle.ToPointer();
            if (pLayer == null)
            {
                return null;
            }
            // The native type code is cast to LayerType. Any code outside the listed cases falls
            // to default and yields a plain MapLayer, and every wrapper is created with a null
            // parent.
            switch ((LayerType)Module1.GLayer_GetType(pLayer))
            {
                case LayerType.Group:
                    return new GroupLayer(handle, null);
                case LayerType.Raster:
                    return new RasterLayer(handle, null);
                case LayerType.SFeature:
                case LayerType.Annotation:
                case LayerType.V6xFile:
                case LayerType.CAD:
                case LayerType.GeomNet:
                    return new VectorLayer(handle, null);
                default:
                    return new MapLayer(handle, null);
            }
        }

        /// <summary>
        /// <para>图层是否有效：有非托管图层对象并且其监听者可用。</para>
        /// </summary>
        public unsafe bool IsValid
        {
            get
            {
                // Short-circuit order matters: GListener_isProValid is only reached once both
                // pointers are known non-null.
                return m_native != null && m_listener != null && Module1.GListener_isProValid(this.m_listener);
            }
        }

        /// <summary>
        /// <para>图层名称</para>
        /// </summary>
        public unsafe string Name
        {
            get
            {
                if (!this.IsValid)
                {
                    return string.Empty;
                }
                // A null name from the native layer reads as an empty string, the same result as
                // an invalid layer.
                sbyte* pName = Module1.GLayer_GetName((GLayer*)m_native);
                if (pName == null)
                {
                    return string.Empty;
                }
                return Module1.UnManagedString2ManagedStringA(pName);
            }
            set
            {
                if (!this.IsValid)
                {
                    return;
                }
                // A null value is stored as an empty name; if conversion gives null, nothing is
                // set.
                sbyte* pName = Module1.ManagedString2UnmanagedStringA(value == null ? string.Empty : value);
                if (pName == null)
                {
                    return;
                }
                Module1.GLayer_SetName((GLayer*)m_native, pName);
                // The converted buffer is released with free right after GLayer_SetName returns.
                Module1.free(pName);
            }
        }

        /// <summary>
        /// <para>图层状态</para>
        /// </summary>
        public unsafe LayerState State
        {
            get
            {
                if (!this.IsValid)
                {
                    // An invalid layer reports UnVisible instead of throwing, and the setter
                    // ignores writes in that case.
                    return LayerState.UnVisible;
                }
                return (LayerState)Module1.GLayer_GetState((GLayer*)m_native);
            }
            set
            {
                if (!this.IsValid)
                {
                    return;
                }
                // The enum reaches the native side as its int value; the getter casts the native
                // int back, which C# allows even for codes with no named LayerState member.
                Module1.GLayer_SetState((GLayer*)m_native, (int)value);
            }
        }

        /// <summary>
        /// <para>获得图层的空间参考信息</para>
        /// </summary>
        /// <returns>空间参考信息，图层无效或没有空间参考时为null</returns>
        public unsafe SRefData GetSrefInfo()
        {
            if (!this.IsValid)
            {
                return null;
            }
            // A fresh SRefData supplies the native structure to fill; a native result of zero or
            // less discards it and returns null.
            SRefData sref = new SRefData();
            if (Module1.GLayer_GetSrefInfo((GLayer*)m_native, (MAP_SRSstruct*)sref.Handle.ToPointer()) <= 0)
            {
                return null;
            }
            return sref;
        }

        /// <summary>
        /// <para>为图层附加数据。基类图层不绑定数据，返回false；数据图层重写此方法。</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AttachData(IBasCls data)
        {
            return false;
        }

        /// <summary>
        /// <para>获得图层附加的数据。基类图层不绑定数据，返回null。</para>
        /// </summary>
        public virtual IBasCls GetData()
        {
            return null;
        }

        #region IDispose
        /// <summary>
        /// Undoes the property-changed set-up. It removes the native observer only when handlers
        /// remain, matching the accessors, which register it only while the handler list is
        /// non-null. It then frees the callback GCHandle, and the IsAllocated check makes any later
        /// call skip that Free.
        /// </summary>
        protected unsafe void __OnFinalize()
        {
            if (m_native != null && m_listener != null && Module1.GListener_isProValid(this.m_listener) && null != m_PropertyChanged)
            {
                Module1.CGEvents_removeObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.LayerPropertyChanged);
            }
            if (m_hDelegatePropertyChanged.IsAllocated)
            {
                m_hDelegatePropertyChanged.Free();
            }
        }

        private void __OnDispose()
        {
            this.__OnFinalize();
        }

        /// <summary>
        /// <para>析构函数</para>
        /// </summary>
        /// <param name="disposing"><para>是不是也要释放托管资源</para></param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches run __OnFinalize, directly or through __OnDispose, before
            // DocumentItem's Dispose; the finally keeps the base call even if observer removal
            // throws.
            if (disposing)
            {
                try
                {
                    this.__OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.__OnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion

        #region 图层通知类事件及其触发函数
        /// <summary>
        /// <para>定义了一种方法，用于将处理属性更改通知的实例化实体传递给 RalteTec 命令 客户。</para>
        /// </summary>
        /// <param name="sender"><para>传递的消息来自哪一个图层</para></param>
        /// <param name="e"><para>图层消息参数</para></param>
        public delegate void PropertyChangeHandle(object sender, LayerEventArgs e);
        /// <summary>
        /// <para>属性改变事件</para>
        /// </summary>
        public unsafe event PropertyChangeHandle PropertyChanged
        {
            add
            {
                // Registers the native observer on the first subscriber only, and only with a
                // valid listener. Example: adding h1 registers it, adding h2 does not, removing h1
                // keeps it, and removing h2 removes it.
                if ((null == this.m_PropertyChanged) && (null != m_listener) && Module1.GListener_isProValid(this.m_listener))
				{
					Module1.CGEvents_registerObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.LayerPropertyChanged);
				}
                m_PropertyChanged += value;
            }
            remove
            {
                // The handler is removed before the null test so the last removal is detected.
                m_PropertyChanged -= value;
                if ((null == this.m_PropertyChanged) && (null != m_listener) && Module1.GListener_isProValid(this.m_listener))
                {
					Module1.CGEvents_removeObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.LayerPropertyChanged);
                }
            }
        }
        /// <summary>
        /// Null while nothing is subscribed; __OnFinalize reads it to decide whether an observer
        /// must be removed.
        /// </summary>
        private PropertyChangeHandle m_PropertyChanged;
        private void raise_PropertyChanged(object sender, LayerEventArgs e)
        {
            if (null != m_PropertyChanged)
            {
                m_PropertyChanged(sender, e);
            }
        }
        /// <summary>
        /// Wraps OnPropertyChanged in a DocumentItem.EventHandle and keeps it alive through
        /// m_hDelegatePropertyChanged. It then installs the delegate's unmanaged function pointer
        /// on the listener for LayerPropertyChanged. The GCHandle stops the collector from
        /// reclaiming the delegate while native code may still call it, and __OnFinalize frees it.
        /// A zero function pointer returns false before the listener is touched.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool RegisterLayerCallback()
		{
			DocumentItem.EventHandle eventHandle = null;
			eventHandle = null;
			eventHandle = new DocumentItem.EventHandle(this.OnPropertyChanged);
			if (null == eventHandle)
			{
				return false;
			}
			GCHandle hDelegatePropertyChanged = GCHandle.Alloc(eventHandle);
			this.m_hDelegatePropertyChanged = hDelegatePropertyChanged;
			IntPtr functionPointerForDelegate = Marshal.GetFunctionPointerForDelegate(eventHandle);
            if (functionPointerForDelegate == IntPtr.Zero)
            {
                return false;
            }
			unsafe
			{
				Module1.GListener_SetEventCallback(m_listener, functionPointerForDelegate.ToPointer(), global::EventType.LayerPropertyChanged);
			}
			return true;
        }
		/// <summary>
		/// Listener callback: a null argument is ignored, otherwise the pointer becomes
		/// LayerEventArgs and PropertyChanged is raised with this layer as sender.
		/// </summary>
		unsafe void OnPropertyChanged(void* lParam)
		{
			if (lParam == null)
			{
				return;
			}
			IntPtr obj = new IntPtr(lParam);
			this.raise_PropertyChanged(this, new LayerEventArgs(obj));
		}
		/// <summary>
		/// Allocated in RegisterLayerCallback and released in __OnFinalize.
		/// </summary>
		protected System.Runtime.InteropServices.GCHandle m_hDelegatePropertyChanged;
		#endregion

		/// <summary>
		/// 绘制该图层上的记录集合
		/// </summary>
		/// <param name="disp">画布对象</param>
		/// <param name="set">记录集</param>
		/// <param name="drawThemeAndLabel">是否包含专题和注记</param>
		/// <returns>
		/// <para>true表示成功，false表示失败</para>
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool DrawRecordSet(Display disp, RecordSet set, [MarshalAs(UnmanagedType.U1)] bool drawThemeAndLabel)
		{
			bool result;
			// A missing pointer or argument, an invalid listener, or an empty set where MoveFirst
			// fails all return false before anything is drawn.
			if (m_native == null || m_listener == null || disp == null || set == null)
			{
				result = false;
			}
			else if (!Module1.GListener_isProValid(this.m_listener))
			{
				result = false;
			}
			else if (!set.MoveFirst())
			{
				result = false;
			}
			else
			{
				bool flag = true;
				long currentID = 0L;
				// Each record goes to the virtual DrawItem, and the loop stops with false on the
				// first ID of zero or less or the first failed draw. Example: IDs 5, 9, 0 draw 5
				// and 9, then stop at 0 and return false; IDs 5, 9 draw both and return true. On a
				// plain MapLayer DrawItem returns false, so the first record ends the loop.
				do
				{
					currentID = set.CurrentID;
					if (currentID <= 0L)
					{
						flag = false;
						break;
					}
					if (!this.DrawItem(disp, currentID, drawThemeAndLabel))
					{
						flag = false;
						break;
					}
				}
				while (set.MoveNext());
				result = flag;
			}
			return result;
		}

		/// <summary>
        /// <para>绘制基础图</para>
        /// </summary>
        /// <param name="disp"><para>绘制基础图</para></param>
        /// <returns><para>true表示成功，false表示失败</para></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool DrawBase(Display disp)
		{
			// Virtual default: a base layer draws nothing and reports failure, as do DrawSurface
			// and DrawLabel below.
			bool result = false;
			return result;
        }
        /// <summary>
        /// <para>绘制表面</para>
        /// </summary>
        /// <param name="disp"><para>绘制表面</para></param>
        /// <returns><para>true表示成功，false表示失败</para></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool DrawSurface(Display disp)
		{
			bool result = false;
			return result;
        }
        /// <summary>
        /// <para>绘制注记</para>
        /// </summary>
        /// <param name="disp"><para>绘制注记</para></param>
        /// <returns><para>true表示成功，false表示失败</para></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool DrawLabel(Display disp)
		{
			bool result = false;
			return result;
        }
		/// <summary>
		/// The default selection returns null, as does GetEditLayer below, so callers must handle
		/// null rather than an empty result.
		/// </summary>
		public virtual SelectSet Select(QueryDef def, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans, SelectOption opt)
		{
			SelectSet result = null;
			return result;
		}
		public virtual List<MapLayer> GetEditLayer(SelectDataType dataType, SelectLayerControl layerState)
		{
			List<MapLayer> result = null;
			return result;
		}
        /// <summary>
        /// <para>在屏幕上画元素，</para>
        /// </summary>
        /// <param name="disp">在那个sdisp上画</param>
        /// <param name="id">元素id</param>
        /// <param name="drawThemeAndLabel">是否画专题和注记</param>
        /// <returns>
        /// <para>true表示成功，false表示失败</para>
        /// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool DrawItem(Display disp, long id, [MarshalAs(UnmanagedType.U1)] bool drawThemeAndLabel)
		{
			// The default reports failure for every ID, so DrawRecordSet draws nothing unless
			// DrawItem is overridden.
			bool result = false;
			return result;
        }
        /// <summary>
        /// <para>删除选择的元素</para>
        /// </summary>
        /// <param name="id"><para>元素ID</para></param>
        /// <returns><para>true表示成功，false表示失败</para></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Delete(long id)
		{
			// The editing defaults, Delete, Move, Rotate, Zoom and JumpTo, all return false
			// without touching the native layer.
			bool result = false;
			return result;
        }
        /// <summary>
        /// <para>移动元素</para>
        /// </summary>
        /// <param name="id"><para>移动的元素id</para></param>
        /// <param name="dx"><para>X轴上的移动距离</para></param>
        /// <param name="dy"><para>Y轴上的移动距离</para></param>
        /// <param name="bLogCoord"><para>进行移动的轴线坐标系，true为逻辑坐标系，false为实地坐标系,用来判断是在屏幕上移动还是实际物理移动</para></param>
        /// <param name="trans">
        /// <para>当要求移动存储元素时，可用来作为设备坐标转换为平面物理坐标，如果bLogCoord为false有用</para>
        /// <para>如果trans为null，则不需要转换</para>
        /// </param>
        /// <returns><para>true表示成功，false表示失败</para></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Move(long id, double dx, double dy, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
		{
			bool result = false;
			return result;
        }
        /// <summary>
        /// <para>旋转元素</para>
        /// </summary>
        /// <param name="id"><para>要旋转的元素ID</para></param>
        /// <param name="center"><para>旋转中心点</para></param>
        /// <param name="angle"><para>旋转的角度大小</para></param>
        /// <param name="bLogCoord"><para>旋转轴线所用的坐标系，true为逻辑坐标系，false为实际坐标系，因为要操作存储的元素，需实际坐标系</para></param>
        /// <param name="trans"><para>当要求操作存储元素时，可用来作为设备坐标转换为平面物理坐标，如果bLogCoord为false有用</para>
        /// <para>如果为null则不需要坐标转换</para>
        /// </param>
        /// <returns><para>true表示成功，false表示失败</para></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Rotate(long id, Dot center, double angle, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
		{
			bool result = false;
			return result;
        }
        /// <summary>
        /// <para>缩放元素</para>
        /// </summary>
        /// <param name="id"><para>要缩放的元素ID</para></param>
        /// <param name="center"><para>缩放中心点</para></param>
        /// <param name="xscale"><para>水平缩放比例，下同</para></param>
        /// <param name="yscale"></param>
        /// <param name="bLogCoord"><para>轴线所用的坐标系，true为逻辑坐标系，false为实际坐标系。</para>
        /// 因为要操作存储的元素，需实际坐标系
        /// </param>
        /// <param name="trans"><para>当要求操作存储元素时，可用来作为设备坐标转换为平面物理坐标，如果bLogCoord为false有用</para>
        /// <para>如果为null则不需要坐标转换</para>
        /// </param>
        /// <returns></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Zoom(long id, Dot center, double xscale, double yscale, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
		{
			bool result = false;
			return result;
        }
        /// <summary>
        /// <para>闪烁元素用来提示用户这个元素的存在</para>
        /// </summary>
        /// <param name="id"><para>要指向的元素ID</para></param>
        /// <param name="trans"><para>转换器，参数指定的坐标系的转换</para></param>
        /// <param name="disp"><para>画板，准备绘制的区域等</para></param>
        /// <returns><para>true表示成功，false表示失败</para></returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool JumpTo(long id, Transformation trans, Display disp)
		{
			bool result = false;
			return result;
        }
    }
}
