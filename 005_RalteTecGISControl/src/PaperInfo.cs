using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;

namespace RalteTec.GISControl
{
	/// <summary>
	/// 纸张属性类.
	/// </summary>
    public class PaperInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaperInfo"/> class.
        /// </summary>
        public PaperInfo()
        {
            // A new instance has zero width and height, so callers must set a size before it
            // describes a usable page.
            Height = 0;
            Width = 0;
            // Edge starts as an empty rectangle, meaning no margin until set, and Orientation
            // defaults to portrait.
            Edge = new Rect(0, 0, 0, 0);
            Orientation = PaperOrientation.Portrait;
        }

	    /// <summary>
	    /// Gets or sets the width.
	    /// </summary>
	    /// <value>The width.</value>
        public double Width;
 
	    /// <summary>
	    /// Gets or sets the height.
	    /// </summary>
	    /// <value>The height.</value>
        public double Height;
 
	    /// <summary>
	    /// Gets or sets the edge.
	    /// </summary>
	    /// <value>The edge.</value>
        public Rect Edge;
     
	    /// <summary>
	    /// vertical orientation
	    /// <para>horzontal orientation</para>
	    /// Gets or sets the orientation.
	    /// </summary>
	    /// <value>The orientation.</value>
        public PaperOrientation Orientation;
    }
}
