/*
 * Defines the managed font wrappers: a base Font holding a native GFont pointer and an ownership
 * flag, plus vector and TrueType subclasses that allocate their own native structs. Each subclass
 * keeps a typed pointer and points the base pointer at the same memory, so Handle hands the native
 * side the typed object. Clone builds an empty instance of the same kind and has a native call
 * copy this font into it. Both disposal paths go through UpDate.
 */
using System;

namespace RalteTec.GeoMap
{
    /// <summary>
    ///Font 的摘要说明(图库中的字体)
    /// </summary>
    public partial class Font : IDisposable
    {
        ~Font ()
        {
            Dispose(false);
        }
        public void Dispose ()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // 构造或释放用到的函数
        public unsafe Font ( IntPtr handle ) //内部调用
        {
            // Borrowed handle: m_bfree false, so disposal clears the pointer without freeing it.
            m_native = (GFont*) handle.ToPointer();
            m_bfree = false;
        }

        public unsafe Font ()
        {
            // Starts empty and owned; subclass constructors set m_native immediately after this
            // runs.
            m_native = null;
            m_bfree = true;
        }

       

        void Release ()
        {
            UpDate();
        }

        protected virtual void Dispose ( bool bfree )
        {
            if( bfree )
            {
                Release();
            }
            else
            {
                UpDate();
            }
        }


        protected unsafe GFont* m_native;
        protected bool m_bfree;
        #region 属性

        public unsafe IntPtr Handle
        {
            get { return (IntPtr) m_native; }
        }
        #endregion
    }

    /// <summary>
    ///VectorFont 的摘要说明(矢量字体)
    /// </summary>
    public class VectorFont : Font
    {
        public unsafe VectorFont Clone ()
        {
            VectorFont DestFont = null;       
            DestFont = new VectorFont();
            // Copies from this font's native struct into the clone's own fresh allocation, so the
            // two do not share native memory.
            Module1.ecz(DestFont.m_extnative, m_extnative);

			return DestFont;
        }

        //字体文件名
        public unsafe String FontFileName
        {
            get
            {
                // A vector font without a native struct reports an empty file name.
                if(m_extnative == null)
                {
                    return string.Empty;
                }
                else
                {
                    sbyte* str = Module1.ita(m_extnative);
                    return Module1.UnManagedString2ManagedStringA(str);
                }
            }
        }
        private unsafe CGVectorFont* m_extnative;

        /// <summary>
        /// A new, empty font owned by this wrapper.
        /// </summary>
        public unsafe VectorFont()
        {
            // Raw native allocation sized to the vector font struct; m_native aliases the same
            // memory as the base type.
            m_extnative = (CGVectorFont*) Module1.@new((uint) sizeof(CGVectorFont));
            m_native = (GFont*) m_extnative;
        }
    }

    /// <summary>
    ///TrueTypeFont 的摘要说明(Truetype字体)
    /// </summary>
    public class TrueTypeFont : Font
    {
        public unsafe TrueTypeFont Clone ()
        {
            TrueTypeFont DestFont = null;
            DestFont = new TrueTypeFont();
            // Same clone pattern as VectorFont, copying into a fresh TrueType struct.
            Module1.ecw(DestFont.m_extnative, m_extnative);
            return DestFont;
        }
        private unsafe CGTrueTypeFont* m_extnative;

        /// <summary>
        /// A new, empty font owned by this wrapper.
        /// </summary>
        public unsafe TrueTypeFont()
        {
            // Allocation sized to the TrueType struct; the base pointer aliases it so Handle
            // exposes it.
            m_extnative = (CGTrueTypeFont*) Module1.@new((uint) sizeof(CGTrueTypeFont));
            m_native = (GFont*) m_extnative;
        }
    }
}
