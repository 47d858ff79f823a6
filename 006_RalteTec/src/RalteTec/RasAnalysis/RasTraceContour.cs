/*
 * Wraps a native contour-tracing object created from one band of a raster dataset. All later calls
 * go through that single native pointer: the progress and block-size settings, the default contour
 * parameters, and contour and edge tracing into caller-supplied feature classes. When construction
 * got no dataset, the pointer stays null and every method returns early. Managed feature classes
 * and parameter objects reach the native code by casting their Handle values to native pointers.
 */
using System;
using RalteTec.GeoDataBase;

namespace RalteTec.RasAnalysis
{
    public class RasTraceContour
    {
        /// <summary>
        /// Set once by the constructor and shared by every method; when null, each method does
        /// nothing and returns 0 where it has a result.
        /// </summary>
        private unsafe CTools.CTraceContour* m_TraceContour;

        /// <summary>
        /// A null dataset skips native creation, so the instance stays inert for all later calls.
        /// </summary>
        public unsafe RasTraceContour(RalteTec.GeoDataBase.GeoRaster.RasterDataSet data, int bandNo)
        {
            if (data != null)
                m_TraceContour = Module1.CTrace_New(data.Handle.ToPointer(), bandNo);
        }

        public unsafe void ShowProgressBar(bool ShowProgress)
        {
            if (null == m_TraceContour) return;
            int iShow = 0;
            if (ShowProgress)
            {
                iShow = 1;
            }
            else
            {
                iShow = 0;
            }
            // The bool is passed as 1 or 0 because the native setter takes an int.
            Module1.CTrace_SetShowProgress(m_TraceContour, iShow);
        }
        public unsafe void SetBlkRowCol(int lTraceBlkRowCol)
        {
            if (null == m_TraceContour) return;
            Module1.CTrace_SetBlkRowCol(m_TraceContour, lTraceBlkRowCol);
        }

        /// <summary>
        /// Creates a new parameter object and lets native code fill it through the object's handle.
        /// It returns 1 whenever the trace object exists, without checking the native result.
        /// </summary>
        public unsafe int GetDefalutContourParam(out RasCommonObj.ContourParamStrcT_Stru ContourParam)
        {
            if (null == m_TraceContour)
            {
                ContourParam = null;
                return 0;
            }
            ContourParam = new RasCommonObj.ContourParamStrcT_Stru();
            CTools.tagContourParamStrcT* pCP = null;
            IntPtr hContourParam = ContourParam.Handle;
            pCP = (CTools.tagContourParamStrcT*)(hContourParam.ToPointer());
            Module1.CTrace_GetDefaultParam(m_TraceContour, pCP, 1);
            return 1;

        }
        /// <summary>
        /// Traces contours into the given classes. SLinFcls is required because its Handle is read
        /// without a null check, while the slope, region and annotation classes are optional and
        /// passed as null pointers when absent. A non-null class whose handle is zero aborts with
        /// 0.
        /// </summary>
        public unsafe int RsTraceContour(RasCommonObj.ContourParamStrcT_Stru ContourParam,
                                 SFeatureCls SLinFcls,
                                 SFeatureCls SSlopeFcls,
                                 SFeatureCls SRegFcls,
                                 AnnotationCls NoteACls,
                                 int TraceBlkRowCol,
                                 bool IsTrans,
                                 bool bClipLine)
        {
            int returnValue = 0;
            if (null == m_TraceContour)
                return 0;
            CTools.CSFeatureCls* pSLinFcls = null;
            CTools.CSFeatureCls* pSSlopeFcls = null;
            CTools.CSFeatureCls* pSRegFcls = null;
            CTools.CAnnotationCls* pAnnotationCls = null;
            IntPtr hSLinFcls = SLinFcls.Handle;
            pSLinFcls = (CTools.CSFeatureCls*)(hSLinFcls.ToPointer());
            if (null == pSLinFcls)
                return 0;
            if (null != SSlopeFcls)
            {
                IntPtr hSlopeFcls = SSlopeFcls.Handle;
                pSSlopeFcls = (CTools.CSFeatureCls*)(hSlopeFcls.ToPointer());
                if (null == pSSlopeFcls)
                    return 0;
            }
            if (null != SRegFcls)
            {
                IntPtr hSRegFcls = SRegFcls.Handle;
                pSRegFcls = (CTools.CSFeatureCls*)(hSRegFcls.ToPointer());
                if (null == pSRegFcls)
                    return 0;
            }
            if (null != NoteACls)
            {
                IntPtr hNoteACls = NoteACls.Handle;
                pAnnotationCls = (CTools.CAnnotationCls*)(hNoteACls.ToPointer());
                if (null == pAnnotationCls)
                    return 0;
            }
            IntPtr hContourParam = ContourParam.Handle;
            // The parameter struct is dereferenced and passed by value, so changes made during the
            // native call do not write back into ContourParam.
            CTools.tagContourParamStrcT* pCP = (CTools.tagContourParamStrcT*)(hContourParam.ToPointer());
            if (null == pCP) return 0;
            // The two bools become 1 or 0 for the native call's int flags.
            int isClipLine = 0;
            if (bClipLine) { isClipLine = 1; }
            else { isClipLine = 0; }
            int isTrans = 0;
            if (IsTrans) { isTrans = 1; }
            else { isTrans = 0; }
            returnValue = Module1.CTrace_TraceContour(m_TraceContour, *pCP, pSLinFcls, pSSlopeFcls, pSRegFcls, pAnnotationCls
                                                    , isTrans, isClipLine);
            return returnValue == 1 ? 1 : 0;
        }

        /// <summary>
        /// Traces the raster's edge into a line class, a region class, or both. At least one of
        /// them is required, and a missing one is passed as a null pointer. It returns 1 only when
        /// the native call reports 1.
        /// </summary>
        public unsafe int RsTraceGridEdge(SFeatureCls EdgeSLinFcls, SFeatureCls EdgeSRegFcls)
        {
            if ((null == m_TraceContour) || ((null == EdgeSLinFcls) && (null == EdgeSRegFcls)))
                return 0;
            int returnValue = 0;
            CTools.CSFeatureCls* pSLinFcls = null;
            CTools.CSFeatureCls* pSRegFcls = null;
            if (null != EdgeSLinFcls)
            {
                IntPtr hEdgeSLinFcls = EdgeSLinFcls.Handle;
                pSLinFcls = (CTools.CSFeatureCls*)(hEdgeSLinFcls.ToPointer());
                if (null == pSLinFcls)
                    return 0;
            }
            if (null != EdgeSRegFcls)
            {
                IntPtr hEdgeSRegFcls = EdgeSRegFcls.Handle;
                pSRegFcls = (CTools.CSFeatureCls*)(hEdgeSRegFcls.ToPointer());
                if (null == pSRegFcls)
                    return 0;
            }
            returnValue = Module1.CTrace_TraceGridEdge(m_TraceContour, pSLinFcls, pSRegFcls);
            return returnValue == 1 ? 1 : 0;
        }
    }
}
