/*
 * Codes gray-level conversions from 1 to 8; no member is 0, so a default-initialized value of this
 * enum matches none of them.
 */
namespace RalteTec.GeoDataBase.GeoRaster
{
	public enum RasGrayConvertForm
	{
		RasGrayConvertForm_NONE_CONVERT			= 1,//原值
		RasGrayConvertForm_EQUALIZE_CONVERT		= 2,//均衡化
		RasGrayConvertForm_NORMALIZE_CONVERT	= 3,//标准化
		RasGrayConvertForm_BOOT_CONVERT			= 4,//BOOT
		RasGrayConvertForm_SQUARE_CONVERT		= 5,//平方根
		RasGrayConvertForm_LINEAR_CONVERT		= 6,//线性化
		RasGrayConvertForm_INVERT_CONVERT		= 7,//反转
		RasGrayConvertForm_ADAPTIVE_CONVERT		= 8	//自适应
	};
}
