/*
 * Wraps native tile-cache, layer and tile-header records for managed code, mostly by reading and
 * writing fixed byte offsets inside native blocks. Each pointer holder class keeps one raw native
 * block plus a free flag that decides whether the block is passed to Module1.delete on release or
 * replacement. GeoGTileHeadInfo and GeoGTileLevelInfo read through such a holder, returning zero
 * or null and ignoring writes while no block is attached. The head record embeds 21 level records
 * of 64 bytes each from offset 72, handed out one at a time by the Levels indexer. MapSetLayer's
 * CallBack wraps a native message in a MapSetLog and raises QueryLog to managed subscribers.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Geometry;
namespace RalteTec.GeoMap {
  /// <summary>
  /// Holds a raw GTileCache pointer, obtained either from a caller-supplied handle or from
  /// Module1.ebn.
  /// </summary>
  public class TileCache : IDisposable {
    /// <summary>
    /// Public, so callers can read or replace the pointer directly; Handle returns this same value
    /// as an IntPtr.
    /// </summary>
    public unsafe GTileCache* m_native;
    /// <summary>
    /// Reinterprets the handle as a GTileCache pointer, with no validation and no copy, so the
    /// wrapper shares the caller's block.
    /// </summary>
    public unsafe TileCache(IntPtr handle) {
      m_native = (GTileCache*) ((void*) handle);
    }
    /// <summary>
    /// Gets its block from Module1.ebn rather than from a caller.
    /// </summary>
    public unsafe TileCache() {
      m_native = (GTileCache*) Module1.ebn();
    }
    private void ReleaseUnmanaged() {
    }
    private void ReleaseManaged() {
      ReleaseUnmanaged();
    }
    /// <summary>
    /// Returns the stored pointer as an IntPtr so it can be passed back to the handle constructor
    /// or to other native calls; a zero result means no block is held.
    /// </summary>
    public unsafe IntPtr Handle {
      get {
        IntPtr num = new IntPtr((void*) m_native);
        return num;
      }
    }
    /// <summary>
    /// Managed disposal goes through ReleaseManaged, which itself calls ReleaseUnmanaged, so both
    /// branches end at the same routine.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        ReleaseManaged();
      }
      else {
        ReleaseUnmanaged();
      }
    }
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
  public partial class ImageLayer : MapLayer {
    private object m_parent;
    private void ReleaseManaged() {
      jhg();
    }
    /// <summary>
    /// On explicit disposal, jhg runs through ReleaseManaged; the finally block makes sure
    /// MapLayer's own Dispose(true) still runs if jhg throws. The non-disposing path calls jhg
    /// directly and then Dispose(false) on the base, so both paths release this layer before its
    /// base.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        try {
          ReleaseManaged();
        }
        finally {
          base.Dispose(true);
        }
      }
      else {
        try {
          jhg();
        }
        finally {
          base.Dispose(false);
        }
      }
    }
  }
  public partial class RasCatalogLayer : MapLayer {
    private object m_parent;
    private void ReleaseManaged() {
      jhi();
    }
    /// <summary>
    /// Same order as the other layer wrappers: jhi first, then MapLayer disposal, with the base
    /// call guarded by finally so an exception from jhi does not skip it.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        try {
          ReleaseManaged();
        }
        finally {
          base.Dispose(true);
        }
      }
      else {
        try {
          jhi();
        }
        finally {
          base.Dispose(false);
        }
      }
    }
  }
  public partial class MapSetLayer : GroupLayer {
    /// <summary>
    /// Backing multicast delegate for the QueryLog event; it is null while nobody is subscribed.
    /// </summary>
    private MapSetLayer.QueryLogHandle m_queryLog;
    private GCHandle m_PreCallBackDelegateHandle;
    private IntPtr m_CallBackPtr;
    private object m_parent;
    private void ReleaseManaged() {
      jhl();
    }
    /// <summary>
    /// Both accessors are Synchronized, so they lock on this instance while combining or removing
    /// handlers. A concurrent subscribe and unsubscribe therefore cannot lose an update to
    /// m_queryLog.
    /// </summary>
    public event MapSetLayer.QueryLogHandle QueryLog {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.m_queryLog = (MapSetLayer.QueryLogHandle) Delegate.Combine((Delegate) this.m_queryLog, (Delegate) value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.m_queryLog = (MapSetLayer.QueryLogHandle) Delegate.Remove((Delegate) this.m_queryLog, (Delegate) value);
      }
    }
    /// <summary>
    /// Copies m_queryLog into a local before testing it, so a handler removed on another thread
    /// between the null check and the call cannot cause a null invocation. With no subscribers the
    /// result is 0. With several subscribers the standard multicast rule applies: every handler
    /// runs, but only the last one's int return value is returned.
    /// </summary>
    [SpecialName]
    protected int raise_QueryLog(object value0, MapSetLog value1) {
      MapSetLayer.QueryLogHandle queryLogHandle = (MapSetLayer.QueryLogHandle) null;
      int num;
      queryLogHandle = this.m_queryLog;
      if (queryLogHandle != null) {
        num = queryLogHandle(value0, value1);
      }
      else {
        num = 0;
      }
      return num;
    }
    /// <summary>
    /// Returns null for any of five failures: no native object, no listener, a null or empty name,
    /// Module1.cyf rejecting the listener, or the two-argument GetProperty overload reporting
    /// failure. Only when every check passes is the value from that overload returned, so callers
    /// cannot tell a missing property from one whose value is null.
    /// </summary>
    public override unsafe object GetProperty(string name) {
      object numValue = (object) null;
      object result = (object) null;
      object obj;
      if (this.m_native == null || m_listener == null || string.IsNullOrEmpty(name)) {
        obj = (object) null;
      }
      else if (!Module1.cyf(this.m_listener)) {
        obj = (object) null;
      }
      else if (!GetProperty(name, out numValue)) {
        obj = (object) null;
      }
      else {
        result = numValue;
        obj = result;
      }
      return obj;
    }
    /// <summary>
    /// Each native message pointer becomes a fresh MapSetLog wrapping that address. It is then
    /// raised through raise_QueryLog with this layer as sender, and the handlers' int result is
    /// discarded here.
    /// </summary>
    private unsafe void CallBack(void* msg) {
      MapSetLog mapSetLog = (MapSetLog) null;
      IntPtr num = new IntPtr(msg);
      mapSetLog = new MapSetLog(num);
      raise_QueryLog((object) this, mapSetLog);
    }
    /// <summary>
    /// jhl is released before GroupLayer's Dispose, following the same try/finally order as the
    /// other layer classes.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        try {
          ReleaseManaged();
        }
        finally {
          base.Dispose(true);
        }
      }
      else {
        try {
          jhl();
        }
        finally {
          base.Dispose(false);
        }
      }
    }
    /// <summary>
    /// Delegate shape matching CallBack, taking a raw message pointer.
    /// </summary>
    private unsafe delegate void PreCallBackDelegate(void* msg);
    /// <summary>
    /// Handler signature for QueryLog; the int a handler returns is what raise_QueryLog passes
    /// back.
    /// </summary>
    public delegate int QueryLogHandle(object sender, MapSetLog e);
  }
  public partial class MapSetFrmLayer : MapLayer {
    private object m_parent;
    private void ReleaseManaged() {
      jhn();
    }
    /// <summary>
    /// Runs jhn before base MapLayer disposal, guarded so the base call still happens if jhn
    /// throws.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        try {
          ReleaseManaged();
        }
        finally {
          base.Dispose(true);
        }
      }
      else {
        try {
          jhn();
        }
        finally {
          base.Dispose(false);
        }
      }
    }
  }
  public partial class MapSetClsLayer : MapLayer {
    private object m_parent;
    private void ReleaseManaged() {
      jhp();
    }
    /// <summary>
    /// Runs jhp before base MapLayer disposal, in the same guarded order.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        try {
          ReleaseManaged();
        }
        finally {
          base.Dispose(true);
        }
      }
      else {
        try {
          jhp();
        }
        finally {
          base.Dispose(false);
        }
      }
    }
  }
}
/// <summary>
/// Owns at most one GTileLevelInfo pointer. _bFree decides whether that block goes to
/// Module1.delete when it is released or replaced.
/// </summary>
internal class TileLevelInfoPointer : IDisposable {
  private unsafe GTileLevelInfo* _ptr;
  /// <summary>
  /// True by default, meaning the holder owns the block. Setting it false turns both
  /// ReleaseUnmanaged and the delete in Attach into no-ops for whatever block is held.
  /// </summary>
  private bool _bFree;
  public unsafe TileLevelInfoPointer() {
    this._ptr = null;
    this._bFree = true;
  }
  /// <summary>
  /// Does nothing when the block is not owned or there is none. After a delete the pointer is
  /// cleared, so a second call finds null and returns without deleting twice.
  /// </summary>
  private unsafe void ReleaseUnmanaged() {
    if (!this._bFree || this._ptr == null)
      return;
    Module1.delete((void*) this._ptr);
    this._ptr = null;
  }
  private void ReleaseManaged() {
    this.ReleaseUnmanaged();
  }
  /// <summary>
  /// Assignment-style helper: attaches the new pointer by Attach's rules and returns this holder,
  /// so calls can be chained.
  /// </summary>
  [SpecialName]
  public unsafe TileLevelInfoPointer op_Assign(GTileLevelInfo* t) {
    this.Attach(t);
    return this;
  }
  /// <summary>
  /// Raw access used by GeoGTileLevelInfo to compute field addresses; it does not check for null,
  /// so callers test the pointer first.
  /// </summary>
  [SpecialName]
  public static unsafe GTileLevelInfo* op_MemberSelection(TileLevelInfoPointer an) {
    return an._ptr;
  }
  /// <summary>
  /// Lets a holder be used wherever a GTileLevelInfo pointer is expected, as in the null tests and
  /// Handle of GeoGTileLevelInfo.
  /// </summary>
  public static unsafe implicit operator GTileLevelInfo*(TileLevelInfoPointer an) {
    return an._ptr;
  }
  /// <summary>
  /// Gives up the pointer without deleting it and leaves the holder empty. Whoever receives the
  /// returned pointer becomes responsible for it.
  /// </summary>
  public unsafe GTileLevelInfo* Detach() {
    GTileLevelInfo* ptr1 = this._ptr;
    this._ptr = null;
    GTileLevelInfo* ptr2 = ptr1;
    return ptr2;
  }
  /// <summary>
  /// A zero pointer is handled by Detach, which drops the current block without deleting it. A
  /// non-zero pointer replaces the current one.
  /// </summary>
  public unsafe void Attach(GTileLevelInfo* t) {
    if ((IntPtr) t != IntPtr.Zero) {
      // Re-attaching the block already held must return early; otherwise the delete below would
      // free the very block being kept.
      if ((IntPtr) this._ptr == (IntPtr) t)
        return;
      // The previous block is deleted before the new one is taken, while _bFree is set.
      if (this._bFree)
        Module1.delete((void*) this._ptr);
      this._ptr = t;
    }
    else
      this.Detach();
  }
  /// <summary>
  /// Call with false before attaching memory this holder must not free, such as a block embedded
  /// inside another native record.
  /// </summary>
  public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree) {
    this._bFree = bfree;
  }
  /// <summary>
  /// Both branches reach ReleaseUnmanaged, so owned memory is deleted whether or not disposal is
  /// explicit.
  /// </summary>
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
    if (disposing) {
      this.ReleaseManaged();
    }
    else {
      this.ReleaseUnmanaged();
    }
  }
  public void Dispose() {
    this.Dispose(true);
    GC.SuppressFinalize((object) this);
  }
}
namespace RalteTec.GeoMap {
  public partial class GeoGTileLevelInfo : IDisposable {
    /// <summary>
    /// Readonly reference to the holder, though the holder's own pointer can still change through
    /// Attach or Detach.
    /// </summary>
    private readonly TileLevelInfoPointer m_native;
    /// <summary>
    /// Cache for TileLogicRect; the getter refreshes it from native memory whenever a block is
    /// attached.
    /// </summary>
    private RalteTec.GeoObjects.Geometry.Rect m_rect;
    public unsafe IntPtr Handle {
      get {
        IntPtr num = new IntPtr((void*) (GTileLevelInfo*) this.m_native);
        return num;
      }
    }
    /// <summary>
    /// Offset 0 of the level record, an 8-byte double. Reads return 0.0 and writes are ignored
    /// while no block is attached; every accessor below follows this rule.
    /// </summary>
    public unsafe double Scale {
      get {
        double num;
        if ((GTileLevelInfo*) this.m_native != null)
          num = *(double*) TileLevelInfoPointer.op_MemberSelection(this.m_native);
        else
          num = 0.0;
        return num;
      }
      set {
        if ((GTileLevelInfo*) this.m_native == null)
          return;
        *(double*) TileLevelInfoPointer.op_MemberSelection(this.m_native) = value;
      }
    }
    /// <summary>
    /// Byte offset 8, the second double; YTileLogic follows at 16.
    /// </summary>
    public unsafe double XTileLogic {
      get {
        double num;
        if ((GTileLevelInfo*) this.m_native != null)
          num = *(double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 8L);
        else
          num = 0.0;
        return num;
      }
      set {
        if ((GTileLevelInfo*) this.m_native == null)
          return;
        *(double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 8L) = value;
      }
    }
    public unsafe double YTileLogic {
      get {
        double num;
        if ((GTileLevelInfo*) this.m_native != null)
          num = *(double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 16L);
        else
          num = 0.0;
        return num;
      }
      set {
        if ((GTileLevelInfo*) this.m_native == null)
          return;
        *(double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 16L) = value;
      }
    }
    /// <summary>
    /// Ints at offsets 24 and 28 (EndRow). After them the rectangle takes four doubles at 32, 40,
    /// 48 and 56, making the level record 64 bytes, which matches the stride used by the Levels
    /// indexer.
    /// </summary>
    public unsafe int BeginRow {
      get {
        int num;
        if ((GTileLevelInfo*) this.m_native != null)
          num = *(int*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 24L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileLevelInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 24L) = value;
      }
    }
    public unsafe int EndRow {
      get {
        int num;
        if ((GTileLevelInfo*) this.m_native != null)
          num = *(int*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 28L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileLevelInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 28L) = value;
      }
    }
    /// <summary>
    /// The getter copies the four native doubles into m_rect and returns it. With no native block,
    /// it returns m_rect as last set or read.
    /// </summary>
    [SettingsBindable(true)]
    public unsafe RalteTec.GeoObjects.Geometry.Rect TileLogicRect {
      get {
        if ((GTileLevelInfo*) this.m_native != null) {
          this.m_rect.XMin = *(double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 32L);
          this.m_rect.YMin = *(double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 40L);
          this.m_rect.XMax = *(double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 48L);
          this.m_rect.YMax = *(double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 56L);
        }
        return this.m_rect;
      }
      // A null value or a missing block leaves both native memory and m_rect unchanged.
      set {
        if ((GTileLevelInfo*) this.m_native == null || (object) value == null)
          return;
        // Each coordinate is written to native memory first and then read back into m_rect, so the
        // cache always matches what native memory holds.
        double* local1 = (double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 32L);
        *local1 = value.XMin;
        this.m_rect.XMin = *local1;
        double* local2 = (double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 40L);
        *local2 = value.YMin;
        this.m_rect.YMin = *local2;
        double* local3 = (double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 48L);
        *local3 = value.XMax;
        this.m_rect.XMax = *local3;
        double* local4 = (double*) ((long) TileLevelInfoPointer.op_MemberSelection(this.m_native) + 56L);
        *local4 = value.YMax;
        this.m_rect.YMax = *local4;
      }
    }
    public void ReleaseManaged() {
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        try {
          this.ReleaseManaged();
        }
        finally {
          ((IDisposable) this.m_native).Dispose();
        }
      }
    }
    public void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
}
/// <summary>
/// Same ownership model as TileLevelInfoPointer, applied to GTileHeadInfo blocks: _bFree gates
/// every delete, and Detach hands the pointer back without freeing it.
/// </summary>
internal class TileHeadInfoPointer : IDisposable {
  private unsafe GTileHeadInfo* _ptr;
  private bool _bFree;
  public unsafe TileHeadInfoPointer() {
    this._ptr = null;
    this._bFree = true;
  }
  private unsafe void ReleaseUnmanaged() {
    if (!this._bFree || this._ptr == null)
      return;
    Module1.delete((void*) this._ptr);
    this._ptr = null;
  }
  private void ReleaseManaged() {
    this.ReleaseUnmanaged();
  }
  [SpecialName]
  public unsafe TileHeadInfoPointer op_Assign(GTileHeadInfo* t) {
    this.Attach(t);
    return this;
  }
  [SpecialName]
  public static unsafe GTileHeadInfo* op_MemberSelection(TileHeadInfoPointer an) {
    return an._ptr;
  }
  public static unsafe implicit operator GTileHeadInfo*(TileHeadInfoPointer an) {
    return an._ptr;
  }
  public unsafe GTileHeadInfo* Detach() {
    GTileHeadInfo* ptr1 = this._ptr;
    this._ptr = null;
    GTileHeadInfo* ptr2 = ptr1;
    return ptr2;
  }
  /// <summary>
  /// A zero argument detaches without deleting. The same pointer returns early, and any other
  /// pointer replaces the held one after the optional delete.
  /// </summary>
  public unsafe void Attach(GTileHeadInfo* t) {
    if ((IntPtr) t != IntPtr.Zero) {
      if ((IntPtr) this._ptr == (IntPtr) t)
        return;
      if (this._bFree)
        Module1.delete((void*) this._ptr);
      this._ptr = t;
    }
    else
      this.Detach();
  }
  public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree) {
    this._bFree = bfree;
  }
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
    if (disposing) {
      this.ReleaseManaged();
    }
    else {
      this.ReleaseUnmanaged();
    }
  }
  public void Dispose() {
    this.Dispose(true);
    GC.SuppressFinalize((object) this);
  }
}
namespace RalteTec.GeoMap {
  public partial class GeoGTileHeadInfo : IDisposable {
    /// <summary>
    /// Holder for the head record; every property below computes its address from this holder's
    /// pointer.
    /// </summary>
    private readonly TileHeadInfoPointer m_native;
    public unsafe IntPtr Handle {
      get {
        IntPtr num = new IntPtr((void*) (GTileHeadInfo*) this.m_native);
        return num;
      }
    }
    /// <summary>
    /// Offset 0 is TileHeight. TileWidth, TileType, BeginLevel and EndLevel follow as 4-byte ints
    /// at 4, 8, 12 and 16. No accessor reads bytes 20 to 23.
    /// </summary>
    public unsafe int TileHeight {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) TileHeadInfoPointer.op_MemberSelection(this.m_native);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) TileHeadInfoPointer.op_MemberSelection(this.m_native) = value;
      }
    }
    public unsafe int TileWidth {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 4L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 4L) = value;
      }
    }
    public unsafe int TileType {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 8L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 8L) = value;
      }
    }
    public unsafe int BeginLevel {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 12L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 12L) = value;
      }
    }
    public unsafe int EndLevel {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 16L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 16L) = value;
      }
    }
    /// <summary>
    /// Doubles start at 24: OriginX, then OriginY at 32 and the extent XMin, YMin, XMax, YMax at 40
    /// through 64, ending at byte 72 where the level array begins.
    /// </summary>
    public unsafe double OriginX {
      get {
        double num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 24L);
        else
          num = 0.0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 24L) = value;
      }
    }
    public unsafe double OriginY {
      get {
        double num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 32L);
        else
          num = 0.0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 32L) = value;
      }
    }
    public unsafe double XMin {
      get {
        double num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 40L);
        else
          num = 0.0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 40L) = value;
      }
    }
    public unsafe double YMin {
      get {
        double num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 48L);
        else
          num = 0.0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 48L) = value;
      }
    }
    public unsafe double XMax {
      get {
        double num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 56L);
        else
          num = 0.0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 56L) = value;
      }
    }
    public unsafe double YMax {
      get {
        double num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 64L);
        else
          num = 0.0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(double*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 64L) = value;
      }
    }
    /// <summary>
    /// Offset 1416 lies just past the level array: 72 + 21 × 64 = 1416. The int settings that
    /// follow sit at 4-byte steps up to GroupSize at 1440.
    /// </summary>
    public unsafe int ImgQuality {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1416L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1416L) = value;
      }
    }
    public unsafe int GifTransparentFlag {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1420L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1420L) = value;
      }
    }
    public unsafe int JpgCompactRate {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1424L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1424L) = value;
      }
    }
    public unsafe int BackClr {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1428L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1428L) = value;
      }
    }
    public unsafe int QualityMode {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1432L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1432L) = value;
      }
    }
    /// <summary>
    /// Stored natively as an int. Any non-zero value reads as true, and writes store exactly 1 or
    /// 0.
    /// </summary>
    public unsafe bool ChgPal {
      [return: MarshalAs(UnmanagedType.U1)] get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1436L);
        else
          num = 0;
        return num != 0;
      }
      [param: MarshalAs(UnmanagedType.U1)] set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1436L) = !value ? 0 : 1;
      }
    }
    public unsafe int GroupSize {
      get {
        int num;
        if ((GTileHeadInfo*) this.m_native != null)
          num = *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1440L);
        else
          num = 0;
        return num;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        *(int*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1440L) = value;
      }
    }
    /// <summary>
    /// Title occupies 128 bytes, from 1448 up to Author at 1576. Reads convert from that address
    /// through Module1.UnManagedString2ManagedStringA and return null when no block is attached.
    /// </summary>
    public unsafe string Title {
      get {
        string str;
        if ((GTileHeadInfo*) this.m_native != null) {
          sbyte* numPtr = (sbyte*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1448L);
          str = Module1.UnManagedString2ManagedStringA(numPtr);
        }
        else
          str = (string) null;
        return str;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        // When Module1.ManagedString2UnmanagedStringA returns null, the setter returns and the old
        // text stays in place.
        sbyte* numPtr2 = Module1.ManagedString2UnmanagedStringA(value);
        if (numPtr2 == null)
          return;
        uint size;
        // At most 127 bytes are copied so the terminator fits in the 128-byte slot. For example, a
        // 200-byte title copies 127 bytes and puts the zero at byte 1575, the slot's last byte,
        // leaving Author at 1576 intact.
        if (Module1.strlen(numPtr2) > 127U) {
          size = 127U;
        }
        else {
          size = Module1.strlen(numPtr2);
        }
        sbyte* dest = (sbyte*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1448L);
        Module1.memcpy((void*) dest, (void*) numPtr2, size);
        // memcpy does not add a terminator, so one is written right after the copied bytes.
        // Without it a shorter new title would run on into the old one's leftover characters.
        dest[size] = 0;
        sbyte* memory = numPtr2;
        // The temporary converted buffer goes to Module1.dic only after the copy into the record
        // is complete.
        Module1.dic((void*) memory);
      }
    }
    /// <summary>
    /// Same 127-byte cap and terminator as Title, in the 128-byte slot from 1576 to 1704.
    /// </summary>
    public unsafe string Author {
      get {
        string str;
        if ((GTileHeadInfo*) this.m_native != null) {
          sbyte* numPtr = (sbyte*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1576L);
          str = Module1.UnManagedString2ManagedStringA(numPtr);
        }
        else
          str = (string) null;
        return str;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        sbyte* numPtr2 = Module1.ManagedString2UnmanagedStringA(value);
        if (numPtr2 == null)
          return;
        uint size;
        if (Module1.strlen(numPtr2) > 127U) {
          size = 127U;
        }
        else {
          size = Module1.strlen(numPtr2);
        }
        sbyte* dest = (sbyte*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1576L);
        Module1.memcpy((void*) dest, (void*) numPtr2, size);
        dest[size] = 0;
        sbyte* memory = numPtr2;
        Module1.dic((void*) memory);
      }
    }
    /// <summary>
    /// Same conversion, cap and terminator as Title, starting at offset 1704; no property here
    /// reads past it.
    /// </summary>
    public unsafe string Remark {
      get {
        string str;
        if ((GTileHeadInfo*) this.m_native != null) {
          sbyte* numPtr = (sbyte*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1704L);
          str = Module1.UnManagedString2ManagedStringA(numPtr);
        }
        else
          str = (string) null;
        return str;
      }
      set {
        if ((GTileHeadInfo*) this.m_native == null)
          return;
        sbyte* numPtr2 = Module1.ManagedString2UnmanagedStringA(value);
        if (numPtr2 == null)
          return;
        uint size;
        if (Module1.strlen(numPtr2) > 127U) {
          size = 127U;
        }
        else {
          size = Module1.strlen(numPtr2);
        }
        sbyte* dest = (sbyte*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 1704L);
        Module1.memcpy((void*) dest, (void*) numPtr2, size);
        dest[size] = 0;
        sbyte* memory = numPtr2;
        Module1.dic((void*) memory);
      }
    }
    /// <summary>
    /// Exposed to other .NET languages under the name Levels. An index out of range, or a missing
    /// head block, yields null instead of throwing.
    /// </summary>
    [IndexerName("Levels")]
    public unsafe GeoGTileLevelInfo this[int index] {
      get {
        GeoGTileLevelInfo tileLevelInfo;
        // Valid indexes are 0 to 20 inclusive, giving 21 levels.
        if ((GTileHeadInfo*) this.m_native != null && index >= 0 && index <= 20) {
          // Each level record is 64 bytes, starting at 72. For example, index 3 maps to 72 + 3 ×
          // 64 = 264 bytes into the head record, and the address is handed to a new
          // GeoGTileLevelInfo.
          IntPtr levelPtr = new IntPtr((void*) ((long) TileHeadInfoPointer.op_MemberSelection(this.m_native) + 72L + (long) index * 64L));
          tileLevelInfo = new GeoGTileLevelInfo(levelPtr);
        }
        else
          tileLevelInfo = (GeoGTileLevelInfo) null;
        return tileLevelInfo;
      }
    }
    public void ReleaseManaged() {
    }
    /// <summary>
    /// Only explicit disposal releases anything. It disposes the holder in a finally block, and
    /// whether the block is deleted then depends on the holder's _bFree flag.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        try {
          this.ReleaseManaged();
        }
        finally {
          ((IDisposable) this.m_native).Dispose();
        }
      }
    }
    public void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
}
/// <summary>
/// Holds one GCachDisplayInfo pointer under the same rules as the other holders: deletion only
/// while _bFree is true, no deletion on Detach, and an early return when the held pointer is
/// attached again.
/// </summary>
internal class CachDisplayInfoPointer : IDisposable {
  private unsafe GCachDisplayInfo* _ptr;
  private bool _bFree;
  public unsafe CachDisplayInfoPointer() {
    this._ptr = null;
    this._bFree = true;
  }
  private unsafe void ReleaseUnmanaged() {
    if (!this._bFree || this._ptr == null)
      return;
    Module1.delete((void*) this._ptr);
    this._ptr = null;
  }
  private void ReleaseManaged() {
    this.ReleaseUnmanaged();
  }
  [SpecialName]
  public unsafe CachDisplayInfoPointer op_Assign(GCachDisplayInfo* t) {
    this.Attach(t);
    return this;
  }
  [SpecialName]
  public static unsafe GCachDisplayInfo* op_MemberSelection(CachDisplayInfoPointer an) {
    return an._ptr;
  }
  public static unsafe implicit operator GCachDisplayInfo*(CachDisplayInfoPointer an) {
    return an._ptr;
  }
  public unsafe GCachDisplayInfo* Detach() {
    GCachDisplayInfo* ptr1 = this._ptr;
    this._ptr = null;
    GCachDisplayInfo* ptr2 = ptr1;
    return ptr2;
  }
  public unsafe void Attach(GCachDisplayInfo* t) {
    if ((IntPtr) t != IntPtr.Zero) {
      if ((IntPtr) this._ptr == (IntPtr) t)
        return;
      if (this._bFree)
        Module1.delete((void*) this._ptr);
      this._ptr = t;
    }
    else
      this.Detach();
  }
  /// <summary>
  /// Passing false leaves the held block alone on release and on replacement.
  /// </summary>
  public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree) {
    this._bFree = bfree;
  }
  /// <summary>
  /// Both branches release through ReleaseUnmanaged, so an owned block is deleted on either
  /// disposal path.
  /// </summary>
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
    if (disposing) {
      this.ReleaseManaged();
    }
    else {
      this.ReleaseUnmanaged();
    }
  }
  public void Dispose() {
    this.Dispose(true);
    GC.SuppressFinalize((object) this);
  }
}
