/*
 * Each static method passes one double angle to the Module1 function of the same name with a
 * leading underscore and returns its result unchanged. The conversions come in pairs that run in
 * both directions, such as DMSToD and DToDMS. No validation or state is kept here, so the accepted
 * ranges and the encoding of each form are whatever the native functions define.
 */
namespace RalteTec.GeoObjects.SpatialRef
{
    public class AngleConvert
    {
        public static double DMSToS(double dms)
        {
            double dangle = Module1._DMSToS(dms);
            return dangle;
        }

        public static double SToDMS(double s)
        {
            double dangle = Module1._SToDMS(s);
            return dangle;
        }

        public static double DMSToD(double dms)
        {
            double dangle = Module1._DMSToD(dms);
            return dangle;
        }

        public static double DToDMS(double d)
        {
            double dangle = Module1._DToDMS(d);
            return dangle;
        }

        public static double DToHuD(double d)
        {
            double dangle = Module1._DToHuD(d);
            return dangle;
        }

        public static double HuDToD(double angle)
        {
            double dangle = Module1._HuDToD(angle);
            return dangle;
           
        }

 
    }
}
