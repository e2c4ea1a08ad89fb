/*
 * Serves building lists to an authenticated subscriber. GET returns the buildings assigned to the
 * caller, then the caller's guest buildings, each tagged with its source. POST narrows a chosen
 * building set to buildings that are linked to the caller's person record and lie within a
 * configured distance of a given position. For those, it adds contact data, image links and live
 * counts of who is checked in. Both actions identify the caller by User.Identity.Name and read
 * through the building and check-in services that the constructor stores.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Configuration;
using Bhv.Api.Authentication;
using Bhv.Api.Helpers;
using Bhv.Api.Models.ViewModel;
using AutoMapper;
using JALRIRIO.BHV.Core.Domain;
using JALRIRIO.BHV.Core.Service;

namespace Bhv.Api.Controllers
{
    public class BuildingsController : ApiController
    {
        private readonly IBuildingService _buildingService;
        private readonly ICheckinService _checkinService;

        public BuildingsController(
             IBuildingService buildingService,ICheckinService checkinService)
        {
            _buildingService = buildingService;
            _checkinService = checkinService;
        }

        /// <summary>
        /// Builds one list in two passes, assigned buildings first and guest buildings after.
        /// Nothing removes duplicates, so a building returned by both services appears twice, once
        /// with each Type.
        /// </summary>
        [ValidateSubscriber]
        public IEnumerable<BuildingViewModel> Get()
        {
            IList<BuildingViewModel> result = new List<BuildingViewModel>();
            IEnumerable<Building> assignedbuildings = _buildingService.GetAllBuildingsForUser(User.Identity.Name);
            foreach (Building building in assignedbuildings)
            {
                BuildingViewModel vm = new BuildingViewModel();
                vm.Id = building.Id;
                vm.Name = building.Name;
                vm.Address = building.Address;
                vm.Type = "Assigned";
                result.Add(vm);
            }

            IEnumerable<Building> guestbuildings =  _buildingService.GetAllGuestBuildings(User.Identity.Name); 
            foreach (Building building in guestbuildings)
            {
                BuildingViewModel vm = new BuildingViewModel();
                vm.Id = building.Id;
                vm.Name = building.Name;
                vm.Address = building.Address;
                vm.Type = "Guest";
                result.Add(vm);
            }

            return result;
        }

        /// <summary>
        /// Returns a building only when three things hold: it is in the set that Type selects, it
        /// is linked to the caller's person record, and it lies within DefaultRange metres of
        /// view.Latitude/Longitude.
        /// </summary>
        [ValidateSubscriber]
        public IEnumerable<BuildingViewModel> Post(PersonRequestModel view)
        {
            IList<BuildingViewModel> result = new List<BuildingViewModel>();
            IEnumerable<Building> availablebuildings = new List<Building>();

            // Type is lowered before each comparison, so "All" and "ALL" both match. Any other
            // value leaves the empty list created above, and the response is then empty.
            if (view.Type.ToLower() == "all")
            {
                availablebuildings = _buildingService.GetAll();
            }
            else if (view.Type.ToLower() == "assigned")
            {
                availablebuildings = _buildingService.GetAllBuildingsForUser(User.Identity.Name);
            }
            else if (view.Type.ToLower() == "guest")
            {
                availablebuildings = _buildingService.GetAllGuestBuildings(User.Identity.Name);
            }

            // Looks up the caller's person record by account name and uses its Id to fetch the
            // buildings linked to that person. The Contains check below uses Building's equality.
            IEnumerable<Building> persbuildings = _buildingService.GetBuildingsForPerson(_checkinService.GetBHVPerson(User.Identity.Name).Id);
            foreach (Building building in availablebuildings)
            {
                double distance =
                  GeoCodeCalc.CalcDistance(building.Latitude, building.Longitude,
                                           view.Latitude, view.Longitude,
                                           GeoCodeCalcMeasurement.Kilometers);
                // CalcDistance returns kilometres, and multiplying by 1000 gives metres. For
                // example, 0.35 km becomes 350, so the DefaultRange setting is read as metres.
                distance = distance * 1000;
                // DefaultRange is parsed from appSettings for each building, and double.Parse
                // throws if the value is missing or not numeric. The comparison is inclusive, so a
                // building exactly at the limit is kept.
                if (persbuildings.Contains(building) && distance <= double.Parse(ConfigurationManager.AppSettings["DefaultRange"]))
                {
                    BuildingViewModel vm = new BuildingViewModel();
                    vm.Id = building.Id;
                    vm.Name = building.Name;
                    vm.Address = building.Address;
                    vm.City = building.City;
                    vm.Email = building.Email;
                    vm.Telephone = building.Telephone;
                    // The list and details image links are built from the same building with two
                    // different size arguments.
                    vm.ListImageUrl = ImageHelper.GenerateBuildingImageUrl(building, 75);
                    vm.DetailsImageUrl = ImageHelper.GenerateBuildingImageUrl(building, 200);
                    vm.Latitude = building.Latitude;
                    vm.Longitude = building.Longitude;
                    vm.Distance = distance;
                    // Distance keeps the raw metre value, and DistanceText is the display form
                    // that DistanceResolver produces from it.
                    vm.DistanceText = DistanceResolver.ToText(distance);
                    // Gets the first label when any assigned person's account name equals the
                    // caller's name, compared after upper-casing both. Otherwise the building was
                    // reached through guest access and gets the second label.
                    if (building.AssignedBHVPersons.Count(p => p.AccountName.ToUpper() == User.Identity.Name.ToUpper()) > 0)
                    {
                        vm.Type = "1 Mijn gebouwen";
                    }
                    else
                    {
                        vm.Type = "2 Gebouwen met gasttoegang";
                    }
                    // Each role count looks only at open check-ins (no CheckOutTime) and counts
                    // those whose person has the role flag. A person with several roles adds to
                    // several counts.
                    vm.NumberOfAED = building.Checkins.Where(c => !c.CheckOutTime.HasValue).Count(p => p.BHVPerson.HasAED);
                    vm.NumberOfAdemlucht = building.Checkins.Where(c => !c.CheckOutTime.HasValue).Count(p => p.BHVPerson.IsAdemlucht);
                    vm.NumberOfBHVSV = building.Checkins.Where(c => !c.CheckOutTime.HasValue).Count(p => p.BHVPerson.IsBHVSV);
                    vm.NumberOfOntruimer = building.Checkins.Where(c => !c.CheckOutTime.HasValue).Count(p => p.BHVPerson.IsOntruimer);
                    vm.NumberOfReceptie = building.Checkins.Where(c => !c.CheckOutTime.HasValue).Count(p => p.BHVPerson.IsReceptie);
                    vm.NumberOfEHBO = building.Checkins.Where(c => !c.CheckOutTime.HasValue).Count(p => p.BHVPerson.IsEHBO);
                    // NumberOfBHV counts open check-ins by their CheckinType rather than by a
                    // person flag. CurrentNumberOfCheckins counts every open check-in.
                    vm.NumberOfBHV = building.Checkins.Count(c => !c.CheckOutTime.HasValue && c.CheckinType == "Teamlid");
                    vm.CurrentNumberOfCheckins = building.Checkins.Count(x => !x.CheckOutTime.HasValue);
                    result.Add(vm);
                }

            }
            return result;
        }
    }
}
