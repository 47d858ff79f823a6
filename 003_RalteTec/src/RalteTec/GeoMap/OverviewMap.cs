/*
 * Declares handler delegates for common and general GIS event arguments.
 */
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
	public delegate void GISCommEventHandler(object sender, GISCommonEventArgs e);

	public delegate void GISEventHandler(object sender, GISEventArgs e);


}
