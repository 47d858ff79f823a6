using System;


namespace RalteTec.GeoObjects.Info
{
    public interface AnnInfo:GeomInfo
    {
        /// <summary>
        /// The pointer to native info memory; TextAnno.SetAnnInfo hands it to the native record.
        /// </summary>
        IntPtr Handle { get;}

        RalteTec.GeoObjects.AnnType AnnType { get;}

    }
}
