/*
 * Exposes a native distribution record as a .NET object whose string properties copy text across
 * the boundary in both directions. Every member reads or writes through m_native, a
 * DistributionHandle. That handle owns the record when the parameterless constructor allocated it
 * and only borrows it when an IntPtr was passed in. Distributor hands out the nested distributor
 * record as a borrowing MDDistributor, so the owning MDDistribution is the one to dispose. Clone
 * always produces an owned, separate record.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{
	public partial class MDDistribution : IDisposable
	{
		/// <summary>
		/// Readonly, so a wrapper keeps the same handle for its whole life; only Dispose changes
		/// what the handle holds.
		/// </summary>
		private readonly DistributionHandle m_native;

		/// <summary>
		/// Creates an empty native record that this object owns and frees on dispose.
		/// </summary>
		public unsafe MDDistribution()
		{
			m_native = new DistributionHandle();
			m_native.op_Assign((CMDDistribution*)Module1.@new((uint)sizeof(CMDDistribution)));
		}

		/// <summary>
		/// Wraps a native record owned elsewhere (by the record that holds it); disposing this
		/// object leaves that record alone.
		/// </summary>
		public unsafe MDDistribution(System.IntPtr handle)
		{
			m_native = new DistributionHandle();
			m_native.op_Assign((CMDDistribution*)handle.ToPointer());
			m_native.SetFreeFlag(false);
		}

		/// <summary>
		/// Raw address with no ownership transfer; for an owned record it is valid only until
		/// Dispose.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					return ((IntPtr)((CMDDistribution*)m_native));
				}
			}
		}

		/// <summary>
		/// The copy goes into a freshly allocated record that the caller must dispose. Disposing
		/// the clone never touches this record.
		/// </summary>
		public MDDistribution Clone()
		{
			MDDistribution temp = null;
			temp = new MDDistribution();
			var temp2 = temp.Handle;
			unsafe
			{
				Module1.MDDistributionCopy2(((CMDDistribution*)temp2.ToPointer()), ((CMDDistribution*)m_native));
			}
			return temp;
		}

		public string Medium
		{
			get
			{
				unsafe
				{
					// A null handle reads as null instead of calling into native code.
					if ((CMDDistribution*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDDistributionGetMedium(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString pvalue = null;
					if ((CMDDistribution*)m_native == null)
					{
						return;
					}
					// The unmanaged copy of value lives only inside this using block, so it is
					// disposed right after MDDistributionSetMedium returns.
					using (UnmanagedString pvalue2 = new UnmanagedString())
					{
						pvalue = pvalue2;
						pvalue.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						Module1.MDDistributionSetMedium(m_native, (sbyte*)pvalue);
					}
				}
			}
		}

		public string Format
		{
			get
			{
				unsafe
				{
					if ((CMDDistribution*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDDistributionGetFormat(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString pvalue = null;
					if ((CMDDistribution*)m_native == null)
					{
						return;
					}
					using (UnmanagedString pvalue2 = new UnmanagedString())
					{
						pvalue = pvalue2;
						pvalue.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						Module1.MDDistributionSetFormat(m_native, (sbyte*)pvalue);
					}
				}
			}
		}

		public MDDistributor Distributor
		{
			get
			{
				unsafe
				{
					if ((CMDDistribution*)m_native == null)
					{
						return null;
					}
					// Each call builds a new borrowing wrapper over the same nested record;
					// disposing it does not delete that record.
					var temp = (IntPtr)Module1.MDDistributionGetDistributor(m_native);
					return new MDDistributor(temp);
				}
			}
		}
		#region IDisposable 成员
		public void ReleaseManagedResources()
		{
		}

		/// <summary>
		/// Only the disposing path does work: the empty hook runs first, and the handle is disposed
		/// in finally so that it is disposed even if the hook throws.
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
