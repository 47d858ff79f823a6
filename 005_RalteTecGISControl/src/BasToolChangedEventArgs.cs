/*
 * Gives subscribers both the tool now active and the one it replaced. Both are stored exactly as
 * passed, without any checks.
 */
using System;

namespace RalteTec.GISControl
{
	public class BasToolChangedEventArgs : EventArgs
	{
		private GISBasTool m_newTool;
		private GISBasTool m_oldTool;

		public BasToolChangedEventArgs(GISBasTool newTool, GISBasTool oldTool)
		{
			m_newTool=newTool;
			m_oldTool=oldTool;
		}

		public GISBasTool NewTool
		{
			get { return m_newTool; }
		}

		public GISBasTool OldTool
		{
			get { return m_oldTool; }
		}
	}
}
