/*
 * Reports a selected object's id together with the map layer passed alongside it. Both are stored
 * unchecked for handlers to read.
 */
using System;

namespace RalteTec.GISControl
{
	public class GeometrySelectEventArgs : EventArgs
	{
		private long m_id;
		private RalteTec.GeoMap.MapLayer m_layer;

		public GeometrySelectEventArgs(long id, RalteTec.GeoMap.MapLayer layer)
		{
			m_id=id;
			m_layer=layer;
		}

		public long OID
		{
			get { return m_id; }
		}

		public RalteTec.GeoMap.MapLayer SelectLayer
		{
			get { return m_layer; }
		}
	}
}
