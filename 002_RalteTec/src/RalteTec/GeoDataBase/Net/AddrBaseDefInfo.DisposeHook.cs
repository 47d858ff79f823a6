/*
 * Empty cleanup hook that AddrBaseDefInfo.Dispose runs before it frees the native record.
 */
namespace RalteTec.GeoDataBase.Net
{
    public partial class AddrBaseDefInfo 
    {
        public void DisposeDefInfoResources()
        {
        }
    }
}
