/*
 * Wraps a native layout pointer so managed code can edit, query and output it: removing or
 * clearing elements, hit-testing by rectangle or point with an optional transformation, reaching
 * the selection set and bookmarks, and writing EPS, raster, image or byte-array output. Each call
 * checks the pointer first and gives false, zero or null without a layout. The constructor gives a
 * private native listener four function pointers whose delegates turn a native pointer into event
 * arguments and raise managed events. The event accessors attach that listener per event type on
 * the first handler and detach it on the last, and disposal undoes both.
 */
namespace RalteTec.GeoMap
{
    using System;
    using RalteTec.GeoObjects.Geometry;
    using System.Runtime.InteropServices;

    public partial class Layout : FileOutput, IDisposable
    {
        /// <summary>
        /// Raw pointer to the native layout; every member checks it for null before calling the
        /// module, and ReleaseNative passes it by reference to HandleGlue.Release.
        /// </summary>
        unsafe public CGLayout* m_native;

        /// <summary>
        /// The constructor sets this to false, and ReleaseNative hands it to HandleGlue.Release,
        /// which uses it to decide whether the native layout is deleted.
        /// </summary>
        public bool m_isFree;

        private object m_parent;

        /// <summary>
        /// Listener allocated with Module1.@new at the size of CGeoMapListener in the constructor,
        /// released with Module1.delete in ReleaseNative and then nulled so the accessors and later
        /// releases skip it.
        /// </summary>
        private unsafe CGeoMapListener* m_listener;

        /// <summary>
        /// Normal GCHandles rooting the four callback delegates; the listener holds only function
        /// pointers, which stay callable only while these delegates are kept from collection.
        /// </summary>
        private GCHandle m_hDelegateHandleAddElement;

        private GCHandle m_hDelegateHandlePreRemoveElement;

        private GCHandle m_hDelegateHandlePostRemoveElement;

        private GCHandle m_hDelegateHandleChangeElementOrder;

        /// <summary>
        /// Subscriber lists for the four events; a null field means no subscribers, and the
        /// accessors test for null to decide when to attach or detach the listener.
        /// </summary>
        private AddElementHandle m_AddElement;

        private PreRemoveElementHandle m_PreRemoveElement;

        private PostRemoveElementHandle m_PostRemoveElement;

        private ChangeElementOrderHandle m_ChangeElementOrder;

       public delegate void AddElementHandle(object sender, ElementEventArgs e);

        public delegate void ChangeElementOrderHandle(object sender, ChangeElementOrderArgs e);

        /// <summary>
        /// Signature of every native callback: one untyped pointer, which the On methods wrap in
        /// event arguments.
        /// </summary>
        private unsafe delegate void EventHandle(void* lParam);

        public delegate void PostRemoveElementHandle(object sender, ElementEventArgs e);

        public delegate void PreRemoveElementHandle(object sender, ElementEventArgs e);

        /// <summary>
        /// Wraps a document's native layout without owning it. The wrapper gets its own listener
        /// and sets the element callbacks on it; the listener is attached to the layout only while
        /// an event has subscribers.
        /// </summary>
        /// <param name="handle">CGLayout 指针</param>
        /// <param name="parent">父对象</param>
        unsafe public Layout(IntPtr handle, object parent)
        {
            m_native = (CGLayout*)handle.ToPointer();
            m_isFree = false;
            m_parent = parent;
            m_listener = (CGeoMapListener*)Module1.@new((uint)sizeof(CGeoMapListener));
            RegisterLayoutCallback();
        }

        /// <summary>
        /// Builds the managed wrapper that matches the native element's kind. The wrapper does not
        /// own the element; a null element gives null, and a kind with no class of its own gets a
        /// plain FrameElement.
        /// </summary>
        unsafe internal static LayoutElement CreateLayoutElementInstance(GElement* pElement)
        {
            if (pElement == null)
            {
                return null;
            }
            IntPtr handle = new IntPtr(pElement);
            // The native type code is cast straight to ElementType, so the managed values must
            // line up with the engine's codes; for example a Text code gives a TextElement.
            switch ((ElementType)Module1.GElement_GetType(pElement))
            {
                case ElementType.Group:
                    // Each wrapper made here gets a null parent, unlike GroupSelectSet, which
                    // passes this layout.
                    return new GroupElement(handle, null);
                case ElementType.Map:
                    return new MapElement(handle, null);
                case ElementType.Picture:
                    return new PictureElement(handle, null);
                case ElementType.ScaleBar:
                    return new ScaleBarElement(handle, null);
                case ElementType.NorthArrow:
                    return new NorthArrowElement(handle, null);
                case ElementType.Legend:
                    return new LegendElement(handle, null);
                case ElementType.Chart:
                    return new ChartElement(handle, null);
                case ElementType.Marker:
                    return new MarkerElement(handle, null);
                case ElementType.Polygon:
                    return new PolygonElement(handle, null);
                case ElementType.Line:
                    return new LineElement(handle, null);
                case ElementType.Text:
                    return new TextElement(handle, null);
                case ElementType.Table:
                    return new TableElement(handle, null);
                default:
                    return new FrameElement(handle, null);
            }
        }

        /// <summary>
        /// Detaches the listener from the events that still have subscribers, frees the handles of
        /// the callback delegates and the listener, and deletes the native layout only when this
        /// wrapper owns it. Safe to call twice.
        /// </summary>
        unsafe private void ReleaseNative()
        {
            // Detaching runs only while the layout, the listener and its registration still exist,
            // and only for events with subscribers, which matches what the accessors attached.
            if (m_native != null && m_listener != null && Module1.IsRegisted(m_listener))
            {
                if (m_AddElement != null)
                    Module1.UnRegistCallBackFunc(m_native, m_listener, global::EventType.en_AddElement);
                if (m_PreRemoveElement != null)
                    Module1.UnRegistCallBackFunc(m_native, m_listener, global::EventType.en_PreRemoveElement);
                if (m_PostRemoveElement != null)
                    Module1.UnRegistCallBackFunc(m_native, m_listener, global::EventType.en_PostRemoveElement);
                if (m_ChangeElementOrder != null)
                    Module1.UnRegistCallBackFunc(m_native, m_listener, global::EventType.en_ChangeElementOrder);
            }
            // Delegate handles are freed only after detaching, so the layout no longer calls
            // pointers whose delegates may then be collected; the IsAllocated checks make a second
            // call skip them.
            if (m_hDelegateHandleAddElement.IsAllocated)
                m_hDelegateHandleAddElement.Free();
            if (m_hDelegateHandlePreRemoveElement.IsAllocated)
                m_hDelegateHandlePreRemoveElement.Free();
            if (m_hDelegateHandlePostRemoveElement.IsAllocated)
                m_hDelegateHandlePostRemoveElement.Free();
            if (m_hDelegateHandleChangeElementOrder.IsAllocated)
                m_hDelegateHandleChangeElementOrder.Free();
            // The listener is deleted only after it has been detached from every event above.
            if (m_listener != null)
            {
                Module1.delete(m_listener);
                m_listener = null;
            }
            // The layout is released last because the detach calls above still need m_native.
            HandleGlue.Release(m_isFree, ref m_native);
        }

        /// <summary>
        /// Outputs the layout to an EPS file; false when there is no layout or name, or the engine
        /// writes nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool OutputToEPSFile(string fileName, double wid, double hei, [MarshalAs(UnmanagedType.U1)] bool embedPS)
        {
            if (m_native == null || fileName == null)
                return false;
            // The name becomes a narrow string allocated by the module, freed with Module1.free
            // right after the engine call.
            sbyte* pFile = Module1.ManagedString2UnmanagedStringA(fileName);
            if (pFile == null)
                return false;
            // Booleans cross into the engine as ints, 1 for true and 0 for false.
            int nRet = Module1.LayoutOutputToEPSFile(m_native, pFile, wid, hei, embedPS ? 1 : 0);
            Module1.free(pFile);
            // Only a positive engine result counts as success; 0 or a negative code gives false.
            return nRet > 0;
        }

        /// <summary>
        /// Outputs the layout to a raster file at the given size and resolution.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool OutputToRasterFile(string fileName, double wid, double hei, double dpi, FileMode mode)
        {
            // Same steps as OutputToEPSFile, with the resolution and file mode added.
            if (m_native == null || fileName == null)
                return false;
            sbyte* pFile = Module1.ManagedString2UnmanagedStringA(fileName);
            if (pFile == null)
                return false;
            // FileMode goes to the engine as its integer value.
            int nRet = Module1.LayoutOutputToRasterFile(m_native, pFile, wid, hei, dpi, (int)mode);
            Module1.free(pFile);
            return nRet > 0;
        }

        /// <summary>
        /// Outputs the layout to an image file of the given pixel size and format.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool OutputToImageFile(string fileName, int wid, int hei, ImgType type, [MarshalAs(UnmanagedType.U1)] bool transparent, int bcolor, [MarshalAs(UnmanagedType.U1)] bool antialiasing)
        {
            if (m_native == null || fileName == null)
                return false;
            sbyte* pFile = Module1.ManagedString2UnmanagedStringA(fileName);
            if (pFile == null)
                return false;
            // The image type goes as its enum value and the colour as the int given.
            int nRet = Module1.LayoutOutputToImageFile(m_native, pFile, wid, hei, (int)type, transparent ? 1 : 0, bcolor, antialiasing ? 1 : 0);
            Module1.free(pFile);
            return nRet > 0;
        }

        /// <summary>
        /// Outputs the layout as an encoded image into a new byte array; buf is null when nothing
        /// is produced. The engine's buffer is copied and then freed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool OutputToStream(int wid, int hei, ImgType type, [MarshalAs(UnmanagedType.U1)] bool transparent, int bcolor, [MarshalAs(UnmanagedType.U1)] bool antialiasing, out byte[] buf)
        {
            // The out array is set first so every early return leaves it null.
            buf = null;
            if (m_native == null)
                return false;
            byte* pBuf = null;
            int len = 0;
            // The engine fills pBuf and len through their addresses.
            int nRet = Module1.LayoutOutputToStream(m_native, wid, hei, (int)type, transparent ? 1 : 0, bcolor, antialiasing ? 1 : 0, &pBuf, &len);
            // No buffer means nothing to copy and nothing to free.
            if (pBuf == null)
                return false;
            // A buffer with a non-positive result or zero length is still freed below, but buf
            // stays null and the method returns false; for example nRet 1 with len 0 gives false.
            if (nRet > 0 && len > 0)
            {
                buf = new byte[len];
                // Copies exactly len bytes, so len 2048 gives a 2048-byte array.
                Marshal.Copy(new IntPtr(pBuf), buf, 0, len);
            }
            // The engine buffer is freed whichever branch ran, because the managed copy no longer
            // depends on it.
            Module1.free(pBuf);
            return buf != null;
        }

        /// <summary>
        /// Delegates to ReleaseNative, so Dispose(true) and Dispose(false) do the same work.
        /// </summary>
        void ReleaseManaged()
        {
            ReleaseNative();
        }
        /// <summary>
        /// The index goes to the engine unchecked; true only when the engine returns a positive
        /// value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Remove(int index)
        {
            bool rs;

            if (IntPtr.Zero == (IntPtr)m_native)
            {
                rs = false;
            }
            else if (Module1.Remove(m_native, index) <= 0)
            {
                rs = false;
            }
            else
            {
                rs = true;
            }

            return rs;
        }

        /// <summary>
        /// Calls Module1.Clear on the layout; true only for a positive engine result, false without
        /// a layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Clear()
        {
            bool rs;

            if (IntPtr.Zero == (IntPtr)m_native)
            {
                rs = false;
            }
            else
            {
                int flag = Module1.Clear(m_native) > 0 ? 1 : 0;
                rs = flag != 0 ? true : false;
            }

            return rs;
        }

        /// <summary>
        /// Gives 0 without a layout, which reads the same as an empty layout.
        /// </summary>
        public unsafe int Count
        {
            get
            {
                int rs;

                if (IntPtr.Zero == (IntPtr)m_native)
                {
                    rs = 0;
                }
                else
                {
                    rs = Module1.Count(m_native);
                }

                return rs;
            }
        }

        /// <summary>
        /// The rectangle goes to the engine as its four bounds in the order XMin, YMin, XMax, YMax;
        /// true only for a positive engine result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RectSelect(Rect rect, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
        {
            CGTransformation* cGTransformation;
            bool rs;

            if (IntPtr.Zero == (IntPtr)m_native || null == rect)
            {
                rs = false;
            }
            else
            {
                // The transformation is optional: null becomes a null native pointer, otherwise
                // the wrapper's Handle is reinterpreted as CGTransformation*.
                if (trans == null)
                {
                    cGTransformation = null;
                }
                else
                {
                    IntPtr t = trans.Handle;
                    cGTransformation = (CGTransformation*)t.ToPointer();
                }

                int flag = Module1.RectSelect(m_native, rect.XMin, rect.YMin, rect.XMax, rect.YMax, bLogCoord, cGTransformation) > 0 ? 1 : 0;
                rs = flag != 0 ? true : false;
            }

            return rs;
        }

        /// <summary>
        /// Hit-tests the point with the given tolerance and wraps the returned element through
        /// CreateLayoutElementInstance, so the result's class follows the element's kind; null
        /// without a layout, without a dot or with no hit.
        /// </summary>
        public unsafe LayoutElement PntSelect(Dot dot, double tolerance, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
        {
            LayoutElement @interface;
            CGTransformation* cGTransformation;
            LayoutElement element = null;

            if (IntPtr.Zero == (IntPtr)m_native || null == dot)
            {
                @interface = null;
            }
            else
            {
                if (trans == null)
                {
                    cGTransformation = null;
                }
                else
                {
                    IntPtr t = trans.Handle;
                    cGTransformation = (CGTransformation*)t.ToPointer();
                }

                GElement* gElement = Module1.PntSelect(m_native, dot.X, dot.Y, tolerance, bLogCoord, cGTransformation);
                if (gElement == null)
                {
                    @interface = null;
                }
                else
                {
                    element = CreateLayoutElementInstance(gElement);
                    @interface = element;
                }
            }

            return @interface;
        }

        /// <summary>
        /// Same flow as PntSelect through the engine's top-element call; each call builds a new
        /// wrapper with no parent.
        /// </summary>
        public unsafe LayoutElement PntSelectTopElement(Dot dot, double tolerance, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
        {
            LayoutElement @interface;
            CGTransformation* cGTransformation;
            LayoutElement element = null;

            if (IntPtr.Zero == (IntPtr)m_native || null == dot)
            {
                @interface = null;
            }
            else
            {
                if (trans == null)
                {
                    cGTransformation = null;
                }
                else
                {
                    IntPtr t = trans.Handle;
                    cGTransformation = (CGTransformation*)t.ToPointer();
                }

                GElement* gElement = Module1.PntSelectTopElement(m_native, dot.X, dot.Y, tolerance, bLogCoord, cGTransformation);
                if (gElement == null)
                {
                    @interface = null;
                }
                else
                {
                    element = CreateLayoutElementInstance(gElement);
                    @interface = element;
                }
            }

            return @interface;
        }

        /// <summary>
        /// Same flow as PntSelect through the engine's top-element unselect call.
        /// </summary>
        public unsafe LayoutElement PntUnSelectTopElement(Dot dot, double tolerance, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
        {
            LayoutElement @interface;
            CGTransformation* cGTransformation;
            LayoutElement element = null;

            if (IntPtr.Zero == (IntPtr)m_native || null == dot)
            {
                @interface = null;
            }
            else
            {
                if (trans == null)
                {
                    cGTransformation = null;
                }
                else
                {
                    IntPtr t = trans.Handle;
                    cGTransformation = (CGTransformation*)t.ToPointer();
                }

                GElement* gElement = Module1.PntUnSelectTopElement(m_native, dot.X, dot.Y, tolerance, bLogCoord, cGTransformation);
                if (gElement == null)
                {
                    @interface = null;
                }
                else
                {
                    element = CreateLayoutElementInstance(gElement);
                    @interface = element;
                }
            }

            return @interface;
        }

        /// <summary>
        /// Same flow as PntSelect through the engine's multi-select call for the top element.
        /// </summary>
        public unsafe LayoutElement PntMultiSelectTopElement(Dot dot, double tolerance, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
        {
            LayoutElement @interface;
            CGTransformation* cGTransformation;
            LayoutElement element = null;

            if (IntPtr.Zero == (IntPtr)m_native || null == dot)
            {
                @interface = null;
            }
            else
            {
                if (trans == null)
                {
                    cGTransformation = null;
                }
                else
                {
                    IntPtr t = trans.Handle;
                    cGTransformation = (CGTransformation*)t.ToPointer();
                }

                GElement* gElement = Module1.PntMultiSelectTopElement(m_native, dot.X, dot.Y, tolerance, bLogCoord, cGTransformation);
                if (gElement == null)
                {
                    @interface = null;
                }
                else
                {
                    element = CreateLayoutElementInstance(gElement);
                    @interface = element;
                }
            }

            return @interface;
        }

        /// <summary>
        /// Same point and transformation handling as the point selectors, but reports only whether
        /// the engine returned a positive value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool PntChangeDomainElement(Dot dot, double tolerance, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
        {
            CGTransformation* cGTransformation;
            bool rs;

            if (IntPtr.Zero == (IntPtr)m_native || null == dot)
            {
                rs = false;
            }
            else
            {
                if (trans == null)
                {
                    cGTransformation = null;
                }
                else
                {
                    IntPtr t = trans.Handle;
                    cGTransformation = (CGTransformation*)t.ToPointer();
                }

                int flag = Module1.PntChangeDomainElement(m_native, dot.X, dot.Y, tolerance, bLogCoord, cGTransformation) > 0 ? 1 : 0;
                rs = flag != 0 ? true : false;
            }

            return rs;
        }

        /// <summary>
        /// Wraps the group the engine returns with this layout as parent; bAlsoSelectable is passed
        /// through unchanged, and the result is null without a layout or a group.
        /// </summary>
        unsafe public GroupElement GroupSelectSet([MarshalAs(UnmanagedType.U1)] bool bAlsoSelectable)
        {
            GroupElement rs;
            CGGroupElement* cGGroupElement;
            GroupElement @interface = null;

            if (IntPtr.Zero == (IntPtr)m_native)
            {
                rs = null;
            }
            else
            {
                cGGroupElement = Module1.GroupSelectSet(m_native, bAlsoSelectable);
                if (cGGroupElement == null)
                {
                    rs = null;
                }
                else
                {
                    IntPtr t = new IntPtr(cGGroupElement);
                    @interface = new GroupElement(t, this);
                    rs = @interface;
                }
            }

            return rs;
        }

        /// <summary>
        /// True only for a positive engine result, false without a layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveSelectSet()
        {
            bool rs;

            if (IntPtr.Zero == (IntPtr)m_native)
            {
                rs = false;
            }
            else
            {
                int flag = Module1.RemoveSelectSet(m_native) > 0 ? 1 : 0;
                rs = flag != 0 ? true : false;
            }

            return rs;
        }

        /// <summary>
        /// Each read builds a new ElementSelectSet around the engine's pointer with this layout as
        /// parent, so two reads give distinct wrapper objects.
        /// </summary>
        unsafe public ElementSelectSet SelectSet
        {
            get
            {
                ElementSelectSet rs;
                CGElementSelectSet* cGElementSelectSet;
                ElementSelectSet @interface = null;

                if (IntPtr.Zero == (IntPtr)m_native)
                {
                    rs = null;
                }
                else
                {
                    cGElementSelectSet = Module1.SelectSet(m_native);
                    if (cGElementSelectSet == null)
                    {
                        rs = null;
                    }
                    else
                    {
                        IntPtr t = new IntPtr(cGElementSelectSet);
                        @interface = new ElementSelectSet(t, this);
                        rs = @interface;
                    }
                }

                return rs;
            }
        }

        /// <summary>
        /// Does nothing without a layout, and there is no result to tell whether the engine applied
        /// the size.
        /// </summary>
        public unsafe void SetLayoutSize(double wid, double hei)
        {
            if (IntPtr.Zero == (IntPtr)m_native)
            {
                return;
            }

            Module1.SetLayoutSize(m_native, wid, hei);
        }

        /// <summary>
        /// Each read builds a new BookMarks wrapper with no parent, or gives null when the layout
        /// or its bookmarks are missing.
        /// </summary>
        unsafe public BookMarks BookMarks
        {
            get
            {
                BookMarks rs;
                CGBookMarks* cGBookMarks;
                BookMarks @interface = null;

                if (IntPtr.Zero == (IntPtr)m_native)
                {
                    rs = null;
                }
                else
                {
                    cGBookMarks = Module1.BookMarks(m_native);
                    if (cGBookMarks == null)
                    {
                        rs = null;
                    }
                    else
                    {
                        IntPtr t = new IntPtr(cGBookMarks);
                        @interface = new BookMarks(t);
                        rs = @interface;
                    }
                }

                return rs;
            }
        }

        /// <summary>
        /// Attaching happens before the handler is combined, while the list is still null, so only
        /// the first subscriber attaches the listener; removal detaches once the list is null
        /// again. Both steps are skipped once the listener is gone or not registered.
        /// </summary>
        unsafe public event AddElementHandle AddElement
        {
            add
            {
                if ((this.m_AddElement == null) && (this.m_listener != null) && Module1.IsRegisted(this.m_listener))
                {
                    Module1.RegistCallBackFunc(this.m_native, this.m_listener, global::EventType.en_AddElement);
                }

                this.m_AddElement = (AddElementHandle)System.Delegate.Combine(this.m_AddElement, value);
            }
            remove
            {
                this.m_AddElement = (AddElementHandle)System.Delegate.Remove(this.m_AddElement, value);
                if ((this.m_AddElement == null) && (this.m_listener != null) && Module1.IsRegisted(this.m_listener))
                {
                    Module1.UnRegistCallBackFunc(this.m_native, this.m_listener, global::EventType.en_AddElement);
                }
            }
        }

        /// <summary>
        /// Invoked from OnAddElement; with no subscribers the native notification is dropped.
        /// </summary>
        private void raise_AddElement(object sender, ElementEventArgs e)
        {
            if (this.m_AddElement != null)
            {
                this.m_AddElement(sender, e);
            }
        }

        /// <summary>
        /// Same attach-on-first, detach-on-last rule as AddElement, for the pre-remove event type.
        /// </summary>
        unsafe public event PreRemoveElementHandle PreRemoveElement
        {
            add
            {
                if ((this.m_PreRemoveElement == null) && (this.m_listener != null) && Module1.IsRegisted(this.m_listener))
                {
                    Module1.RegistCallBackFunc(this.m_native, this.m_listener, global::EventType.en_PreRemoveElement);
                }

                this.m_PreRemoveElement = (PreRemoveElementHandle)System.Delegate.Combine(this.m_PreRemoveElement, value);
            }
            remove
            {
                this.m_PreRemoveElement = (PreRemoveElementHandle)System.Delegate.Remove(this.m_PreRemoveElement, value);
                if ((this.m_PreRemoveElement == null) && (this.m_listener != null) && Module1.IsRegisted(this.m_listener))
                {
                    Module1.UnRegistCallBackFunc(this.m_native, this.m_listener, global::EventType.en_PreRemoveElement);
                }
            }
        }

        private void raise_PreRemoveElement(object sender, ElementEventArgs e)
        {
            if (this.m_PreRemoveElement != null)
            {
                this.m_PreRemoveElement(sender, e);
            }
        }

        /// <summary>
        /// Same attach-on-first, detach-on-last rule as AddElement, for the post-remove event type.
        /// </summary>
        unsafe public event PostRemoveElementHandle PostRemoveElement
        {
            add
            {
                if ((this.m_PostRemoveElement == null) && (this.m_listener != null) && Module1.IsRegisted(this.m_listener))
                {
                    Module1.RegistCallBackFunc(this.m_native, this.m_listener, global::EventType.en_PostRemoveElement);
                }

                this.m_PostRemoveElement = (PostRemoveElementHandle)System.Delegate.Combine(this.m_PostRemoveElement, value);
            }
            remove
            {
                this.m_PostRemoveElement = (PostRemoveElementHandle)System.Delegate.Remove(this.m_PostRemoveElement, value);
                if ((this.m_PostRemoveElement == null) && (this.m_listener != null) && Module1.IsRegisted(this.m_listener))
                {
                    Module1.UnRegistCallBackFunc(this.m_native, this.m_listener, global::EventType.en_PostRemoveElement);
                }
            }
        }

        private void raise_PostRemoveElement(object sender, ElementEventArgs e)
        {
            if (this.m_PostRemoveElement != null)
            {
                this.m_PostRemoveElement(sender, e);
            }
        }

        /// <summary>
        /// Same attach-on-first, detach-on-last rule as AddElement, for the element-order event
        /// type.
        /// </summary>
        unsafe public event ChangeElementOrderHandle ChangeElementOrder
        {
            add
            {
                if ((this.m_ChangeElementOrder == null) && (this.m_listener != null) && Module1.IsRegisted(this.m_listener))
                {
                    Module1.RegistCallBackFunc(this.m_native, this.m_listener, global::EventType.en_ChangeElementOrder);
                }

                this.m_ChangeElementOrder = (ChangeElementOrderHandle)System.Delegate.Combine(this.m_ChangeElementOrder, value);
            }
            remove
            {
                this.m_ChangeElementOrder = (ChangeElementOrderHandle)System.Delegate.Remove(this.m_ChangeElementOrder, value);
                if ((this.m_ChangeElementOrder == null) && (this.m_listener != null) && Module1.IsRegisted(this.m_listener))
                {
                    Module1.UnRegistCallBackFunc(this.m_native, this.m_listener, global::EventType.en_ChangeElementOrder);
                }
            }
        }

        private void raise_ChangeElementOrder(object sender, ChangeElementOrderArgs e)
        {
            if (this.m_ChangeElementOrder != null)
            {
                this.m_ChangeElementOrder(sender, e);
            }
        }

        /// <summary>
        /// Wraps the current pointer; IntPtr.Zero when there is no layout.
        /// </summary>
        unsafe public IntPtr Handle
        {
            get
            {
                IntPtr rs = new IntPtr(m_native);

                return rs;
            }
        }

        /// <summary>
        /// For each of the four event types it makes a delegate to the matching On method, roots it
        /// with a GCHandle kept in a field, takes its function pointer and hands that to the
        /// listener; it always returns true. The listener is only armed here, and attaching it to
        /// the layout is left to the event accessors.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe private bool RegisterLayoutCallback()
        {
            System.IntPtr stub = System.IntPtr.Zero;

            EventHandle delegateToken = new EventHandle(this.OnAddElement);
            if (delegateToken != null)
            {
                // Without this handle the delegate could be collected while the listener still
                // holds its pointer, and a later callback would call into a collected delegate.
                GCHandle handle5 = GCHandle.Alloc(delegateToken);
                this.m_hDelegateHandleAddElement = handle5;
                stub = Marshal.GetFunctionPointerForDelegate(delegateToken);
                if (m_listener != null)
                {
                    Module1.RegistCallBackFunc(this.m_listener, stub.ToPointer(), global::EventType.en_AddElement);
                }
            }
            EventHandle handle = new EventHandle(this.OnPreRemoveElement);
            if (handle != null)
            {
                GCHandle handle6 = GCHandle.Alloc(handle);
                this.m_hDelegateHandlePreRemoveElement = handle6;
                stub = Marshal.GetFunctionPointerForDelegate(handle);
                if (m_listener != null)
                {
                    Module1.RegistCallBackFunc(this.m_listener, stub.ToPointer(), global::EventType.en_PreRemoveElement);
                }
            }
            EventHandle handle3 = new EventHandle(this.OnPostRemoveElement);
            if (handle3 != null)
            {
                GCHandle handle7 = GCHandle.Alloc(handle3);
                this.m_hDelegateHandlePostRemoveElement = handle7;
                stub = Marshal.GetFunctionPointerForDelegate(handle3);
                if (m_listener != null)
                {
                    Module1.RegistCallBackFunc(this.m_listener, stub.ToPointer(), global::EventType.en_PostRemoveElement);
                }
            }
            EventHandle handle4 = new EventHandle(this.OnChangeElementOrder);
            if (handle4 != null)
            {
                GCHandle handle8 = GCHandle.Alloc(handle4);
                this.m_hDelegateHandleChangeElementOrder = handle8;
                stub = Marshal.GetFunctionPointerForDelegate(handle4);
                if (m_listener != null)
                {
                    Module1.RegistCallBackFunc(this.m_listener, stub.ToPointer(), global::EventType.en_ChangeElementOrder);
                }
            }

            bool rs = true;

            return rs;
        }

        /// <summary>
        /// Native entry point: a null argument is ignored, otherwise the pointer is wrapped in
        /// ElementEventArgs with this layout as sender.
        /// </summary>
        unsafe private void OnAddElement(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }

            IntPtr intPtr = new IntPtr(lParam);
            this.raise_AddElement(this, new ElementEventArgs(intPtr));
        }

        unsafe private void OnPreRemoveElement(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }

            IntPtr intPtr = new IntPtr(lParam);
            this.raise_PreRemoveElement(this, new ElementEventArgs(intPtr));
        }

        unsafe private void OnPostRemoveElement(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }

            IntPtr intPtr = new IntPtr(lParam);
            this.raise_PostRemoveElement(this, new ElementEventArgs(intPtr));
        }

        /// <summary>
        /// Same as the other callbacks, but the pointer is wrapped in ChangeElementOrderArgs.
        /// </summary>
        unsafe private void OnChangeElementOrder(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }

            IntPtr intPtr = new IntPtr(lParam);
            this.raise_ChangeElementOrder(this, new ChangeElementOrderArgs(intPtr));
        }

        /// <summary>
        /// Both branches end in ReleaseNative, so the argument changes nothing here.
        /// </summary>
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            if (a)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// After releasing, tells the runtime not to run a finalizer for this object.
        /// </summary>
        unsafe public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
