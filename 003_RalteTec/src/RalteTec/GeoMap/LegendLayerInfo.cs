/*
 * Gives managed access to one native legend-layer record through a NativeLegendLayerInfo holder,
 * reading and writing values at fixed byte offsets. The constructor allocates
 * sizeof(GLegLayerInfo) bytes and attaches them. Getters build fresh TextInfo, LegendShowInfo,
 * BaseItemInfo and CommGapInfo snapshots, and the matching setters copy a snapshot's values back.
 * Text fields go through Module1.ManagedString2UnmanagedStringA and a strncpy limited to 63 bytes.
 * Most accessors fall back to an empty default or skip the write when the pointer is null, and
 * Dispose releases the holder in a finally block.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
	public class LegendLayerInfo : IDisposable
	{
		/// <summary>
		/// The layout used here puts the show flags at 220 and 221 with their text at 222, and the
		/// new-column byte at 286. The patch label and description font blocks are at 287 and 313,
		/// the column at 340, patch data at 344, the arrangement code at 560 and the GUID at 564.
		/// Base item data spans 580 to 659, the gaps span 664 to 711, the gap text is at 712 and
		/// the reserved text at 776.
		/// </summary>
		private readonly NativeLegendLayerInfo m_native;

		/// <summary>
		/// 构造函数：新对象拥有一块新建的、清零的本地记录
		/// </summary>
		public unsafe LegendLayerInfo()
		{
		    m_native = new NativeLegendLayerInfo();
		    m_native.op_Assign((GLegLayerInfo*)Module1.@new((uint)sizeof(GLegLayerInfo)));
		}

		/// <summary>
		/// Returns the raw address of the record held by m_native, for passing to native code that
		/// works on the same memory.
		/// </summary>
		public unsafe IntPtr Handle => new IntPtr((GLegLayerInfo*)m_native);

		
		/// <summary>
		/// Returns a fresh snapshot. ShowDesp comes from the byte at 221 and ShowLabel from the
		/// byte at 220, with nonzero meaning true, and the text runs from 222 up to the first zero
		/// byte.
		/// </summary>
		public unsafe LegendShowInfo GetItemShowInfo()
		{
			LegendShowInfo result = null;
			LegendShowInfo result2;
			if ((GLegLayerInfo*)m_native == null)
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
					result.ShowDesp = *(byte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 221) != 0;
					result.ShowLabel = *(byte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 220) != 0;
					result.Reserved = new string((sbyte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 222));
					result2 = result;
				}
			}
			return result2;
		}

		
		/// <summary>
		/// The flags are written even if the reserved text then converts to null; in that case the
		/// old text stays.
		/// </summary>
		public unsafe void SetItemShowInfo(LegendShowInfo newVal)
		{
			if ((GLegLayerInfo*)m_native != null && newVal != null)
			{
				*(bool*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 221) = newVal.ShowDesp;
				*(bool*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 220) = newVal.ShowLabel;
				string reserved2 = newVal.Reserved;
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(reserved2);
				if (ptr != null)
				{
					// Copies at most 63 bytes, so the 64-byte field always keeps a terminator.
					Module1.strncpy((sbyte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 222), ptr, 63u);
					Module1.dic(ptr);
					ptr = null;
				}
			}
		}

		
		/// <summary>
		/// A single byte at 286, directly after the 64-byte show text. Any nonzero byte reads as
		/// true, and a null record reads as false.
		/// </summary>
		public unsafe bool NewColumn
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				if ((GLegLayerInfo*)m_native == null)
				{
					result = false;
				}
				else
				{
					result = (*(byte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 286) != 0);
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if ((GLegLayerInfo*)m_native != null)
				{
					*(bool*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 286) = value;
				}
			}
		}

		
		/// <summary>
		/// Uses the same 26-byte font layout as the item record but starts at 287. The shorts
		/// therefore sit at 287, 289 and 291 on odd addresses, the floats span 293 to 308 and the
		/// color is at 309.
		/// </summary>
		public unsafe TextInfo GetPatchLabelInfo()
		{
			TextInfo result = null;
			TextInfo result2;
			if ((GLegLayerInfo*)m_native == null)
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
					result.Angle = *(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 305);
					result.ChineseFontIndex = *(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 289);
					result.Color = *(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 309);
					result.Height = *(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 293);
					result.Ifnt = *(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 287);
					result.ExtFontIndex = *(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 291);
					result.Width = *(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 297);
					result.Space = *(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 301);
					result2 = result;
				}
			}
			return result2;
		}

		
		/// <summary>
		/// The font indexes are narrowed to short before storing, so values outside -32768 to 32767
		/// wrap.
		/// </summary>
		public unsafe void SetPatchLabelInfo(TextInfo newVal)
		{
			if ((GLegLayerInfo*)m_native != null && newVal != null)
			{
				*(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 305) = newVal.Angle;
				*(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 289) = (short)newVal.ChineseFontIndex;
				*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 309) = newVal.Color;
				*(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 293) = newVal.Height;
				*(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 287) = (short)newVal.Ifnt;
				*(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 291) = (short)newVal.ExtFontIndex;
				*(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 297) = newVal.Width;
				*(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 301) = newVal.Space;
			}
		}

		
		/// <summary>
		/// The description block begins 26 bytes later, at 313, and ends at 338, just before the
		/// column value at 340.
		/// </summary>
		public unsafe TextInfo GetPatchDespInfo()
		{
			TextInfo result = null;
			TextInfo result2;
			if ((GLegLayerInfo*)m_native == null)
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
					result.Angle = *(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 331);
					result.ChineseFontIndex = *(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 315);
					result.Color = *(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 335);
					result.Height = *(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 319);
					result.Ifnt = *(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 313);
					result.ExtFontIndex = *(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 317);
					result.Width = *(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 323);
					result.Space = *(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 327);
					result2 = result;
				}
			}
			return result2;
		}

		
		/// <summary>
		/// Writes to the same offsets GetPatchDespInfo reads, so a get, change and set round trip
		/// keeps the fields that were not changed.
		/// </summary>
		public unsafe void SetPatchDespInfo(TextInfo newVal)
		{
			if ((GLegLayerInfo*)m_native != null && newVal != null)
			{
				*(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 331) = newVal.Angle;
				*(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 315) = (short)newVal.ChineseFontIndex;
				*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 335) = newVal.Color;
				*(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 319) = newVal.Height;
				*(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 313) = (short)newVal.Ifnt;
				*(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 317) = (short)newVal.ExtFontIndex;
				*(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 323) = newVal.Width;
				*(float*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 327) = newVal.Space;
			}
		}

		/// <summary>
		/// Held as a 16-bit value at 340. The setter truncates, so 70000 is stored and read back as
		/// 4464 (70000 - 65536), and a null record reads as 0.
		/// </summary>
		public unsafe int Column
		{
			get
			{
				int result;
				if ((GLegLayerInfo*)m_native == null)
				{
					result = 0;
				}
				else
				{
					result = *(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 340);
				}
				return result;
			}
			set
			{
				if ((GLegLayerInfo*)m_native != null)
				{
					*(short*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 340) = (short)value;
				}
			}
		}

		
		/// <summary>
		/// Patch data here starts at 344. The returned object is a Clone of the one built on that
		/// address.
		/// </summary>
		public unsafe LegendItemPatchInfo GetPatchInfo()
		{
			LegendItemPatchInfo result;
			if ((GLegLayerInfo*)m_native == null)
			{
				result = null;
			}
			else
			{
				result = new LegendItemPatchInfo((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 344).Clone();
			}
			return result;
		}

		
		
		/// <summary>
		/// Uses the same 0 to 11 code mapping as the item record, stored as a 32-bit int at 560.
		/// Unknown codes and a null record read as HPatchLabelDesp.
		/// </summary>
		public unsafe LegendPatchType ArrType
		{
			get
			{
				LegendPatchType result;
				if ((GLegLayerInfo*)m_native == null)
				{
					result = LegendPatchType.HPatchLabelDesp;
				}
				else
				{
					int num = *(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560);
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
			// Values outside the twelve listed cases leave the stored code untouched.
			set
			{
				if ((GLegLayerInfo*)m_native != null)
				{
					switch (value)
					{
					case LegendPatchType.HPatchLabelDesp:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 0;
						break;
					case LegendPatchType.HPatchDespLabel:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 1;
						break;
					case LegendPatchType.HLabelPatchDesp:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 2;
						break;
					case LegendPatchType.HDespPatchLabel:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 3;
						break;
					case LegendPatchType.HDespLabelPatch:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 4;
						break;
					case LegendPatchType.HLabelDespPatch:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 5;
						break;
					case LegendPatchType.VPatchLabelDesp:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 6;
						break;
					case LegendPatchType.VPatchDespLabel:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 7;
						break;
					case LegendPatchType.VLabelPatchDesp:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 8;
						break;
					case LegendPatchType.VDespPatchLabel:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 9;
						break;
					case LegendPatchType.VLabelDespPatch:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 10;
						break;
					case LegendPatchType.VDespLabelPatch:
						*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 560) = 11;
						break;
					}
				}
			}
		}

		
		/// <summary>
		/// Read-only. Converts the 16-byte GUID at 564 with Module1.GuidFromGUID and gives
		/// Guid.Empty when there is no record.
		/// </summary>
		public unsafe Guid LayerGuid
		{
			get
			{
				Guid result;
				if ((GLegLayerInfo*)m_native == null)
				{
					result = Guid.Empty;
				}
				else
				{
					result = Module1.GuidFromGUID((_GUID*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 564));
				}
				return result;
			}
		}

		
		/// <summary>
		/// Unlike the show flags, these two switches are 32-bit ints at 580 and 584, with nonzero
		/// meaning true. The colors are ints at 588 and 592, and the text starts at 596.
		/// </summary>
		public unsafe BaseItemInfo GetBaseItemInf()
		{
			BaseItemInfo result = null;
			BaseItemInfo result2;
			if ((GLegLayerInfo*)m_native == null)
			{
				result2 = null;
			}
			else
			{
				result = new BaseItemInfo();
				if (result == null)
				{
					result2 = null;
				}
				else
				{
					result.DispFrame = (*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 584) != 0);
					result.FillBKCLR = (*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 580) != 0);
					result.FrameClr = *(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 592);
					result.BKCLR = *(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 588);
					result.Reserved = new string((sbyte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 596));
					result2 = result;
				}
			}
			return result2;
		}

		
		/// <summary>
		/// Writes 1 or 0 for each switch and stores both colors before converting the text. If the
		/// conversion yields null, the method returns with the four numbers already written.
		/// </summary>
		public unsafe void SetBaseItemInf(BaseItemInfo newVal)
		{
			*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 584) = (newVal.DispFrame ? 1 : 0);
			*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 580) = (newVal.FillBKCLR ? 1 : 0);
			*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 592) = newVal.FrameClr;
			*(int*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 588) = newVal.BKCLR;
			string reserved = newVal.Reserved;
			sbyte* ptr = Module1.ManagedString2UnmanagedStringA(reserved);
			if (ptr == null)
			{
				return;
			}
			// Copies at most 63 bytes into the 64-byte text at 596, which keeps a terminator.
			Module1.strncpy((sbyte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 596), ptr, 63u);
			Module1.dic(ptr);
			ptr = null;
		}

		/// <summary>
		/// Reads six doubles: GapLayertitleItem at 664, GapItems at 672, GapFirst at 680, GapSecond
		/// at 688, PatchWidth at 696 and PatchHeight at 704. The text starting at 712 follows.
		/// </summary>
		public unsafe CommGapInfo GetCommGapInf()
		{
			CommGapInfo result = null;
			CommGapInfo result2;
			if ((GLegLayerInfo*)m_native == null)
			{
				result2 = null;
			}
			else
			{
				result = new CommGapInfo();
				if (result == null)
				{
					result2 = null;
				}
				else
				{
					result.GapFirst = *(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 680);
					result.GapItems = *(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 672);
					result.GapLayertitleItem = *(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 664);
					result.GapSecond = *(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 688);
					result.PatchHeight = *(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 704);
					result.PatchWidth = *(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 696);
					result.Reserved = new string((sbyte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 712));
					result2 = result;
				}
			}
			return result2;
		}

		
		/// <summary>
		/// As in SetBaseItemInf, the doubles are already stored when a null text conversion makes
		/// the method return early.
		/// </summary>
		public unsafe void SetCommGapInf(CommGapInfo newVal)
		{
			if ((GLegLayerInfo*)m_native != null && newVal != null)
			{
				*(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 680) = newVal.GapFirst;
				*(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 672) = newVal.GapItems;
				*(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 664) = newVal.GapLayertitleItem;
				*(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 688) = newVal.GapSecond;
				*(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 704) = newVal.PatchHeight;
				*(double*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 696) = newVal.PatchWidth;
				string reserved = newVal.Reserved;
				sbyte* ptr = Module1.ManagedString2UnmanagedStringA(reserved);
				if (ptr == null)
				{
					return;
				}
				Module1.strncpy((sbyte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 712), ptr, 63u);
				Module1.dic(ptr);
				ptr = null;
			}
		}

		
		
		/// <summary>
		/// Null or empty values are ignored, so this text at 776 can be replaced but not cleared
		/// through the property.
		/// </summary>
		public unsafe string Reserved
		{
			get
			{
				string result;
				if ((GLegLayerInfo*)m_native == null)
				{
					result = string.Empty;
				}
				else
				{
					result = new string((sbyte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 776));
				}
				return result;
			}
			set
			{
				if ((GLegLayerInfo*)m_native != null && !string.IsNullOrEmpty(value))
				{
					string text = value;
					sbyte* ptr = Module1.ManagedString2UnmanagedStringA(text);
					if (ptr != null)
					{
						// Copies at most 63 bytes into the 64-byte text at 776, which keeps a
						// terminator.
						Module1.strncpy((sbyte*)((nint)NativeLegendLayerInfo.op_MemberSelection(m_native) + 776), ptr, 63u);
						Module1.dic(ptr);
						ptr = null;
					}
				}
			}
		}

		/// <summary>
		/// Has an empty body. Dispose calls it before disposing m_native.
		/// </summary>
		public void ReleaseLayerResources()
		{
		}

		/// <summary>
		/// The finally block disposes m_native even if ReleaseLayerResources throws. Whether and
		/// how the record is freed is left to NativeLegendLayerInfo.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseLayerResources();
				}
				finally
				{
					m_native.Dispose();
				}
			}
		}

		/// <summary>
		/// Suppresses finalization once the holder has been disposed.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
