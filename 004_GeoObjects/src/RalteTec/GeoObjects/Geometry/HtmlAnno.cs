/*
 * Wraps native annotation data of HTML type and keeps m_pHtmlInfo, a pointer taken from
 * Module1.avu into that data, for direct field access. Height is the float at offset 0 and Width
 * is the float at offset 4. The handle constructor, SetAnnInfo and Clone replace or copy the
 * native data, and each of them reads the pointer again from avu afterwards. Members check
 * m_native and m_pHtmlInfo before they dereference, and fall back to 0, false or null. Coordinate
 * transforms go to Module1.gma_TransSRS together with the anchor dot.
 */
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects.SpatialRef;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry
{
	public partial class HtmlAnno : GeoAnno
	{
		/// <summary>
		/// This is null without native data; otherwise it points inside that data and is only
		/// meaningful while m_native holds it.
		/// </summary>
		private unsafe ANN_HTML_INFO* m_pHtmlInfo;

		/// <summary>
		/// 构造函数：创建新的超文本标注，本地数据由基类创建并由当前对象拥有
		/// </summary>
		public unsafe HtmlAnno()
		{
			m_pHtmlInfo = (ANN_HTML_INFO*)Module1.avu(AnnDataHandle.op_MemberSelection(this.m_native));
		}

		public unsafe HtmlAnno(IntPtr handle)
		{
            bool b = false;
			try
			{
				// The pointer is cleared first, so a null handle leaves Height and Width reading 0
				// and ignoring writes.
				this.m_pHtmlInfo = null;
				if ((CAnnDat*)this.m_native != null)
				{
					// Native data already present is destroyed before the caller's handle is
					// attached in its place.
					this.m_native.Destroy();
				}
				this.m_native.op_Assign((CAnnDat*)handle.ToPointer());
				// With the free flag off, this object wraps the caller's data instead of owning
				// it.
				this.m_native.SetFreeFlag(false);
                // A null handle stops here, and setting b keeps the finally block from disposing.
                if ((CAnnDat*)this.m_native == null)
                {
                    b = true;
                    return;
                }
                m_pHtmlInfo = (ANN_HTML_INFO*)Module1.avu
                    (AnnDataHandle.op_MemberSelection(this.m_native));
                b = true;
			}
			finally
			{
				// b is still false only when an exception left the try early, and then the base
				// object is disposed.
				if (!b)
				{
					base.Dispose(true);
				}
			}
		}

		public override AnnType AnnType
		{
			get
			{
				return AnnType.HTML;
			}
		}

		public unsafe float Height
		{
			get
			{
				float result;
				if (this.m_pHtmlInfo != null)
				{
					result = *(float*)this.m_pHtmlInfo;
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if (this.m_pHtmlInfo != null)
				{
					*(float*)this.m_pHtmlInfo = value;
				}
			}
		}

		public unsafe float Width
		{
			get
			{
				float result;
				if (this.m_pHtmlInfo != null)
				{
					result = *(float*)((byte*)this.m_pHtmlInfo + 4);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if (this.m_pHtmlInfo != null)
				{
					*(float*)((byte*)this.m_pHtmlInfo + 4) = value;
				}
			}
		}

		public override unsafe bool IsEmpty
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				// This is false without native data or an info block. Otherwise the annotation is
				// empty when avz returns 0 or less: 0 gives true and 12 gives false.
				if ((CAnnDat*)this.m_native != null && this.m_pHtmlInfo != null)
				{
					int textLen = Module1.avz
                        (AnnDataHandle.op_MemberSelection(this.m_native));
					if (textLen <= 0)
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = false;
				}
				return result;
			}
		}

		public virtual unsafe AnnInfo GetAnnInfo()
		{
			AnnInfo result;
			if ((CAnnDat*)this.m_native == null)
			{
				result = null;
			}
			else
			{
				IntPtr handle = new IntPtr(this.m_pHtmlInfo);
				// The HTMLAnnInfo wraps the live block, and its Clone is what the caller gets.
				result = (AnnInfo)new HTMLAnnInfo(handle).Clone();
			}
			return result;
		}

		/// <summary>
		/// After handing the block to the native data, m_pHtmlInfo is read back from the native
		/// data, so it does not depend on newVal's memory.
		/// </summary>
		public virtual unsafe void SetAnnInfo(AnnInfo newVal)
		{
			if ((CAnnDat*)this.m_native != null)
			{
				if (newVal != null)
				{
					// A null newVal or missing native data leaves everything unchanged.
					ANN_HTML_INFO* html = null;
					IntPtr handle = newVal.Handle;
					html = (ANN_HTML_INFO*)handle.ToPointer();
					Module1.avv(AnnDataHandle.op_MemberSelection(this.m_native),
                        (sbyte*)html);
					this.m_pHtmlInfo = (ANN_HTML_INFO*)Module1.avu
                        (AnnDataHandle.op_MemberSelection(this.m_native));
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Empty()
		{
			Dot dot = null;
			bool result;
			if ((CAnnDat*)this.m_native == null)
			{
				result = false;
			}
			else
			{
				GeoAnno pAnno = this;
				if (pAnno == null)
				{
					result = false;
				}
				else
				{
					dot = new Dot();
					if (dot == null)
					{
						result = false;
					}
					else
					{
						// The anchor becomes a new Dot with both coordinates at
						// -1.79769313486232e+307. The 8 bytes zeroed below are Height and Width,
						// so both read 0 afterwards.
						dot.X = -1.79769313486232e+307;
						dot.Y = -1.79769313486232e+307;
						pAnno.AnchorDot = dot;
						if (this.m_pHtmlInfo != null)
						{
							Module1.memset((void*)this.m_pHtmlInfo, 0, 8u);
						}
						// True is returned even when there was no info block to zero.
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The native data is copied by avw, and the info pointer is read from the clone's own
		/// native data, so the clone has its own info block.
		/// </summary>
		public override unsafe IGeometry Clone()
		{
            HtmlAnno htmlAnno = null;
			IGeometry result;
			// A clone needs both native data and an info block; without either the result is null.
			if ((CAnnDat*)this.m_native == null || this.m_pHtmlInfo == null)
			{
				result = null;
			}
			else
			{
				IGeometry geometry = null;
				// The new object already has its own native data from the default constructor, and
				// avw fills it from this one.
				htmlAnno = new HtmlAnno();
				GeoAnno geoAnno = this;
				if (htmlAnno == null)
				{
					result = null;
				}
				else
				{
                    Module1.avw((CAnnDat*)htmlAnno.m_native, (CAnnDat*)m_native);
					htmlAnno.m_pHtmlInfo = (ANN_HTML_INFO*)Module1.avu
                        (AnnDataHandle.op_MemberSelection(htmlAnno.m_native));
					htmlAnno.AnchorDot = geoAnno.AnchorDot;
					geometry = htmlAnno;
					result = geometry;
				}
			}
			return result;
		}

        /// <summary>
        /// Returns null when either reference is null or there is no anchor; otherwise the result
        /// is p, which the transform fills by reference.
        /// </summary>
        public override unsafe IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param)
        {
            IGeometry result;
            Dot pdFrom = null;
            IGeometry p = null;
            GeoAnno anno = null;
            pdFrom = null;
            if (srsSref == null || desSref == null)
            {
                result = null;
            }
            else
            {
                p = null;
                anno = this;
                pdFrom = anno.AnchorDot;
                if (pdFrom == null)
                {
                    result = null;
                }
                else
                {
                    Module1.gma_TransSRS(pdFrom, (CAnnDat*)this.m_native, srsSref,
                        desSref, param, AnnType.HTML, ref p);
                    result = p;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the same checks as the overload above but calls gma_TransSRS without an
        /// ElpTransParam.
        /// </summary>
        public override unsafe IGeometry TransSRS(SRefData srsSref, SRefData desSref)
        {
            IGeometry result;
            Dot pdFrom = null;
            IGeometry p = null;
            GeoAnno anno = null;
            pdFrom = null;
            if (srsSref == null || desSref == null)
            {
                result = null;
            }
            else
            {
                p = null;
                anno = this;
                pdFrom = anno.AnchorDot;
                if (pdFrom == null)
                {
                    result = null;
                }
                else
                {
                    Module1.gma_TransSRS(pdFrom, (CAnnDat*)this.m_native, srsSref,
                        desSref, AnnType.HTML, ref p);
                    result = p;
                }
            }
            return result;
        }
	}
}
