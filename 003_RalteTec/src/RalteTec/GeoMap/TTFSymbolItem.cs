namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;

    public partial class TTFSymbolItem : SymbolItem
    {
        private unsafe CGTTFSymbolItem* m_extnative;

        /// <summary>
        /// Copies the native glyph item into a new wrapper; the copy result is unchecked.
        /// </summary>
        public unsafe TTFSymbolItem Clone()
        {
            TTFSymbolItem item1 = null;
            item1 = new TTFSymbolItem();
            GeoMapWrapper.ecn(item1.m_extnative, this.m_extnative);
            return item1;
        }

		/// <summary>
		/// Returns a new dot copy of the anchor, or null when it is unavailable.
		/// </summary>
		public unsafe RalteTec.GeoObjects.Geometry.SDot AnchorPoint
        {
            get
            {
                RalteTec.GeoObjects.Geometry.SDot dot1 = null;
                if (this.m_extnative == null)
                {
                    return null;
                }
                S_DOT* t = GeoMapWrapper.dmp(this.m_extnative);
                if (t == null)
                {
                    return null;
                }
                dot1 = new RalteTec.GeoObjects.Geometry.SDot();
                dot1.X = t->X;
                dot1.Y = t->Y;
                return dot1;
            }
        }

        /// <summary>
        /// Unlike AnnSymbolItem.Ann, the native pointer is passed on without a null check.
        /// </summary>
        public unsafe string FontName
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return string.Empty;
                }
                sbyte* numPtr = GeoMapWrapper.djw(this.m_extnative);
                return Module1.UnManagedString2ManagedStringA(numPtr);
            }
        }

        /// <summary>
        /// CharCode, FontHei and FontWid return 0 for a detached item.
        /// </summary>
        public unsafe int CharCode
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return 0;
                }
                return GeoMapWrapper.djv(this.m_extnative);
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
                return GeoMapWrapper.dka(this.m_extnative);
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
                return GeoMapWrapper.dkb(this.m_extnative);
            }
        }
    }
}
