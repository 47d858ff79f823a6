/*
 * Collects 3D sample points and keeps running statistics on them: the XY bounding rectangle, Z
 * minimum and maximum, and Z sum. GetDefaultParam turns those statistics into starting values for
 * the DEM, search, distance, kriging and spline parameter objects. AddDots may be called
 * repeatedly, and each call adds to the same statistics. Call GetDefaultParam only after points
 * are added, because with no points it writes nothing. ClearDots resets the points and every
 * statistic together.
 */
using RalteTec.GeoObjects.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RalteTec.RasAnalysis
{
    public class RasInterpolation
    {
        // 内插用的点
        private List<Dot3D> m_3DDots;
        /// <summary>
        /// Bounding rectangle of every point added since construction or the last ClearDots; it
        /// starts inverted so the first point sets all four edges.
        /// </summary>
        private Rect m_DemRect;
        private double m_zMin;
        private double m_zMax;
        /// <summary>
        /// Running total of Z, which GetDefaultParam divides by the point count to get the mean;
        /// only ClearDots resets it.
        /// </summary>
        private double m_zSum;
        private bool m_showProgressBar;

        public RasInterpolation()
        {
            m_3DDots = new List<Dot3D>();
            m_DemRect = new Rect();
            // Minimums start very large and maximums very negative, so any ordinary coordinate
            // compares past them and replaces them on the first AddDots.
            m_DemRect.XMin = 1.79769313486232e+307;
            m_DemRect.XMax = -1.79769313486232e+307;
            m_DemRect.YMin = 1.79769313486232e+307;
            m_DemRect.YMax = -1.79769313486232e+307;
            m_zMin = 1.79769313486232e+307;
            m_zMax = -1.79769313486232e+307;
            m_zSum = 0;
            m_showProgressBar = true;
        }

        public void ShowProgressBar(bool showProgressBar)
        {
            // Only stores the flag; the interpolation statistics are not affected.
            m_showProgressBar = showProgressBar;
        }

        /// <summary>
        /// Appends the points in their given order and widens the extents and Z range one point at
        /// a time. A null or empty list leaves all state untouched, and duplicate points are added
        /// again and counted twice in the Z sum.
        /// </summary>
        public void AddDots(List<Dot3D> Dots)
        {
            Dot3D d = null;
            if ((null == m_3DDots) || (null == Dots) || (Dots.Count < 1))
            {
                return;
            }
            int iCount = Dots.Count;
            for (int i = 0; i < iCount; i++)
            {
                d = Dots[i];
                // 得到二维的范围
                m_DemRect.XMin = (m_DemRect.XMin > d.X) ? d.X : m_DemRect.XMin;
                m_DemRect.XMax = (m_DemRect.XMax < d.X) ? d.X : m_DemRect.XMax;
                m_DemRect.YMin = (m_DemRect.YMin > d.Y) ? d.Y : m_DemRect.YMin;
                m_DemRect.YMax = (m_DemRect.YMax < d.Y) ? d.Y : m_DemRect.YMax;
                m_zMin = (m_zMin > d.Z) ? d.Z : m_zMin;
                m_zMax = (m_zMax < d.Z) ? d.Z : m_zMax;
                m_zSum += d.Z;
                
                m_3DDots.Add(Dots[i]);
            }
        }

        
        public void ClearDots()
        {
            if (null == m_3DDots)
                return;
            m_3DDots.Clear();
            // The statistics must be reset together with the list, otherwise a later
            // GetDefaultParam would still use extents and sums from discarded points.
            m_DemRect.XMin = 1.79769313486232e+307;
            m_DemRect.XMax = -1.79769313486232e+307;
            m_DemRect.YMin = 1.79769313486232e+307;
            m_DemRect.YMax = -1.79769313486232e+307;
            m_zMin = 1.79769313486232e+307;
            m_zMax = -1.79769313486232e+307;
            m_zSum = 0;
        }

        /// <summary>
        /// Fills each non-null parameter object from the current statistics and skips null ones
        /// individually. It returns 0 and writes nothing when no points are held, and 1 otherwise.
        /// </summary>
        public int GetDefaultParam(RasCommonObj.DemInfoStrcT_Stru DemInfo,
                                   RasCommonObj.SearchDatStrcT_Stru  SearchParam,
                                   RasCommonObj.DistInsStrcT_Stru DistParam,
                                   RasCommonObj.KringParmStrcT_Stru KringParam,
                                   RasCommonObj.MBSplineParamStrcT_Stru MBSplineParam)
        {
            int iCount, i;
            double meanZ = 0;
            if ((null == m_3DDots) || (m_3DDots.Count < 1))
                return 0;
            iCount = m_3DDots.Count;

            // The count is at least 1 here, so the division is safe; for example, Z values 1, 2
            // and 3 give a sum of 6 and a mean of 2.
            meanZ = m_zSum / iCount;
            if (null != DemInfo)
            {
                DemInfo.xmin = m_DemRect.XMin;
                DemInfo.xmax = m_DemRect.XMax;
                DemInfo.ymin = m_DemRect.YMin;
                DemInfo.ymax = m_DemRect.YMax;
                DemInfo.nx = 500;
                DemInfo.ny = 500;
                DemInfo.zmin = m_zMin;
                DemInfo.zmax = m_zMax;
            }
            if (null != SearchParam)
            {
                SearchParam.nSeekWay = 2;
                SearchParam.nDotPerSec = 24;
                SearchParam.nMinAllDot = 5;
                SearchParam.nMaxNullSec = 1;
                // The search radius is the diagonal of the bounding rectangle; for example, X from
                // 0 to 3 and Y from 0 to 4 give a radius of 5.
                SearchParam.fRadius = Math.Sqrt((m_DemRect.XMax - m_DemRect.XMin) * (m_DemRect.XMax - m_DemRect.XMin) +
                                                        (m_DemRect.YMax - m_DemRect.YMin) * (m_DemRect.YMax - m_DemRect.YMin));
            }
            if (null != DistParam)
            {
                DistParam.nPower = 2;
                DistParam.fSmooth = 0;
                DistParam.fRatio = 1;
                DistParam.fAngl = 0;
            }
            if (null != KringParam)
            {
                KringParam.nKringTyp = 1;
                KringParam.nDrift = 0;
                KringParam.dfcValue = 0;
                for (i = 0; i < iCount; i++)
                {
                    // Adds up squared deviations from the mean without dividing by the count; Z
                    // values 1, 2 and 3 with mean 2 give 1 + 0 + 1 = 2.
                    KringParam.dfcValue += ((m_3DDots[i].Z - meanZ) * (m_3DDots[i].Z - meanZ));
                }
                KringParam.dferrValue = 0;
                KringParam.dfmErrValue = 0;
                // Uses the same rectangle diagonal as the search radius.
                KringParam.dfRaudisA = Math.Sqrt((m_DemRect.XMax - m_DemRect.XMin) * (m_DemRect.XMax - m_DemRect.XMin) +
                                                        (m_DemRect.YMax - m_DemRect.YMin) * (m_DemRect.YMax - m_DemRect.YMin));
                KringParam.dfRatio = 1;
                KringParam.dfAngle = 0;
            }
            if (null != MBSplineParam)
            {
                MBSplineParam.nLayerNum = 4;
                MBSplineParam.nXCtrlNum = 8;
                MBSplineParam.nYCtrlNum = 8;
                MBSplineParam.bIsCalInValidCtrlPnt = false;
                MBSplineParam.CalM = 0;
                MBSplineParam.CalN = 0;
            }
            return 1;
        }
    }
}
