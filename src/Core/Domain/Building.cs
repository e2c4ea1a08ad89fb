/*
 * A building row. BhvData fills its assigned and guest person lists from buildingpersons and its
 * check-ins from checkins.
 */
using System.Collections.Generic;

namespace JALRIRIO.BHV.Core.Domain
{
    public class Building
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Email { get; set; }
        public string Telephone { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Assigned and guest persons are kept in separate lists so BuildingService can query each
        /// role on its own.
        /// </summary>
        public IList<BHVPerson> AssignedBHVPersons { get; } = new List<BHVPerson>();
        public IList<BHVPerson> GuestBHVPersons { get; } = new List<BHVPerson>();
        public IList<Checkin> Checkins { get; } = new List<Checkin>();
    }
}
