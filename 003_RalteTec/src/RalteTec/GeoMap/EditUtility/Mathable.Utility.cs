/*
 * Static geometry helpers that forward to native Module1 routines. A Dots handle is a native
 * CVarLine, which is passed as its point buffer and point count from CVarLine_GetBuf and
 * CVarLine_GetNum. Dot and Rect handles are cast to D_DOT and D_RECT. They are copied by value
 * when they are inputs and passed by pointer when the native side fills them. Output objects such
 * as Dot, Rect and CrossStruct are created on the managed side first, and their native memory
 * receives the result. ArcsCrossComPos alone uses a temporary malloc buffer, whose records are
 * cloned into managed objects before the buffer is freed.
 */
using System;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoMap.EditUtility
{
    /// <summary>
    /// 在原有算法库的基础上，进一步对定位算法库进行封装
    /// </summary>
    public partial class GisMath 
    {
        /// <summary>
        /// 判断一空间点(三维)是否在指定的Geo矩形范围内
        /// </summary>
        /// <param name="in3dDot">输入点</param>
        /// <param name="inRect">矩形范围</param>
        /// <returns>true为在范围内，false为在范围外</returns>
        public static bool IsNodeInRect(Dot3D in3dDot, Rect inRect)
        {
            if (null == in3dDot || null == inRect)
                return false;

            unsafe
            {
                // The point and the rectangle are dereferenced, so the native routine gets copies
                // and cannot change the caller's objects.
                D_3DOT* Node3dSt = (D_3DOT*)in3dDot.Handle.ToPointer();
                D_RECT* Rectst = (D_RECT*)inRect.Handle.ToPointer();
                int nRet = Module1.gis_IsNodeInRect(*Node3dSt, *Rectst);
                // Any nonzero native result, negative values included, counts as inside.
                return nRet != 0 ? true : false;
            }
        }

        /// <summary>
        /// 求已知点P1(x1,y1)关于P0(x0,y0)的对称点P2(x2,y2)的坐标
        /// </summary>
        /// <param name="dot">点P1</param>
        /// <param name="center">点P0</param>
        /// <returns>已知点P1(x1,y1)关于P0(x0,y0)的对称点P2(x2,y2)</returns>
        public static Dot GetSymmetryDot(Dot dot,Dot center)
        {
            if (null == dot || null == center)
                return null;

            // The result Dot is allocated before the call so that its native D_DOT can receive the
            // answer. By the summary's definition P2 = 2·P0 − P1, so P1 (3,4) about P0 (1,1) gives
            // (−1,−2).
            Dot resultDot = new Dot();
            unsafe
            {
                int nRet = Module1.gis_GetSymmetryDot(*(D_DOT*)dot.Handle.ToPointer(), *(D_DOT*)center.Handle.ToPointer(), (D_DOT*)resultDot.Handle.ToPointer());

                // A native result of zero or less discards the new Dot and returns null.
                return nRet > 0 ? resultDot : null;
            }
        }

        /// <summary>
        /// 求点到线段的垂足
        /// </summary>
        /// <param name="begin">线段起点</param>
        /// <param name="end">线段终点</param>
        /// <param name="dot">线段外的点</param>
        /// <param name="foot">垂足</param>
        /// <returns>大于0表示垂足在线段上</returns>
        public static int GetAVectDot(Dot begin, Dot end, Dot dot, out Dot foot)
        {
            // foot is assigned before the null check because an out parameter must be set on every
            // path. On the early return the caller gets a fresh Dot and 0.
            foot = new Dot();
            if (null == begin || null == end || null == dot)
                return 0;

            unsafe
            {
                // The three input points go by value and foot goes by pointer. Only foot's native
                // data is written.
                return Module1.gis_GetAVectDot(*(D_DOT*)begin.Handle.ToPointer(), *(D_DOT*)end.Handle.ToPointer(), *(D_DOT*)dot.Handle.ToPointer(), (D_DOT*)foot.Handle.ToPointer());
            }
        }

        /// <summary>
        /// 计算面要素的单独面积值，这个值如果需要计算常数，需要再乘上，在需要面积值的地方已经处理
        /// </summary>
        /// <param name="xy">返回面几何数据面积值</param>
        /// <returns>面积值</returns>
        public static double CalculateOneArea(Dots xy)
        {
            if (null == xy)
                return 0;

            unsafe
            {
                CVarLine* cvarLineStruct = (CVarLine*)xy.Handle.ToPointer();
                // The whole CVarLine buffer is passed with its point count. An empty line
                // therefore reaches the native routine with a count of 0.
                return Module1.gis_CalculateOneArea((D_DOT*)Module1.CVarLine_GetBuf(cvarLineStruct), Module1.CVarLine_GetNum(cvarLineStruct));
            }
        }

        /// <summary>
        /// 计算任意投影面的面积值
        /// </summary>
        /// <param name="sourceSRS">面目标所在地图的空间参考</param>
        /// <param name="targetSRS">面积量算后返回的空间参考</param>
        /// <param name="xy">面几何数据，面积值指包含其中的第一个子目标面积值</param>
        /// <returns>与第一投影面平行的面的面积值</returns>
        public static double CaculateRrjArea(SRefData sourceSRS, SRefData targetSRS, Dots xy)
        {
            if (null == sourceSRS || null == targetSRS || null == xy)
                return 0;

            unsafe
            {
                // Both spatial references are passed as native MAP_SRS pointers, source first and
                // target second. Swapping them changes which projection the area is reported in.
                MAP_SRSstruct* sourceSt = (MAP_SRSstruct*)sourceSRS.Handle.ToPointer();
                MAP_SRSstruct* targetSt = (MAP_SRSstruct*)targetSRS.Handle.ToPointer();
                CVarLine* cvarLineStruct = (CVarLine*)xy.Handle.ToPointer();
                return Module1.gis_CaculateRrjArea(sourceSt, targetSt, (D_DOT*)Module1.CVarLine_GetBuf(cvarLineStruct), Module1.CVarLine_GetNum(cvarLineStruct));
            }
        }

        /// <summary>
        /// 计算多个面的真实面积和
        /// </summary>
        /// <param name="xy">返回面几何数据面积值</param>
        /// <returns>面积值</returns>
        public static double CalcOneCRealArea(Dots xy, SRefData mapIn)
        {
            if (null == xy || null == mapIn)
                return 0;

            unsafe
            {
                MAP_SRSstruct* srsSt = (MAP_SRSstruct*)mapIn.Handle.ToPointer();
                CVarLine* cvarLineStruct = (CVarLine*)xy.Handle.ToPointer();
                // The single spatial reference describes the coordinates in xy. The native call
                // gets it together with the raw point buffer and count.
                return Module1.gis_CalcOneCRealArea(srsSt, (D_DOT*)Module1.CVarLine_GetBuf(cvarLineStruct), Module1.CVarLine_GetNum(cvarLineStruct));
            }
        }

        /// <summary>
        /// 计算TM面积定位点的长度值
        /// </summary>
        /// <param name="xy">面几何数据，长度值指包含其中的第一个子目标长度值</param>
        /// <returns>长度值</returns>
        public static double CaculateTMDis(Dots xy)
        {
            if (null == xy)
                return 0;

            unsafe
            {
                CVarLine* cvarLineStruct = (CVarLine*)xy.Handle.ToPointer();
                // No spatial reference is involved here. The points are measured as they are
                // stored.
                return Module1.gis_CaculateTMDis((D_DOT*)Module1.CVarLine_GetBuf(cvarLineStruct), Module1.CVarLine_GetNum(cvarLineStruct));
            }
        }

        /// <summary>
        /// 计算任意投影面的长度
        /// </summary>
        /// <param name="sourceSRS">面目标所在地图的空间参考</param>
        /// <param name="targetSRS">长度量算后返回的空间参考</param>
        /// <param name="xy">长度几何数据，长度值指包含其中的第一个子目标长度值</param>
        /// <returns>与第一投影面平行的面的长度值</returns>
        public static double CaculateRrjDis(SRefData sourceSRS, SRefData targetSRS,Dots xy)
        {
            if (null == xy ||null == sourceSRS || null == targetSRS)
                return 0;

            unsafe
            {
                MAP_SRSstruct* sourceSt = (MAP_SRSstruct*)sourceSRS.Handle.ToPointer();
                MAP_SRSstruct* targetSt = (MAP_SRSstruct*)targetSRS.Handle.ToPointer();
                CVarLine* cvarLineStruct = (CVarLine*)xy.Handle.ToPointer();
                // The same source and target order as CaculateRrjArea applies, and the points go
                // in as buffer plus count.
                return Module1.gis_CaculateRrjDis(sourceSt, targetSt, (D_DOT*)Module1.CVarLine_GetBuf(cvarLineStruct), Module1.CVarLine_GetNum(cvarLineStruct));
            }
        }

        /// <summary>
        /// 计算多个子目标的长度，计算的迭加值，距离值
        /// </summary>
        /// <param name="xy">长度几何数据，长度值指包含其中所有子目标长度</param>
        /// <returns>长度值</returns>
        public static double CaculateRealDis(SRefData sourceSRS, Dots xy)
        {
            if (null == xy ||null == sourceSRS)
                    return 0;

            unsafe
            {
                MAP_SRSstruct* sourceSt = (MAP_SRSstruct*)sourceSRS.Handle.ToPointer();
                CVarLine* cvarLineStruct = (CVarLine*)xy.Handle.ToPointer();
                // All points of the line are passed together, and the native total is returned
                // unchanged.
                double dResult = Module1.gis_CaculateRealDis(sourceSt, (D_DOT*)Module1.CVarLine_GetBuf(cvarLineStruct), Module1.CVarLine_GetNum(cvarLineStruct));

                return dResult;
            }
        }

        /// <summary>
        /// 判断参数中给出的点是否在线段的端点上
        /// </summary>
        /// <param name="coord">给出的点</param>
        /// <param name="s1">线段的一个端点（坐标值）</param>
        /// <param name="s2">线段的另一个端点（坐标值）</param>
        /// <param name="dEps">误差ε值</param>
        /// <returns>真（true）表示给出的点在线段的端点上，假（false）表示不在</returns>
        public static bool IsPntOnSegment(Dot coord, Dot s1, Dot s2, double dEps)
        {
            if (null == coord || null == s1 || null == s2)
                return false;

            unsafe
            {
                // Unlike most helpers here, the points go by pointer instead of by value. dEps is
                // the tolerance passed straight through.
                return Module1.gis_IsPntOnSegment((D_DOT*)coord.Handle.ToPointer(), (D_DOT*)s1.Handle.ToPointer(), (D_DOT*)s2.Handle.ToPointer(), dEps);
            }
        }

        /// <summary>
        /// 判断线中的坐标点，位于另一线的方位，只适用于平面坐标系
        /// </summary>
        /// <param name="dLineFirstX">线的起点坐标x0</param>
        /// <param name="dLineFirstY">线的起点坐标y0</param>
        /// <param name="dLineSecondX">线的终点坐标x1</param>
        /// <param name="dLineSecondY">线的终点坐标y1</param>
        /// <param name="dPointX">线中的点坐标x</param>
        /// <param name="dPointY">线中的点坐标y</param>
        /// <returns>true 或false</returns>
        public static bool IsPtAboveLine(double dLineFirstX, double dLineFirstY, double dLineSecondX, double dLineSecondY, double dPointX, double dPointY)
        {
            // All arguments are plain doubles, so no null check is needed. Any nonzero native
            // result maps to true.
            return Module1.gis_IsPtAboveLine(dLineFirstX, dLineFirstY, dLineSecondX, dLineSecondY, dPointX, dPointY) != 0 ? true : false;
        }

        /// <summary>
        /// 判断线段与另一线段是否有交点
        /// </summary>
        /// <param name="lineStartDot">线段起点坐标</param>
        /// <param name="lineEndDot">线段终点坐标</param>
        /// <param name="line2StartDot">另一线段起点坐标</param>
        /// <param name="line2EndDot">另一线段终点坐标</param>
        /// <returns>0表示不相交，1表示相交</returns>
        public static int LinePassBox(Dot lineStartDot, Dot lineEndDot, Dot line2StartDot, Dot line2EndDot)
        {
            if (null == lineStartDot || null == lineEndDot || null == line2StartDot || null == line2EndDot)
                return 0;

            unsafe
            {
                // All four endpoints are copied by value. The native int is returned as is, with 0
                // meaning no crossing according to the summary.
                return Module1.gis_LinePassBox(*(D_DOT*)lineStartDot.Handle.ToPointer(), *(D_DOT*)lineEndDot.Handle.ToPointer(),
                    *(D_DOT*)line2StartDot.Handle.ToPointer(), *(D_DOT*)line2EndDot.Handle.ToPointer());
            }
        }

        /// <summary>
        /// 判断FData线是否与线段相交
        /// </summary>
        /// <param name="fdata">线几何对象</param>
        /// <param name="lineStartDot">线段起点坐标</param>
        /// <param name="lineEndDot">线段终点坐标</param>
        /// <returns>0表示不相交，1表示相交</returns>
        public static int LinesNearSegment(Dots fdata, Dot lineStartDot, Dot lineEndDot)
        {
            if (null == fdata || null == lineStartDot || null == lineEndDot)
                return 0;

            unsafe
            {
                CVarLine* cvarLineStruct = (CVarLine*)fdata.Handle.ToPointer();
                // This is the only helper that also checks the handle pointer itself. A Dots
                // without a native line returns 0 before CVarLine_GetNum or CVarLine_GetBuf is
                // called.
                if (null == cvarLineStruct) 
                { 
                    return 0;   
                }

                // This native routine takes the point count before the buffer, the reverse of the
                // other calls in this class.
                return Module1.gis_LinesNearSegment(Module1.CVarLine_GetNum(cvarLineStruct), (D_DOT*)Module1.CVarLine_GetBuf(cvarLineStruct),
                    *(D_DOT*)lineStartDot.Handle.ToPointer(), *(D_DOT*)lineEndDot.Handle.ToPointer());
            }
        }


        /// <summary>
        /// 计算两根弧段的交点，包括弧段的重合部分开始点和结束点。
        /// </summary>
        /// <param name="arca">弧段A几何数据</param>
        /// <param name="arcb">弧段B几何数据</param>
        /// <param name="cross">弧段交叉点数据</param>
        /// <param name="startDot">重合首坐标</param>
        /// <param name="endDot">重合尾坐标</param>
        /// <returns>两根弧段的交点个数</returns>
        public static short ArcsCrossComPos(Dots arca, Dots arcb, ref CrossStruct[] cross, Dot startDot, Dot endDot)
        {
            if (null == arca || null == arcb || null == cross || null == startDot || null == endDot)
                return 0;

            unsafe
            {
                CVarLine* cvarLineStructArca = (CVarLine*)arca.Handle.ToPointer();
                CVarLine* cvarLineStructArcb = (CVarLine*)arcb.Handle.ToPointer();
                D_DOT* startDotSt = (D_DOT*)startDot.Handle.ToPointer();
                D_DOT* endDotSt = (D_DOT*)endDot.Handle.ToPointer();
                // cross.Length sets how many crossings the native side may write. An empty array
                // returns 0 before any memory is allocated.
                int npoint = cross.Length;
                if (npoint < 1) 
                {                
                    return 0;
                }
                uint nSizePoint = (uint)npoint;
                uint malloc_size = 0;
                // Each native record takes 64 bytes. 67108863 × 64 = 0xFFFFFFC0 is the largest
                // multiple that fits in a uint, so larger counts are capped at 0xFFFFFFFF instead
                // of wrapping. For example, 3 records need 192 bytes.
                if (nSizePoint > 67108863)
                {
                    malloc_size=0xffffffff;
                }
                else
                {
                    malloc_size = nSizePoint * 64;
                }

                // If the native allocation fails, the method returns 0 with the cross array
                // untouched.
                global::CrossStruct* cr = (global::CrossStruct*)Module1.malloc(malloc_size);

                if (null == cr)
                    return 0;


                // Both arcs go in as buffer plus count, and the overlap start and end points are
                // copied by value. npoint tells the native side how much room cr has.
                int nRetCrossCounts = Module1.gis_ArcsCrossComPos((D_DOT*)Module1.CVarLine_GetBuf(cvarLineStructArca), Module1.CVarLine_GetNum(cvarLineStructArca),
                    (D_DOT*)Module1.CVarLine_GetBuf(cvarLineStructArcb), Module1.CVarLine_GetNum(cvarLineStructArcb), cr, (short)npoint, *startDotSt, *endDotSt);

                if (nRetCrossCounts > 0)
                {
                    CrossStruct t;
                    for (int i = 0; i < nRetCrossCounts; i++)
                    {
                        // Record i starts at byte i × 64, so record 2 is read at byte 128. Clone
                        // copies it into managed memory that stays valid after cr is freed below.
                        IntPtr ptr = new IntPtr((byte*)cr + i * 64);
                        t = new CrossStruct(ptr).Clone();
                        // Only the first nRetCrossCounts slots are overwritten. Any later slots
                        // keep whatever the caller had stored there.
                        cross[i] = t;
                    }
                }
                // The buffer is freed whether or not any crossings were found.
                Module1.free((void*)cr);

                return (short)nRetCrossCounts;
            }//unsafe
        }


        /// <summary>
        /// 计算线与指定矩形盒图形相距最近的一点，以及在该矩形范围内的部分
        /// </summary>
        /// <param name="linebuf1">线几何数据</param>
        /// <param name="linebuf2">矩形线几何数据</param>
        /// <param name="box">矩形范围</param>
        /// <param name="head">标识是按头还是尾查找，0表示按尾，1表示按头</param>
        /// <param name="cross">处理结果（x0, y0, x1. y1 和位置号）</param>
        /// <returns>如果成功则返回1，否则返回0。</returns>
        public static short NearToPos(Dots linebuf1, Dots linebuf2, Rect box, short head, out CrossStruct cross)
        {
            if (null == linebuf1 || null == linebuf2 || null == box)
                {
                    cross = null;
                    return 0;
                }
            
            unsafe
            {
                CVarLine* cvarLineStructArca = (CVarLine*)linebuf1.Handle.ToPointer();
                CVarLine* cvarLineStructArcb = (CVarLine*)linebuf2.Handle.ToPointer();
                D_RECT* boxSt = (D_RECT*)box.Handle.ToPointer();
                //输出参数
                CrossStruct cStruct = new CrossStruct();
                global::CrossStruct* CrossStructSt;
                if (null == cStruct)
                {
                    CrossStructSt = null;
                }
                else
                {
                    IntPtr ptrCrossStruct = cStruct.Handle;
                    CrossStructSt = (global::CrossStruct*)ptrCrossStruct.ToPointer();
                }

                // Both lines go in as buffer plus count, and the box is copied by value. head
                // selects searching from the head or the tail.
                short sRet=Module1.gis_NearToPos((D_DOT*)Module1.CVarLine_GetBuf(cvarLineStructArca), Module1.CVarLine_GetNum(cvarLineStructArca),
                    (D_DOT*)Module1.CVarLine_GetBuf(cvarLineStructArcb), Module1.CVarLine_GetNum(cvarLineStructArcb), *boxSt, head, CrossStructSt);
                cross = cStruct;
                return sRet;
            }
           
        }

        /// <summary>
        /// 由线段求该线段与垂线（垂点向上）的交点
        /// </summary>
        /// <param name="pose">需要求垂线交点的点的坐标</param>
        /// <param name="lineStartDot">线段的起点坐标</param>
        /// <param name="lineEndDot">线段的终点坐标</param>
        /// <returns>此点向上垂线与此线段的交点个数</returns>
        public static int GetCrossDote2(ref Dot pose, Dot lineStartDot, Dot lineEndDot)
        {
            if (null == pose || null == lineStartDot || null == lineEndDot)
                return 0;
        
            unsafe
            {
                // pose goes by pointer while the segment ends are copied by value. Any write from
                // the native side lands in the Dot the caller already holds.
                int nCrossCounts=Module1.gis_Get_cross_dote2((D_DOT*)pose.Handle.ToPointer(), *(D_DOT*)lineStartDot.Handle.ToPointer(), *(D_DOT*)lineEndDot.Handle.ToPointer());

                return nCrossCounts;
            }
        }

        /// <summary>
        /// 求解一元二次方程
        /// </summary>
        /// <param name="x1">点1</param>
        /// <param name="x2">点2</param>
        /// <param name="t">比例因子</param>
        /// <returns>求解之后的值</returns>
        public static double LineRoot(double x1, double x2, double t)
        {
            // This is a direct pass-through; the native routine defines what the ratio t means.
            return Module1.gis_lineroot(x1, x2, t);
        }

        /// <summary>
        /// 通过矩形边框获得相应的字符串矩形边框
        /// </summary>
        /// <param name="x">字符串左上角点的X坐标</param>
        /// <param name="y">字符串左上角点的Y坐标</param>
        /// <param name="h">采用的字体高度</param>
        /// <param name="w">采用的字体宽度(暂时不用)</param>
        /// <param name="str">要计算显示范围的字符串</param>
        /// <param name="pFontName">要计算显示范围的字符串字体(暂时不用)</param>
        /// <param name="ang">字符串倾角</param>
        /// <param name="sp">字间宽度</param>
        /// <param name="pl">字符串方向</param>
        /// <param name="frc">通过数字化仪的XY坐标点获得相应的字符串矩形</param>
        /// <returns>处理结果标识，1表示成功，0表示失败</returns>
        /// <remarks>
        /// 返回的矩形边框frc根据字符串中小数点和其他特殊符号相应的改变矩形框的大小
        /// 矩形框的大小调整参照gis_putstring-PSTRING类型
        /// </remarks>
        public static int StringRange(double x, double y, double h, double w, string str, string pFontName, double ang, double sp, sbyte pl, ref Rect frc)
        {
            unsafe
            {
                int nRet = 0;
                sbyte* pstr;
                sbyte* pFonttmp;

                // The early return happens before frc is replaced, so on this path the caller's
                // Rect is left as it was.
                if (null == str || null == pFontName)
                    return nRet;

                // Whatever frc held before, it is replaced by a new Rect whose native rectangle
                // the call fills.
                frc = new Rect();             

                pstr = Module1.ManagedString2UnmanagedStringA(str);
                pFonttmp = Module1.ManagedString2UnmanagedStringA(pFontName);

                D_RECT *rc1;
                if (null == frc)
                {
                    rc1 = null;
                }
                else
                {
                    IntPtr ptrCRect = frc.Handle;
                    rc1 = (D_RECT *)ptrCRect.ToPointer();
                }
                nRet = Module1.GetStringRange(x, y, h, w, pstr, pFonttmp, ang, sp,pl,rc1);                              

                // Each ANSI buffer is freed only if its conversion produced one, and only after
                // GetStringRange has used it.
                if (null != pstr)
                {
                    Module1.free((void*)pstr);
                    pstr = null;
                }
                if (null != pFonttmp)
                {
                    Module1.free((void*)pFonttmp);
                    pFonttmp = null;
                }

                return nRet;
            }
        }
       /// <summary>
        /// 求点到直线的最短垂直距离
        /// </summary>
        /// <param name="lineX1">直线的起点 横坐标</param>
        /// <param name="lineY1">直线的起点 纵坐标</param>
        /// <param name="lineX2">直线的终点 横坐标</param>
        /// <param name="lineY2">直线的终点 纵坐标</param>
        /// <param name="X3">点X</param>
        /// <param name="Y3">点Y</param>
        /// <returns>距离</returns>
        public static double DisOfPt2Line(double lineX1, double lineY1, double lineX2, double lineY2, double X3, double Y3)
        {
            // All six coordinates are passed unchanged, and the native distance is returned as is.
            return Module1.gis_l_DisOfPt2Line(lineX1, lineY1, lineX2, lineY2, X3, Y3);
        }


        /// <summary>
        /// 比较两个数目的大小
        /// </summary>
        /// <param name="dis1">数1</param>
        /// <param name="dis2">数2</param>
        /// <param name="dis1是否小于dis2"></param>
        /// <returns></returns>
        public static bool IsNearer(double dis1,double dis2)
        {
            // This returns the native comparison of the two values directly, with no tolerance
            // added here.
            return Module1.l_IsNearer(dis1, dis2);
        }


        /// <summary>
        /// 求点到线段的距离
        /// </summary>
        /// <param name="lineX1">线段起始点 横坐标</param>
        /// <param name="lineY1">线段起始点 纵坐标</param>
        /// <param name="lineX2">线段终点 横坐标</param>
        /// <param name="lineY2">线段终点 纵坐标</param>
        /// <param name="X3">点X</param>
        /// <param name="Y3">点Y</param>
        /// <returns></returns>
        public static double DisOfPt2Segment(double lineX1, double lineY1, double lineX2, double lineY2, double X3, double Y3)
        {
            // This is a pass-through like DisOfPt2Line, but it calls the separate native segment
            // routine.
            return Module1.gis_l_DisOfPt2Segment(lineX1, lineY1, lineX2, lineY2, X3, Y3);
        }

        /// <summary>
        /// 求点到圆弧的距离
        /// </summary>
        /// <param name="centerX">圆弧圆心横坐标</param>
        /// <param name="centerY">圆弧圆心纵坐标</param>
        /// <param name="radius">圆弧半径</param>
        /// <param name="beginAngle">圆弧起始角度</param>
        /// <param name="endAngle">圆弧结束角度</param>
        /// <param name="ptX">点X</param>
        /// <param name="ptY">点Y</param>
        /// <returns></returns>
        public static double DisOfPt2Arc(double centerX, double centerY, double radius, double beginAngle, double endAngle, double ptX, double ptY)
        {
            // The angles are passed in whatever unit the native arc routine expects, with no
            // conversion here.
            return Module1.gis_l_DisOfPt2Arc(centerX, centerY, radius, beginAngle, endAngle, ptX, ptY);
        }


        /// <summary>
        /// 过给定线上的一点向上作一垂线，判断该垂线是否穿过另一线段.
        /// </summary>
        /// <param name="lineX1">线段起点横坐标</param>
        /// <param name="lineY1">线段起点纵坐标</param>
        /// <param name="lineX2">线段终点横坐标</param>
        /// <param name="lineY2">线段终点纵坐标</param>
        /// <param name="x3">线上点的横坐标</param>
        /// <param name="y3">线上点的纵坐标</param>
        /// <param name="true">该点上方有一垂线，穿越线段</param>
        /// <param name="false">该点上方没有垂线穿越线段</param>
        /// <returns></returns>
        public static bool VerticalPtInLine(double lineX1, double lineY1, double lineX2, double lineY2, double x3, double y3)
        {
            // Coordinates are passed in the order segment start, segment end, point.
            return Module1.gis_l_VerticalPtInLine(lineX1, lineY1, lineX2, lineY2, x3, y3);
        }


        /// <summary>
        /// 判断两矩形是否相交.
        /// </summary>
        /// <param name="rect1">第一个矩形</param>
        /// <param name="rect2">第二个矩形</param>
        /// <param name="true">相交</param>
        /// <param name="false">不相交</param>
        /// <returns></returns>
        public static bool IsRectIntersect(Rect rect1, Rect rect2)
        {
            if (null == rect1 || null == rect2)
                return false;

            // The native routine takes the bounds grouped by axis (X min, X max, Y min, Y max),
            // not corner by corner, so the Rect properties are unpacked in that order.
            return Module1.gis_l_IsRectIntersect(rect1.XMin, rect1.XMax, rect1.YMin, rect1.YMax,
                                                 rect2.XMin, rect2.XMax, rect2.YMin, rect2.YMax);
        }

        /// <summary>
        /// 判断两矩形是否相交.
        /// </summary>
        /// <param name="minX1">第一个矩形 最小横坐标</param>
        /// <param name="maxX1">第一个矩形 最大横坐标</param>
        /// <param name="minY1">第一个矩形 最小纵坐标</param>
        /// <param name="maxY1">第一个矩形 最大纵坐标</param>
        /// <param name="minX2">第二个矩形 最小横坐标</param>
        /// <param name="maxX2">第二个矩形 最大横坐标</param>
        /// <param name="minY2">第二个矩形 最小纵坐标</param>
        /// <param name="maxY2">第二个矩形 最大纵坐标</param>
        /// <returns>true为相交，false为不相交</returns>
        public static bool IsRectIntersect(double minX1, double maxX1, double minY1, double maxY1, double minX2, double maxX2, double minY2, double maxY2)
        {
            // The argument order matches the native signature exactly, so no reordering happens
            // here.
            return Module1.gis_l_IsRectIntersect(minX1, maxX1, minY1, maxY1, minX2, maxX2, minY2, maxY2);
        }


        /// <summary>
        /// 计算两个点的距离
        /// </summary>
        /// <param name="x1">点1 横坐标</param>
        /// <param name="y1">点1 纵坐标</param>
        /// <param name="x2">点2 横坐标</param>
        /// <param name="y2">点2 纵坐标</param>
        /// <returns></returns>
        public static double DistanceOf2Pnt(double x1, double y1, double x2, double y2)
        {
            // Coordinates go in point by point, x before y.
            return Module1.gis_l_DistanceOf2Pnt(x1, y1, x2, y2);
        }



        /// <summary>
        /// 计算三角面积
        /// </summary>
        /// <param name="x1">点1 横坐标</param>
        /// <param name="y1">点1 纵坐标</param>
        /// <param name="x2">点2 横坐标</param>
        /// <param name="y2">点2 纵坐标</param>
        /// <param name="x3">点3 横坐标</param>
        /// <param name="y3">点3 纵坐标</param>
        /// <returns></returns>
        public static double AreaOfTriangle(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            // The three vertices are passed in order, and the native area is returned unchanged.
            return Module1.gis_l_AreaOfTriangle(x1, y1, x2, y2, x3, y3);
        }


        /// <summary>
        /// 删除点数据中的重复点
        /// </summary>
        /// <param name="dots">线几何数据</param>
        /// <returns>返回删除之后的点个数</returns>
        /// <remarks>如果参数dots为null，则返回-1</remarks>
        public static int DeleteRepCoordinate(Dots dots)
        {
            if (null == dots)
            {                
                // -1 separates a missing argument from a real result of 0 points.
                return -1;
            }
            unsafe
            {
                CVarLine* cvarLineStruct = (CVarLine*)dots.Handle.ToPointer();
                // The native routine works on the Dots buffer in place. This method only returns
                // the new count and does not change the count stored in the CVarLine.
                return Module1.g_DeleteRepCoordinate((D_DOT*)Module1.CVarLine_GetBuf(cvarLineStruct), Module1.CVarLine_GetNum(cvarLineStruct));
            }
        }

        /// <summary>
        /// 计算两点(x0,y0)和(y0,y1)之间的2PI角度
        /// </summary>
        /// <param name="x0">点1 X坐标</param>
        /// <param name="y0">点1 Y坐标</param>
        /// <param name="x1">点2 X坐标</param>
        /// <param name="y1">点2 Y坐标</param>
        /// <returns>返回值为double类型的2PI范围值</returns>
        public static double Cal_2PIAngle(double x0, double y0, double x1, double y1)
        {
            // This coordinate overload calls _Cal_2PIAngle1, while the Dot overload below calls a
            // different native entry point.
            return Module1._Cal_2PIAngle1(x0, y0, x1, y1);
        }

        /// <summary>
        /// 计算两点(x0,y0)和(y0,y1)之间的2PI角度
        /// </summary>
        /// <param name="xy0">点1 X,Y坐标</param>
        /// <param name="xy1">点2 X,Y坐标</param>
        /// <returns>返回值为double类型的2PI范围值</returns>
        public static double Cal_2PIAngle(Dot xy0, Dot xy1)
        {
            unsafe
            {
                // Both points go by pointer to _Cal_2PIAngle, and there is no null check before
                // their handles are read.
                return Module1._Cal_2PIAngle((D_DOT*)xy0.Handle.ToPointer(), (D_DOT*)xy1.Handle.ToPointer());
            }
        }
    }
}
