/*
 * Wraps native annotation data of image type and reads its info block through m_pImageInfo, a
 * pointer taken from Module1.avu. Width is the double at offset 0, Height the double at offset 8
 * and Angle the float at offset 16. The image bytes are kept apart from that block: ImageBuffer
 * copies them out using the pointer from avy and the length from avz. It writes them through a
 * temporary unmanaged block handed to avx. The handle constructor, SetAnnInfo and Clone read
 * m_pImageInfo again from avu after they change the native data.
 */
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects.SpatialRef;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry
{
	public partial class ImageAnno : GeoAnno
	{
		private unsafe ANN_IMAGE_INFO* m_pImageInfo;

		/// <summary>
		/// 构造函数：创建新的图像标注，本地数据由基类创建并由当前对象拥有
		/// </summary>
		public unsafe ImageAnno()
		{
			m_pImageInfo = (ANN_IMAGE_INFO*)Module1.avu(AnnDataHandle.op_MemberSelection(this.m_native));
		}

		public unsafe ImageAnno(IntPtr handle)
		{
            bool flag = false;
			try
			{
				// The pointer is cleared first, so a null handle leaves Width, Height and Angle
				// reading 0 and ignoring writes.
				this.m_pImageInfo = null;
				if ((CAnnDat*)this.m_native != null)
				{
					// Native data already present is destroyed before the caller's handle is
					// attached in its place.
					this.m_native.Destroy();
				}
				this.m_native.op_Assign((CAnnDat*)((void*)handle));
				// With the free flag off, this object wraps the caller's data instead of owning
				// it.
				this.m_native.SetFreeFlag(false);
				if ((CAnnDat*)this.m_native == null)
				{
					// Setting flag on this early return keeps the finally block from disposing.
					flag = true;
                    return;
				}
				else
				{
                    this.m_pImageInfo = (ANN_IMAGE_INFO*)Module1.avu(AnnDataHandle.op_MemberSelection(this.m_native));
					flag = true;
				}
			}
			finally
			{
				// flag is still false only when an exception left the try early, and then the base
				// object is disposed.
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public override AnnType AnnType
		{
			get
			{
				return AnnType.Image;
			}
		}

		public unsafe double Height
		{
			get
			{
				double result;
				if (this.m_pImageInfo != null)
				{
					result = *(double*)((byte*)this.m_pImageInfo + 8);
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				if (this.m_pImageInfo != null)
				{
					*(double*)((byte*)this.m_pImageInfo + 8) = value;
				}
			}
		}

		public unsafe double Width
		{
			get
			{
				double result;
				if (this.m_pImageInfo != null)
				{
					result = *(double*)this.m_pImageInfo;
				}
				else
				{
					result = 0.0;
				}
				return result;
			}
			set
			{
				if (this.m_pImageInfo != null)
				{
					*(double*)this.m_pImageInfo = value;
				}
			}
		}

		public unsafe float Angle
		{
			get
			{
				float result;
				if (this.m_pImageInfo != null)
				{
					result = *(float*)((byte*)this.m_pImageInfo + 16);
				}
				else
				{
					result = 0f;
				}
				return result;
			}
			set
			{
				if (this.m_pImageInfo != null)
				{
					*(float*)((byte*)this.m_pImageInfo + 16) = value;
				}
			}
		}

		/// <summary>
		/// Browsable(false) hides Text from property grids. The getter always returns null and the
		/// setter discards the value.
		/// </summary>
		[Browsable(false)]
		public override string Text
		{
			get
			{
				string result = null;
				return result;
			}
			set
			{
			}
		}

		public unsafe byte[] ImageBuffer
		{
			get
			{
				byte[] result = null;
				// The result starts as an empty array, so callers get zero length rather than null
				// in three cases: no native data, no pointer from avy, or a length of 0 or less.
				result = new byte[0];
				if ((CAnnDat*)this.m_native != null)
				{
					sbyte* anno = Module1.avy
                        (AnnDataHandle.op_MemberSelection(this.m_native));
					if (anno != null)
					{
						int num = Module1.avz
                            (AnnDataHandle.op_MemberSelection(this.m_native));
						if (num > 0)
						{
							result = new byte[num];
							// Copying starts 4 bytes past the avy pointer and takes avz bytes. For
							// example, a length of 5 copies the bytes from anno+4 through anno+8.
							Marshal.Copy(new IntPtr((void*)(anno + 4)), result, 0, num);
						}
					}
				}
				return result;
			}
			set
			{
				// A null value is ignored. An empty array still sends an 8-byte block with length
				// 0.
				if ((CAnnDat*)this.m_native != null && value != null)
				{
					sbyte* buff = null;
					int len = value.Length;
					// The block is the value length plus an 8-byte header. It holds the int length
					// at offset 0, the constant 13 at offset 4, and the bytes from offset 8 on.
					// For example, 3 bytes give an 11-byte block laid out as [3][13][b0 b1 b2].
					buff = (sbyte*)Module1.AllocUnmanagedBuffer((uint)(len + 8));
					// If allocation fails, the new image is dropped without notice.
					if (buff == null)
					{
                        return;
                    }
					
					*(int*)buff = len;
					*(int*)(buff + 4) = 13;
					IntPtr destination = new IntPtr((void*)(buff + 8));
					Marshal.Copy(value, 0, destination, len);
					Module1.avx(AnnDataHandle.op_MemberSelection(this.m_native), buff);
					// The temporary block is released right after avx returns.
					Module1.FreeUnmanagedBuffer((void*)buff);
                 }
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
				IntPtr handle = new IntPtr((void*)this.m_pImageInfo);
				// The ImageAnnInfo wraps the live block, and its Clone is what the caller gets.
				result = (AnnInfo)new ImageAnnInfo(handle).Clone();
			}
			return result;
		}

		/// <summary>
		/// After the native call, m_pImageInfo is read back from the native data, so it does not
		/// depend on newVal's memory.
		/// </summary>
		public virtual unsafe void SetAnnInfo(AnnInfo newVal)
		{
			if ((CAnnDat*)this.m_native != null)
			{
				if (newVal != null)
				{
					// A null newVal or missing native data leaves everything unchanged.
					ANN_IMAGE_INFO* image = null;
					IntPtr handle = newVal.Handle;
					image = (ANN_IMAGE_INFO*)((void*)handle);
					Module1.avv(AnnDataHandle.op_MemberSelection(this.m_native), (sbyte*)image);
                    m_pImageInfo = (ANN_IMAGE_INFO*)Module1.avu(AnnDataHandle.op_MemberSelection(this.m_native));
				}
			}
		}

		public override unsafe bool IsEmpty
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				// Missing native data or a missing info block counts as empty here. Otherwise
				// empty means avz returns 0 or less.
				if ((CAnnDat*)this.m_native != null && this.m_pImageInfo != null)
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
					result = true;
				}
				return result;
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
						// The anchor moves to -1.79769313486232e+307 on both axes. All 24 info
						// bytes are zeroed, so Width, Height and Angle read 0.
						dot.X = -1.79769313486232e+307;
						dot.Y = -1.79769313486232e+307;
						pAnno.AnchorDot = dot;
						if (this.m_pImageInfo != null)
						{
							Module1.memset((void*)this.m_pImageInfo, 0, 24u);
						}
						// True is returned even when there was no info block to zero.
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// avw copies the native data, and the clone takes its info pointer from its own copy.
		/// </summary>
		public override unsafe IGeometry Clone()
		{
			ImageAnno imageAnno = null;
			IGeometry result;
			// A clone needs both native data and an info block; without either the result is null.
			if ((CAnnDat*)this.m_native == null || this.m_pImageInfo == null)
			{
				result = null;
			}
			else
			{
				IGeometry geometry = null;
				// The new object already has its own native data from the default constructor, and
				// avw fills it from this one.
				imageAnno = new ImageAnno();
				GeoAnno geoAnno = this;
				if (imageAnno == null)
				{
					result = null;
				}
				else
				{
					Module1.avw((CAnnDat*)imageAnno.m_native, (CAnnDat*)this.m_native);
					imageAnno.m_pImageInfo = (ANN_IMAGE_INFO*)Module1.avu(AnnDataHandle.op_MemberSelection(imageAnno.m_native));
					imageAnno.AnchorDot = geoAnno.AnchorDot;
					geometry = imageAnno;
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
					Module1.gma_TransSRS(pdFrom, (CAnnDat*)this.m_native, srsSref, desSref, param, AnnType.Image, ref p);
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
					Module1.gma_TransSRS(pdFrom, (CAnnDat*)this.m_native, srsSref, desSref, AnnType.Image, ref p);
					result = p;
				}
			}
			return result;
		}
	}
}
