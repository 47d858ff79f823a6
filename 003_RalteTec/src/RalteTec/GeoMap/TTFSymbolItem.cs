/*
 * Read-only view of a native TrueType symbol item. The anchor point, font name, character code,
 * and font height and width are each fetched through a Module1 call on m_extnative. Each returns
 * null, an empty string or 0 when that pointer is null. Clone builds a new item with the
 * parameterless constructor and passes both native pointers to Module1.ecn.
 */
namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;

    public partial class TTFSymbolItem : SymbolItem
    {
        private unsafe CGTTFSymbolItem* m_extnative;

        /// <summary>
        /// A new, empty item owned by this wrapper.
        /// </summary>
        public unsafe TTFSymbolItem()
        {
            // The item is allocated with Module1.@new at the size of CGTTFSymbolItem, and m_native
            // gets the same address typed as the base GSymbolItem.
            m_extnative = (CGTTFSymbolItem*) Module1.@new((uint) sizeof(CGTTFSymbolItem));
            m_native = (GSymbolItem*) m_extnative;
        }

        public unsafe TTFSymbolItem Clone()
        {
            TTFSymbolItem item1 = null;
            item1 = new TTFSymbolItem();
            Module1.ecn(item1.m_extnative, this.m_extnative);
            return item1;
        }

		public unsafe SDot AnchorPoint
        {
            get
            {
                SDot dot1 = null;
                if (this.m_extnative == null)
                {
                    return null;
                }
                // A null native point gives null rather than an SDot at 0,0.
                S_DOT* t = Module1.dmp(this.m_extnative);
                if (t == null)
                {
                    return null;
                }
                dot1 = new SDot();
                dot1.X = t->X;
                dot1.Y = t->Y;
                return dot1;
            }
        }

        public unsafe string FontName
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return string.Empty;
                }
                // Only a missing item gives string.Empty here; otherwise the pointer from djw goes
                // straight to the conversion.
                sbyte* numPtr = Module1.djw(this.m_extnative);
                return Module1.UnManagedString2ManagedStringA(numPtr);
            }
        }

        public unsafe int CharCode
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return 0;
                }
                return Module1.djv(this.m_extnative);
            }
        }

        public unsafe short FontHei
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return 0;
                }
                // Height and width are 16-bit values, and 0 also stands for a missing item.
                return Module1.dka(this.m_extnative);
            }
        }

        public unsafe short FontWid
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return 0;
                }
                return Module1.dkb(this.m_extnative);
            }
        }
    }
}
