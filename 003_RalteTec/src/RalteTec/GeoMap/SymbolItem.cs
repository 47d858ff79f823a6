/*
 * Wraps native symbol items: a base SymbolItem holding a GSymbolItem pointer and an ownership
 * flag, with polyline and circle subclasses that allocate their own native structs. Each subclass
 * keeps a typed pointer and aliases the base pointer to the same memory, so disposal frees through
 * the base and Handle exposes the typed object. Polyline data crosses the boundary as flat native
 * arrays: dots stored as pairs of 16-bit X and Y values, four bytes apart, plus an int array of
 * per-part counts. Getters copy native data into new managed arrays or SDot objects; changing
 * those copies does not change the item.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    ///SymbolItem 的摘要说明（符号图元中各图元的类型）
    /// </summary>
    public partial class SymbolItem : IDisposable
    {
        ~SymbolItem ()
        {
            Dispose(false);
        }
        public void Dispose ()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // 构造或释放用到的函数

        public unsafe SymbolItem ( System.IntPtr handle ) //内部生成
        {
            // Borrowed handle: m_bfree false, so disposal clears the pointer without deleting the
            // native item.
            m_native = (GSymbolItem*) handle.ToPointer();
            m_bfree = false;
        }

        public unsafe SymbolItem ()
        {
            // Starts empty and owned; subclass constructors set m_native right after this runs, so
            // their allocation is freed on disposal.
            m_native = null;
            m_bfree = true;
        }

        

        void Release ()
        {
            UpDate();
        }

        /// <summary>
        /// Frees the native item only when this wrapper owns it; the pointer is cleared in every
        /// case, so a second call does nothing.
        /// </summary>
        unsafe void UpDate ()
        {
            if(m_bfree && m_native != null)
            {
                Module1.delete(m_native);
            }
            m_native = null;
        }

        /// <summary>
        /// Called with true from Dispose and false from the finalizer; both reach UpDate.
        /// </summary>
        protected virtual void Dispose ( bool bfree )
        {
            if(bfree)
            {
                Release();
            }
            else
            {
                UpDate();
            }
        }

        /// <summary>
        /// Visible to subclasses in this assembly, which point it at their own typed allocation.
        /// </summary>
        private protected unsafe GSymbolItem* m_native;
        protected bool m_bfree;
        #region 属性

        public unsafe System.IntPtr Handle
        {
            get { return (IntPtr) m_native; }
        }
        #endregion
    }

    /// <summary>
    ///PolyLinSymbolItem 的摘要说明(折线型符号图元)
    /// </summary>
    public class PolyLinSymbolItem : SymbolItem
    {
        public unsafe PolyLinSymbolItem Clone ()
        {
            PolyLinSymbolItem polyline = null;
            polyline = new PolyLinSymbolItem();
            // Copies this item's native struct into the clone's fresh allocation, so the two do
            // not share native memory.
            Module1.ecs(polyline.m_extnative, m_extnative);

            PolyLinSymbolItem ret = polyline;
			return ret;
        }


        //设置折线各个折线的相关参数
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Set ( SDot[] dots, int[] ne )
        {
            // Null arrays or a missing native struct fail before any allocation.
            if(m_extnative == null || dots == null || ne == null)
            {
                return false;
            }
            S_DOT* desdot = null;
            int* desne = null;
            int tempne;
            int tempdots;
            uint uitemp;
            int i;
            int iOut = 0;

            tempne = ne.Length;
            tempdots = dots.Length;
            iOut = 0;
            // Each element takes four bytes, so the byte count is length × 4; counts above
            // uint.MaxValue / 4 (1073741823) would overflow, so they are pinned to uint.MaxValue.
            // Example: 3 dots give 12 bytes.
            uitemp = (uint) tempdots;
            if(uitemp <= 1073741823u)
                uitemp = (uitemp) * 4u;
            else
                uitemp = uint.MaxValue;
            // If the dot buffer cannot be allocated, the method returns false before anything else
            // is allocated.
            desdot = (S_DOT*) Module1.dqh(uitemp);
            if(desdot == null)
                return false;
            uitemp = (uint) tempne;
            if(uitemp <= 1073741823u)
                uitemp = (uitemp) * 4u;
            else
                uitemp = uint.MaxValue;
            desne = (int*) Module1.dqh(uitemp);
            // If the count buffer fails, iOut stays 0, the dot buffer is still freed below, and
            // the method returns false.
            if(desne != null)
            {
                // Dot i goes to byte offset i × 4: X as a short at +0, Y at +2. Example: dot 2
                // lands at bytes 8 and 10.
                for( i = 0; i < tempdots; i++ )
                {
                    *(short*) ((IntPtr) (desdot) +(i * 4)) = dots[i].X;
                    *(short*) ((IntPtr) (desdot) +(i * 4) + 2) = dots[i].Y;
                }
                for( i = 0; i < tempne; i++ )
                {
                    *(int*) ((IntPtr) (desne) +(i * 4)) = ne[i];
                }

                // Only the number of parts is passed, not the number of dots; the native side
                // receives the dot buffer together with the per-part counts.
                iOut = Module1.dnz(m_extnative, desdot, desne, tempne);
            }
            // Both temporary buffers are freed whether the native call succeeded or not.
            if(desne != null)
            {
                Module1.dic(desne);
                desne = null;
            }
            if(desdot != null)
            {
                Module1.dic(desdot);
                desdot = null;
            }
            if(iOut > 0)
                return true;
            else
                return false;
        }

       //得到折线的各个点
        public unsafe SDot[] GetDots ()
        {
            if(m_extnative == null)
            {
                return null;
            }
            SDot[] Temps = null;
            SDot temp = null;
            int i;
            int sum=0,temp1;
            S_DOT* pDots=Module1.dnd(m_extnative);
            int* pNe=Module1.dnc(m_extnative);
            int Ne=Module1.dnb(m_extnative);

            // A missing dot or count array, or fewer than one part, yields null instead of an
            // empty array.
            if(pDots == null || pNe == null || Ne<1)
            {
                return null;
            }
            // The total dot count is the sum of the per-part counts. Example: counts {3, 2} give 5
            // dots read from the native array.
            for (temp1=0;temp1<Ne;temp1++)
            {
                sum+=*(int*)((IntPtr) (pNe) +(temp1 * 4)); 
            }
            Temps = new SDot[sum];
            if (Temps==null)
            {
                return null;
            }
            for(i = 0; i < sum; i++ )
            {
                temp = new SDot();
                if(temp == null)
                {
                    return null;
                }
                // Reads the same four-byte layout Set writes: X at i × 4, Y two bytes later.
                temp.X = *(short*) ((IntPtr) (pDots) +(i * 4));
                temp.Y = *(short*) ((IntPtr) (pDots) +(i * 4) + 2);
                Temps[i] = temp;
            }
            return Temps;
        }

        //得到折线的各个的数目
        public unsafe int[] GetNe ()
        {
            if(m_extnative == null)
            {
                return null;
            }
            int i;
            int[] Temps = null;
            int* pNe=null;
            int Ne=0;
            pNe=Module1.dnc(m_extnative);
            Ne=Module1.dnb(m_extnative);
            // Fewer than one part yields null, matching GetDots.
            if (pNe==null || Ne<1)
            {
                return null;
            }
            Temps = new int[Ne];
            if (Temps==null)
            {
                return null;
            }

            for(i = 0; i < Ne; i++ )
            {
                // Copies each native int count into the managed array.
                Temps[i] = *(int*) ((IntPtr) (pNe) +(i * 4));
            }
            return Temps;
        }

        //线帽样式(已用数字在c++中确保不会出现类型转换错误)****
        public unsafe LineCapStyle LineCapStyle
        {
            get
            {
                // A detached item reports Round.
                if(m_extnative == null)
                    return LineCapStyle.Round;
                global::LineCapStyle eOut = Module1.dkl(m_extnative);
                return (LineCapStyle) eOut;
            }
            set
            {
                if(m_extnative == null)
                    return;
                // The managed and native enums are cast by numeric value, so their members must
                // keep matching values.
                global::LineCapStyle data_value = (global::LineCapStyle) value;
                Module1.doa(m_extnative, data_value);
            }
        }

        //拐折点的样式
        public unsafe LineJoinStyle LineJoinStyle
        {
            get
            {
                // A detached item reports Round; the cast relies on matching numeric values, as
                // for LineCapStyle.
                if(m_extnative == null)
                    return LineJoinStyle.Round;
                global::LineJoinStyle eOut = Module1.dkm(m_extnative);
                return (LineJoinStyle) eOut;
            }
            set
            {
                if(m_extnative == null)
                    return;
                global::LineJoinStyle data_value = (global::LineJoinStyle) value;
                Module1.dob(m_extnative, data_value);
            }
        }

        //是否要求光滑
        public unsafe bool IsSmooth
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reads false and ignores writes when there is no native struct.
                if(m_extnative == null)
                    return false;
                return Module1.isd(m_extnative);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if(m_extnative == null)
                    return;
                Module1.isc(m_extnative, value);
            }
        }
        // 内部变量
        private unsafe CGPolyLinSymbolItem* m_extnative;

        /// <summary>
        /// A new, empty item owned by this wrapper.
        /// </summary>
        public unsafe PolyLinSymbolItem()
        {
            // Raw native allocation sized to the polyline struct; the base pointer aliases it so
            // disposal frees it.
            m_extnative = (CGPolyLinSymbolItem*) Module1.@new((uint) sizeof(CGPolyLinSymbolItem));
            m_native = (GSymbolItem*) m_extnative;
        }
    }

    public class CircleSymbolItem : SymbolItem
    {
        public unsafe CircleSymbolItem Clone ()
        {
            CircleSymbolItem circle = null;
            circle = new CircleSymbolItem();
            // Copies this circle's native struct into the clone's own allocation.
            Module1.ecr(circle.m_extnative, m_extnative);

            CircleSymbolItem ret = circle;
			return ret;
        }

        //圆心
        public unsafe SDot Center
        {
            get
            {
                // Returns a new SDot built from the native center (X at offset 0, Y at offset 2);
                // null when there is no struct or no native point.
                if(m_extnative == null)
                    return null;
                SDot Retdot = null;
                S_DOT* akpdot = Module1.dna(m_extnative);
                if(akpdot == null) return null;
                Retdot = new SDot();
                Retdot.X = *(short*) akpdot;
                Retdot.Y = *(short*) ((IntPtr) (akpdot) + 2);
                return Retdot;
            }
        }

        //半径
        public unsafe int Radius
        {
            get
            {
                // Returns 0 when there is no native struct.
                if(m_extnative == null)
                    return 0;
                return Module1.dmz(m_extnative);
            }
        }

        //圆是否填充
        public unsafe bool IsFill
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reads false and ignores writes when there is no native struct.
                if(m_extnative == null)
                    return false;
                return Module1.dkh(m_extnative);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if(m_extnative == null)
                    return;
                Module1.don(m_extnative, value);
            }
        }
        // 内部变量
        private unsafe CGCircleSymbolItem* m_extnative;

        /// <summary>
        /// A new, empty item owned by this wrapper.
        /// </summary>
        public unsafe CircleSymbolItem()
        {
            // Allocation sized to the circle struct; m_native aliases it so base disposal frees
            // it.
            m_extnative = (CGCircleSymbolItem*) Module1.@new((uint) sizeof(CGCircleSymbolItem));
            m_native = (GSymbolItem*) m_extnative;
        }
    }
}
