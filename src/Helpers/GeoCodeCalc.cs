/*
 * Computes the great-circle distance in kilometers between two latitude/longitude points given in
 * degrees, using the haversine formula on a sphere of radius 6371 km.
 */
using System;

namespace Bhv.Api.Helpers
{
    public enum GeoCodeCalcMeasurement
    {
        Kilometers
    }

    public static class GeoCodeCalc
    {
        private const double EarthRadiusInKilometers = 6371.0;

        public static double CalcDistance(double lat1, double lng1, double lat2, double lng2, GeoCodeCalcMeasurement measurement)
        {
            double dLat = ToRadian(lat2 - lat1);
            double dLng = ToRadian(lng2 - lng1);
            // The value a is the haversine of the central angle, and 2·asin(√a) turns it into
            // radians. For example, 0.01° of latitude gives 1.745e-4 rad × 6371 ≈ 1.11 km.
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(ToRadian(lat1)) * Math.Cos(ToRadian(lat2)) * Math.Pow(Math.Sin(dLng / 2), 2);
            return EarthRadiusInKilometers * 2 * Math.Asin(Math.Sqrt(a));
        }

        private static double ToRadian(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
