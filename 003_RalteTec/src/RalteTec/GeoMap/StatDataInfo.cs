/*
 * Wraps a CGStatData record for a statistical thematic map and turns its ANSI text fields,
 * field-name lists, counts and value blocks into managed strings, lists and ints. Each property
 * apart from Handle first checks the pointer from NativeStatDataPtr.op_MemberSelection; when it is
 * null, getters fall back to an empty string, zero or null, and setters do nothing. Text setters
 * convert the managed string to an unmanaged ANSI buffer, copy it into the record with a length
 * limit, then pass the buffer to Module1.dic. Disposal runs ReleaseStatDataResources and then
 * disposes the handle in a finally block.
 */
using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 统计专题图数据结构
	/// </summary>	
	public class StatDataInfo : IDisposable
	{
		/// <summary>
		/// Actual CGStatData this instance is wrapping.
		/// </summary>
		private readonly NativeStatDataPtr m_native;

		/// <summary>
		/// A new, empty statistics record owned by this object.
		/// </summary>
		public unsafe StatDataInfo()
		{
			// The record is allocated with Module1.@new at the size of CGStatData and handed to
			// the NativeStatDataPtr kept in m_native, which Dispose later disposes.
			m_native = new NativeStatDataPtr((CGStatData*)Module1.@new((uint)sizeof(CGStatData)));
		}

		public IntPtr Handle
		{
			// Gives the live address of the record, so changes made through the properties are
			// visible to native code holding it.
			get { unsafe { return new IntPtr(NativeStatDataPtr.op_MemberSelection(m_native)); } }
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public string TitleName
		{
			get
			{
				unsafe
				{
					// Returns an empty string rather than null when there is no record, so callers
					// can use the result without a null check.
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return string.Empty;
					}
					// Reads the title as a null-terminated ANSI string from the TitleName field.
					return Module1.UnManagedString2ManagedStringA((sbyte*)(NativeStatDataPtr.op_MemberSelection(m_native)->TitleName));
				}
			}
			set
			{
				unsafe
				{
					// A null value leaves the stored title as it was instead of clearing it.
					if ((null == NativeStatDataPtr.op_MemberSelection(m_native)) || (null == value))
					{
						return;
					}
					sbyte* pcstrValue = Module1.ManagedString2UnmanagedStringA(value);
					if (null != pcstrValue)
					{
						// lstrcpynA copies at most 127 characters and always ends with a
						// terminator, so a 200-character title is stored as its first 127
						// characters.
						Module1.lstrcpynA((sbyte*)(NativeStatDataPtr.op_MemberSelection(m_native)->TitleName), pcstrValue, 128);
						// The converted copy is no longer needed once its text sits in the record.
						Module1.dic((void*)pcstrValue);
						pcstrValue = null;
					}
				}

			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public string YAxisName
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return string.Empty;
					}
					return Module1.UnManagedString2ManagedStringA((sbyte*)(NativeStatDataPtr.op_MemberSelection(m_native)->YAxisName));
				}
			}
			set
			{
				unsafe
				{
					if ((null == NativeStatDataPtr.op_MemberSelection(m_native)) || (null == value))
					{
						return;
					}
					sbyte* pcstrValue = Module1.ManagedString2UnmanagedStringA(value);
					if (null != pcstrValue)
					{
						// Same 128 limit as TitleName: up to 127 characters plus the terminator.
						Module1.lstrcpynA((sbyte*)(NativeStatDataPtr.op_MemberSelection(m_native)->YAxisName), pcstrValue, 128);
						Module1.dic((void*)pcstrValue);
						pcstrValue = null;
					}
				}

			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public string XAxisName
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return string.Empty;
					}
					return Module1.UnManagedString2ManagedStringA((sbyte*)(NativeStatDataPtr.op_MemberSelection(m_native)->XAxisName));
				}
			}
			set
			{
				unsafe
				{
					if ((null == NativeStatDataPtr.op_MemberSelection(m_native)) || (null == value))
					{
						return;
					}
					sbyte* pcstrValue = Module1.ManagedString2UnmanagedStringA(value);
					if (null != pcstrValue)
					{
						Module1.lstrcpynA((sbyte*)(NativeStatDataPtr.op_MemberSelection(m_native)->XAxisName), pcstrValue, 128);
						Module1.dic((void*)pcstrValue);
						pcstrValue = null;
					}
				}

			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public string MainClsFldName
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return string.Empty;
					}
					return Module1.UnManagedString2ManagedStringA((sbyte*)(NativeStatDataPtr.op_MemberSelection(m_native)->MainClsFldName));
				}
			}
			set
			{
				unsafe
				{
					if ((null == NativeStatDataPtr.op_MemberSelection(m_native)) || (null == value))
					{
						return;
					}
					sbyte* pcstrValue = Module1.ManagedString2UnmanagedStringA(value);
					if (null != pcstrValue)
					{
						// The limit here is 64, so field names longer than 63 characters are cut
						// to their first 63.
						Module1.lstrcpynA((sbyte*)(NativeStatDataPtr.op_MemberSelection(m_native)->MainClsFldName), pcstrValue, 64);
						Module1.dic((void*)pcstrValue);
						pcstrValue = null;
					}
				}

			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public string SubClsFldName
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return string.Empty;
					}
					return Module1.UnManagedString2ManagedStringA((sbyte*)(NativeStatDataPtr.op_MemberSelection(m_native)->SubClsFldName));
				}
			}
			set
			{
				unsafe
				{
					if ((null == NativeStatDataPtr.op_MemberSelection(m_native)) || (null == value))
					{
						return;
					}
					sbyte* pcstrValue = Module1.ManagedString2UnmanagedStringA(value);
					if (null != pcstrValue)
					{
						// Same 63-character limit as MainClsFldName.
						Module1.lstrcpynA((sbyte*)(NativeStatDataPtr.op_MemberSelection(m_native)->SubClsFldName), pcstrValue, 64);
						Module1.dic((void*)pcstrValue);
						pcstrValue = null;
					}
				}

			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public int ClsFldCount
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return 0;
					}
					return NativeStatDataPtr.op_MemberSelection(m_native)->ClsFldCount;
				}
			}
			set
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return;
					}
					// Narrowed to short, so 70000 wraps to 4464, because 70000 minus 65536 is
					// 4464.
					NativeStatDataPtr.op_MemberSelection(m_native)->ClsFldCount = (short)value;
				}
			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public int MainClsFldCount
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return 0;
					}
					return NativeStatDataPtr.op_MemberSelection(m_native)->MainClsFlds.FldCount;
				}
			}
			set
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return;
					}
					// Written straight into MainClsFlds.FldCount, with no check against the names
					// the list holds.
					NativeStatDataPtr.op_MemberSelection(m_native)->MainClsFlds.FldCount = value;
				}
			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public List<string> MainClsFlds
		{
			get
			{
				unsafe
				{
					// Unlike the text getters, the list getters return null when there is no
					// record, so callers must check for it.
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return null;
					}
					List<string> lstMainClsFlds = new List<string>();
					if (null == lstMainClsFlds)
					{
						return null;
					}
					// Module1.emp is evaluated on every pass as the loop bound, and each
					// Module1.emo result for index i becomes a new managed string built from an
					// ANSI pointer.
					for (int i = 0; i < Module1.emp(&(NativeStatDataPtr.op_MemberSelection(m_native)->MainClsFlds)); ++i)
					{
						string strMainClsFld = new string(Module1.emo(&(NativeStatDataPtr.op_MemberSelection(m_native)->MainClsFlds), i));
						if (null != strMainClsFld)
						{
							lstMainClsFlds.Add(strMainClsFld);
						}
					}
					return lstMainClsFlds;
				}
			}
			set
			{
				unsafe
				{
					if ((null == NativeStatDataPtr.op_MemberSelection(m_native)) || (null == value))
					{
						return;
					}
					// Module1.emq is applied before the loop, so even an empty list reaches the
					// native list once, after which the loop does nothing.
					Module1.emq(&(NativeStatDataPtr.op_MemberSelection(m_native)->MainClsFlds));
					for (int i = 0; i < value.Count; ++i)
					{
						sbyte* strMainClsFld = Module1.ManagedString2UnmanagedStringA(value[i]);
						// A name whose conversion gives null is skipped, so the stored list can be
						// shorter than value.
						if (null != strMainClsFld)
						{
							Module1.elr(&(NativeStatDataPtr.op_MemberSelection(m_native)->MainClsFlds), strMainClsFld);
							Module1.dic((void*)strMainClsFld);
							strMainClsFld = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public List<string> SubClsFlds
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return null;
					}
					List<string> lstSubClsFlds = new List<string>();
					if (null == lstSubClsFlds)
					{
						return null;
					}
					// Read the same way as MainClsFlds, but from the SubClsFlds list.
					for (int i = 0; i < Module1.emp(&(NativeStatDataPtr.op_MemberSelection(m_native)->SubClsFlds)); ++i)
					{
						string strSubClsFld = new string(Module1.emo(&(NativeStatDataPtr.op_MemberSelection(m_native)->SubClsFlds), i));
						if (null != strSubClsFld)
						{
							lstSubClsFlds.Add(strSubClsFld);
						}
					}
					return lstSubClsFlds;
				}
			}
			set
			{
				unsafe
				{
					if ((null == NativeStatDataPtr.op_MemberSelection(m_native)) || (null == value))
					{
						return;
					}
					// Same emq-then-elr sequence as the MainClsFlds setter, applied to SubClsFlds.
					Module1.emq(&(NativeStatDataPtr.op_MemberSelection(m_native)->SubClsFlds));
					for (int i = 0; i < value.Count; ++i)
					{
						sbyte* strSubClsFld = Module1.ManagedString2UnmanagedStringA(value[i]);
						if (null != strSubClsFld)
						{
							Module1.elr(&(NativeStatDataPtr.op_MemberSelection(m_native)->SubClsFlds), strSubClsFld);
							Module1.dic((void*)strSubClsFld);
							strSubClsFld = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public int StatFldCount
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return 0;
					}
					// The statistic field count lives in VarFlds, the same list that StatFlds
					// reads and writes.
					return NativeStatDataPtr.op_MemberSelection(m_native)->VarFlds.FldCount;
				}
			}
			set
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return;
					}
					NativeStatDataPtr.op_MemberSelection(m_native)->VarFlds.FldCount = value;
				}
			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public List<string> StatFlds
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return null;
					}
					List<string> lstStatFlds = new List<string>();
					if (null == lstStatFlds)
					{
						return null;
					}
					for (int i = 0; i < Module1.emp(&(NativeStatDataPtr.op_MemberSelection(m_native)->VarFlds)); ++i)
					{
						string strStatFld = new string(Module1.emo(&(NativeStatDataPtr.op_MemberSelection(m_native)->VarFlds), i));
						if (null != strStatFld)
						{
							lstStatFlds.Add(strStatFld);
						}
					}
					return lstStatFlds;
				}
			}
			set
			{
				unsafe
				{
					if ((null == NativeStatDataPtr.op_MemberSelection(m_native)) || (null == value))
					{
						return;
					}
					Module1.emq(&(NativeStatDataPtr.op_MemberSelection(m_native)->VarFlds));
					for (int i = 0; i < value.Count; ++i)
					{
						sbyte* strStatFld = Module1.ManagedString2UnmanagedStringA(value[i]);
						if (null != strStatFld)
						{
							Module1.elr(&(NativeStatDataPtr.op_MemberSelection(m_native)->VarFlds), strStatFld);
							Module1.dic((void*)strStatFld);
							strStatFld = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public int StatValCount
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return 0;
					}
					return NativeStatDataPtr.op_MemberSelection(m_native)->VarVals.ValCount;
				}
			}
			set
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return;
					}
					// Written straight into VarVals.ValCount, without comparing it to the blocks
					// that StatVals reads.
					NativeStatDataPtr.op_MemberSelection(m_native)->VarVals.ValCount = value;
				}
			}
		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public List<double>[] StatVals
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return null;
					}
					// Always 64 lists when the record exists, one per value block starting at
					// VarVals.LinearVal; a block whose Module1.cys result is zero gives an empty
					// list rather than null.
					List<double>[] lstStatVals = new List<double>[64];
					if (null == lstStatVals)
					{
						return null;
					}
					// LinearVal is treated as the first of 64 consecutive StatValBlock entries,
					// reached by the pointer arithmetic pVarVals + i.
					StatValBlock* pVarVals = &(NativeStatDataPtr.op_MemberSelection(m_native)->VarVals.LinearVal);
					if (null == pVarVals)
					{
						return null;
					}
					for (int i = 0; i < 64; ++i)
					{
						lstStatVals[i] = new List<double>();
						if (null == lstStatVals[i])
						{
							return null;
						}
						for (int j = 0; j < Module1.cys(pVarVals + i); ++j)
						{
							lstStatVals[i].Add(Module1.cyu(pVarVals + i, j));
						}
					}
					return lstStatVals;
				}
			}
			set
			{
				unsafe
				{
					// A null array leaves all blocks untouched; only a non-null array triggers the
					// clearing below.
					if ((null == NativeStatDataPtr.op_MemberSelection(m_native)) || (null == value))
					{
						return;
					}
					StatValBlock* pVarVals = &(NativeStatDataPtr.op_MemberSelection(m_native)->VarVals.LinearVal);
					if (null == pVarVals)
					{
						return;
					}
					// Clears all 64 blocks, so the assigned series replace the old values.
					for (int i = 0; i < 64; ++i)
					{
						Module1.cyt(pVarVals + i);
					}
					int nCount;

					// Arrays longer than 64 are cut: given 70 lists, only the first 64 are
					// written.
					if (64 < value.Length)
					{
						nCount = 64;
					}
					else
					{
						nCount = value.Length;
					}
					for (int i = 0; i < nCount; ++i)
					{
						// A null entry ends the copy: for {a, null, c}, only block 0 is filled and
						// blocks 1 and 2 stay cleared.
						if (null == value[i])
						{
							break;
						}
						// Each double is passed one at a time to Module1.cyv for block i, in list
						// order.
						IList<double> lstVals = value[i];
						for (int j = 0; j < value[i].Count; ++j)
						{
							double val = lstVals[j];
							Module1.cyv(pVarVals + i, val);
						}
					}
				}
			}

		}

		/// <summary>
		/// SGStatDataInfo.
		/// </summary>
		public int StatClrCount
		{
			get
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return 0;
					}
					return NativeStatDataPtr.op_MemberSelection(m_native)->StatClrCount;
				}
			}
			set
			{
				unsafe
				{
					if (null == NativeStatDataPtr.op_MemberSelection(m_native))
					{
						return;
					}
					// Written straight into StatClrCount, with no range check.
					NativeStatDataPtr.op_MemberSelection(m_native)->StatClrCount = value;
				}
			}
		}

		public void ReleaseStatDataResources()
		{
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Called inside try so the finally block disposes m_native even if this call
					// throws.
					ReleaseStatDataResources();
				}
				finally
				{
					m_native.Dispose();
				}
			}
		}

		/// <summary>
		/// Releases unmanaged and managed resources
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
