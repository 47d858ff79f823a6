/*
 * Presents a native distributor record to .NET code through a DistributorHandle held in m_native.
 * The handle frees the record on Dispose when this object allocated it. When the record came in as
 * an IntPtr, usually from MDDistribution.Distributor, the handle leaves it alone. String
 * properties convert between managed and narrow unmanaged strings on each access. Contact wraps
 * the nested contact record in a borrowing MDContact.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{
	public partial class MDDistributor : IDisposable
	{
		/// <summary>
		/// The handle carries the ownership flag; this class never changes it after construction.
		/// </summary>
		private readonly DistributorHandle m_native;

		/// <summary>
		/// Creates an empty native record that this object owns and frees on dispose.
		/// </summary>
		public unsafe MDDistributor()
		{
			m_native = new DistributorHandle();
			m_native.op_Assign((CMDDistributor*)Module1.@new((uint)sizeof(CMDDistributor)));
		}

		/// <summary>
		/// Wraps a native record owned elsewhere (by the record that holds it); disposing this
		/// object leaves that record alone.
		/// </summary>
		public unsafe MDDistributor(System.IntPtr handle)
		{
			m_native = new DistributorHandle();
			m_native.op_Assign((CMDDistributor*)handle.ToPointer());
			m_native.SetFreeFlag(false);
		}

		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					return ((IntPtr)((CMDDistributor*)m_native));
				}
			}
		}

		/// <summary>
		/// Allocates a new owned record, passing it as the first argument and this record as the
		/// second, and returns it to the caller, who must dispose it.
		/// </summary>
		public MDDistributor Clone()
		{
			MDDistributor temp = null;
			temp = new MDDistributor();
			var temp2 = temp.Handle;
			unsafe
			{
				Module1.MDDistributorCopy2(((CMDDistributor*)temp2.ToPointer()), ((CMDDistributor*)m_native));
			}
			return temp;
		}

		public string Name
		{
			get
			{
				unsafe
				{
					if ((CMDDistributor*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDDistributorGetName(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString name = null;
					if ((CMDDistributor*)m_native == null)
					{
						return;
					}
					// The converted name is held by an UnmanagedString whose using block disposes
					// it as soon as MDDistributorSetName returns.
					using (UnmanagedString name2 = new UnmanagedString())
					{
						name = name2;
						name.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						Module1.MDDistributorSetName(m_native, (sbyte*)name);
					}
				}
			}
		}

		public string Organization
		{
			get
			{
				unsafe
				{
					if ((CMDDistributor*)m_native == null)
					{
						return null;
					}
					return Module1.UnManagedString2ManagedStringA(Module1.MDDistributorGetOrganization(m_native));
				}
			}

			set
			{
				unsafe
				{
					UnmanagedString pvalue = null;
					if ((CMDDistributor*)m_native == null)
					{
						return;
					}
					using (UnmanagedString pvalue2 = new UnmanagedString())
					{
						pvalue = pvalue2;
						pvalue.op_Assign(Module1.ManagedString2UnmanagedStringA(value));
						// If the conversion yields a null pointer, the stored organization is left
						// unchanged and no native call is made.
						if ((sbyte*)pvalue == null)
						{
							return;
						}
						Module1.MDDistributorSetOrganization(m_native, (sbyte*)pvalue);
					}
				}
			}
		}

		public MDContact Contact
		{
			get
			{
				unsafe
				{
					if ((CMDDistributor*)m_native == null)
					{
						return null;
					}
					// A new MDContact is built on every read; it borrows the nested record, so
					// disposing it does not delete that record.
					var temp = (IntPtr)Module1.MDDistributorGetContact(m_native);
					return new MDContact(temp);
				}
			}
		}
		#region IDisposable 成员
		public void ReleaseManagedResources()
		{
		}

		/// <summary>
		/// Dispose(false) does nothing here; the handle is disposed in finally, after the empty
		/// ReleaseManagedResources hook.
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
