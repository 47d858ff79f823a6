using System;
using System.Runtime.InteropServices;
using DO = RalteTec.GeoObjects.Geometry;
using IO = RalteTec.GeoObjects.Info;
using SRef = RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoMap.EditUtility
{
    /// <summary>
    /// Wrapper over a native XOR edit-drawing object. Every member first checks that the native
    /// pointer is non-null and returns 0, false or MirrorMode.MirrorNull when it is, so calls made
    /// after the native side is gone do nothing instead of touching freed memory.
    /// </summary>
    public class EditXORDraw : IDisposable
    {
        readonly NativeXorDrawHolder m_native;

        /// <summary>
        /// Exposes the raw native pointer as an IntPtr so other interop code can pass it on; the
        /// pointer becomes invalid once Dispose has run.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // The holder converts implicitly to the native pointer; this local shadows the
                    // field only inside this getter.
                    CGEditXORDraw* m_native = this.m_native;
                    return new IntPtr((void*)m_native);
                }
            }
        }

        Display m_Display;

        /// <summary>
        /// Begins drawing with no device context, using DrawWithUpdate. A return of 0 means either
        /// no native object or a failed begin on the native side.
        /// </summary>
        public int Begin()
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null)
                {
                    return 0;
                }
                return Module1.CGEditXORDraw_Begin_100068C0((CGEditXORDraw*)m_native, null, global::DrawMethod.DrawWithUpdate);
            }
        }

        public int Begin(IntPtr wndDC)
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null)
                {
                    return 0;
                }
                // The caller owns wndDC and must keep it valid until EndAndBlt or EndNoBlt is
                // called.
                return Module1.CGEditXORDraw_Begin_100068C0((CGEditXORDraw*)m_native, (HDC__*)wndDC.ToPointer(), global::DrawMethod.DrawWithUpdate);
            }
        }

        /// <summary>
        /// drawMethod is cast straight to the native enum, so the managed and native values must
        /// stay numerically identical.
        /// </summary>
        public int Begin(IntPtr wndDC, DrawMethod drawMethod)
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null)
                {
                    return 0;
                }
                return Module1.CGEditXORDraw_Begin_100068C0((CGEditXORDraw*)m_native, (HDC__*)wndDC.ToPointer(), (global::DrawMethod)drawMethod);
            }
        }
        /// <summary>
        /// Ends a drawing pass and copies the result to the target. Every Begin should be paired
        /// with exactly one EndAndBlt or EndNoBlt.
        /// </summary>
        public int EndAndBlt()
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null)
                {
                    return 0;
                }
                return Module1.CGEditXORDraw_EndAndBlt_10006820((CGEditXORDraw*)m_native);
            }
        }

        /// <summary>
        /// Ends a drawing pass without copying to the target, for when the caller repaints itself.
        /// </summary>
        public int EndNoBlt()
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null)
                {
                    return 0;
                }
                return Module1.CGEditXORDraw_EndNoBlt_10006830((CGEditXORDraw*)m_native);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetPen(double penw, int color)
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null)
                {
                    return false;
                }
                // The native call reports success as a positive integer; zero or a negative value
                // maps to false.
                return Module1.CGEditXORDraw_SetPen_10006850((CGEditXORDraw*)m_native, penw, color) > 0;
            }
        }

        /// <summary>
        /// Passes the fixed mode 10 to the same native setter as SetPenMode. The return is whatever
        /// the native setter gives back, or 0 when there is no native object.
        /// </summary>
        public Int16 SetNotXORPenMode()
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null)
                {
                    return 0;
                }
                return Module1.CGEditXORDraw_SetPenMode_100074D0((CGEditXORDraw*)m_native, 10);
            }
        }

        /// <summary>
        /// mode is passed through unchecked, so it must be a value the native engine accepts.
        /// </summary>
        public Int16 SetPenMode(Int16 mode)
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null)
                {
                    return 0;
                }
                return Module1.CGEditXORDraw_SetPenMode_100074D0((CGEditXORDraw*)m_native, mode);
            }
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetBrush(int backColor, Int32 patternNo, double patternHeight, int foreColor, float patternAng)
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null)
                {
                    return false;
                }
                // patternAng is the only float argument here; the others stay double or int as the
                // native signature requires.
                return Module1.CGEditXORDraw_SetBrush_100072E0((CGEditXORDraw*)m_native, backColor, patternNo, patternHeight, foreColor, patternAng) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetUnitMode(UnitMode mode)
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null)
                {
                    return false;
                }
                // The managed UnitMode is cast to the native enum by value, so the two enums must
                // stay in step.
                return Module1.CGEditXORDraw_SetUnitMode_10006B90((CGEditXORDraw*)m_native, (global::UnitMode)mode) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetOriginPnt(DO.Dot dot)
        {
            unsafe
            {
                if (dot == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                // Only X and Y are copied, so the native side keeps no reference to dot.
                return Module1.CGEditXORDraw_SetOriginPnt_10006870((CGEditXORDraw*)m_native, dot.X, dot.Y) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetSymmetryLine(DO.Dot dot1, DO.Dot dot2)
        {
            unsafe
            {
                if (dot1 == null || dot2 == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }
                // The axis runs through both points. Passing the same point twice gives a line
                // with no direction; what the native code does then is not handled here.
                return Module1.CGEditXORDraw_SetSymmetryLine_100073B0((CGEditXORDraw*)m_native, dot1.X, dot1.Y, dot2.X, dot2.Y) > 0;
            }
        }

        public MirrorMode GetMirrorMode()
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native != null)
                {
                    // The native integer is cast to MirrorMode unchecked; a value the enum does
                    // not define passes through as is.
                    return (MirrorMode)Module1.CGEditXORDraw_GetMirrorMode_10006BC0((CGEditXORDraw*)m_native);
                }
                else
                {
                    return MirrorMode.MirrorNull;
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawPoint(DO.Dot dot, IO.PntInfo pntInfo, int color, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (dot == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }
                // Each draw call converts the mirror flag to the 0 or 1 that the native API takes.
                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }

                PNTSYMBOL_INFOstruct* pPntInfo;
                // A null pntInfo is passed as a null pointer, and the native side then chooses the
                // symbol. The handle must stay alive for the whole call.
                if (pntInfo == null)
                {
                    pPntInfo = null;
                }
                else
                {
                    IntPtr _pPntInfo__ = pntInfo.Handle;
                    pPntInfo = (PNTSYMBOL_INFOstruct*)(_pPntInfo__.ToPointer());
                }

                return Module1.CGEditXORDraw_DrawPoint_10007630((CGEditXORDraw*)m_native, dot.X, dot.Y, pPntInfo, color, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawCircleFill(DO.Dot dot, double rad, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (dot == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                return Module1.CGEditXORDraw_DrawCircleFill_100075E0((CGEditXORDraw*)m_native, dot.X, dot.Y, rad, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawCross(DO.Dot dot, double rad, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (dot == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                return Module1.CGEditXORDraw_DrawCross_10007C60((CGEditXORDraw*)m_native, dot.X, dot.Y, rad, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawLine(DO.Dot dot1, DO.Dot dot2, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (dot1 == null || dot2 == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }

                return Module1.CGEditXORDraw_DrawLine_100077F0((CGEditXORDraw*)m_native, dot1.X, dot1.Y, dot2.X, dot2.Y, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawPolyPolyLine(DO.Dots dotBuf, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (dotBuf == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }
                IntPtr _dotBuf__ = dotBuf.Handle;
                CVarLine* pDotBuf = (CVarLine*)(_dotBuf__.ToPointer());

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                // Passes the buffer's internal data pointer plus the count returned by
                // get_cSMALLEST, not a copy. dotBuf must not be changed or disposed during the
                // call.
                return Module1.CGEditXORDraw_DrawPolyPolyLine_100076C0((CGEditXORDraw*)m_native, (D_DOT*)Module1.get_dat(pDotBuf), Module1.get_cSMALLEST(pDotBuf), iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HighDisplayDotArray(DO.Dots dotBuf, double radius, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (dotBuf == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }
                IntPtr _dotBuf__ = dotBuf.Handle;
                CVarLine* pDotBuf = (CVarLine*)(_dotBuf__.ToPointer());

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                // Uses the same buffer-passing rules as DrawPolyPolyLine. radius sets the size of
                // each highlight marker.
                return Module1.CGEditXORDraw_HighDisplayDotArray_10007690((CGEditXORDraw*)m_native, (D_DOT*)Module1.get_dat(pDotBuf), Module1.get_cSMALLEST(pDotBuf), radius, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawDoubleLine(DO.Dots dotBuf, double dLen, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (dotBuf == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }
                IntPtr _dotBuf__ = dotBuf.Handle;
                CVarLine* pDotBuf = (CVarLine*)(_dotBuf__.ToPointer());

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                return Module1.CGEditXORDraw_DrawDoubleLine_10007530((CGEditXORDraw*)m_native, (D_DOT*)Module1.get_dat(pDotBuf), Module1.get_cSMALLEST(pDotBuf), dLen, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawBezier(DO.Dots dotBuf, double rad, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (dotBuf == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }
                IntPtr _dotBuf__ = dotBuf.Handle;
                CVarLine* pDotBuf = (CVarLine*)(_dotBuf__.ToPointer());
                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                return Module1.CGEditXORDraw_DrawBezier_100074A0((CGEditXORDraw*)m_native, (D_DOT*)Module1.get_dat(pDotBuf), Module1.get_cSMALLEST(pDotBuf), rad, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawArc(DO.Dot center, double r, double ang1, double ang2, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (center == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                return Module1.CGEditXORDraw_DrawArc_1000B0A0((CGEditXORDraw*)m_native, center.X, center.Y, r, ang1, ang2, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawRect(DO.Rect rc, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (rc == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                return Module1.CGEditXORDraw_DrawRect_10006E80((CGEditXORDraw*)m_native, rc.XMin, rc.YMin, rc.XMax, rc.YMax, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawParallelogram(DO.Dot firstDot, DO.Dot secDot, DO.Dot moveDot, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (firstDot == null || secDot == null || moveDot == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                // The null branches below can never run, because the guard above already returned
                // when any dot was null. Each dot is passed by value, copied from its native
                // handle.
                D_DOT* pFirstDot;
                if (firstDot == null)
                {
                    pFirstDot = null;
                }
                else
                {
                    IntPtr _pFirstDot__ = firstDot.Handle;
                    pFirstDot = (D_DOT*)(_pFirstDot__.ToPointer());
                }

                D_DOT* pSecDot;
                if (secDot == null)
                {
                    pSecDot = null;
                }
                else
                {
                    IntPtr _pSecDot__ = secDot.Handle;
                    pSecDot = (D_DOT*)(_pSecDot__.ToPointer());
                }

                D_DOT* pMoveDot;
                if (moveDot == null)
                {
                    pMoveDot = null;
                }
                else
                {
                    IntPtr _pMoveDot__ = moveDot.Handle;
                    pMoveDot = (D_DOT*)(_pMoveDot__.ToPointer());
                }
                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                // The default D_DOT branches are unreachable for the same reason; they would only
                // matter if the guard were loosened.
                return Module1.CGEditXORDraw_DrawParallelogram_10006D80((CGEditXORDraw*)m_native, pFirstDot == null ? new D_DOT() : *pFirstDot, pSecDot == null ? new D_DOT() : *pSecDot, pMoveDot == null ? new D_DOT() : *pMoveDot, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawCircle(DO.Dot center, double rad, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (center == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                return Module1.CGEditXORDraw_DrawCircle_10006EE0((CGEditXORDraw*)m_native, center.X, center.Y, rad, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawEllipse(DO.Dot center, double a, double b, double ang, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if (center == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                return Module1.CGEditXORDraw_DrawEllipse_10008650((CGEditXORDraw*)m_native, center.X, center.Y, a, b, ang, iMirror) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawArrorwOnLine(DO.Dot dot1, DO.Dot dot2, double arrowSize)
        {
            unsafe
            {
                if (dot1 == null || dot2 == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                return Module1.CGEditXORDraw_DrawArrorwOnLine_10008F30((CGEditXORDraw*)m_native, dot1.X, dot1.Y, dot2.X, dot2.Y, arrowSize) > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawZoomHandle(DO.Rect rc, double rad)
        {
            unsafe
            {
                D_RECT* rcPtr;
                // Any later null test on rc is redundant. The rect is passed by pointer, so its
                // handle must stay alive for the call.
                if (rc == null || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }

                if (rc == null)
                {
                    rcPtr = null;
                }
                else
                {
                    IntPtr rc_ptr_ = rc.Handle;
                    rcPtr = (D_RECT*)rc_ptr_.ToPointer();
                }
                return Module1.CGEditXORDraw_DrawZoomHandle_10006F40((CGEditXORDraw*)m_native, rcPtr, rad) > 0;
            }
        }

        /// <summary>
        /// Returns the native integer directly rather than a bool, so callers see the native status
        /// or count. 0 also means there was no native object or no selection set.
        /// </summary>
        public int DrawSelectSet(double offsetX, double offsetY, SelectSet selectset, [MarshalAs(UnmanagedType.U1)] bool isProjTrans, SRef.SRefData srs, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null || selectset == null)
                {
                    return 0;
                }

                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }
                // srs may be null, in which case a null pointer goes to the native side;
                // isProjTrans says whether the projection should be applied.
                MAP_SRSstruct* pSrs;
                if (srs == null)
                {
                    pSrs = null;
                }
                else
                {
                    IntPtr _pSrs__ = srs.Handle;
                    pSrs = (MAP_SRSstruct*)(_pSrs__.ToPointer());
                }
                CGSelectSet* pSelectset;
                // selectset cannot be null at this point, because the guard already returned for
                // that case.
                if (selectset == null)
                {
                    pSelectset = null;
                }
                else
                {
                    IntPtr _pSelectset__ = selectset.Handle;
                    pSelectset = (CGSelectSet*)(_pSelectset__.ToPointer());
                }
                return Module1.CGEditXORDraw_DrawSelectSet_100090F0((CGEditXORDraw*)m_native, offsetX, offsetY, pSelectset, isProjTrans, pSrs, iMirror);
            }
        }

        /// <summary>
        /// dAngle is passed unchanged to the native side; its unit is whatever the native API
        /// expects.
        /// </summary>
        public int RotateSelectSet(double dCenterX, double dCenterY, double dAngle, SelectSet selectset, [MarshalAs(UnmanagedType.U1)] bool bProjTrans, SRef.SRefData srs)
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null || selectset == null)
                {
                    return 0;
                }

                MAP_SRSstruct* pSrs;
                if (srs == null)
                {
                    pSrs = null;
                }
                else
                {
                    IntPtr _pSrs__ = srs.Handle;
                    pSrs = (MAP_SRSstruct*)(_pSrs__.ToPointer());
                }
                CGSelectSet* pSelectset;
                if (selectset == null)
                {
                    pSelectset = null;
                }
                else
                {
                    IntPtr _pSelectset__ = selectset.Handle;
                    pSelectset = (CGSelectSet*)(_pSelectset__.ToPointer());
                }
                return Module1.CGEditXORDraw_RotateSelectSet_10008BE0((CGEditXORDraw*)m_native, dCenterX, dCenterY, dAngle, pSelectset, bProjTrans, pSrs);
            }
        }

        /// <summary>
        /// X and Y scale independently around the centre, so a scale of 1,1 draws the selection at
        /// its current size.
        /// </summary>
        public int ZoomSelectSet(double dCenterX, double dCenterY, double dZoomScaleX, double dZoomScaleY, SelectSet selectset, [MarshalAs(UnmanagedType.U1)] bool bProjTrans, SRef.SRefData srs)
        {
            unsafe
            {
                if ((CGEditXORDraw*)m_native == null || selectset == null)
                {
                    return 0;
                }

                MAP_SRSstruct* pSrs;
                if (srs == null)
                {
                    pSrs = null;
                }
                else
                {
                    IntPtr _pSrs__ = srs.Handle;
                    pSrs = (MAP_SRSstruct*)(_pSrs__.ToPointer());
                }
                CGSelectSet* pSelectset;
                if (selectset == null)
                {
                    pSelectset = null;
                }
                else
                {
                    IntPtr _pSelectset__ = selectset.Handle;
                    pSelectset = (CGSelectSet*)(_pSelectset__.ToPointer());
                }
                return Module1.CGEditXORDraw_ZoomSelectSet_100089E0((CGEditXORDraw*)m_native, dCenterX, dCenterY, dZoomScaleX, dZoomScaleY, pSelectset, bProjTrans, pSrs);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DrawText(DO.Dot dot, string str, IO.TextAnnInfo annInfo, [MarshalAs(UnmanagedType.U1)] bool isMirror)
        {
            unsafe
            {
                // Like the other members, this method returns false when there is no native object.
                if (dot == null || String.IsNullOrEmpty(str) || (CGEditXORDraw*)m_native == null)
                {
                    return false;
                }
                // Converts the string to a native ANSI copy that this method owns. It is freed
                // below once the native call returns.
                sbyte* str_ptr_ = Module1.ManagedString2UnmanagedStringA(str);
                int iMirror;
                if (isMirror)
                {
                    iMirror = 1;
                }
                else
                {
                    iMirror = 0;
                }

                ANN_STR_INFO* pAnnInfo;
                if (annInfo == null)
                {
                    pAnnInfo = null;
                }
                else
                {
                    IntPtr pAnnInfo__ = annInfo.Handle;
                    pAnnInfo = (ANN_STR_INFO*)(pAnnInfo__.ToPointer());
                }
                // The result is captured before freeing the string so that the buffer is released
                // on the normal path. If the native call throws, the buffer is not freed.
                bool bResult = Module1.CGEditXORDraw_DrawText_1000ADA0((CGEditXORDraw*)m_native, dot.X, dot.Y, str_ptr_, pAnnInfo, iMirror) > 0;
                if (str_ptr_ != null)
                {
                    Module1.free_unmanagedmemory(str_ptr_);
                    str_ptr_ = null;
                }
                return bResult;
            }
        }

        /// <summary>
        /// Hook that runs before the native holder is released; it is empty here.
        /// </summary>
        public void OnBeforeDispose()
        {
        }

        /// <summary>
        /// Release All Resources
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The native holder is released only on explicit disposal. The finally makes sure it
            // is released even when OnBeforeDispose throws.
            if (disposing)
            {
                try
                {
                    OnBeforeDispose();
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
            // Suppresses finalization; the class declares no finalizer here.
            GC.SuppressFinalize(this);
        }
    }
}
