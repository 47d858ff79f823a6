/*
 * Chooses how a raster is opened: 0 reads only, 1 allows updates.
 */
namespace RalteTec.GeoDataBase.GeoRaster
{
	public enum RasAccessType
	{
		RasAccessType_ReadOnly=0x0000,		//读模式,
		RasAccessType_Update=0x0001		//修改模式			
	};
}
