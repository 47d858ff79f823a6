using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    public partial class NetClsLayer
    {
        /// <summary>A new network class layer with its own native layer; the map it is appended to keeps that layer.</summary>
        public unsafe NetClsLayer()
            : base()
        {
            m_native = (GDocumentItem*)Module1.CGNetClsLayer_New();
            m_parent = null;
        }

        /// <summary>Attaches a network class to the layer; anything else, or no native layer, is refused.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool AttachData(IBasCls data)
        {
            if (m_native == null || !(data is RalteTec.GeoDataBase.Net.NetCls) || data.Handle == System.IntPtr.Zero)
            {
                return false;
            }
            return Module1.CGNetClsLayer_AttachData((CGNetClsLayer*)m_native, data.Handle.ToPointer()) > 0;
        }
    }
}
