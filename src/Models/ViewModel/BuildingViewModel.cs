/*
 * The building shape returned by the buildings API. It combines the building's own data with
 * computed fields: distance from the caller and its text form, image URLs, a Type label, the
 * number of linked persons in each role, and the number of open check-ins.
 */
namespace Bhv.Api.Models.ViewModel
{
    public class BuildingViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Email { get; set; }
        public string Telephone { get; set; }
        /// <summary>
        /// The tests expect "Assigned" or "Guest" from GET, and "Mijn gebouwen" or "Gebouwen met
        /// gasttoegang" from POST.
        /// </summary>
        public string Type { get; set; }
        public string ListImageUrl { get; set; }
        public string DetailsImageUrl { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Distance { get; set; }
        public string DistanceText { get; set; }
        public int NumberOfAED { get; set; }
        public int NumberOfAdemlucht { get; set; }
        public int NumberOfBHVSV { get; set; }
        public int NumberOfOntruimer { get; set; }
        public int NumberOfReceptie { get; set; }
        public int NumberOfEHBO { get; set; }
        public int NumberOfBHV { get; set; }
        public int CurrentNumberOfCheckins { get; set; }
    }
}
