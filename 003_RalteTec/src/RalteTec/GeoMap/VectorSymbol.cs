namespace RalteTec.GeoMap
{
    using GeoDataBase;
	using GeoObjects.Geometry;
    using System.Runtime.InteropServices;

    public partial class VectorSymbol : Symbol
    {
		private unsafe CGVectorSymbol* m_extnative;

		/// <summary>
		/// Keeps the geometry type of the source symbol; the native copy result is not checked.
		/// </summary>
		public unsafe VectorSymbol Clone()
        {
            VectorSymbol symbol1 = null;
            symbol1 = new VectorSymbol(base.GeomType);
            GeoMapWrapper.ecm(symbol1.m_extnative, this.m_extnative);
            return symbol1;
        }

        public unsafe int Count
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return 0;
                }
                // Returns 0 for a detached symbol.
                return GeoMapWrapper.dng(this.m_extnative);
            }
        }

        public unsafe SymbolItemType GetItemType(int index)
        {
            if (this.m_extnative == null)
            {
                return SymbolItemType.UnKnown;
            }
            // A detached symbol reports UnKnown; otherwise the native value is cast without
            // checking its range.
            return (SymbolItemType) GeoMapWrapper.dnf(this.m_extnative, index);
        }

        /// <summary>
        /// Index checks are left to the native side; each edit method reports true only when the
        /// native call returns a positive value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Remove(int index)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (GeoMapWrapper.irx(this.m_extnative, index) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveAll()
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (GeoMapWrapper.irw(this.m_extnative) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveToBottom(int index)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (GeoMapWrapper.irv(this.m_extnative, index) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveToTop(int index)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (GeoMapWrapper.iru(this.m_extnative, index) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveDown(int index)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (GeoMapWrapper.irt(this.m_extnative, index) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveUp(int index)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (GeoMapWrapper.irs(this.m_extnative, index) > 0);
        }

        /// <summary>
        /// Moves one item from fromIndex to toIndex and changes the drawing order of the symbol's
        /// parts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveTo(int fromIndex, int toIndex)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (GeoMapWrapper.irr(this.m_extnative, fromIndex, toIndex) > 0);
        }

        /// <summary>
        /// Convenience overload that passes a scale of 1.0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SymbolToXcls(VectorSymbol symbol, Rect rect, SFeatureCls linSfcls, SFeatureCls regSfcls, AnnotationCls aCls, out long[] linOids, out long[] regOids, out long[] annOids)
        {
            bool flag1 = SymbolToXcls(symbol, rect, linSfcls, regSfcls, aCls, out linOids, out regOids, out annOids, 1.0);
            return flag1;
        }

    }
}
