/*
 * Formats meters as text. Below 1000 it shows whole meters, so 999.6 gives "1000 m". Otherwise it
 * shows kilometers to one decimal, so 1234 gives "1.2 km".
 */
namespace Bhv.Api.Helpers
{
    public static class DistanceResolver
    {
        public static string ToText(double distance)
        {
            return distance < 1000 ? distance.ToString("0") + " m" : (distance / 1000).ToString("0.0") + " km";
        }
    }
}
