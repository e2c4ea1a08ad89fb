/*
 * Carries the POST body for both controllers. Type chooses the building set, and
 * Latitude/Longitude give the caller's position for distance filtering.
 */
namespace Bhv.Api.Models.ViewModel
{
    public class PersonRequestModel
    {
        private string _type;
        private double _latitude;
        private double _longitude;
        private double _range;

        public string Type { get { return _type; } set { _type = value; } }
        public double Latitude { get { return _latitude; } set { _latitude = value; } }
        public double Longitude { get { return _longitude; } set { _longitude = value; } }
        public double Range { get { return _range; } set { _range = value; } }
    }
}
