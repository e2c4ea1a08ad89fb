/*
 * The person shape returned by the persons API: names, image URLs, role flags, whether the person
 * is checked in, and the id and name of a building.
 */
namespace Bhv.Api.Models.ViewModel
{
    public class PersonViewModel
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// The tests expect "LastName,FirstName" with no space after the comma.
        /// </summary>
        public string FullName { get; set; }
        public string EMailAddress { get; set; }
        public string ListImageUrl { get; set; }
        public string DetailsImageUrl { get; set; }
        public bool HasEHBO { get; set; }
        public bool HasAdemlucht { get; set; }
        public bool HasBHVSV { get; set; }
        public bool HasOntruimer { get; set; }
        public bool HasReceptie { get; set; }
        public bool IsCheckedIn { get; set; }
        public int BuildingId { get; set; }
        public string BuildingName { get; set; }
    }
}
