/*
 * Wraps a native error calculator together with a control-point set and a source raster;
 * SetGcpOption hands it a RasGcpOption's native block. Dispose(true) frees both native objects,
 * while Dispose(false) frees nothing.
 */
using System;

namespace RalteTec.RasEdit {
  public class RasGcpErrCalc : IDisposable {
    private unsafe CGcpErrCalc* m_gcpErrCalc;
    private RalteTec.GeoDataBase.GeoRaster.RasterDataSet m_srcRas;
    private int m_Lines;
    private int m_LineCells;
    private unsafe CRasCtrlPntSet* m_CtlPntSet;

    private unsafe void _dtor() {
      CGcpErrCalc* cgcpErrCalcPtr = this.m_gcpErrCalc;
      if (cgcpErrCalcPtr != null)
        Module1.DeleteErrCalc(cgcpErrCalcPtr, 1U);
      CRasCtrlPntSet* crasCtrlPntSetPtr = this.m_CtlPntSet;
      if (crasCtrlPntSetPtr != null)
        Module1.DeleteCtrlPntSet(crasCtrlPntSetPtr, 1U);
    }

    /// <summary>
    /// Passes this calculator and the option's Handle pointer to Module1.bjz; returns 0 only when
    /// no source raster is set.
    /// </summary>
    public unsafe int SetGcpOption(RasGcpOption gcpoption) {
      if (this.m_srcRas == null)
        return 0;
      Module1.bjz(this.m_gcpErrCalc, (CGcpOption*) gcpoption.Handle.ToPointer());
      return 1;
    }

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
