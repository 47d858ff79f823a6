/*
 * Codes resampling methods from 0 to 4; RasPyramidType repeats these names and values exactly.
 */
namespace RalteTec.GeoDataBase.GeoRaster
{
	public enum RasResampleType
	{
		RasResampleType_NearestNeighbor=0,		//最邻近
		RasResampleType_BilinearInterpolation=1,	//双线性
		RasResampleType_CubicConvolution=2,		//立方卷积
		RasResampleType_Average=3,				//均值
		RasResampleType_Mode=4					//众数
	};
}
