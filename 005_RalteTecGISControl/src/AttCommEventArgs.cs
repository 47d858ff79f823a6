/*
 * Carries a map position and a current row and column to event handlers. The parameterless form
 * gives position (0,0) and -1 for both indices, so -1 marks no current cell.
 */
using System;

namespace RalteTec.GISControl
{
	public class AttCommEventArgs : EventArgs
	{
		private double m_xpos;
		private double m_ypos;
		private int m_curRow;
		private int m_curCol;

		public AttCommEventArgs(double x, double y, int row, int col)
		{
			m_xpos=x;
			m_ypos=y;
			m_curRow=row;
			m_curCol=col;
		}

		public AttCommEventArgs()
		{
			m_xpos=0;
			m_ypos=0;
			m_curRow=-1;
			m_curCol=-1;
		}

		public RalteTec.GeoObjects.Geometry.Dot Position
		{
			get { return new RalteTec.GeoObjects.Geometry.Dot(m_xpos,m_ypos); }
		}

		public int CurRow
		{
			get { return m_curRow; }
		}

		public int CurCol
		{
			get { return m_curCol; }
		}
	}
}
