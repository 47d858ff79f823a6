/*
 * Carries an object id for a row-selection event. A null space pointer or a non-positive id leaves
 * the fields at their defaults, so oid then reads 0.
 */
using System;

namespace RalteTec.GISControl
{
	public class AttSelRowEventArgs : EventArgs
	{
		private unsafe CAttributeSpace* m_cls;
		private long m_oid;

		public unsafe AttSelRowEventArgs(CAttributeSpace* cls, long oid)
		{
			if (cls==null || oid<=0)
				return;

			m_cls=cls;
			m_oid=oid;
		}

		public unsafe AttSelRowEventArgs()
		{
			m_cls=null;
			m_oid=0;
		}

		public long oid
		{
			get { return m_oid; }
		}
	}
}
