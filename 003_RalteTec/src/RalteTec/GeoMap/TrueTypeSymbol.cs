/*
 * Wraps a native TrueType symbol whose one exposed value is a character code, read through
 * Module1.irm and written through Module1.irl. Clone creates a new symbol of the same geometry
 * type and hands both native pointers to Module1.ech.
 */
namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;

    public partial class TrueTypeSymbol : Symbol
    {
        private unsafe CGTrueTypeSymbol* m_extnative;

        /// <summary>
        /// A new TrueType symbol of the given geometry type, owned by this wrapper.
        /// </summary>
        public unsafe TrueTypeSymbol(SymbolGeomType geomType)
        {
            this.m_extnative = Module1.CGTrueTypeSymbol_New((global::SymbolGeomType) geomType);
            this.NativeSymbol = (GSymbol*) this.m_extnative;
            this.m_bfree = true;
        }

        public unsafe TrueTypeSymbol Clone()
        {
            TrueTypeSymbol symbol1 = null;
            symbol1 = new TrueTypeSymbol(base.GeomType);
            Module1.ech(symbol1.m_extnative, this.m_extnative);
            return symbol1;
        }

        public unsafe uint Code
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return 0;
                }
                return Module1.irm(this.m_extnative);
            }
            set
            {
                if (this.m_extnative != null)
                {
                    // The uint is cut to 16 bits before it is written, so 0x1F600 goes in as
                    // 0xF600; setting a value on a disposed symbol does nothing.
                    Module1.irl(this.m_extnative, (ushort) value);
                }
            }
        }
    }
}
