/*
 * Exposes a native CGcpOption block as typed properties, each reading or writing a fixed byte
 * offset in it. The block is created in the constructor, and Handle lends its address to native
 * callers such as RasGcpErrCalc. Once freed, the pointer is null, so every getter returns 0 and
 * every setter does nothing.
 */
using System;

namespace RalteTec.RasEdit {
  public class RasGcpOption : IDisposable {
    /// <summary>
    /// Holds what InitializeOption returns for the freshly allocated block; _dtor deletes it and
    /// sets it to null.
    /// </summary>
    private unsafe CGcpOption* m_native;

    /// <summary>
    /// A native option block of its own, set to the native defaults; Dispose frees it.
    /// </summary>
    public unsafe RasGcpOption() {
      this.m_native = Module1.InitializeOption((CGcpOption*) Module1.@new((uint) sizeof(CGcpOption)));
    }

    private unsafe void _dtor() {
      Module1.@delete((void*) this.m_native);
      this.m_native = null;
    }

    /// <summary>
    /// Returns IntPtr.Zero once the block is freed, so the address is usable only until Dispose.
    /// </summary>
    public unsafe IntPtr Handle {
      get {
        return new IntPtr((void*) this.m_native);
      }
    }

    /// <summary>
    /// Layout read by these properties: ints at 0 and 4, a double at 8, doubles from 904 to 936 in
    /// steps of 8, a short at 944 and an int at 948. The native struct must match these offsets.
    /// </summary>
    public unsafe int RectifyType {
      get {
        if (this.m_native == null)
          return 0;
        return *(int*) this.m_native;
      }

      set {
        if (this.m_native == null)
          return;
        *(int*) this.m_native = value;
      }
    }

    public unsafe int elevType {
      get {
        if (this.m_native == null)
          return 0;
        return *(int*) ((byte*) this.m_native + 4);
      }

      set {
        if (this.m_native == null)
          return;
        *(int*) ((byte*) this.m_native + 4) = value;
      }
    }

    public unsafe double dElevVal {
      get {
        if (this.m_native == null)
          return 0.0;
        return *(double*) ((byte*) this.m_native + 8);
      }

      set {
        if (this.m_native == null)
          return;
        *(double*) ((byte*) this.m_native + 8) = value;
      }
    }

    public unsafe double dFocusLen {
      get {
        if (this.m_native == null)
          return 0.0;
        return *(double*) ((byte*) this.m_native + 904);
      }

      set {
        if (this.m_native == null)
          return;
        *(double*) ((byte*) this.m_native + 904) = value;
      }
    }

    public unsafe double dPixelSize {
      get {
        if (this.m_native == null)
          return 0.0;
        return *(double*) ((byte*) this.m_native + 912);
      }

      set {
        if (this.m_native == null)
          return;
        *(double*) ((byte*) this.m_native + 912) = value;
      }
    }

    public unsafe double dx0 {
      get {
        if (this.m_native == null)
          return 0.0;
        return *(double*) ((byte*) this.m_native + 920);
      }

      set {
        if (this.m_native == null)
          return;
        *(double*) ((byte*) this.m_native + 920) = value;
      }
    }

    public unsafe double dy0 {
      get {
        if (this.m_native == null)
          return 0.0;
        return *(double*) ((byte*) this.m_native + 928);
      }

      set {
        if (this.m_native == null)
          return;
        *(double*) ((byte*) this.m_native + 928) = value;
      }
    }

    public unsafe double dIncAngle {
      get {
        if (this.m_native == null)
          return 0.0;
        return *(double*) ((byte*) this.m_native + 936);
      }

      set {
        if (this.m_native == null)
          return;
        *(double*) ((byte*) this.m_native + 936) = value;
      }
    }

    /// <summary>
    /// Stored in 16 bits. The setter keeps the low 16 bits, so 70000 is stored as 4464, and the
    /// getter widens the short with its sign, so 40000 reads back as -25536.
    /// </summary>
    public unsafe int nPolyNum {
      get {
        if (this.m_native == null)
          return 0;
        return *(short*) ((byte*) this.m_native + 944);
      }

      set {
        if (this.m_native == null)
          return;
        *(short*) ((byte*) this.m_native + 944) = (short) value;
      }
    }

    public unsafe int lRpcPolyOrder {
      get {
        if (this.m_native == null)
          return 0;
        return *(int*) ((byte*) this.m_native + 948);
      }

      set {
        if (this.m_native == null)
          return;
        *(int*) ((byte*) this.m_native + 948) = value;
      }
    }

    /// <summary>
    /// The non-disposing path frees nothing, so the block is released only through Dispose().
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(
              System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing)
        this._dtor();
    }

    public void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
}
