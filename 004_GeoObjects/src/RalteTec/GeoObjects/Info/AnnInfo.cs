using System;


namespace RalteTec.GeoObjects.Info
{
    public interface AnnInfo:GeomInfo
    {
        /// <summary>
        /// The pointer to native info memory; TextAnno.SetAnnInfo stores it directly.
        /// </summary>
        IntPtr Handle { get;}

        RalteTec.GeoObjects.AnnType AnnType { get;}

    }
}
