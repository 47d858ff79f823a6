/*
 * Raster resampling class with only an empty constructor; it holds no state.
 */
using RalteTec.GeoDataBase;

namespace RalteTec.RasAnalysis
{
    public class RasResample
    {
        public RasResample()
        {
        }
    }
}
