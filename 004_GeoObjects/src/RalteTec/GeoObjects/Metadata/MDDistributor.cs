using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{
	public partial class MDDistributor : IDisposable
	{
		/// <summary>
		/// Wraps one native distributor record. A null pointer makes getters return null and
		/// setters do nothing.
		/// </summary>
		private readonly DistributorHandle m_native;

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
		/// Copies this record into a fresh wrapper's native record, so the result is independent of
		/// this one.
		/// </summary>
		public MDDistributor Clone()
		{
			MDDistributor temp = null;
			temp = new MDDistributor();
			var temp2 = temp.Handle;
			unsafe
			{
				NativeMethods.MDDistributorCopy2(((CMDDistributor*)temp2.ToPointer()), ((CMDDistributor*)m_native));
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
					return NativeMethods.UnManagedString2ManagedStringA(NativeMethods.MDDistributorGetName(m_native));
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
					using (UnmanagedString name2 = new UnmanagedString())
					{
						name = name2;
						name.op_Assign(NativeMethods.ManagedString2UnmanagedStringA(value));
						NativeMethods.MDDistributorSetName(m_native, (sbyte*)name);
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
					return NativeMethods.UnManagedString2ManagedStringA(NativeMethods.MDDistributorGetOrganization(m_native));
				}
			}

			// Also returns without calling native code when the converted string pointer is null.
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
						pvalue.op_Assign(NativeMethods.ManagedString2UnmanagedStringA(value));
						if ((sbyte*)pvalue == null)
						{
							return;
						}
						NativeMethods.MDDistributorSetOrganization(m_native, (sbyte*)pvalue);
					}
				}
			}
		}

		/// <summary>
		/// Builds a new MDContact over the pointer on every call, so repeated reads give distinct
		/// wrapper objects over the same native contact.
		/// </summary>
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
					var temp = (IntPtr)NativeMethods.MDDistributorGetContact(m_native);
					return new MDContact(temp);
				}
			}
		}
		#region IDisposable 成员
		public void ReleaseManagedResources()
		{
		}

		/// <summary>
		/// The finally block releases the native handle even if ReleaseManagedResources throws.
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
