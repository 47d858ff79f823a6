/*
 * Wraps three native objects: a property set, a selection set and a layer enumerator. Two pointer
 * holders use a free flag to decide whether they release what they hold; a property set is freed
 * with Module1.delete, a layer enumerator with Module1.crv(ptr, 1u). PropertySet and SelectSet
 * borrow the handle they are given, while LayerEnum allocates and owns its enumerator and turns
 * each native layer it reaches into a MapLayer. SelectSet creates a listener in its constructor
 * and pins a callback delegate so native change notices become its SelectSetChanged event.
 * Disposal unhooks and deletes that listener before dropping the set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// The constructor marks the pointer as owned, so a caller that only borrows it must call
/// SetFreeFlag(false) before disposal.
/// </summary>
class NativePropertySetPtr : IDisposable
{
        private unsafe global::CGPropertySet* _ptr;
        private Boolean _bFree;
        private unsafe void ReleaseNative()
        {
            if (this._bFree && this._ptr != null)
            {
                global::Module1.delete(this._ptr);
                this._ptr = null;
            }
        }
        private void DisposeManaged()
        {
            this.ReleaseNative();
        }
        /// <summary>
        /// Returns the raw pointer, which is null after Detach or after an owned release.
        /// </summary>
        public unsafe static implicit operator global::CGPropertySet*(NativePropertySetPtr an)
        {
            return an._ptr;
        }
        /// <summary>
        /// Both paths reach ReleaseNative, which deletes only an owned, non-null pointer and then
        /// nulls it.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseNative();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        public unsafe NativePropertySetPtr(global::CGPropertySet* t)
        {
            this._ptr = t;
            this._bFree = true;
        }
        public unsafe NativePropertySetPtr op_Assign(global::CGPropertySet* t)
        {
            this.Attach(t);
            return this;
        }
        public static unsafe global::CGPropertySet* op_MemberSelection(NativePropertySetPtr an)
        {
            return an._ptr;
        }
        /// <summary>
        /// Gives up ownership without deleting; afterwards the holder reads as null.
        /// </summary>
        public unsafe global::CGPropertySet* Detach()
        {
            global::CGPropertySet* pointer = this._ptr;
            this._ptr = null;
            return pointer;
        }
        public unsafe void Attach(global::CGPropertySet* t)
        {
            if (t == null)
            {
                // Null detaches without deleting, and re-attaching the pointer already held is a
                // no-op.
                this.Detach();
            }
            else if (this._ptr != t)
            {
                // The old pointer is deleted only while _bFree says it is owned.
                if (this._bFree)
                {
                    global::Module1.delete(this._ptr);
                }
                this._ptr = t;
            }
        }
        public void SetFreeFlag(Boolean bfree)
        {
            this._bFree = bfree;
        }
}

/// <summary>
/// Uses the same ownership model as NativePropertySetPtr, but an owned enumerator is released with
/// Module1.crv(ptr, 1u) rather than Module1.delete.
/// </summary>
class NativeLayerEnumPtr : IDisposable
{
        private unsafe global::CGLayerEnum* _ptr;
        private Boolean _bFree;
        private unsafe void ReleaseNative()
        {
            if (this._bFree && this._ptr != null)
            {
                global::Module1.crv(this._ptr, 1u);
                this._ptr = null;
            }
        }
        private void DisposeManaged()
        {
            this.ReleaseNative();
        }
        public unsafe static implicit operator global::CGLayerEnum*(NativeLayerEnumPtr an)
        {
            return an._ptr;
        }
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseNative();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        public unsafe NativeLayerEnumPtr(global::CGLayerEnum* t)
        {
            this._ptr = t;
            this._bFree = true;
        }
        public unsafe NativeLayerEnumPtr op_Assign(global::CGLayerEnum* t)
        {
            this.Attach(t);
            return this;
        }
        public static unsafe global::CGLayerEnum* op_MemberSelection(NativeLayerEnumPtr an)
        {
            return an._ptr;
        }
        public unsafe global::CGLayerEnum* Detach()
        {
            global::CGLayerEnum* pointer = this._ptr;
            this._ptr = null;
            return pointer;
        }
        public unsafe void Attach(global::CGLayerEnum* t)
        {
            if (t == null)
            {
                this.Detach();
            }
            else if (this._ptr != t)
            {
                if (this._bFree && this._ptr != null)
                {
                    // An owned old enumerator goes through the same crv release as on disposal
                    // before t replaces it.
                    global::Module1.crv(this._ptr, 1u);
                }
                this._ptr = t;
            }
        }
        public void SetFreeFlag(Boolean bfree)
        {
            this._bFree = bfree;
        }
}

namespace RalteTec.GeoMap
{
public partial class PropertySet : IDisposable
{
        /// <summary>
        /// A borrowing holder: the constructor clears its free flag, so disposal never deletes the
        /// native set.
        /// </summary>
        private readonly NativePropertySetPtr m_native;
        /// <summary>
        /// Wraps a native property set owned by its object; disposing this wrapper leaves it.
        /// </summary>
        public unsafe PropertySet(IntPtr handle)
        {
            this.m_native = new NativePropertySetPtr((global::CGPropertySet*)handle.ToPointer());
            this.m_native.SetFreeFlag(false);
        }
        /// <summary>
        /// Looks a value up by name in the native set; false, with a null value, when the set has
        /// none of that name.
        /// </summary>
        private unsafe Boolean GetProperty(String name, out Object value)
        {
            value = null;
            global::CGVariant variant = default(global::CGVariant);
            global::CGPropertySet* set = (global::CGPropertySet*)this.m_native;
            sbyte* pName = global::Module1.ManagedString2UnmanagedStringA(name);
            Int32 found = global::Module1.CGPropertySet_GetProperty(set, pName, &variant);
            // Whatever the lookup returned, the unmanaged name copy is freed and the stack variant
            // is cleared before returning, so nothing allocated here outlives the call.
            global::Module1.free(pName);
            global::Module1.ClearVariant(&variant);
            // Any positive result from the native lookup counts as found.
            return found > 0;
        }
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr((global::CGPropertySet*)this.m_native);
            }
        }
        /// <summary>
        /// Returns null when the native set is missing, the name is null or empty, or the set has
        /// no property of that name.
        /// </summary>
        public unsafe Object GetProperty(String name)
        {
            Object value = null;
            if ((global::CGPropertySet*)this.m_native == null || String.IsNullOrEmpty(name))
            {
                return null;
            }
            if (!this.GetProperty(name, out value))
            {
                return null;
            }
            return value;
        }
        public void DisposeManaged()
        {
        }
        /// <summary>
        /// The finally block disposes the holder even if DisposeManaged throws. With the free flag
        /// cleared, that leaves both the native set and the held pointer as they were.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
}

public partial class SelectSet : IDisposable
{
        /// <summary>
        /// False for every set built by the public constructor, so jfy only nulls the pointer and
        /// does not delete the native set.
        /// </summary>
        private Boolean m_isFree;
        private unsafe global::CGSelectSet* m_native;
        /// <summary>
        /// Each wrapper gets its own listener from RegisterSelectSetCallback. It is null if
        /// creation failed, and the event accessors then skip native hookup.
        /// </summary>
        private unsafe global::CSelectSetListener* m_listener;
        /// <summary>
        /// Pins the callback delegate whose function pointer the listener holds;
        /// UnRegisterSelectSetCallback frees it.
        /// </summary>
        private GCHandle m_hDelegateHandleSelectSetChanged;
        private SelectSetChangedHandler m_SelectSetChanged;
        /// <summary>
        /// Registration runs here, so every wrapper builds its own listener, including each one
        /// created per event in OnSelectSetChanged. The bool result is not checked.
        /// </summary>
        public unsafe SelectSet(IntPtr handle)
        {
            this.m_native = (global::CGSelectSet*)handle.ToPointer();
            this.m_isFree = false;
            this.RegisterSelectSetCallback();
        }
        private void DisposeManaged()
        {
            this.jfy();
        }
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr(this.m_native);
            }
        }
        /// <summary>
        /// Success means a positive result from Module1.gkw. Only then is Module1.gla called on the
        /// set, and the same test gives the return value.
        /// </summary>
        public unsafe Boolean Clear()
        {
            if (this.m_native == null)
            {
                return false;
            }
            Int32 result = global::Module1.gkw(this.m_native);
            if (result > 0)
            {
                global::Module1.gla(this.m_native);
            }
            return result > 0;
        }
        /// <summary>
        /// A null display returns false before any native call. Otherwise the display's native
        /// handle goes to Module1.gku, and a positive result means true.
        /// </summary>
        public unsafe Boolean Draw(GeoMap.Display display)
        {
            if (this.m_native == null || display == null)
            {
                return false;
            }
            global::CGDisplay* nativeDisplay = null;
            if (display != null)
            {
                IntPtr handle = display.Handle;
                nativeDisplay = (global::CGDisplay*)handle.ToPointer();
            }
            Int32 result = global::Module1.gku(this.m_native, nativeDisplay);
            return result > 0;
        }
        /// <summary>
        /// Follows the same pattern as Clear, using Module1.gkt: gla runs only after a positive
        /// result.
        /// </summary>
        public unsafe Boolean Delete()
        {
            if (this.m_native == null)
            {
                return false;
            }
            Int32 result = global::Module1.gkt(this.m_native);
            if (result > 0)
            {
                global::Module1.gla(this.m_native);
            }
            return result > 0;
        }
        /// <summary>
        /// Counts distinct layers, not selected items. The first 32 bits of each native item are
        /// read as a layer pointer value and duplicates are dropped, so items on layers A, A, B
        /// give 2. Null items are skipped, and the result is 0 when there is no set or ebq returns
        /// null.
        /// </summary>
        public unsafe Int32 GetCount()
        {
            if (this.m_native == null)
            {
                return 0;
            }
            global::NativeSelectSet* items = global::Module1.ebq(this.m_native);
            if (items == null)
            {
                return 0;
            }
            List<IntPtr> layers = new List<IntPtr>();
            Int32 count = global::Module1.csf(items);
            for (Int32 i = 0; i < count; i++)
            {
                global::SelectSetItem* item = global::Module1.csg(items, i);
                if (item == null)
                {
                    continue;
                }
                IntPtr layer = new IntPtr(*(Int32*)item);
                if (!layers.Contains(layer))
                {
                    layers.Add(layer);
                }
            }
            return layers.Count;
        }
        /// <summary>
        /// Groups the native items by layer, in order of first appearance. Each item's first 32-bit
        /// field is compared with the handle of each group's layer; a match appends the Int64 at
        /// byte offset 8 to that group's IDList, and otherwise a new group gets a VectorLayer built
        /// from that pointer and this set. For example, (L1, 5), (L2, 7), (L1, 9) become [L1: 5, 9]
        /// and [L2: 7]. Returns null, not an empty list, when there is no set or ebq returns null.
        /// </summary>
        public unsafe List<SelectSetItem> Get()
        {
            if (this.m_native == null)
            {
                return null;
            }
            global::NativeSelectSet* items = global::Module1.ebq(this.m_native);
            if (items == null)
            {
                return null;
            }
            Int32 count = global::Module1.csf(items);
            List<SelectSetItem> result = new List<SelectSetItem>();
            for (Int32 i = 0; i < count; i++)
            {
                global::SelectSetItem* item = global::Module1.csg(items, i);
                if (item == null)
                {
                    continue;
                }
                Boolean found = false;
                Int32 groupCount = result.Count;
                for (Int32 j = 0; j < groupCount; j++)
                {
                    MapLayer layer = result[j].Layer;
                    if (layer != null)
                    {
                        IntPtr layerHandle = layer.Handle;
                        if ((void*)(UInt32)(*(Int32*)item) == layerHandle.ToPointer())
                        {
                            result[j].IDList.Add(*(Int64*)((byte*)item + 8));
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    SelectSetItem selectItem = new SelectSetItem();
                    IntPtr layerPtr = new IntPtr(*(Int32*)item);
                    selectItem.Layer = new VectorLayer(layerPtr, this);
                    selectItem.IDList = new List<Int64>();
                    selectItem.IDList.Add(*(Int64*)((byte*)item + 8));
                    result.Add(selectItem);
                }
            }
            return result;
        }
        /// <summary>
        /// mode is cast to the native UnionMode, so the numeric values of the two enums must agree.
        /// A null selectSet returns false before any native call, and Module1.gla runs only after a
        /// positive result.
        /// </summary>
        public unsafe Boolean Union(SelectSet selectSet, UnionMode mode)
        {
            if (this.m_native == null || selectSet == null)
            {
                return false;
            }
            global::CGSelectSet* other = null;
            if (selectSet != null)
            {
                IntPtr handle = selectSet.Handle;
                other = (global::CGSelectSet*)handle.ToPointer();
            }
            Int32 result = global::Module1.gkx(this.m_native, other, (global::UnionMode)mode);
            if (result > 0)
            {
                global::Module1.gla(this.m_native);
            }
            return result > 0;
        }
        /// <summary>
        /// trans may be null and is then passed as a null pointer. dx, dy and logCoord go unchanged
        /// to Module1.gks, and a positive result means success.
        /// </summary>
        public unsafe Boolean Move(Double dx, Double dy, Boolean logCoord, Transformation trans)
        {
            if (this.m_native == null)
            {
                return false;
            }
            global::CGTransformation* nativeTrans = null;
            if (trans != null)
            {
                IntPtr handle = trans.Handle;
                nativeTrans = (global::CGTransformation*)handle.ToPointer();
            }
            Int32 result = global::Module1.gks(this.m_native, dx, dy, logCoord, nativeTrans);
            return result > 0;
        }
        /// <summary>
        /// dot is required. Its X and Y go to Module1.gkr together with angle, logCoord and the
        /// optional transformation.
        /// </summary>
        public unsafe Boolean Rotate(GeoObjects.Geometry.Dot dot, Double angle, Boolean logCoord, Transformation trans)
        {
            if (this.m_native == null || dot == null)
            {
                return false;
            }
            global::CGTransformation* nativeTrans = null;
            if (trans != null)
            {
                IntPtr handle = trans.Handle;
                nativeTrans = (global::CGTransformation*)handle.ToPointer();
            }
            Int32 result = global::Module1.gkr(this.m_native, dot.X, dot.Y, angle, logCoord, nativeTrans);
            return result > 0;
        }
        /// <summary>
        /// Works like Rotate, passing separate X and Y scales to Module1.gkq.
        /// </summary>
        public unsafe Boolean Zoom(GeoObjects.Geometry.Dot dot, Double zoomScaleX, Double zoomScaleY, Boolean logCoord, Transformation trans)
        {
            if (this.m_native == null || dot == null)
            {
                return false;
            }
            global::CGTransformation* nativeTrans = null;
            if (trans != null)
            {
                IntPtr handle = trans.Handle;
                nativeTrans = (global::CGTransformation*)handle.ToPointer();
            }
            Int32 result = global::Module1.gkq(this.m_native, dot.X, dot.Y, zoomScaleX, zoomScaleY, logCoord, nativeTrans);
            return result > 0;
        }
        /// <summary>
        /// Native subscription follows the first and last handler. Adding h1 calls ebp, adding h2
        /// calls nothing, removing h1 calls nothing, and removing h2 calls ebo. Both calls also
        /// need a listener for which Module1.crm is true.
        /// </summary>
        public unsafe event SelectSetChangedHandler SelectSetChanged
        {
            add
            {
                if (this.m_SelectSetChanged == null && this.m_listener != null && global::Module1.crm(this.m_listener))
                {
                    global::Module1.ebp((global::CGEvents*)this.m_native, (global::GListener*)this.m_listener, global::EventType.SelectSetChanged);
                }
                this.m_SelectSetChanged += value;
            }
            remove
            {
                this.m_SelectSetChanged -= value;
                if (this.m_SelectSetChanged == null && this.m_listener != null && global::Module1.crm(this.m_listener))
                {
                    global::Module1.ebo((global::CGEvents*)this.m_native, (global::GListener*)this.m_listener, global::EventType.SelectSetChanged);
                }
            }
        }
        private void raise_SelectSetChanged(SelectSet e)
        {
            if (this.m_SelectSetChanged != null)
            {
                this.m_SelectSetChanged.Invoke(e);
            }
        }
        /// <summary>
        /// ebo is called here only while handlers are still attached, because the remove accessor
        /// already unhooked the listener when the last handler left. The listener is deleted before
        /// the GC handle is freed, so it never holds a function pointer to a delegate that is no
        /// longer pinned.
        /// </summary>
        private unsafe void UnRegisterSelectSetCallback()
        {
            if (this.m_native != null && this.m_listener != null && global::Module1.crm(this.m_listener) && this.m_SelectSetChanged != null)
            {
                global::Module1.ebo((global::CGEvents*)this.m_native, (global::GListener*)this.m_listener, global::EventType.SelectSetChanged);
            }
            if (this.m_listener != null)
            {
                global::Module1.delete(this.m_listener);
                this.m_listener = null;
            }
            if (this.m_hDelegateHandleSelectSetChanged.IsAllocated)
            {
                this.m_hDelegateHandleSelectSetChanged.Free();
            }
        }
        /// <summary>
        /// A null argument is ignored. Otherwise the set pointer is read from the event args
        /// through Module1.ebl, and handlers receive a new non-owning SelectSet for it rather than
        /// this object.
        /// </summary>
        private unsafe void OnSelectSetChanged(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            global::CGCommonEventArgs* args = (global::CGCommonEventArgs*)lParam;
            IntPtr handle = new IntPtr(global::Module1.ebl(args));
            this.raise_SelectSetChanged(new SelectSet(handle));
        }
        /// <summary>
        /// Both paths end in jfy. Because jfy nulls the listener and the set pointer, a repeated
        /// disposal finds both already null.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.jfy();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Matches the native callback shape; a delegate of this type is the one pinned in
        /// m_hDelegateHandleSelectSetChanged.
        /// </summary>
        private unsafe delegate void EventHandler(void* lParam);
        public delegate void SelectSetChangedHandler(SelectSet e);
        /// <summary>
        /// Creates the native listener and sets the change callback on it; the GC handle keeps the
        /// delegate alive while native code holds its function pointer, until
        /// UnRegisterSelectSetCallback frees it.
        /// </summary>
        private unsafe Boolean RegisterSelectSetCallback()
        {
            this.m_listener = global::Module1.CreateSelectSetListener();
            if (this.m_listener == null)
            {
                return false;
            }
            EventHandler handler = new EventHandler(this.OnSelectSetChanged);
            this.m_hDelegateHandleSelectSetChanged = GCHandle.Alloc(handler);
            IntPtr ip = Marshal.GetFunctionPointerForDelegate(handler);
            // This only stores the callback on the listener; the SelectSetChanged add accessor
            // later ties it to the set's events.
            this.m_listener->SetCallback(ip.ToPointer(), global::EventType.SelectSetChanged);
            return true;
        }
        /// <summary>
        /// Unhooks and deletes the listener, then frees the native set only when this wrapper owns
        /// it.
        /// </summary>
        private unsafe void jfy()
        {
            this.UnRegisterSelectSetCallback();
            if (this.m_isFree && this.m_native != null)
            {
                global::Module1.delete(this.m_native);
            }
            // The pointer is nulled even when borrowed, so every later call returns false, 0 or
            // null.
            this.m_native = null;
        }
}

public partial class LayerEnum : IDisposable
{
        /// <summary>
        /// An owning holder, so disposal releases the enumerator through crv.
        /// </summary>
        private readonly NativeLayerEnumPtr m_native;
        /// <summary>
        /// A new enumerator owning zeroed native memory, which the map initialises in place.
        /// </summary>
        public unsafe LayerEnum()
        {
            this.m_native = new NativeLayerEnumPtr((global::CGLayerEnum*)global::Module1.@new((uint)sizeof(global::CGLayerEnum)));
        }
        /// <summary>
        /// Each native layer the enumerator reaches is turned into a MapLayer by
        /// MapLayer.GetLayerInstance.
        /// </summary>
        private MapLayer GetLayerInstance(IntPtr handle)
        {
            return MapLayer.GetLayerInstance(handle);
        }
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr((global::CGLayerEnum*)this.m_native);
            }
        }
        /// <summary>
        /// A positive result from Module1.huu means success; the method also returns false when
        /// there is no enumerator.
        /// </summary>
        public unsafe Boolean MoveToFirst()
        {
            if ((global::CGLayerEnum*)this.m_native == null)
            {
                return false;
            }
            Int32 result = global::Module1.huu(NativeLayerEnumPtr.op_MemberSelection(this.m_native));
            return result > 0;
        }
        public unsafe Boolean MoveToLast()
        {
            if ((global::CGLayerEnum*)this.m_native == null)
            {
                return false;
            }
            Int32 result = global::Module1.hut(NativeLayerEnumPtr.op_MemberSelection(this.m_native));
            return result > 0;
        }
        /// <summary>
        /// Returns null when there is no enumerator or Module1.hus yields no layer, so a caller's
        /// loop stops at the first null.
        /// </summary>
        public unsafe MapLayer Next()
        {
            if ((global::CGLayerEnum*)this.m_native == null)
            {
                return null;
            }
            global::GLayer* layer = global::Module1.hus(NativeLayerEnumPtr.op_MemberSelection(this.m_native));
            if (layer == null)
            {
                return null;
            }
            IntPtr handle = new IntPtr(layer);
            return this.GetLayerInstance(handle);
        }
        /// <summary>
        /// The mirror of Next, using Module1.hur.
        /// </summary>
        public unsafe MapLayer Prev()
        {
            if ((global::CGLayerEnum*)this.m_native == null)
            {
                return null;
            }
            global::GLayer* layer = global::Module1.hur(NativeLayerEnumPtr.op_MemberSelection(this.m_native));
            if (layer == null)
            {
                return null;
            }
            IntPtr handle = new IntPtr(layer);
            return this.GetLayerInstance(handle);
        }
        public void DisposeManaged()
        {
        }
        /// <summary>
        /// The finally block releases the owned enumerator even if DisposeManaged throws.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
}
}
