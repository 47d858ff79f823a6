/*
 * Exposes read-only views of a native annotation item held through m_extnative. Each getter checks
 * that pointer, asks a Module1 call for the native value and turns it into a managed string,
 * TextAnnInfo or SDot. It returns an empty string or null when either the item pointer or the
 * returned pointer is null.
 */
namespace RalteTec.GeoMap
{
    using GeoObjects.Geometry;
    using GeoObjects.Info;
    using System;

    public partial class AnnSymbolItem : SymbolItem
    {
		/// <summary>
		/// Typed pointer to the native item; every member here tests it for null before any native
		/// call.
		/// </summary>
		private unsafe CGAnnSymbolItem* m_extnative;

		public unsafe AnnSymbolItem Clone()
        {
            AnnSymbolItem item1 = null;
            item1 = new AnnSymbolItem();
            // The fresh item's native pointer and this one's go to Module1.ecp, so the result
            // relies on the parameterless constructor having set item1.m_extnative.
            Module1.ecp(item1.m_extnative, this.m_extnative);
            return item1;
        }

        public unsafe string Ann
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return string.Empty;
                }
                sbyte* numPtr = Module1.dkc(this.m_extnative);
                if (numPtr == null)
                {
                    return string.Empty;
                }
                string text1 = Module1.UnManagedString2ManagedStringA(numPtr);
                return text1;
            }
        }

        public unsafe TextAnnInfo Info
        {
            get
            {
                if (this.m_extnative == null)
                {
                    return null;
                }
                ANN_STR_INFO* infoPtr = Module1.dmq(this.m_extnative);
                if (infoPtr == null)
                {
                    return null;
                }
                // The native info is wrapped around its pointer, and the caller gets what Clone
                // returns on that wrapper, not the wrapper itself.
                IntPtr ptr = new IntPtr((void*)infoPtr);
                return (new TextAnnInfo(ptr).Clone() as TextAnnInfo);
            }
        }

        public unsafe SDot Position
        {
            get
            {
                SDot dot1 = null;
                if (this.m_extnative == null)
                {
                    return null;
                }
                S_DOT* t = Module1.dmr(this.m_extnative);
                if (t == null)
                {
                    return null;
                }
                // A new SDot is built from the native X and Y on each call.
                dot1 = new SDot();
                dot1.X = t->X;
                dot1.Y = t->Y;
                return dot1;
            }
        }
	}
}
