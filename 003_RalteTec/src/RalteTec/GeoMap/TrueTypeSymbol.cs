namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;

    public partial class TrueTypeSymbol : Symbol
    {
        private unsafe CGTrueTypeSymbol* m_extnative;

        public unsafe TrueTypeSymbol Clone()
        {
            TrueTypeSymbol symbol1 = null;
            symbol1 = new TrueTypeSymbol(base.GeomType);
            GeoMapWrapper.ech(symbol1.m_extnative, this.m_extnative);
            return symbol1;
        }

        /// <summary>
        /// The setter narrows the value to ushort, so only the low 16 bits are stored; for example,
        /// 0x1_0041 becomes 0x0041.
        /// </summary>
        public unsafe uint Code
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return 0;
                }
                return GeoMapWrapper.irm(this.m_extnative);
            }
            set
            {
                if (this.m_extnative != null)
                {
                    GeoMapWrapper.irl(this.m_extnative, (ushort) value);
                }
            }
        }
    }
}
