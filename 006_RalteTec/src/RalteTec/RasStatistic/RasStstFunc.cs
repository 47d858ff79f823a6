/*
 * Declares raster statistics enumerations: RasStatisticType numbers its choices from 0 to 6, while
 * each member of RasCompareType and RasAnalyzeType is a distinct bit, so several can be combined
 * with OR.
 */
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.RasCommonObj;
using RalteTec.GeoObjects.Geometry;
namespace RalteTec.RasStatistic
{
    public enum RasStatisticType
    {
        RsEqualToRef = 0,
        RsGreaterThanRef = 1,
        RsSmallerThanRef = 2,
        RsHighestPos = 3,
        RsLowestPos = 4,
        RsPopuRef = 5,
        RsRankRef = 6,
    };
    public enum RasCompareType
    {
        RsGeoRange = 0x0001,
        RsImgRange = 0x0002,
        RsDataType = 0x0004,
        RsInvalidValue = 0x0008,
        RsResolution = 0x0010,
        RsPyramidNum = 0x0020,
        RsStatistics = 0x0040,
    };
    public enum RasAnalyzeType
    {
        /// <summary>
        /// The bits run from 0x0001 to 0x0100 across the nine members; for example, RsMin | RsMax
        /// gives 0x0006.
        /// </summary>
        RsMean = 0x00001,
        RsMin = 0x0002,
        RsMax = 0x0004,
        RsRange = 0x0008,
        RsSum = 0x0010,
        RsStd = 0x0020,
        RsMedian = 0x0040,
        RsMajority = 0x0080,
        RsMinority = 0x0100,
    };
}
