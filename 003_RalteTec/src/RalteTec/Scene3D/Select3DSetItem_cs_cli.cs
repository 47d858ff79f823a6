/*
 * Groups the geo IDs selected in one layer; Select3DSet.Get builds one per layer. It holds no
 * native resource, so Dispose only drops the two references.
 */
using System;
using System.Collections.Generic;

namespace RalteTec.Scene3D
{
	public partial class Select3DSetItem : IDisposable
	{
		/// <summary>
		/// Null until assigned; Get sets a fresh list before adding IDs.
		/// </summary>
		private List<long> m_ids;

		/// <summary>
		/// The layer the IDs belong to. Null until assigned.
		/// </summary>
		private G3DLayer m_layer;

		public Select3DSetItem()
		{
			m_ids = null;
			m_layer = null;
		}

		~Select3DSetItem()
		{
			Dispose(false);
		}

		private void ReleaseNative()
		{
			m_ids = null;
			m_layer = null;
		}

		private void prelim()
		{
			ReleaseNative();
		}

		public List<long> IDList
		{
			get
			{
				List<long> list = m_ids;
				return list;
			}
			set
			{
				// A null assignment is ignored, so once set the list cannot be cleared to null
				// this way.
				if (value == null)
					return;
				m_ids = value;
			}
		}
		public G3DLayer Layer
		{
			get
			{
				G3DLayer layer = m_layer;
				return layer;
			}
			set
			{
				m_layer = value;
			}
		}

		protected virtual void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				prelim();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
