/*
 * Wraps a native document metadata record, turning its three timestamps into DateTime values and
 * its text fields into strings. All access goes through m_native, a DocumentHandle that deletes
 * the record on Dispose only when this object allocated it in the parameterless constructor. Each
 * time getter allocates a temporary native buffer with MDNew, has the native getter fill it,
 * builds a DateTime from it and releases the buffer with MDDelete. A null handle or failed read
 * yields DateTime.Now, not an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{
	public partial class MDDocument : IDisposable
	{
		private readonly DocumentHandle m_native;

		/// <summary>
		/// Creates an empty native record that this object owns and frees on dispose.
		/// </summary>
		public unsafe MDDocument()
		{
			m_native = new DocumentHandle();
			m_native.op_Assign((CMDDocument*)Module1.@new((uint)sizeof(CMDDocument)));
		}

		/// <summary>
		/// Wraps a native record owned elsewhere (by the record that holds it); disposing this
		/// object leaves that record alone.
		/// </summary>
		public unsafe MDDocument(System.IntPtr handle)
		{
			m_native = new DocumentHandle();
			m_native.op_Assign((CMDDocument*)handle.ToPointer());
			m_native.SetFreeFlag(false);
		}

		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					return ((IntPtr)((CMDDocument*)m_native));
				}
			}
		}

		/// <summary>
		/// The clone is a separately owned record filled by MDDocumentCopy2, with the new record as
		/// first argument. Disposing one of the two leaves the other intact.
		/// </summary>
		public MDDocument Clone()
		{
			MDDocument temp = null;
			temp = new MDDocument();
			var temp2 = temp.Handle;
			unsafe
			{
				Module1.MDDocumentCopy2(((CMDDocument*)temp2.ToPointer()), ((CMDDocument*)m_native));
			}

			return temp;
		}
		/// <summary>
		/// The getter returns DateTime.Now when the handle is null or the native read fails, so
		/// callers cannot tell a missing time from the current moment.
		/// </summary>
		public DateTime CreateTime
		{
			get
			{
				unsafe
				{
					if ((CMDDocument*)m_native == null)
					{
						return DateTime.Now;
					}
					TIMESTAMPstruct* ptimevalue = ((TIMESTAMPstruct*)Module1.MDNew(16));
					int result = Module1.MDDocumentGetCreateTime(m_native, ptimevalue);
					// A result below 1 counts as no value stored.
					if (result < 1 || ptimevalue == null)
					{
						return DateTime.Now;
					}
					int year, month, day;

					// Zero day, month or year fields are raised to 1, so an all-zero stamp becomes
					// 0001-01-01 with the stored hour, minute and second. For example, year 2020,
					// month 0, day 0 gives 2020-01-01.
					if (ptimevalue->wDay > 0)
						day = ptimevalue->wDay;
					else
						day = 1;

					if (ptimevalue->wMonth > 0)
						month = ptimevalue->wMonth;
					else
						month = 1;

					if (ptimevalue->wYear > 0)
						year = ptimevalue->wYear;
					else
						year = 1;

					// Hour, minute and second are passed through unchecked. A month above 12, or a
					// day past the month's end such as 31 in April, makes the DateTime constructor
					// throw ArgumentOutOfRangeException.
					DateTime dateTime =
					new DateTime(year, month, day, ptimevalue->wHour, ptimevalue->wMinute, ptimevalue->wSecond);
					if ((void*)ptimevalue != null)
					{
						// The buffer is released only on this path, once the DateTime has been
						// built from it.
						Module1.MDDelete((void*)ptimevalue);
						ptimevalue = null;
					}
					return dateTime;
				}
			}
		}

		/// <summary>
		/// Same steps as CreateTime, reading through MDDocumentGetModifyTime.
		/// </summary>
		public DateTime ModifyTime
		{
			get
			{
				unsafe
				{
					if ((CMDDocument*)m_native == null)
					{
						return DateTime.Now;
					}
					TIMESTAMPstruct* ptimevalue = ((TIMESTAMPstruct*)Module1.MDNew(16));
					int result = Module1.MDDocumentGetModifyTime(m_native, ptimevalue);
					if (result < 1 || ptimevalue == null)
					{
						return DateTime.Now;
					}
					int year, month, day;

					if (ptimevalue->wDay > 0)
						day = ptimevalue->wDay;
					else
						day = 1;

					if (ptimevalue->wMonth > 0)
						month = ptimevalue->wMonth;
					else
						month = 1;

					if (ptimevalue->wYear > 0)
						year = ptimevalue->wYear;
					else
						year = 1;

					DateTime dateTime =
					new DateTime(year, month, day, ptimevalue->wHour, ptimevalue->wMinute, ptimevalue->wSecond);
					if ((void*)ptimevalue != null)
					{
						Module1.MDDelete((void*)ptimevalue);
						ptimevalue = null;
					}
					return dateTime;
				}
			}
		}

		/// <summary>
		/// Same steps as CreateTime, reading through MDDocumentGetSyncTime. There is no setter, so
		/// the three times can only be read from this wrapper.
		/// </summary>
		public DateTime SyncTime
		{
			get
			{
				unsafe
				{
					if ((CMDDocument*)m_native == null)
					{
						return DateTime.Now;
					}
					TIMESTAMPstruct* ptimevalue = ((TIMESTAMPstruct*)Module1.MDNew(16));
					int result = Module1.MDDocumentGetSyncTime(m_native, ptimevalue);
					if (result < 1 || ptimevalue == null)
					{
						return DateTime.Now;
					}
					int year, month, day;

					if (ptimevalue->wDay > 0)
						day = ptimevalue->wDay;
					else
						day = 1;

					if (ptimevalue->wMonth > 0)
						month = ptimevalue->wMonth;
					else
						month = 1;

					if (ptimevalue->wYear > 0)
						year = ptimevalue->wYear;
					else
						year = 1;

					DateTime dateTime =
					new DateTime(year, month, day, ptimevalue->wHour, ptimevalue->wMinute, ptimevalue->wSecond);

					if ((void*)ptimevalue != null)
					{
						Module1.MDDelete((void*)ptimevalue);
						ptimevalue = null;
					}
					return dateTime;
				}
			}
		}
		public string Language
		{
			get
			{
				unsafe
				{
					if ((CMDDocument*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDDocumentGetLanguage(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString pcode = null;
					if ((CMDDocument*)m_native == null)
					{
						return;
					}
					// The converted code string is disposed when the using block ends, right after
					// MDDocumentSetLanguage returns.
					using (UnmanagedString pcode2 = new UnmanagedString())
					{
						pcode = pcode2;
						pcode.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						Module1.MDDocumentSetLanguage(m_native, (sbyte*)pcode);
					}
				}
			}
		}

		public string StandName
		{
			get
			{
				unsafe
				{
					if ((CMDDocument*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDDocumentGetStandName(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString pcode = null;
					if ((CMDDocument*)m_native == null)
					{
						return;
					}
					using (UnmanagedString pcode2 = new UnmanagedString())
					{
						pcode = pcode2;
						pcode.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						Module1.MDDocumentSetStandName(m_native, (sbyte*)pcode);
					}
				}
			}
		}

		public string StandVersion
		{
			get
			{
				unsafe
				{
					if ((CMDDocument*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDDocumentGetStandVersion(m_native));
				}
			}

			set
			{
				unsafe
				{
					if ((CMDDocument*)m_native == null)
					{
						return;
					}
					// The converted string goes straight to the native setter and is not wrapped
					// in an UnmanagedString, unlike the other setters here.
					Module1.MDDocumentSetStandVersion(m_native, Module1.ManagedString2UnmanagedStringA(value));
				}
			}
		}

		public string UseConstraint
		{
			get
			{
				unsafe
				{
					if ((CMDDocument*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDDocumentGetUseConstraint(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString pUseConstraint = null;
					if ((CMDDocument*)m_native == null)
					{
						return;
					}
					// The converted constraint text is disposed right after
					// MDDocumentSetUseConstraint returns.
					using (UnmanagedString pUseConstraint2 = new UnmanagedString())
					{
						pUseConstraint = pUseConstraint2;
						pUseConstraint.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						Module1.MDDocumentSetUseConstraint(m_native, (sbyte*)pUseConstraint);
					}
				}
			}
		}

		#region IDisposable 成员
		public void ReleaseManagedResources()
		{
		}

		/// <summary>
		/// Only the disposing path frees anything; the handle's Dispose sits in finally, so it runs
		/// even if the hook throws.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					((IDisposable)m_native).Dispose();
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
