/*
 * Wraps a native vector symbol made of an ordered list of items. Items can be counted, typed,
 * removed and reordered by index, each through a Module1 call whose result above zero means
 * success. SymbolToXcls hands the symbol, a rectangle and up to three target classes to the native
 * side. It then turns the three ID lists that come back into managed arrays and frees their native
 * buffers; the overload without a scale uses 1.0.
 */
namespace RalteTec.GeoMap
{
    using GeoDataBase;
	using GeoObjects.Geometry;
    using System.Runtime.InteropServices;

    public partial class VectorSymbol : Symbol
    {
		private unsafe CGVectorSymbol* m_extnative;

		/// <summary>
		/// A new, empty vector symbol of the given geometry type, owned by this wrapper.
		/// </summary>
		public unsafe VectorSymbol(SymbolGeomType geomType)
		{
			this.m_extnative = Module1.CGVectorSymbol_New((global::SymbolGeomType) geomType);
			this.NativeSymbol = (GSymbol*) this.m_extnative;
			this.m_bfree = true;
		}

		/// <summary>
		/// Breaks the symbol, drawn in rect at the given scale, into lines, regions and
		/// annotations appended to the given classes; the new objects' IDs come back per class.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool SymbolToXcls(VectorSymbol symbol, Rect rect, SFeatureCls linSfcls, SFeatureCls regSfcls, AnnotationCls aCls, out long[] linOids, out long[] regOids, out long[] annOids, double scale)
		{
			// The out arrays are set to null first so the early return still assigns them, as C#
			// requires.
			linOids = null;
			regOids = null;
			annOids = null;
			if (symbol == null || symbol.m_extnative == null || rect == null)
			{
				return false;
			}
			NativeObjectIdStruct linIds = new NativeObjectIdStruct();
			NativeObjectIdStruct regIds = new NativeObjectIdStruct();
			NativeObjectIdStruct annIds = new NativeObjectIdStruct();
			// A null target class is passed as a null pointer rather than treated as an error.
			void* lin = (linSfcls == null) ? null : linSfcls.Handle.ToPointer();
			void* reg = (regSfcls == null) ? null : regSfcls.Handle.ToPointer();
			void* ann = (aCls == null) ? null : aCls.Handle.ToPointer();
			// The three ID structs live on the stack and are passed by address, then read back by
			// TakeIds.
			int ret = Module1.VectorSymbol_ToXcls(symbol.m_extnative, (D_RECT*) rect.Handle.ToPointer(), lin, reg, ann, scale, &linIds, &regIds, &annIds);
			// IDs are collected and their buffers released even when ret is not above zero, so the
			// out arrays are always non-null past the early return.
			linOids = TakeIds(&linIds);
			regOids = TakeIds(&regIds);
			annOids = TakeIds(&annIds);
			return ret > 0;
		}

		/// <summary>
		/// Copies a native ID list into a new array and frees its buffer; an empty list gives an
		/// empty array.
		/// </summary>
		private static unsafe long[] TakeIds(NativeObjectIdStruct* ids)
		{
			// A zero or negative count gives an empty array; an nCount of 3 copies pData[0]
			// through pData[2].
			long[] result = new long[ids->nCount > 0 ? ids->nCount : 0];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = ids->pData[i];
			}
			// pData is released with Module1.free and cleared whether or not any IDs were copied.
			if (ids->pData != null)
			{
				Module1.free(ids->pData);
				ids->pData = null;
			}
			return result;
		}

		public unsafe VectorSymbol Clone()
        {
            VectorSymbol symbol1 = null;
            symbol1 = new VectorSymbol(base.GeomType);
            // The copy is created with the source's GeomType, so the new native symbol starts with
            // the same geometry kind before ecm runs.
            Module1.ecm(symbol1.m_extnative, this.m_extnative);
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
                return Module1.dng(this.m_extnative);
            }
        }

        public unsafe SymbolItemType GetItemType(int index)
        {
            if (this.m_extnative == null)
            {
                return SymbolItemType.UnKnown;
            }
            // The native item type is cast straight to SymbolItemType; with no native symbol the
            // result is UnKnown.
            return (SymbolItemType) Module1.dnf(this.m_extnative, index);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Remove(int index)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (Module1.irx(this.m_extnative, index) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveAll()
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (Module1.irw(this.m_extnative) > 0);
        }

        /// <summary>
        /// MoveToBottom, MoveToTop, MoveDown, MoveUp and MoveTo share one pattern: false with no
        /// native symbol, otherwise true only when the Module1 call returns above zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveToBottom(int index)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (Module1.irv(this.m_extnative, index) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveToTop(int index)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (Module1.iru(this.m_extnative, index) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveDown(int index)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (Module1.irt(this.m_extnative, index) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveUp(int index)
        {
            if (this.m_extnative == null)
            {
                return false;
            }
            return (Module1.irs(this.m_extnative, index) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MoveTo(int fromIndex, int toIndex)
        {
            // fromIndex and toIndex are passed as given; no range check is done on the managed
            // side.
            if (this.m_extnative == null)
            {
                return false;
            }
            return (Module1.irr(this.m_extnative, fromIndex, toIndex) > 0);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SymbolToXcls(VectorSymbol symbol, Rect rect, SFeatureCls linSfcls, SFeatureCls regSfcls, AnnotationCls aCls, out long[] linOids, out long[] regOids, out long[] annOids)
        {
            // Delegates to the full overload with a scale of 1.0.
            bool flag1 = SymbolToXcls(symbol, rect, linSfcls, regSfcls, aCls, out linOids, out regOids, out annOids, 1.0);
            return flag1;
        }

    }
}
