/*
 * Event argument types that carry the results of the interactive tools: line angle and lengths,
 * circle radius, arc radius with start and end angles, rectangle bounds, and a selection outcome.
 * Each one takes its values in its constructor and exposes them through read-only properties, so
 * an instance does not change after creation.
 */
using System;
using RalteTec.GeoMap;

namespace RalteTec.GISControl.IATool
{
	public class IALineEventArgs:EventArgs
	{
		double m_ang;
		double m_len;
		double m_totallen;

		public IALineEventArgs (double ang, double len, double totallen)
		{
			this.m_ang = ang;
			this.m_len = len;
			this.m_totallen = totallen;
		}

		public double Angle
		{
			get{return this.m_ang;}
		}
		public double Length
		{
			get{return this.m_len;}
		}
		public double TotalLength
		{
			get{return this.m_totallen;}
		}
	}

	public class IACircleEventArgs:EventArgs
	{
		double m_rad;

		public IACircleEventArgs (double rad)
		{
			this.m_rad = rad;
		}

		public double Radius
		{
			get{return this.m_rad;}
		}
	}

	public class IAArcEventArgs:EventArgs
	{
		double m_rad;
		double m_sang;
		double m_eang;

		/// <summary>
		/// The bang argument becomes StartAng.
		/// </summary>
		public IAArcEventArgs(double rad, double bang, double eang)
		{
			this.m_rad = rad;
			this.m_sang = bang;
			this.m_eang = eang;
		}

		public double Radius
		{
			get{return this.m_rad;}
		}

		public double StartAng
		{
			get{return this.m_sang;}
		}

		public double EndAng
		{
			get{return this.m_eang;}
		}
	}

	public class IARectEventArgs:EventArgs
	{
		double m_xmin;
		double m_ymin;
		double m_xmax;
		double m_ymax;

		public IARectEventArgs(double xmin, double ymin, double xmax, double ymax)
		{
			m_xmin = xmin;
			m_ymin = ymin;
			m_xmax = xmax;
			m_ymax = ymax;
		}

		public double XMin
		{
			get{return this.m_xmin;}
		}
		public double YMin
		{
			get{return this.m_ymin;}
		}
		public double XMax
		{
			get{return this.m_xmax;}
		}
		public double YMax
		{
			get{return this.m_ymax;}
		}
	}

	public class SelectEventArgs:EventArgs
	{
		bool m_success;
		SelectSet m_selset;
		bool m_ispoint;

		/// <summary>
		/// The argument order (success, ispoint, selset) differs from the field order, so callers
		/// must pass the point flag second.
		/// </summary>
		public SelectEventArgs(bool success, bool ispoint, SelectSet selset)
		{
			m_success = success;
			m_selset = selset;
			m_ispoint = ispoint;
		}

		public bool IsSuccess
		{
			get{return this.m_success;}
		}

		public SelectSet SelSet
		{
			get{return this.m_selset;}
		}

		public bool IsPoint
		{
			get{return this.m_ispoint;}
		}
	}
}
