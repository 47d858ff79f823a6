/*
 * Wraps a native product metadata record with three calendar dates and four text fields. Through a
 * ProductHandle in m_native, this object owns the record when its parameterless constructor
 * allocated it and only borrows it when given an IntPtr. Date getters and setters pass through a
 * temporary 4-byte DATE_STRUstruct buffer from MDNew that is released with MDDelete. Only year,
 * month and day cross the boundary, so times of day are dropped on write and read back as
 * midnight. Strings are converted on every access.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{
	public partial class MDProduct : IDisposable
	{
		private readonly ProductHandle m_native;

		/// <summary>
		/// Creates an empty native record that this object owns and frees on dispose.
		/// </summary>
		public unsafe MDProduct()
		{
			m_native = new ProductHandle();
			m_native.op_Assign((CMDProduct*)Module1.@new((uint)sizeof(CMDProduct)));
		}

		/// <summary>
		/// Wraps a native record owned elsewhere (by the record that holds it); disposing this
		/// object leaves that record alone.
		/// </summary>
		public unsafe MDProduct(System.IntPtr handle)
		{
			m_native = new ProductHandle();
			m_native.op_Assign((CMDProduct*)handle.ToPointer());
			m_native.SetFreeFlag(false);
		}

		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					return ((IntPtr)((CMDProduct*)m_native));
				}
			}
		}

		/// <summary>
		/// Returns a separately owned record filled by MDProductCopy2 with the new record as first
		/// argument; the caller must dispose it.
		/// </summary>
		public MDProduct Clone()
		{
			MDProduct temp = null;
			temp = new MDProduct();
			var temp2 = temp.Handle;
			unsafe
			{
				Module1.MDProductCopy2(((CMDProduct*)temp2.ToPointer()), ((CMDProduct*)m_native));
			}
			return temp;
		}

		/// <summary>
		/// A null handle or a native result below 1 returns DateTime.Now instead of a stored date.
		/// </summary>
		public DateTime ProduceDate
		{
			get
			{
				unsafe
				{
					if ((CMDProduct*)m_native == null)
					{
						return DateTime.Now;
					}
					// Four bytes hold the fields the setters write: a short Year plus sbyte Month
					// and Day.
					DATE_STRUstruct* pdatevalue = ((DATE_STRUstruct*)Module1.MDNew(4));
					int result = Module1.MDProductGetProduceDate(m_native, pdatevalue);
					if (result < 1 || pdatevalue == null)
					{
						return DateTime.Now;
					}

					int year, month, day;

					// A zero field becomes 1, so an empty date reads as 0001-01-01. For example,
					// year 2021, month 3, day 0 reads as 2021-03-01.
					if (pdatevalue->Day > 0)
						day = pdatevalue->Day;
					else
						day = 1;

					if (pdatevalue->Month > 0)
						month = pdatevalue->Month;
					else
						month = 1;

					if (pdatevalue->Year > 0)
						year = pdatevalue->Year;
					else
						year = 1;
					// The time part is always midnight. A day past the month's end, such as 30 for
					// February, makes the DateTime constructor throw ArgumentOutOfRangeException.
					DateTime dateTime =
					new DateTime(year, month, day,
					   0, 0, 0);
					if ((void*)pdatevalue != null)
					{
						// The buffer is freed only after the DateTime has been built from its
						// fields.
						Module1.MDDelete((void*)pdatevalue);
						pdatevalue = null;
					}

					return dateTime;
				}
			}

			// Writes only year, month and day; hour, minute and second of value are discarded.
			set
			{
				unsafe
				{
					if ((CMDProduct*)m_native == null)
					{
						return;
					}
					DATE_STRUstruct* datevalue = ((DATE_STRUstruct*)Module1.MDNew(4));
					// If MDNew returns null, the set is skipped silently.
					if (datevalue == null)
					{
						return;
					}

					// The narrowing casts always fit: DateTime years are 1 to 9999, under short's
					// limit of 32767, and months and days stay below sbyte's limit of 127.
					datevalue->Year = ((short)value.Year);
					datevalue->Month = ((sbyte)value.Month);
					datevalue->Day = ((sbyte)value.Day);
					Module1.MDProductSetProduceDate(m_native, datevalue);

					if ((void*)datevalue != null)
					{
						Module1.MDDelete((void*)datevalue);
						datevalue = null;
					}
				}
			}
		}

		/// <summary>
		/// Same conversions as ProduceDate, through MDProductGetModifyDate and
		/// MDProductSetModifyDate. A written date reads back at midnight.
		/// </summary>
		public DateTime ModifyDate
		{
			get
			{
				unsafe
				{
					if ((CMDProduct*)m_native == null)
					{
						return DateTime.Now;
					}
					DATE_STRUstruct* pdatevalue = ((DATE_STRUstruct*)Module1.MDNew(4));
					int result = Module1.MDProductGetModifyDate(m_native, pdatevalue);
					if (result < 1 || pdatevalue == null)
					{
						return DateTime.Now;
					}

					int year, month, day;

					if (pdatevalue->Day > 0)
						day = pdatevalue->Day;
					else
						day = 1;

					if (pdatevalue->Month > 0)
						month = pdatevalue->Month;
					else
						month = 1;

					if (pdatevalue->Year > 0)
						year = pdatevalue->Year;
					else
						year = 1;
					DateTime dateTime =
					new DateTime(year, month, day,
					  0, 0, 0);
					if ((void*)pdatevalue != null)
					{
						Module1.MDDelete((void*)pdatevalue);
						pdatevalue = null;
					}

					return dateTime;
				}
			}

			set
			{
				unsafe
				{
					if ((CMDProduct*)m_native == null)
					{
						return;
					}
					DATE_STRUstruct* datevalue = ((DATE_STRUstruct*)Module1.MDNew(4));
					if (datevalue == null)
					{
						return;
					}

					datevalue->Year = ((short)value.Year);
					datevalue->Month = ((sbyte)value.Month);
					datevalue->Day = ((sbyte)value.Day);
					Module1.MDProductSetModifyDate(m_native, datevalue);

					if ((void*)datevalue != null)
					{
						Module1.MDDelete((void*)datevalue);
						datevalue = null;
					}
				}
			}
		}

		/// <summary>
		/// Same conversions as ProduceDate, through MDProductGetPublishDate and
		/// MDProductSetPublishDate. A zero field on the native side reads back as 1.
		/// </summary>
		public DateTime PublishDate
		{
			get
			{
				unsafe
				{
					if ((CMDProduct*)m_native == null)
					{
						return DateTime.Now;
					}
					DATE_STRUstruct* pdatevalue = ((DATE_STRUstruct*)Module1.MDNew(4));
					int result = Module1.MDProductGetPublishDate(m_native, pdatevalue);
					if (result < 1 || pdatevalue == null)
					{
						return DateTime.Now;
					}

					int year, month, day;

					if (pdatevalue->Day > 0)
						day = pdatevalue->Day;
					else
						day = 1;

					if (pdatevalue->Month > 0)
						month = pdatevalue->Month;
					else
						month = 1;

					if (pdatevalue->Year > 0)
						year = pdatevalue->Year;
					else
						year = 1;
					DateTime dateTime =
					new DateTime(year, month, day,
					   0, 0, 0);
					if ((void*)pdatevalue != null)
					{
						Module1.MDDelete((void*)pdatevalue);
						pdatevalue = null;
					}

					return dateTime;
				}
			}

			set
			{
				unsafe
				{
					if ((CMDProduct*)m_native == null)
					{
						return;
					}
					DATE_STRUstruct* datevalue = ((DATE_STRUstruct*)Module1.MDNew(4));
					if (datevalue == null)
					{
						return;
					}

					datevalue->Year = ((short)value.Year);
					datevalue->Month = ((sbyte)value.Month);
					datevalue->Day = ((sbyte)value.Day);
					Module1.MDProductSetPublishDate(m_native, datevalue);

					if ((void*)datevalue != null)
					{
						Module1.MDDelete((void*)datevalue);
						datevalue = null;
					}
				}
			}
		}

		public string Version
		{
			get
			{
				unsafe
				{
					// A null handle returns null; a non-null handle returns whatever the
					// conversion helper makes of the native text.
					if ((CMDProduct*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDProductGetVersion(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString pvalue = null;
					if ((CMDProduct*)m_native == null)
					{
						return;
					}
					// The converted version string lives only inside this using block and is
					// disposed right after MDProductSetVersion returns.
					using (UnmanagedString pvalue2 = new UnmanagedString())
					{
						pvalue = pvalue2;
						pvalue.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						Module1.MDProductSetVersion(m_native, (sbyte*)pvalue);
					}
				}
			}
		}

		public string ProduceUnit
		{
			get
			{
				unsafe
				{
					if ((CMDProduct*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDProductGetProduceUnit(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString pvalue = null;
					if ((CMDProduct*)m_native == null)
					{
						return;
					}
					// The unmanaged copy is disposed right after MDProductSetProduceUnit returns.
					using (UnmanagedString pvalue2 = new UnmanagedString())
					{
						pvalue = pvalue2;
						pvalue.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						Module1.MDProductSetProduceUnit(m_native, (sbyte*)pvalue);
					}
				}
			}
		}

		public string PublishUnit
		{
			get
			{
				unsafe
				{
					if ((CMDProduct*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDProductGetPublishUnit(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString pvalue = null;
					if ((CMDProduct*)m_native == null)
					{
						return;
					}
					// The unmanaged copy is disposed right after MDProductSetPublishUnit returns.
					using (UnmanagedString pvalue2 = new UnmanagedString())
					{
						pvalue = pvalue2;
						pvalue.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						Module1.MDProductSetPublishUnit(m_native, (sbyte*)pvalue);
					}
				}
			}
		}

		public string OwnerUnit
		{
			get
			{
				unsafe
				{
					if ((CMDProduct*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDProductGetOwnerUnit(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString pvalue = null;
					if ((CMDProduct*)m_native == null)
					{
						return;
					}
					// The unmanaged copy is disposed right after MDProductSetOwnerUnit returns.
					using (UnmanagedString pvalue2 = new UnmanagedString())
					{
						pvalue = pvalue2;
						pvalue.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						Module1.MDProductSetOwnerUnit(m_native, (sbyte*)pvalue);
					}
				}
			}
		}
		#region IDisposable 成员
		public void ReleaseManagedResources()
		{
		}

		/// <summary>
		/// Dispose(false) does nothing here; with disposing true, the handle is disposed in finally
		/// after the empty hook, which frees the record only if this object owns it.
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
