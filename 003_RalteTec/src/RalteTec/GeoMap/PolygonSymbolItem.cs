/*
 * Wraps a native polygon item built from a flat point list and a list of counts (ne) whose sum is
 * the number of points. Set copies managed SDot and int arrays into two temporary native buffers,
 * hands them to Module1.dog and frees both. GetDots and GetNe read the native point and count
 * lists back into new managed arrays. A wrapper made with the parameterless constructor marks its
 * native item as owned; one made from a handle does not.
 */
namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;
    using System.Runtime.InteropServices;

    public partial class PolygonSymbolItem : SymbolItem
    {
		private unsafe CGPolygonSymbolItem* m_extnative;

		/// <summary>
		/// A new, empty polygon item, owned by this wrapper.
		/// </summary>
		public unsafe PolygonSymbolItem()
		{
			this.m_extnative = (CGPolygonSymbolItem*)Module1.@new((uint)sizeof(CGPolygonSymbolItem));
			// Both pointers hold the same native object: m_extnative is its typed view, and
			// m_native is the base GSymbolItem view.
			this.m_native = (GSymbolItem*)this.m_extnative;
			this.m_bfree = true;
		}

		/// <summary>
		/// Wraps a native polygon item that it does not own.
		/// </summary>
		public unsafe PolygonSymbolItem(System.IntPtr handle)
			: base(handle)
		{
			// Runs after the base constructor has taken the same handle, so both views point at
			// one object.
			this.m_extnative = (CGPolygonSymbolItem*)handle.ToPointer();
		}

		public unsafe PolygonSymbolItem Clone()
        {
            PolygonSymbolItem item1 = null;
            item1 = new PolygonSymbolItem();
            Module1.ecq(item1.m_extnative, this.m_extnative);
            return item1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Set(SDot[] dots, int[] ne)
        {
            bool flag;
            if ((this.m_extnative == null) || ((dots == null) || (ne == null)))
            {
                return false;
            }
            S_DOT* t = null;
            int* numPtr = null;
            int length = ne.Length;
            int n = dots.Length;
            int num3 = 0;
            uint num5 = (uint) n;
			uint num2;
			// The byte count is n * 4, clamped to uint.MaxValue when n exceeds 0x3fffffff so the
			// product cannot wrap; for example n = 10 asks for 40 bytes.
			if (num5 <= 0x3fffffff)
            {
                num2 = num5 * 4;
            }
            else
            {
                num2 = uint.MaxValue;
            }
            t = (S_DOT*) Module1.TlsAlloc(num2);
            if (t == null)
            {
                return false;
            }
            // The count buffer is sized the same way, one 4-byte int per entry: ne.Length 3 gives
            // 12 bytes.
            uint num6 = (uint) length;
            if (num6 <= 0x3fffffff)
            {
                num6 *= 4;
            }
            else
            {
                num6 = uint.MaxValue;
            }
            numPtr = (int*) Module1.TlsAlloc(num6);
            // If the count buffer cannot be had, nothing is copied, num3 stays 0, and Set returns
            // false after freeing the point buffer.
            if (numPtr != null)
            {
                for (int i = 0; i < n; i++)
                {
                    t[i].X = dots[i].X;
                    t[i].Y = dots[i].Y;
                }
                for (int j = 0; j < length; j++)
                {
                    numPtr[j] = ne[j];
                }
                // dog receives the number of entries in ne, but not the number of points.
                num3 = Module1.dog(this.m_extnative, t, numPtr, length);
            }
            // Both buffers are released on every path past the first allocation, before the result
            // is worked out.
            if (numPtr != null)
            {
                Module1.TlsFree(numPtr);
				numPtr = null;
            }
            if (t != null)
            {
                Module1.TlsFree(t);
				t = null;
            }
            if (num3 > 0)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        public unsafe SDot[] GetDots()
        {
            SDot[] dotArray2;
            SDot[] dots = null;
            SDot dot = null;
            if (this.m_extnative == null)
            {
                return null;
            }
            S_DOT* t = Module1.dmy(this.m_extnative);
            int* numPtr = Module1.dmx(this.m_extnative);
            int num2 = Module1.dmw(this.m_extnative);
            int num5 = 0;
            // A missing point list, a missing count list or a count below 1 gives null rather than
            // an empty array.
            if (((t == null) || (numPtr == null)) || (num2 < 1))
            {
                dotArray2 = null;
                return dotArray2;
            }
            // The number of points to read is the sum of the counts: ne of {4, 3} gives 7 points
            // copied from t.
            for (int i = 0; i < num2; i++)
            {
                num5 += numPtr[i];
            }
            dots = new SDot[num5];
            if (dots == null)
            {
                return null;
            }
            for (int j = 0; j < num5; j++)
            {
                dot = new SDot();
                if (dot == null)
                {
                    return null;
                }
                dot.X = t[j].X;
                dot.Y = t[j].Y;
                dots[j] = dot;
            }
            dotArray2 = dots;
            return dotArray2;
        }

        public unsafe int[] GetNe()
        {
            int[] ne2;
            int[] ne1 = null;
            if (this.m_extnative == null)
            {
                return null;
            }
            // Reads the same count list that GetDots sums, so the entries returned here add up to
            // the length of GetDots' array.
            int* numPtr = Module1.dmx(this.m_extnative);
            int num2 = Module1.dmw(this.m_extnative);
            if ((numPtr == null) || (num2 < 1))
            {
                ne2 = null;
                return ne2;
            }
            ne1 = new int[num2];
            if (ne1 == null)
            {
                ne2 = null;
                return ne2;
            }
            else
            {
                for (int i = 0; i < num2; i++)
                {
                    ne1[i] = numPtr[i];
                }
                ne2 = ne1;
                return ne2;
            }
        }
	}
}
