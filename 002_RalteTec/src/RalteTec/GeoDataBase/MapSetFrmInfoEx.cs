/*
 * Extends MapSetFrmInfo with an ID, an existence flag, an edge polygon and a note, all kept in
 * plain managed fields beside the inherited native record. None of these values is written into
 * that record. The inherited Dispose frees only the record and leaves the polygon as it is.
 */
using System.Runtime.InteropServices;


namespace RalteTec.GeoDataBase
{
    public class MapSetFrmInfoEx : MapSetFrmInfo
    {
        private int m_id;
        private bool m_exist;
        private RalteTec.GeoObjects.Geometry.GeoPolygon m_ticdots;
        private string m_note;


        /// <summary>
        /// The base constructor runs first, so the native record exists before any extra field is
        /// set; the extra fields start at 0, false and null.
        /// </summary>
        public MapSetFrmInfoEx()
        {
            
        }

        public int ID
        {
            get
            {
                int id = this.m_id;
                return id;
            }
            set
            {
                this.m_id = value;
            }
        }

        public bool Exist
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool exist = this.m_exist;
                return exist;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_exist = value;
            }
        }

        public RalteTec.GeoObjects.Geometry.GeoPolygon Edge
        {
            get
            {
                RalteTec.GeoObjects.Geometry.GeoPolygon ticdots = this.m_ticdots;
                return ticdots;
            }
            set
            {
                // Stores the given polygon reference itself, not a copy.
                this.m_ticdots = value;
            }
        }

        public string Note
        {
            get
            {
                string note = this.m_note;
                return note;
            }
            set
            {
                this.m_note = value;
            }
        }
    }
}
