/*
 * Static geometry and drawing helpers for an interactive map-editing tool. They work on screen
 * pixels (Point) and map coordinates (Dot), and convert between the two through a Transformation
 * by way of logical coordinates. No state is shared, but several helpers build on each other.
 * GetOldPoint uses LineAngle, GetRectPoints uses GetOldPoint, and IsPntOnRect combines
 * VerticalPtInLine with DisOf2Pnts. DisperseBezier feeds pairs of anchor and handle into
 * PointOnCubicBezier, and DrawSketchList turns sketch parts into pixels with MpToWp before drawing
 * them. The rest draw snap markers on a window or copy GDI device contexts into bitmaps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using RalteTec;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
    /// <summary>
    /// Holds only static members, so no instance is needed. The methods can be called in any order,
    /// because none of them keeps state between calls.
    /// </summary>
    class CommCls
    {
        /// <summary>
        /// GDI raster-operation code passed to BitBlt so that source pixels are copied unchanged
        /// into the destination.
        /// </summary>
        private const uint SRCCOPY = 0xCC0020;

        /// <summary>
        /// Native GDI block transfer between two device contexts. It is used by FromGraphics
        /// because a Graphics surface cannot be copied pixel by pixel through managed GDI+ calls
        /// alone.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, int xDest, int yDest, int width, int height, IntPtr hdcSrc, int xSrc, int ySrc, uint rop);

        /// <summary>
        /// 复制图层中的内容到位图
        /// </summary>
        public static Bitmap FromGraphics(Graphics g, int w, int h)
        {
            // Copies the top-left w by h pixels of g's device context into a new 32-bit bitmap.
            // The caller owns the returned image and g, and this method disposes only its own
            // memory Graphics.
            Bitmap image = null;
            Graphics memg = null;
            // 创建位图
            image = new Bitmap(w, h);
            memg = Graphics.FromImage(image);

            // While a Graphics holds its HDC it must not be used for GDI+ drawing. Both handles
            // are taken just around the BitBlt and released immediately after it.
            IntPtr hdc1 = g.GetHdc();
            IntPtr memhdc = memg.GetHdc();
            //  从源图拷贝图象 至 目标图
            BitBlt(memhdc, 0, 0, w, h, hdc1, 0, 0, SRCCOPY);
            // The memory HDC is released before memg is disposed, so the pixels written by BitBlt
            // are in the bitmap when it is returned.
            memg.ReleaseHdc();
            g.ReleaseHdc();
            memg.Dispose();
            return image;

        }

        /// <summary>
        /// 得到地图显示的内存位图
        /// </summary>
        public static Bitmap GetMemBitMap(ScreenDisplay disp, int w, int h)
        {
            // Wraps the GDI bitmap handle kept by the display in a new GDI+ Bitmap, which the
            // caller must dispose. The handle itself stays with disp.
            Bitmap image = null;
            // 将GDI中分配的位图句柄转换为图象
            image = Image.FromHbitmap(disp.MemBitmap);
            return image;
        }

        /// <summary>
        /// 求直线与横轴的夹角
        /// </summary>
        public static double LineAngle(double dStartX, double dStartY, double dEndX, double dEndY)
        {
            // Returns the direction of the vector from start to end, measured from the positive x
            // axis, in the range [0, 2π). Coincident points give 0.
            double rAngle, dDy, dWidth;

            if ((dEndX == dStartX) && (dEndY == dStartY))
            {
                return 0.0;
            }
            else if ((dEndX == dStartX) && (dEndY != dStartY))
            {
                // A vertical line cannot go through Atan, because the division would be by zero.
                // Upward gives π/2 and downward gives 3π/2.
                if (dEndY > dStartY)
                {
                    return Math.PI / 2;
                }
                else
                {
                    return 3 * Math.PI / 2;
                }
            }
            else
            {
                dDy = dEndY - dStartY;
                dWidth = dEndX - dStartX;
                // Atan only returns values in (-π/2, π/2], so the quadrant corrections below move
                // the result into [0, 2π). For example, the vector (-1, 1) gives atan(-1) = -π/4,
                // and adding π gives 3π/4.
                rAngle = Math.Atan(dDy / dWidth);

                if (dDy < 0.0 && dWidth < 0.0)
                {
                    rAngle = rAngle + Math.PI;
                }
                // When dDy is 0 and dWidth is negative, atan(-0) plus π gives exactly π, which
                // points along the negative x axis.
                if (dDy >= 0.0 && dWidth < 0.0)
                {
                    rAngle = rAngle + Math.PI;
                }
                if (dDy < 0.0 && dWidth > 0.0)
                {
                    // The fourth quadrant gets a negative Atan value, so adding 2π keeps the
                    // result non-negative. For example, (1, -1) gives -π/4 + 2π = 7π/4.
                    rAngle = rAngle + (2 * Math.PI);
                }
            }

            return rAngle;

        }

        /// <summary>
        /// 求解直线的长度
        /// </summary>
        public static double LineLength(double dStartX, double dStartY, double dEndX, double dEndY)
        {
            // Euclidean distance. GetNearPoint and the other callers use it only to compare
            // distances, so the square root is kept for readability rather than speed.
            double dLen = Math.Sqrt((dStartY - dEndY) * (dStartY - dEndY) + (dStartX - dEndX) * (dStartX - dEndX));

            return dLen;

        }

        /// <summary>
        /// 求一个点dot，关于center对称的点
        /// </summary>
        public static Dot GetMirror(Dot dot, Dot center)
        {
            // Point reflection through center, computed as 2·center − dot, so center is the
            // midpoint of dot and the result. For example, dot (12,0) and center (10,0) give
            // (8,0). A new Dot is returned and the input is left unchanged.
            Dot dot1 = null;
            dot1 = new Dot(dot.X, dot.Y);
            dot1.X = 2 * center.X - dot.X;
            dot1.Y = 2 * center.Y - dot.Y;
            return dot1;
        }
        /// <summary>
        /// 求一个点dot，关于center对称的点
        /// </summary>
        public static Point GetMirror(Point dot, Point center)
        {
            // Point is a struct, so the dot argument is already a copy. Both coordinates are
            // overwritten with the integer reflection 2·center − dot.
            Point retPos = new Point(0, 0);
            retPos = dot;
            retPos.X = center.X * 2 - dot.X;
            retPos.Y = center.Y * 2 - dot.Y;
            return retPos;
        }
        /// <summary>
        /// 画控制点
        /// </summary>
        public static void DrawDotFrame(Graphics g, Point dot)
        {
            // Fills a 3 by 3 pixel red square centred on dot. It covers dot.X−1 through dot.X+1 on
            // each axis.
            Rectangle rect = new Rectangle(dot.X - 1, dot.Y - 1, 3, 3);
            System.Drawing.Color color = System.Drawing.Color.FromArgb(255, 0xFF, 0, 0);
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(color);
            g.FillRectangle(brush, rect);

        }
        /// <summary>
        /// 获取逻辑值
        /// </summary>
        public static double GetLogicalLength(Transformation trans, int pels)
        {
            // Converts a pixel length into map units by dividing by the x scale only. For example,
            // 10 pixels at XScale 2 give 5. If there is no transformation, no display parameters
            // or a zero scale, the pixel count is returned unchanged.
            DispParam dispParam = null;

            if (trans == null)
            {
                return pels;
            }
            dispParam = trans.GetDispParam();

            if (dispParam == null || dispParam.XScale == 0)
            {
                return pels;
            }
            else
            {
                return (pels / dispParam.XScale);
            }
        }

        /// <summary>
        /// 获取物理值
        /// </summary>
        public static double GetDeviceLength(Transformation trans, double dlen)
        {
            // The inverse of GetLogicalLength: a map length is multiplied by the x scale. It falls
            // back to returning the input on the same null or zero-scale cases.
            DispParam dispParam = null;

            if (trans == null)
                return dlen;

            dispParam = trans.GetDispParam();

            if (dispParam == null || dispParam.XScale == 0)
                return dlen;
            else
                return (dlen * dispParam.XScale);

        }

        /// <summary>
        /// 求三个点中距当前位置最近的点的序号
        /// </summary>
        public static int GetNearPoint(Point pnt1, Point pnt2, Point pnt3, Point curpos)
        {
            // Returns the 1-based position (1, 2 or 3) of the candidate nearest to curpos. The
            // comparisons are strict, so on a tie the earlier candidate wins, and equal distances
            // to all three return 1.
            double minlen = 0, len;
            int retval = 1;

            minlen = LineLength(curpos.X, curpos.Y, pnt1.X, pnt1.Y);
            len = LineLength(curpos.X, curpos.Y, pnt2.X, pnt2.Y);

            if (minlen > len)
            {
                minlen = len;
                retval = 2;
            }
            len = LineLength(curpos.X, curpos.Y, pnt3.X, pnt3.Y);
            if (minlen > len)
            {
                minlen = len;
                retval = 3;
            }

            return retval;
        }

        /// <summary>
        /// 求一组点中距当前位置最近的点
        /// </summary>
        public static Point GetNearPoint(Point[] pnts, Point curpos)
        {
            int i, iLen;
            double minlen, len;
            Point retpos;

            iLen = pnts.Length;
            // Seeds the search with the first element, so an empty array throws at pnts[0]. The
            // loop recompares index 0, which cannot replace the seed, and ties keep the earliest
            // point.
            retpos = pnts[0];
            minlen = LineLength(curpos.X, curpos.Y, retpos.X, retpos.Y);
            for (i = 0; i < iLen; i++)
            {
                len = CommCls.LineLength(curpos.X, curpos.Y, pnts[i].X, pnts[i].Y);
                if (minlen > len)
                {
                    minlen = len;
                    retpos = pnts[i];
                }
            }

            return retpos;
        }

        /// <summary>
        /// 求平行四边形的第四个点
        /// </summary>
        public static Dot GetParallelogramPoint(Dot pnt1, Dot pnt2, Dot pnt3)
        {
            // Fourth corner found as pnt1 + (pnt3 − pnt2), which puts the result opposite pnt2.
            // For example, (0,0), (1,0) and (1,1) give (0,1).
            Dot pnt = null;
            pnt = new Dot();
            pnt.X = pnt1.X + (pnt3.X - pnt2.X);
            pnt.Y = pnt1.Y + (pnt3.Y - pnt2.Y);
            return pnt;

        }

        /// <summary>
        /// 求平行四边形的第四个点
        /// </summary>
        public static Point GetParallelogramPoint(Point pnt1, Point pnt2, Point pnt3)
        {
            // Integer form of the same vector sum, with no rounding needed because all inputs are
            // integers.
            Point pnt = new Point(0, 0);
            pnt.X = pnt1.X + (pnt3.X - pnt2.X);
            pnt.Y = pnt1.Y + (pnt3.Y - pnt2.Y);
            return pnt;

        }

        /// <summary>
        /// 求一个点绕指定点旋转一定角度后的坐标
        /// </summary>
        /// <param name="pnt">需要进行旋转的点</param>
        /// <param name="center">指定的点</param>
        /// <param name="ang">需要旋转的角度</param>
        public static Dot GetRotatePoint(Dot pnt, Dot center, double ang)
        {
            // Standard rotation of the offset (pnt − center) by ang radians: x' = dx·cos − dy·sin
            // and y' = dx·sin + dy·cos. For example, (1,0) around (0,0) by π/2 gives (0,1). On
            // screen axes, where y points down, positive angles turn clockwise.
            Dot pret = null;
            pret = new Dot();
            double plen, pang;
            plen = pnt.X - center.X;
            pang = pnt.Y - center.Y;
            pret.X = center.X + plen * Math.Cos(ang) - pang * Math.Sin(ang);
            pret.Y = center.Y + plen * Math.Sin(ang) + pang * Math.Cos(ang);
            return pret;
        }
        /// <summary>
        /// 求一个点绕指定点旋转一定角度后的坐标
        /// </summary>
        /// <param name="pnt">需要进行旋转的点</param>
        /// <param name="center">指定的点</param>
        /// <param name="ang">需要旋转的角度</param>
        public static Point GetRotatePoint(Point pnt, Point center, double ang)
        {
            Point pret = new Point(0, 0);
            double plen, pang;

            plen = pnt.X - center.X;
            pang = pnt.Y - center.Y;
            // The (int) casts truncate toward zero instead of rounding, so a result such as 4.9999
            // becomes 4. GetOldPoint(Point) adds 0.5 instead.
            pret.X = (int)(center.X + plen * Math.Cos(ang) - pang * Math.Sin(ang));
            pret.Y = (int)(center.Y + plen * Math.Sin(ang) + pang * Math.Cos(ang));
            return pret;
        }

        /// <summary>
        /// 绘制捕捉信息: on the map control's window, in the given font and colour; the text is
        /// written only when drawinfo is set. A snap type of 0 or less, or a point off the view,
        /// draws nothing.
        /// </summary>
        public static void DrawSnapedInfo(MapControl control, Point pnt, int type, Font font, System.Drawing.Color color, bool drawinfo)
        {
            // Negative pixel coordinates are treated as a point off the view, and nothing is drawn
            // or created for them.
            if (control == null || type <= 0 || pnt.X < 0 || pnt.Y < 0)
            {
                return;
            }
            // The Graphics is made for the control's window here and disposed at the end together
            // with the pen and brush. The caller does not need to supply a surface.
            Graphics g = control.CreateGraphics();
            Pen pen = new Pen(color, 1);
            SolidBrush brush = new SolidBrush(color);
            string text = null;
            // The same markers as DrawSnapedInfo(Graphics, Point, int), in the same order of bits.
            if (((type >> 4) & 0x01) == 1)
            {
                g.DrawLine(pen, pnt.X - 4, pnt.Y - 4, pnt.X + 4, pnt.Y + 4);
                g.DrawLine(pen, pnt.X - 4, pnt.Y + 4, pnt.X + 4, pnt.Y - 4);
                text = "交点";
                // pnt is a struct copy, so moving it only shifts where the label starts, just
                // right of the marker's width. The caller's point is unchanged.
                pnt.X += 5;
            }
            else if ((type & 0x01) == 1)
            {
                g.DrawEllipse(pen, pnt.X - 4, pnt.Y - 4, 8, 8);
                g.DrawLine(pen, pnt.X, pnt.Y, pnt.X + 10, pnt.Y);
                text = "端点";
                pnt.X += 11;
            }
            else if (((type >> 1) & 0x01) == 1)
            {
                g.DrawLine(pen, pnt.X - 4, pnt.Y - 4, pnt.X + 4, pnt.Y + 4);
                g.DrawLine(pen, pnt.X - 4, pnt.Y + 4, pnt.X + 4, pnt.Y - 4);
                g.DrawLine(pen, pnt.X - 10, pnt.Y, pnt.X + 10, pnt.Y);
                text = "中点";
                pnt.X += 11;
            }
            else if (((type >> 2) & 0x01) == 1)
            {
                // Unlike the bit-0 marker, this circle sits to the right of the point, spanning
                // x+6 to x+14. That is why the label offset is larger at 15.
                g.DrawEllipse(pen, pnt.X + 6, pnt.Y - 4, 8, 8);
                g.DrawLine(pen, pnt.X, pnt.Y, pnt.X + 10, pnt.Y);
                text = "端点";
                pnt.X += 15;
            }
            else if (((type >> 5) & 0x01) == 1)
            {
                g.DrawEllipse(pen, pnt.X - 4, pnt.Y - 4, 8, 8);
                // Two strokes meeting at the point form a chevron over the circle.
                g.DrawLine(pen, pnt.X - 8, pnt.Y + 8, pnt.X + 0, pnt.Y);
                g.DrawLine(pen, pnt.X + 0, pnt.Y, pnt.X + 8, pnt.Y + 8);
                text = "拐点";
                pnt.X += 5;
            }
            else if (((type >> 6) & 0x01) == 1)
            {
                // Three strokes draw a small right-angle mark above the point, and the horizontal
                // line underneath gives the base it stands on.
                g.DrawLine(pen, pnt.X + 0, pnt.Y - 8, pnt.X + 0, pnt.Y);
                g.DrawLine(pen, pnt.X, pnt.Y - 4, pnt.X + 4, pnt.Y - 4);
                g.DrawLine(pen, pnt.X + 4, pnt.Y - 4, pnt.X + 4, pnt.Y);
                g.DrawLine(pen, pnt.X - 10, pnt.Y, pnt.X + 10, pnt.Y);
                text = "垂点";
                pnt.X += 5;
            }
            else if (((type >> 7) & 0x01) == 1)
            {
                g.DrawLine(pen, pnt.X - 10, pnt.Y, pnt.X + 10, pnt.Y);
                g.DrawEllipse(pen, pnt.X - 4, pnt.Y - 4, 8, 8);
                text = "线上点";
                pnt.X += 11;
            }
            else if (((type >> 8) & 0x01) == 1)
            {
                g.DrawLine(pen, pnt.X - 10, pnt.Y, pnt.X + 10, pnt.Y);
                g.DrawEllipse(pen, pnt.X - 4, pnt.Y - 4, 8, 8);
                text = "边";
                pnt.X += 11;
            }
            // text stays null when no bit matched. A label then needs drawinfo, a matched bit and
            // a font, and it is placed 4 pixels above the point so it sits roughly centred on the
            // marker.
            if (drawinfo && text != null && font != null)
            {
                g.DrawString(text, font, brush, pnt.X, pnt.Y - 4);
            }
            pen.Dispose();
            brush.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// 绘制捕捉信息
        /// </summary>
        public static void DrawSnapedInfo(Graphics g, Point pnt, int type)
        {
            // Draws on a Graphics owned by the caller, always in opaque red with a fixed 9-point
            // font. Only the pen, font and brush made here are disposed, not g.
            Pen pen = null;
            SolidBrush brush = null;
            Font font = null;
            brush = null;

            // The bit priority and marker shapes match the MapControl overload. Here there is no
            // type or coordinate guard, and type 0 simply matches no branch.
            pen = new Pen(System.Drawing.Color.FromArgb(255, 0xFF, 0, 0), 1);
            font = new Font("宋体", 9);
            brush = new SolidBrush(System.Drawing.Color.FromArgb(255, 0xFF, 0, 0));
            if (((type >> 4) & 0x01) == 1)
            {

                g.DrawLine(pen, pnt.X - 4, pnt.Y - 4, pnt.X + 4, pnt.Y + 4);
                g.DrawLine(pen, pnt.X - 4, pnt.Y + 4, pnt.X + 4, pnt.Y - 4);
                // The label x offset is hard-coded per branch and mirrors the pnt.X shifts in the
                // other overload.
                g.DrawString("交点", font, brush, pnt.X + 5, pnt.Y - 4);
            }
            else if ((type & 0x01) == 1)
            {
                g.DrawEllipse(pen, pnt.X - 4, pnt.Y - 4, 8, 8);
                g.DrawLine(pen, pnt.X, pnt.Y, pnt.X + 10, pnt.Y);
                g.DrawString("端点", font, brush, pnt.X + 11, pnt.Y - 4);
            }
            else if (((type >> 1) & 0x01) == 1)
            {
                g.DrawLine(pen, pnt.X - 4, pnt.Y - 4, pnt.X + 4, pnt.Y + 4);
                g.DrawLine(pen, pnt.X - 4, pnt.Y + 4, pnt.X + 4, pnt.Y - 4);
                g.DrawLine(pen, pnt.X - 10, pnt.Y, pnt.X + 10, pnt.Y);

                g.DrawString("中点", font, brush, pnt.X + 11, pnt.Y - 4);
            }
            else if (((type >> 2) & 0x01) == 1)
            {
                g.DrawEllipse(pen, pnt.X + 6, pnt.Y - 4, 8, 8);
                g.DrawLine(pen, pnt.X, pnt.Y, pnt.X + 10, pnt.Y);
                g.DrawString("端点", font, brush, pnt.X + 15, pnt.Y - 4);
            }
            else if (((type >> 5) & 0x01) == 1)
            {
                g.DrawEllipse(pen, pnt.X - 4, pnt.Y - 4, 8, 8);
                g.DrawLine(pen, pnt.X - 8, pnt.Y + 8, pnt.X + 0, pnt.Y);
                g.DrawLine(pen, pnt.X + 0, pnt.Y, pnt.X + 8, pnt.Y + 8);
                g.DrawString("拐点", font, brush, pnt.X + 5, pnt.Y - 4);
            }
            else if (((type >> 6) & 0x01) == 1)
            {
                g.DrawLine(pen, pnt.X + 0, pnt.Y - 8, pnt.X + 0, pnt.Y);
                g.DrawLine(pen, pnt.X, pnt.Y - 4, pnt.X + 4, pnt.Y - 4);
                g.DrawLine(pen, pnt.X + 4, pnt.Y - 4, pnt.X + 4, pnt.Y);
                g.DrawLine(pen, pnt.X - 10, pnt.Y, pnt.X + 10, pnt.Y);
                g.DrawString("垂点", font, brush, pnt.X + 5, pnt.Y - 4);
            }
            else if (((type >> 7) & 0x01) == 1)
            {
                g.DrawLine(pen, pnt.X - 10, pnt.Y, pnt.X + 10, pnt.Y);
                g.DrawEllipse(pen, pnt.X - 4, pnt.Y - 4, 8, 8);
                g.DrawString("线上点", font, brush, pnt.X + 11, pnt.Y - 4);
            }

            else if (((type >> 8) & 0x01) == 1)
            {
                g.DrawLine(pen, pnt.X - 10, pnt.Y, pnt.X + 10, pnt.Y);
                g.DrawEllipse(pen, pnt.X - 4, pnt.Y - 4, 8, 8);
                g.DrawString("边", font, brush, pnt.X + 11, pnt.Y - 4);
            }


            // Each of these objects was created above, so the null checks always pass. They are
            // disposed in creation order of use.
            if (pen != null)
            {
                pen.Dispose();
            }
            if (font != null)
            {
                font.Dispose();
            }
            if (brush != null)
            {
                brush.Dispose();
            }
        }

        /// <summary>
        /// 交换一组点的顺序
        /// </summary>
        public static bool DirectOrPoint(ref Dots3D pnts)
        {
            // Builds a new reversed collection and rebinds the caller's reference to it. Any other
            // reference to the old collection keeps the old order. Fewer than two points return
            // false and leave pnts as it was, and a null pnts throws at Count.
            int i, n;
            Dots3D d = null;
            n = pnts.Count;
            if (n < 2)
                return false;
            d = new Dots3D();
            for (i = 0; i < n; i++)
                d.Append(pnts.GetItem(n - 1 - i));

            // Replacing the reference rather than reordering in place lets the method work only
            // through Count, GetItem and Append.
            pnts = d;
            return true;
        }

        /// <summary>
        /// 交换一组地理点的顺序
        /// </summary>
        public static bool DirectOrPoint(ref Dots pnts)
        {
            int i, n;
            Dots d = null;
            n = pnts.Count;
            if (n < 2)
                return false;

            // Same reversal for a Dots collection. For example, a, b, c become c, b, a, and true
            // is returned.
            d = new Dots();
            for (i = 0; i < n; i++)
                d.Append(pnts.GetItem(n - 1 - i));

            pnts = d;
            return true;
        }

        /// <summary>
        /// 交换一组地理点的顺序
        /// </summary>
        public static bool DirectOrPoint(ref List<Dot> pnts)
        {
            int i, n;
            Dot p = null;

            List<Dot> d = null;
            p = null;

            n = pnts.Count;
            if (n < 2)
                return false;

            d = new List<Dot>();
            for (i = 0; i < n; i++)
            {
                // Each reversed entry is a fresh Dot made from X and Y, so the new list shares no
                // Dot objects with the old one.
                p = (Dot)pnts[n - 1 - i];
                d.Add(new Dot(p.X, p.Y));

            }

            pnts = d;
            return true;
        }

        /// <summary>
        /// 交换一组物理点的顺序
        /// </summary>
        public static bool DirectOrPoint(ref List<Point> pnts)
        {
            int i, n;

            List<Point> d = null;

            n = pnts.Count;
            if (n < 2)
                return false;

            d = new List<Point>();
            for (i = 0; i < n; i++)
            {
                // Point is a value type, so adding p stores a copy. The reversed list is
                // independent of the original.
                Point p = (Point)pnts[n - 1 - i];
                d.Add(p);
            }

            pnts = d;
            return true;
        }

        /// <summary>
        /// 求纯贝塞尔曲线上的点
        /// </summary>
        public static Dots PointOnCubicBezier(Dots cp, float step)
        {
            // Samples one cubic Bézier segment from the first four items of cp. Item 0 is the
            // start anchor, item 1 its handle, item 2 the end anchor and item 3 the end anchor's
            // outgoing handle. At least four items are needed.
            float t;
            Dots dts;

            Dot p1, p2, p3, p4;
            p2 = null;
            p3 = null;
            p1 = null;
            p4 = null;
            dts = null;
            // cp is the array containing the four control points

            Dots newPnt = new Dots();
            p1 = cp.GetItem(0);
            p2 = cp.GetItem(1);
            p3 = cp.GetItem(2);
            p4 = cp.GetItem(3);
            dts = new Dots();
            dts.Append(p1);
            dts.Append(p2);
            // The incoming control point of the end anchor is its outgoing handle mirrored through
            // the anchor, 2·p3 − p4. For example, anchor (10,0) with handle (12,0) gives (8,0).
            // This keeps the curve smooth across the anchor.
            dts.Append(GetMirror(p4, p3));
            dts.Append(p3);
            // Reloaded so that p3 becomes the mirrored control point and p4 the end anchor. The
            // formulas below then read p1…p4 as the four Bézier control points in order.
            p3 = dts.GetItem(2);
            p4 = dts.GetItem(3);
            // Power-basis coefficients of the cubic: c = 3(P1−P0), b = 3(P2−P1) − c and a = P3 −
            // P0 − c − b. With these, B(t) = a·t³ + b·t² + c·t + P0, which needs no binomial
            // weights per sample.
            float cx = (float)(3 * (p2.X - p1.X));
            float bx = (float)(3 * (p3.X - p2.X) - cx);
            float ax = (float)(p4.X - p1.X - cx - bx);

            float cy = (float)(3 * (p2.Y - p1.Y));
            float by = (float)(3 * (p3.Y - p2.Y) - cy);
            float ay = (float)(p4.Y - p1.Y - cy - by);

            float t2, t3;
            // t starts at step and stays below 1, so both anchors are excluded. For example, step
            // 0.25 gives samples at 0.25, 0.5 and 0.75. A step of 1 or more gives no points, and
            // step must be positive for the loop to end.
            for (t = step; t < 1; t += step)
            {
                t2 = t * t;
                t3 = t2 * t;
                // Coefficients are float, but each sample is evaluated in double before being
                // appended as a map coordinate.
                newPnt.Append(((double)ax * t3 + (double)bx * t2 + (double)cx * t + p1.X), ((double)ay * t3 + (double)by * t2 + (double)cy * t + p1.Y));
            }
            return newPnt;
        }

        /// <summary>
        /// Turns a chain of (anchor, handle) pairs into sampled curve points, one segment between
        /// each consecutive pair. For example, six points form pairs 0-1, 2-3 and 4-5, which give
        /// segments 0-1 to 2-3 and 2-3 to 4-5.
        /// </summary>
        public static Dots DisperseBezier(Dots pnts, float step)
        {
            Dots retDots;
            int k, i, n;
            Dots disDots;
            Dots cp = null;

            disDots = null;
            retDots = null;

            n = 0;

            // A null list, or one with fewer than four points (less than two pairs), is returned
            // as the same object without sampling.
            if (pnts != null)
            {
                n = pnts.Count;
                if (n < 4)
                {
                    return pnts;
                }
            }
            else
            {
                return pnts;
            }


            disDots = new Dots();
            cp = null;

            retDots = new Dots();
            i = 0;
            // k steps by 2 while below n, so a trailing unpaired point of an odd n is ignored.
            for (k = 1; k < n; k = k + 2)
            {
                // retDots is a four-slot window. The first two passes fill it with pairs, and
                // later passes overwrite slots 2 and 3 with the next pair.
                i = retDots.Count;
                if (i < 4)
                {
                    retDots.Append(pnts.GetItem(k - 1));
                    retDots.Append(pnts.GetItem(k));
                    i = retDots.Count;
                }
                else
                {
                    retDots.SetItem(2, pnts.GetItem(k - 1));
                    retDots.SetItem(3, pnts.GetItem(k));
                }
                // Once the window holds two pairs, the segment between them is sampled. The later
                // pair is then copied into slots 0 and 1 so it becomes the start of the next
                // segment.
                if (i == 4)
                {
                    cp = PointOnCubicBezier(retDots, step);
                    retDots.SetItem(0, pnts.GetItem(k - 1));
                    retDots.SetItem(1, pnts.GetItem(k));
                }
                disDots.Append(cp);
            }

            return disDots;
        }

        #region 绘制矩形，圆等等
        /// <summary>
        /// 输入点,求另外一个点
        /// begpnt,一条线的起点
        /// endpnt,线的终点(输入点)
        /// ang,旋转角度
        /// 返回一个线的终点
        /// </summary>
        public static Dot GetOldPoint(Dot begpnt, Dot endpnt, double ang)
        {
            // Turns endpnt about begpnt by ang radians while keeping the distance between them. It
            // does this by adding ang to the line's current angle from LineAngle and projecting
            // the same length back out. For example, (10,0) about (0,0) by π/2 gives (0,10).
            double dAngle;
            Dot tempPnt = null;

            tempPnt = new Dot();
            dAngle = LineAngle(begpnt.X, begpnt.Y, endpnt.X, endpnt.Y);
            dAngle = dAngle + ang;
            //旋转角　　

            //线的终点-线的起点!!
            double dLen = Math.Sqrt(Math.Pow(endpnt.Y - begpnt.Y, 2) + Math.Pow(endpnt.X - begpnt.X, 2));

            tempPnt.X = dLen * Math.Cos(dAngle) + begpnt.X;
            tempPnt.Y = dLen * Math.Sin(dAngle) + begpnt.Y;

            return tempPnt;
        }

        /// <summary>
        /// 输入点,设置另外一个点
        /// begpnt 绘图矩形的起点
        /// endpnt 绘图矩形的重点
        /// ang 起始点到终点连线和横轴的夹角
        /// </summary>
        public static Point GetOldPoint(Point begpnt, Point endpnt, double ang)
        {
            // Integer version of the rotation. It adds 0.5 before the (int) cast, which rounds
            // non-negative results to the nearest pixel. A value like 6e-16 from cos(π/2)
            // therefore becomes 0.
            double dAngle;
            double dLen;
            Point tempPnt = new Point(0, 0);

            dAngle = LineAngle(begpnt.X, begpnt.Y, endpnt.X, endpnt.Y);
            dAngle = dAngle + ang;

            dLen = Math.Sqrt(Math.Pow(endpnt.Y - begpnt.Y, 2) + Math.Pow(endpnt.X - begpnt.X, 2));

            tempPnt.X = (int)(dLen * Math.Cos(dAngle) + begpnt.X + 0.5);
            tempPnt.Y = (int)(dLen * Math.Sin(dAngle) + begpnt.Y + 0.5);

            return tempPnt;

        }

        /// <summary>
        /// 输入两对角点，按照指定角度求取四个角点
        /// begpnt，绘图矩形的起点
        /// endpnt，绘图矩形的终点
        /// ang，矩形角度
        /// </summary>
        public static List<Dot> GetRectPoints(Dot begpnt, Dot endpnt, double ang)
        {
            // Returns the four corners of a rectangle rotated by ang, in the order begpnt, side
            // corner, endpnt, other side corner, going around the outline. begpnt and endpnt are
            // opposite corners.
            Dot[] polypos = null;
            Dot pnt1, pnt2;
            int irect;

            List<Dot> retlist = null;

            pnt2 = null;
            pnt1 = null;


            polypos = new Dot[4];
            retlist = new List<Dot>(4);

            pnt2 = new Dot();
            pnt1 = new Dot();

            polypos[0] = new Dot();
            polypos[0].X = begpnt.X;
            polypos[0].Y = begpnt.Y;
            pnt2.X = endpnt.X;
            pnt2.Y = endpnt.Y;

            // Undoing the rotation about begpnt gives the diagonal's end in the rectangle's own
            // axis-aligned frame. The two missing corners can then be read off as (pnt2.X, beg.Y)
            // and (beg.X, pnt2.Y). For example, with ang 0, beg (0,0) and end (4,3), the corners
            // are (0,0), (4,0), (4,3) and (0,3).
            pnt2 = GetOldPoint(begpnt, pnt2, -ang);
            pnt1.X = pnt2.X;
            pnt1.Y = begpnt.Y;

            // GetOldPoint returns a new Dot, so reusing pnt1 for the other corner below does not
            // change polypos[1].
            polypos[1] = GetOldPoint(polypos[0], pnt1, ang);

            polypos[2] = new Dot();
            polypos[2].X = endpnt.X;
            polypos[2].Y = endpnt.Y;

            pnt1.X = begpnt.X;
            pnt1.Y = pnt2.Y;
            polypos[3] = GetOldPoint(polypos[0], pnt1, ang);

            // retlist was just created, so this check always passes and all four corners are
            // added.
            if (retlist != null)
            {
                for (irect = 0; irect < 4; irect++)
                {
                    retlist.Add(polypos[irect]);
                }
            }

            return retlist;
        }
        /// <summary>
        /// 输入两对角点，按照指定角度求取四个角点
        /// begpnt，绘图矩形的起点
        /// endpnt，绘图矩形的终点
        /// ang，矩形角度
        /// </summary>
        public static List<Point> GetRectPoints(Point begpnt, Point endpnt, double ang)
        {
            Point[] polypos = null;
            Point pnt1 = new Point(0, 0), pnt2 = new Point(0, 0);
            int irect;

            List<Point> retlist = null;

            polypos = new Point[4];
            retlist = new List<Point>(4);

            polypos[0].X = begpnt.X;
            polypos[0].Y = begpnt.Y;
            pnt2.X = endpnt.X;
            pnt2.Y = endpnt.Y;

            // The integer GetOldPoint rounds each rotation, so the corners here can differ by a
            // pixel from the exact rotated rectangle.
            pnt2 = GetOldPoint(begpnt, pnt2, -ang);
            pnt1.X = pnt2.X;
            pnt1.Y = begpnt.Y;
            polypos[1] = GetOldPoint(polypos[0], pnt1, ang);
            polypos[2].X = endpnt.X;
            polypos[2].Y = endpnt.Y;
            pnt1.X = begpnt.X;
            pnt1.Y = pnt2.Y;
            polypos[3] = GetOldPoint(polypos[0], pnt1, ang);

            if (retlist != null)
            {
                for (irect = 0; irect < 4; irect++)
                {
                    retlist.Add(polypos[irect]);
                }
            }
            return retlist;

        }

        /// <summary>
        /// 求点到两点所确定直线的距离
        /// </summary>
        public static double DisOf2Pnts(Dot pntPre, Dot pntNext, Dot newPnt)
        {
            // Computes from the three points' shoelace determinant, x1y2 + x3y1 + x2y3 − x3y2 −
            // x1y3 − x2y1, taken as an absolute value and divided by twice the base length between
            // pntPre and pntNext. Coincident base points fall back to the plain distance from
            // newPnt.
            double isign = 0;
            //两点重合时求点到该点的距离
            if (pntPre.X == pntNext.X && pntPre.Y == pntNext.Y)
                isign = Distence(newPnt, pntPre);
            else
            {
                // The base length is kept as a double, so short map-space segments keep their
                // full precision.
                isign = Distence(pntPre, pntNext);
                isign = Math.Abs((pntPre.X * pntNext.Y + newPnt.X * pntPre.Y + pntNext.X * newPnt.Y - newPnt.X * pntNext.Y - pntPre.X * newPnt.Y - pntNext.X * pntPre.Y) / (isign * 2));
            }
            return isign;
        }

        /// <summary>
        /// 求点到两点所确定直线的距离
        /// </summary>
        public static double DisOf2Pnts(Point pntPre, Point pntNext, Point newPnt)
        {
            // Integer variant of the same formula. The base length is truncated to int before
            // dividing, which cannot reach 0 for two distinct integer points. The division itself
            // is integer division, so the result is always a whole number.
            int isign = 0;
            //两点重合时求点到该点的距离
            if (pntPre.X == pntNext.X && pntPre.Y == pntNext.Y)
                isign = (int)Distence(newPnt, pntPre);
            else
            {
                isign = (int)Distence(pntPre, pntNext);
                isign = Math.Abs((pntPre.X * pntNext.Y + newPnt.X * pntPre.Y + pntNext.X * newPnt.Y - newPnt.X * pntNext.Y - pntPre.X * newPnt.Y - pntNext.X * pntPre.Y) / (isign * 2));
            }
            return isign;
        }

        /// <summary>
        /// 求两点之间的线段长
        /// </summary>
        public static double Distence(Dot begin, Dot end)
        {
            double Dis = 0;
            Dis = Math.Sqrt(Math.Pow((double)(end.X - begin.X), 2) + Math.Pow((double)(end.Y - begin.Y), 2));
            return Dis;
        }

        /// <summary>
        /// 求两点之间的线段长
        /// </summary>
        public static double Distence(Point begin, Point end)
        {
            double Dis = 0;
            Dis = Math.Sqrt(Math.Pow((double)(end.X - begin.X), 2) + Math.Pow((double)(end.Y - begin.Y), 2));
            return Dis;
        }

        /// <summary>
        /// 判断垂线段点与两个点的距离
        /// </summary>
        public static bool VerticalPtInLine(Point pntPre, Point pntNext, Point newPnt)
        {
            bool bln = false;
            int distNewpnt_pre;
            int distNewpnt_next;
            // All three lengths are squared and truncated to int, so no square roots are taken.
            // The test asks whether the perpendicular foot from newPnt lands between pntPre and
            // pntNext.
            int distPre_Next = (int)(Math.Pow((double)(pntPre.X - pntNext.X), 2) + Math.Pow((double)(pntPre.Y - pntNext.Y), 2));
            distNewpnt_pre = (int)(Math.Pow((double)(pntPre.X - newPnt.X), 2) + Math.Pow((double)(pntPre.Y - newPnt.Y), 2));
            distNewpnt_next = (int)(Math.Pow((double)(pntNext.X - newPnt.X), 2) + Math.Pow((double)(pntNext.Y - newPnt.Y), 2));

            // If the base is longer than both other sides, neither end angle can be obtuse, so the
            // foot lies on the segment. For example, (0,0), (10,0) and (5,3) give 100 > 34 and 100
            // > 34, which is true.
            if (distPre_Next > distNewpnt_pre && distPre_Next > distNewpnt_next)
                bln = true;
            else if (distNewpnt_pre > distNewpnt_next)
            {
                // Otherwise, the longer of the two sides is checked against the law of cosines. If
                // it exceeds base² plus the shorter side, the angle at the near endpoint is obtuse
                // and the foot is outside. For example, (12,1) against (0,0)–(10,0) gives 145 −
                // 100 − 5 = 40 > 0, which is false.
                if (distNewpnt_pre - distPre_Next - distNewpnt_next <= 0)
                    bln = true;
                else
                    bln = false;
            }
            else
            {
                if (distNewpnt_next - distPre_Next - distNewpnt_pre <= 0)
                    bln = true;
                else
                    bln = false;
            }
            return bln;
        }

        /// <summary>
        /// 判断点是否位于多边形某一边上（垂点在边上）
        /// 是：返回边号，不在返回-1;
        /// </summary>
        public static int IsPntOnRect(Point pnt, List<Point> pnts, double tolerance)
        {
            // Works on a copy so that closing the ring below never changes the caller's list.
            // Fewer than four points return −1.
            List<Point> backPnts = null;
            int PolyPointNum;
            double iFlag = -1;
            int i, MinDis;

            backPnts = new List<Point>();
            for (i = 0; i < pnts.Count; i++)
            {
                Point tempPnt = (Point)pnts[i];
                backPnts.Add(tempPnt);
            }
            PolyPointNum = backPnts.Count;
            if (PolyPointNum < 4)
            {
                return -1;
            }

            Point pntPre = (Point)backPnts[0];
            // Appending the first point closes the outline, so edge i always runs from point i to
            // point i+1. For four points, edge 3 runs from point 3 back to point 0.
            backPnts.Add(pntPre);
            for (i = 0; i < PolyPointNum; i++)
            {
                Point pntNext = (Point)backPnts[i + 1];
                // An edge counts only when the foot lies within it and the DisOf2Pnts value is at
                // most tolerance. The first such edge index is returned at once, so edges checked
                // later are never reported.
                if (VerticalPtInLine((Point)backPnts[i], pntNext, pnt))
                {
                    Point l_pPrePnt = (Point)backPnts[i + 1];
                    iFlag = DisOf2Pnts((Point)backPnts[i], l_pPrePnt, pnt);
                    if (iFlag <= tolerance)
                    {
                        MinDis = i;
                        return MinDis;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// 求点到线段的垂足
        /// 线段由线段两端点确定
        /// </summary>
        public static Dot GetAVectDot(Dot pntbeg, Dot pntend, Dot pntmove)
        {
            // Delegates to GisMath and returns whatever it writes to the out argument. The Dot
            // created first is replaced by that out value, and GisMath's return value is not
            // checked here.
            Dot pntorthogonality = null;
            pntorthogonality = new Dot();
            RalteTec.GeoMap.EditUtility.GisMath.GetAVectDot(pntbeg, pntend, pntmove, out pntorthogonality);
            return pntorthogonality;
        }

        /// <summary>
        /// 求点到线段的垂足
        /// 线段由线段两端点确定
        /// </summary>
        public static Point GetAVectDot(Point pntbeg, Point pntend, Point pntmove)
        {
            Dot pntbegD = null;
            Dot pntendD = null;
            Dot pntmoveD = null;
            Dot pntorthogonality = null;
            int nInRegion = 0;
            Point pntorthogonalityP = new Point(0, 0);


            // Pixel points are lifted into Dots so the same GisMath routine can be used for screen
            // coordinates.
            pntbegD = new Dot();
            pntbegD.X = pntbeg.X;
            pntbegD.Y = pntbeg.Y;
            pntendD = new Dot();
            pntendD.X = pntend.X;
            pntendD.Y = pntend.Y;
            pntmoveD = new Dot();
            pntmoveD.X = pntmove.X;
            pntmoveD.Y = pntmove.Y;
            pntorthogonality = new Dot();

            nInRegion = RalteTec.GeoMap.EditUtility.GisMath.GetAVectDot(pntbegD, pntendD, pntmoveD, out pntorthogonality);
            // Only a positive result from GisMath copies the foot, truncated to int. Otherwise the
            // caller receives (0,0), which looks the same as a real foot at the origin.
            if (nInRegion > 0)
            {
                pntorthogonalityP.X = (int)pntorthogonality.X;
                pntorthogonalityP.Y = (int)pntorthogonality.Y;
            }
            return pntorthogonalityP;
        }
        #endregion

        #region 坐标转换(import)
        /// <summary>
        /// 物理坐标系到墨卡托坐标系的转换(数组)
        /// </summary>
        public static List<Dot>
        WpToMp(Transformation trans, List<Point> pnts)
        {
            // Converts each pixel in order to a fresh Dot through the ref overload. The output has
            // the same length and order as pnts.
            int i;
            List<Dot> temp = null;
            Dot dtemp = null;
            temp = new List<Dot>();

            for (i = 0; i < pnts.Count; i++)
            {
                dtemp = new Dot();
                Point ptemp = (Point)pnts[i];
                WpToMp(trans, ptemp, ref dtemp);
                temp.Add(dtemp);
            }
            return temp;
        }
        /// <summary>
        /// 物理坐标系到墨卡托坐标系的转换(点型)
        /// </summary>
        public static Dot
        WpToMp(Transformation trans, Point pnt)
        {
            // Window pixels go first to logical coordinates and then to map coordinates. Both
            // steps are needed because Transformation only offers the two conversions separately.
            Dot p = null;
            p = new Dot();

            double dx = 0, dy = 0;
            double logicX = 0, logicY = 0;
            trans.WpToLp(pnt.X, pnt.Y, ref logicX, ref logicY);
            trans.LpToMp(logicX, logicY, ref dx, ref dy);
            p.X = dx;
            p.Y = dy;
            return p;
        }

        /// <summary>
        /// 物理坐标系到墨卡托坐标系的转换(点型)
        /// 参数能被修改者
        /// </summary>
        public static void
        WpToMp(Transformation trans, Point pnt, ref Dot dot)
        {

            // Writes the result into the caller's existing Dot instead of allocating one. dot must
            // therefore be non-null.
            double dx = 0, dy = 0;
            double logicX = 0, logicY = 0;
            trans.WpToLp(pnt.X, pnt.Y, ref logicX, ref logicY);
            trans.LpToMp(logicX, logicY, ref dx, ref dy);
            dot.X = dx;
            dot.Y = dy;
        }

        /// <summary>
        /// 物理坐标系到墨卡托坐标系的转换(坐标值)
        /// </summary>
        public static void
        WpToMp(Transformation trans, int x, int y, ref double dx, ref double dy)
        {
            // The same two-step conversion as the other overloads, returning raw doubles through
            // dx and dy.
            double logicX = 0, logicY = 0;
            trans.WpToLp(x, y, ref logicX, ref logicY);
            trans.LpToMp(logicX, logicY, ref dx, ref dy);
        }
        #endregion

        /// <summary>
        /// 墨卡托坐标系到物理坐标系的转换(数组)
        /// </summary>
        public static List<Point> MpToWp(Transformation trans, List<Dot> dot)
        {
            List<Point> pnts = null;
            pnts = new List<Point>();
            // A null input gives an empty list rather than null. Each Dot is mapped through the
            // single-point overload.
            if (dot != null)
            {
                for (int i = 0; i < dot.Count; i++)
                {
                    Point p = MpToWp(trans, dot[i]);
                    pnts.Add(p);
                }
            }
            return pnts;
        }

        /// <summary>
        /// 墨卡托坐标系到物理坐标系的转换(点)
        /// </summary>
        public static Point MpToWp(Transformation trans, Dot dot)
        {
            // The ref arguments must be assigned before the call, so they start from the input
            // values. The conversion runs map to logical to window, the reverse of WpToMp.
            Point p;
            int x = (int)dot.X;
            int y = (int)dot.Y;
            double dx = dot.X;
            double dy = dot.Y;

            trans.MpToLp(dot.X, dot.Y, ref dx, ref dy);
            trans.LpToWp(dx, dy, ref x, ref y);

            p = new Point();
            p.X = x;
            p.Y = y;

            return p;
        }

        /// <summary>
        /// 墨卡托坐标系到物理坐标系的转换(点)
        /// </summary>
        public static Point MpToWp(Transformation trans, double dx, double dy)
        {
            Point p;
            // Same reverse conversion as the Dot overload, taking the map coordinates as separate
            // doubles.
            int x = (int)dx;
            int y = (int)dy;
            double logicX = dx;
            double logicY = dy;

            trans.MpToLp(dx, dy, ref logicX, ref logicY);
            trans.LpToWp(logicX, logicY, ref x, ref y);

            p = new Point();
            p.X = x;
            p.Y = y;

            return p;
        }

    
        /// <summary>
        /// Draws the nodes of a sketch list, except those in undrawnNodes, in window pixels with
        /// the given pen; a polygon node is filled first when a brush is given. The pixels drawn
        /// are added to pnts. False when there is nothing to draw on or with.
        /// </summary>
        public static bool DrawSketchList(Graphics g, GisSketchList list, Transformation trans, Pen pen, SolidBrush brush, SketchNode[] undrawnNodes, ref List<Point> pnts)
        {
            // A missing surface, list, transformation or pen returns false before anything is
            // drawn. brush and undrawnNodes are optional.
            if (g == null || list == null || trans == null || pen == null)
            {
                return false;
            }
            // The output list is created when the caller passes null, so pnts is always non-null
            // when the method returns true.
            if (pnts == null)
            {
                pnts = new List<Point>();
            }
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                SketchNode node = list[i];
                // Nodes without a native handle are skipped. The handle is also what identifies a
                // node in undrawnNodes.
                if (node == null || node.Handle == IntPtr.Zero)
                {
                    continue;
                }
                bool skip = false;
                if (undrawnNodes != null)
                {
                    // A node is excluded when any entry of undrawnNodes has the same handle, so
                    // different SketchNode objects wrapping one handle count as the same node.
                    foreach (SketchNode other in undrawnNodes)
                    {
                        if (other != null && other.Handle == node.Handle)
                        {
                            skip = true;
                        }
                    }
                }
                List<Dots> parts = null;
                NodeType type = NodeType.None;
                if (skip || !node.GetDots(out parts, out type) || parts == null)
                {
                    continue;
                }
                foreach (Dots part in parts)
                {
                    Point[] wpnts = new Point[part.Count];
                    for (int j = 0; j < wpnts.Length; j++)
                    {
                        wpnts[j] = MpToWp(trans, part.GetItem(j));
                    }
                    // Every converted pixel, even from a single-point part, is added to pnts
                    // before the size check. Callers therefore get all node positions, not only
                    // the drawn ones.
                    pnts.AddRange(wpnts);
                    if (wpnts.Length < 2)
                    {
                        continue;
                    }
                    // Only polygon parts with three or more pixels are filled (when a brush is
                    // given) and then outlined. Two-point polygons and all other types are drawn
                    // as open polylines.
                    if (type == NodeType.Polygon && wpnts.Length > 2)
                    {
                        if (brush != null)
                        {
                            g.FillPolygon(brush, wpnts);
                        }
                        g.DrawPolygon(pen, wpnts);
                    }
                    else
                    {
                        g.DrawLines(pen, wpnts);
                    }
                }
            }
            // Returns true even if every node was skipped. Failure is reported only for missing
            // arguments.
            return true;
        }

        /// <summary>
        /// A polygon of one ring through the given dots, the ring closed on its first dot.
        /// </summary>
        public static GeoPolygon MakePolygon(Dots dots)
        {
            // Inserting all dots at index 0 and then appending the first dot again closes the
            // ring. For example, a, b, c become a, b, c, a. An empty dots collection gets no
            // closing dot, and the ring is placed as the only line of the only GeoLines in a new
            // GeoPolygon.
            GeoVarLine ring = new GeoVarLine();
            ring.Insert(0, dots);
            if (dots.Count > 0)
            {
                ring.Append(dots.GetItem(0));
            }
            GeoLines lines = new GeoLines();
            lines.Append(ring);
            GeoPolygon polygon = new GeoPolygon();
            polygon.Append(lines);
            return polygon;
        }
}
}
