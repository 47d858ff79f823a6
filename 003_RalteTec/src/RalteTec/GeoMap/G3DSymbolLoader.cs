using RalteTec.GeoObjects.Symbol;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using RalteTec.GeoObjects.Layer;
using RalteTec.Scene3D;
using RalteTec.GeoObjects.ConstCode;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// Holds no state and has no members beyond the constructor.
    /// </summary>
    public class G3DSymbolLoader
    {
        #region 构造函数

        public G3DSymbolLoader()
        {

        }

        #endregion
    }
}
