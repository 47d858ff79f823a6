using RalteTec.GeoDataBase;
using RalteTec.GeoMap;

namespace RalteTec.GISControl.IATool
{
}
