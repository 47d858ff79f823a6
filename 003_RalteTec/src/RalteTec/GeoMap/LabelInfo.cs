/*
 * Holds a label's caption, visibility, scale range and text annotation settings as public fields.
 */
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
    public class LabelInfo
    {
        public string Caption;

        public bool IsVisible;

        public double MinScale;

        public double MaxScale;

        public TextAnnInfo AnnInfo;
    }
}
