/*
 * Reads an arc item's centre, radius and begin and end angles from its native object through
 * m_extnative. Each getter falls back to null or zero when that pointer is null. Clone builds a
 * new item and hands both native pointers to Module1.eco.
 */
namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;

    public partial class ArcSymbolItem : SymbolItem
    {
        private unsafe CGArcSymbolItem* m_extnative;

        public unsafe ArcSymbolItem Clone()
        {
            ArcSymbolItem item1 = null;
            item1 = new ArcSymbolItem();
            Module1.eco(item1.m_extnative, this.m_extnative);
            return item1;
        }

		public unsafe SDot Center
        {
            get
            {
                SDot dot1 = null;
                if (this.m_extnative == null)
                {
                    return null;
                }
                // A null native centre also gives null, so a missing centre is reported
                // differently from a point at the origin.
                S_DOT* t = Module1.dmv(this.m_extnative);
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

        public unsafe int Radius
        {
            get
            {
                // Radius and both angles return 0 when there is no native item, so that case
                // cannot be told apart from a real zero.
                if (this.m_extnative == null)
                {
                    return 0;
                }
                return Module1.dmu(this.m_extnative);
            }
        }

        public unsafe double BeginAngle
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return 0.0;
                }
                return Module1.dmt(this.m_extnative);
            }
        }

        public unsafe double EndAngle
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return 0.0;
                }
                return Module1.dms(this.m_extnative);
            }
        }
	}
}
