/*
 * Numbers raster image formats; the members after the explicit 0 take 1 and 2.
 */
namespace RalteTec.GeoDataBase.GeoRaster
{
	public enum ImgType
	{
		ImgType_MSMAPGIS7IMG=0		,//raltetec7管理格式
		ImgType_MSMAPGISIMG		,//raltetec7镶嵌格式
		ImgType_MSCOMIMG				//com影像格式（tif、jpg、img等）
	};
}
