/*
 * Exposes one native legend-item record to managed code by reading and writing fixed byte offsets
 * inside the record held by a NativeLegendItemPtr. The constructor allocates sizeof(GLegItemInfo)
 * bytes and attaches them. Every accessor then checks for a null pointer and either returns an
 * empty default or skips the write. Strings pass through Module1.ManagedString2UnmanagedStringA
 * and a bounded strncpy, while font, show and gap settings travel through TextInfo, LegendShowInfo
 * and plain properties. Dispose deletes the record, and after that every accessor sees a null
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
	public class LegendItemInfo : IDisposable
	{
		/// <summary>
		/// The record layout used here puts the label text at 0 and the description at 128. The
		/// show flags sit at 256 and 257, the show text at 258, and the label and description font
		/// blocks at 322 and 348. Patch data is at 376, the arrangement code at 592, the gaps at
		/// 600 and 608, and the reserved text at 616.
		/// </summary>
		private readonly NativeLegendItemPtr m_native;

		/// <summary>
		/// 构造函数：新对象拥有一块新建的、清零的本地记录
		/// </summary>
		public unsafe LegendItemInfo()
		{
		    m_native = new NativeLegendItemPtr();
		    m_native.op_Assign((GLegItemInfo*)Module1.@new((uint)sizeof(GLegItemInfo)));
		}

		/// <summary>
		/// Returns the raw address of the record, so native code sees the same memory the accessors
		/// edit. It becomes IntPtr.Zero once the wrapper has deleted the record on Dispose.
		/// </summary>
		public unsafe IntPtr Handle => new IntPtr((GLegItemInfo*)m_native);

		
		/// <summary>
		/// Reads the bytes from offset 0 up to the first zero byte. The setter ignores a null or
		/// empty value, so the label cannot be cleared through this property.
		/// </summary>
		public unsafe string LabelText
		{
			get
			{
				string result;
				if ((GLegItemInfo*)m_native == null)
				{
					result = string.Empty;
				}
				else
				{
					sbyte* intPtr = (sbyte*)NativeLegendItemPtr.op_MemberSelection(m_native);
					result = new string((sbyte*)intPtr);
				}
				return result;
			}
			set
			{
				if ((GLegItemInfo*)m_native != null && !string.IsNullOrEmpty(value))
				{
					string text = value;
					sbyte* ptr = Module1.ManagedString2UnmanagedStringA(text);
					if (ptr != null)
					{
						sbyte* intPtr = (sbyte*)NativeLegendItemPtr.op_MemberSelection(m_native);
						// Copies at most 127 bytes, so the 128-byte label keeps a terminator before
						// the description field at 128.
						Module1.strncpy((sbyte*)intPtr, ptr, 127u);
						Module1.dic(ptr);
						ptr = null;
					}
				}
			}
		}

		
		public unsafe string DespText
		{
			get
			{
				string result;
				if ((GLegItemInfo*)m_native == null)
				{
					result = string.Empty;
				}
				else
				{
					// The description starts 128 bytes in, right after the label field.
					result = new string((sbyte*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 128));
				}
				return result;
			}
			set
			{
				if ((GLegItemInfo*)m_native != null && !string.IsNullOrEmpty(value))
				{
					string text = value;
					sbyte* ptr = Module1.ManagedString2UnmanagedStringA(text);
					if (ptr != null)
					{
						// The same 127-byte limit applies here, so the value stays terminated
						// before the show flags at 256.
						Module1.strncpy((sbyte*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 128), ptr, 127u);
						Module1.dic(ptr);
						ptr = null;
					}
				}
			}
		}

		
		/// <summary>
		/// The text at offset 616 is written with at most 63 bytes. As with the other strings, null
		/// or empty input leaves the old text in place.
		/// </summary>
		public unsafe string Reserved
		{
			get
			{
				string result;
				if ((GLegItemInfo*)m_native == null)
				{
					result = string.Empty;
				}
				else
				{
					result = new string((sbyte*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 616));
				}
				return result;
			}
			set
			{
				if ((GLegItemInfo*)m_native != null && !string.IsNullOrEmpty(value))
				{
					string text = value;
					sbyte* ptr = Module1.ManagedString2UnmanagedStringA(text);
					if (ptr != null)
					{
						Module1.strncpy((sbyte*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 616), ptr, 63u);
						Module1.dic(ptr);
						ptr = null;
					}
				}
			}
		}

		
		/// <summary>
		/// Returns a new snapshot, so changing it has no effect until it is passed to
		/// SetItemShowInfo. Each flag byte counts as true when nonzero, and the show text runs from
		/// 258 up to the label font block at 322.
		/// </summary>
		public unsafe LegendShowInfo GetItemShowInfo()
		{
			LegendShowInfo result = null;
			LegendShowInfo result2;
			if ((GLegItemInfo*)m_native == null)
			{
				result2 = null;
			}
			else
			{
				result = new LegendShowInfo();
				if (result == null)
				{
					result2 = null;
				}
				else
				{
					result.ShowDesp = *(byte*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 257) != 0;
					result.ShowLabel = *(byte*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 256) != 0;
					result.Reserved = new string((sbyte*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 258));
					result2 = result;
				}
			}
			return result2;
		}

		
		/// <summary>
		/// Writes each flag as a one-byte bool at 256 and 257. If the reserved text converts to
		/// null, the flags are still stored and the old text remains.
		/// </summary>
		public unsafe void SetItemShowInfo(LegendShowInfo newVal)
		{
			if ((GLegItemInfo*)m_native != null && newVal != null)
			{
				*(bool*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 257) = newVal.ShowDesp;
				*(bool*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 256) = newVal.ShowLabel;
				string reserved = newVal.Reserved;
				sbyte* ptr2 = Module1.ManagedString2UnmanagedStringA(reserved);
				if (ptr2 != null)
				{
					Module1.strncpy((sbyte*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 258), ptr2, 63u);
					Module1.dic(ptr2);
					ptr2 = null;
				}
			}
		}

		
		/// <summary>
		/// The label font block is 26 bytes long. It holds three shorts at 322, 324 and 326, floats
		/// for height, width, space and angle from 328 to 343, and a 32-bit color at 344, so the
		/// description block follows at 348.
		/// </summary>
		public unsafe TextInfo GetLabelInfo()
		{
			TextInfo result = null;
			TextInfo result2;
			if ((GLegItemInfo*)m_native == null)
			{
				result2 = null;
			}
			else
			{
				result = new TextInfo();
				if (result == null)
				{
					result2 = null;
				}
				else
				{
					result.Angle = *(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 340);
					result.ChineseFontIndex = *(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 324);
					result.Color = *(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 344);
					result.Height = *(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 328);
					result.Ifnt = *(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 322);
					result.ExtFontIndex = *(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 326);
					result.Width = *(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 332);
					result.Space = *(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 336);
					result2 = result;
				}
			}
			return result2;
		}

		
		/// <summary>
		/// The three font indexes are cast to short, so a value above 32767 wraps; for example,
		/// 40000 is stored as -25536 and is read back that way.
		/// </summary>
		public unsafe void SetLabelInfo(TextInfo newVal)
		{
			if ((GLegItemInfo*)m_native != null && newVal != null)
			{
				*(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 340) = newVal.Angle;
				*(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 324) = (short)newVal.ChineseFontIndex;
				*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 344) = newVal.Color;
				*(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 328) = newVal.Height;
				*(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 322) = (short)newVal.Ifnt;
				*(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 326) = (short)newVal.ExtFontIndex;
				*(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 332) = newVal.Width;
				*(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 336) = newVal.Space;
			}
		}

		
		/// <summary>
		/// Uses the same 26-byte layout as the label block, shifted to start at 348, so Angle is at
		/// 366 (348 + 18) and Color is at 370 (348 + 22).
		/// </summary>
		public unsafe TextInfo GetDespInfo()
		{
			TextInfo result = null;
			TextInfo result2;
			if ((GLegItemInfo*)m_native == null)
			{
				result2 = null;
			}
			else
			{
				result = new TextInfo();
				if (result == null)
				{
					result2 = null;
				}
				else
				{
					result.Angle = *(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 366);
					result.ChineseFontIndex = *(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 350);
					result.Color = *(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 370);
					result.Height = *(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 354);
					result.Ifnt = *(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 348);
					result.ExtFontIndex = *(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 352);
					result.Width = *(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 358);
					result.Space = *(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 362);
					result2 = result;
				}
			}
			return result2;
		}

		
		/// <summary>
		/// Writes the same field order as SetLabelInfo; only the base offset differs.
		/// </summary>
		public unsafe void SetDespInfo(TextInfo newVal)
		{
			if ((GLegItemInfo*)m_native != null && newVal != null)
			{
				*(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 366) = newVal.Angle;
				*(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 350) = (short)newVal.ChineseFontIndex;
				*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 370) = newVal.Color;
				*(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 354) = newVal.Height;
				*(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 348) = (short)newVal.Ifnt;
				*(short*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 352) = (short)newVal.ExtFontIndex;
				*(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 358) = newVal.Width;
				*(float*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 362) = newVal.Space;
			}
		}

		
		/// <summary>
		/// Builds a LegendItemPatchInfo over the patch data at offset 376 and returns its Clone
		/// rather than the object built on the live address.
		/// </summary>
		public unsafe LegendItemPatchInfo GetPatchInfo()
		{
			LegendItemPatchInfo result;
			if ((GLegItemInfo*)m_native == null)
			{
				result = null;
			}
			else
			{
				result = new LegendItemPatchInfo((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 376).Clone();
			}
			return result;
		}

		
		
		/// <summary>
		/// Stored as a 32-bit code at 592, numbered 0 to 11 in the order of the cases below. For
		/// example, a stored 7 reads as VPatchDespLabel, while any code outside 0 to 11, or a null
		/// record, reads as HPatchLabelDesp.
		/// </summary>
		public unsafe LegendPatchType ArrType
		{
			get
			{
				LegendPatchType result;
				if ((GLegItemInfo*)m_native == null)
				{
					result = LegendPatchType.HPatchLabelDesp;
				}
				else
				{
					int num = *(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592);
					switch (num)
					{
					case 0:
						result = LegendPatchType.HPatchLabelDesp;
						break;
					case 1:
						result = LegendPatchType.HPatchDespLabel;
						break;
					case 2:
						result = LegendPatchType.HLabelPatchDesp;
						break;
					case 3:
						result = LegendPatchType.HDespPatchLabel;
						break;
					case 4:
						result = LegendPatchType.HDespLabelPatch;
						break;
					case 5:
						result = LegendPatchType.HLabelDespPatch;
						break;
					case 6:
						result = LegendPatchType.VPatchLabelDesp;
						break;
					case 7:
						result = LegendPatchType.VPatchDespLabel;
						break;
					case 8:
						result = LegendPatchType.VLabelPatchDesp;
						break;
					case 9:
						result = LegendPatchType.VDespPatchLabel;
						break;
					case 10:
						result = LegendPatchType.VLabelDespPatch;
						break;
					case 11:
						result = LegendPatchType.VDespLabelPatch;
						break;
					default:
						result = LegendPatchType.HPatchLabelDesp;
						break;
					}
				}
				return result;
			}
			// An enum value outside the twelve cases writes nothing, so the stored code keeps its
			// previous value.
			set
			{
				if ((GLegItemInfo*)m_native != null)
				{
					switch (value)
					{
					case LegendPatchType.HPatchLabelDesp:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 0;
						break;
					case LegendPatchType.HPatchDespLabel:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 1;
						break;
					case LegendPatchType.HLabelPatchDesp:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 2;
						break;
					case LegendPatchType.HDespPatchLabel:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 3;
						break;
					case LegendPatchType.HDespLabelPatch:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 4;
						break;
					case LegendPatchType.HLabelDespPatch:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 5;
						break;
					case LegendPatchType.VPatchLabelDesp:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 6;
						break;
					case LegendPatchType.VPatchDespLabel:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 7;
						break;
					case LegendPatchType.VLabelPatchDesp:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 8;
						break;
					case LegendPatchType.VDespPatchLabel:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 9;
						break;
					case LegendPatchType.VLabelDespPatch:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 10;
						break;
					case LegendPatchType.VDespLabelPatch:
						*(int*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 592) = 11;
						break;
					}
				}
			}
		}

		
		
		/// <summary>
		/// A double at offset 600. It reads as 0.0 without a record, and the setter then does
		/// nothing.
		/// </summary>
		public unsafe double FirstGap
		{
			get
			{
				double result;
				if ((GLegItemInfo*)m_native == null)
				{
					result = 0.0;
				}
				else
				{
					result = *(double*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 600);
				}
				return result;
			}
			set
			{
				if ((GLegItemInfo*)m_native != null)
				{
					*(double*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 600) = value;
				}
			}
		}

		
		
		/// <summary>
		/// A double at 608, directly after FirstGap, with the same null handling.
		/// </summary>
		public unsafe double SecondGap
		{
			get
			{
				double result;
				if ((GLegItemInfo*)m_native == null)
				{
					result = 0.0;
				}
				else
				{
					result = *(double*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 608);
				}
				return result;
			}
			set
			{
				if ((GLegItemInfo*)m_native != null)
				{
					*(double*)((nint)NativeLegendItemPtr.op_MemberSelection(m_native) + 608) = value;
				}
			}
		}

		/// <summary>
		/// Has an empty body. Dispose calls it inside a try block whose finally still disposes the
		/// record if this method throws.
		/// </summary>
		public void ReleaseItemResources()
		{
		}

		/// <summary>
		/// Only the disposing path does work. The finally block deletes the native record even when
		/// ReleaseItemResources throws.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseItemResources();
				}
				finally
				{
					m_native.Dispose();
				}
			}
		}

		/// <summary>
		/// Calling this twice has no further effect on the record, because the wrapper clears its
		/// pointer after the first delete.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
