/*
 * Declares an empty loader class whose only member is a parameterless constructor.
 */
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using RalteTec.Scene3D;

namespace RalteTec.GeoMap
{
    public class G3DSymbolLoader
    {
        #region 构造函数

        public G3DSymbolLoader()
        {

        }

        #endregion
    }
}
