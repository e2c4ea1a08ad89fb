/*
 * Serves person lists to an authenticated subscriber in three forms: every person with where they
 * are checked in, the people currently checked in at one building, and the caller's team with live
 * check-in status. A check-in with no CheckOutTime counts as open. The first action reads that
 * from each person's check-ins, the second from the building's, and the third asks the check-in
 * service. The id and POST actions copy matching members with an AutoMapper mapper built on each
 * call, then set the image links and the Has* flags by hand, since those names differ from the Is*
 * source properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Bhv.Api.Authentication;
using Bhv.Api.Helpers;
using Bhv.Api.Models.ViewModel;
using JALRIRIO.BHV.Core.Service;
using AutoMapper;
using JALRIRIO.BHV.Core.Domain;
using JALRIRIO.BHV.Core.Services;

namespace Bhv.Api.Controllers
{
    public class PersonsController : ApiController
    {
        private readonly IPersonService _personService;
        private readonly IBuildingService _buildingService;
        private readonly ICheckinService _checkinService;

        public PersonsController(
            IPersonService personService, IBuildingService buildingService,ICheckinService checkinService)
        {
            _personService = personService;
            _buildingService = buildingService;
           _checkinService = checkinService;
        }

        /// <summary>
        /// Maps every person by hand. IsCheckedIn, BuildingId and BuildingName are set only when an
        /// open check-in exists; otherwise they keep their defaults.
        /// </summary>
        [ValidateSubscriber]
        public IEnumerable<PersonViewModel> Get()
        {
            IList<PersonViewModel> result = new List<PersonViewModel>();
            IEnumerable<BHVPerson> persons = _personService.GetAllPersons();
            foreach (BHVPerson person in persons)
            {
                PersonViewModel vm = new PersonViewModel
                                         {
                                             Id = person.Id,
                                             LastName = person.LastName,
                                             FirstName = person.FirstName,
                                             ListImageUrl = ImageHelper.GeneratePersonImageUrl(person, 75),
                                             DetailsImageUrl = ImageHelper.GeneratePersonImageUrl(person, 200),
                                             HasEHBO = person.IsEHBO,
                                             HasAdemlucht = person.IsAdemlucht,
                                             HasBHVSV = person.IsBHVSV,
                                             HasOntruimer = person.IsOntruimer,
                                             HasReceptie = person.IsReceptie
                                         };
                if (person.Checkins.Any(x => !x.CheckOutTime.HasValue))
                {
                    // When several check-ins are open, this takes the building of the first in
                    // collection order. A null Building on that check-in leaves both ids unset
                    // while IsCheckedIn stays true.
                    Building build = person.Checkins.Where(x => !x.CheckOutTime.HasValue).Select(b => b.Building).FirstOrDefault();
                    vm.IsCheckedIn = true;
                    if(build != null)
                        vm.BuildingId = build.Id;
                    if(build!=null)
                        vm.BuildingName = build.Name;
                }

                result.Add(vm);
            }

            return result;
        }

        /// <summary>
        /// Here id is a building id. The result is the people whose check-ins at that building are
        /// still open.
        /// </summary>
        [ValidateSubscriber]
        public IEnumerable<PersonViewModel> Get(int id)
        {

            Building building = _buildingService.FindById(id);
            IEnumerable<BHVPerson> persons = building.Checkins.Where(c => !c.CheckOutTime.HasValue).Select(p => p.BHVPerson); 
            IList<PersonViewModel> result = new List<PersonViewModel>();
            // FullName is built as last name, comma, first name with no space, so "Doe" and "Ann"
            // give "Doe,Ann". Other members are copied where the names match.
            IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<BHVPerson, PersonViewModel>().ForMember(c=>c.FullName,m=>m.MapFrom(s=>s.LastName + "," + s.FirstName))).CreateMapper();
            foreach (BHVPerson person in persons)
            {
                PersonViewModel vm = mapper.Map<BHVPerson, PersonViewModel>(person);
                vm.ListImageUrl = ImageHelper.GeneratePersonImageUrl(person, 75);
                vm.DetailsImageUrl = ImageHelper.GeneratePersonImageUrl(person, 200);
                vm.HasEHBO = person.IsEHBO ;
                vm.HasAdemlucht = person.IsAdemlucht;
                vm.HasBHVSV = person.IsBHVSV;
                vm.HasOntruimer = person.IsOntruimer;
                vm.HasReceptie = person.IsReceptie;
                result.Add(vm);
            }

            return result;

        }

        /// <summary>
        /// Returns the caller's team, each member mapped with current check-in status and the
        /// building they are checked into.
        /// </summary>
        [ValidateSubscriber]
        public IEnumerable<PersonViewModel> Post(PersonRequestModel view)
        {
            IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<BHVPerson, PersonViewModel>().ForMember(c => c.FullName, m => m.MapFrom(s => s.LastName + "," + s.FirstName))).CreateMapper();

            IList<PersonViewModel> result = new List<PersonViewModel>();
            IEnumerable<BHVPerson> persons = new List<BHVPerson>();
            IEnumerable<Building> buildings = new List<Building>();
            if (view.Type.ToLower() == "all")
            {
                buildings = _buildingService.GetAll();
            }
            else if (view.Type.ToLower() == "assigned")
            {
                buildings = _buildingService.GetAllBuildingsForUser(User.Identity.Name);
            }
            else if (view.Type.ToLower() == "guest")
            {
                buildings = _buildingService.GetAllGuestBuildings(User.Identity.Name);
            }


                // If the caller has a Leader, the team is everyone under that leader's account.
                // Otherwise the caller is treated as the leader and their own team is returned.
                BHVPerson person = _personService.GetPersonByAccountName(User.Identity.Name);
                 if (person.Leader != null)
                 persons = _personService.GetPersonsByleader(person.Leader.AccountName);
                 else
                 persons = _personService.GetPersonsByleader(person.AccountName);
            foreach (BHVPerson teamMember in persons)
            {
                PersonViewModel vm = mapper.Map<BHVPerson, PersonViewModel>(teamMember);
                // The service decides check-in status. GetActiveCheckinRecord is called only after
                // it returns true, so the Building reads below expect an active record to exist.
                bool isCheckedIn = _checkinService.IsCheckedIn(teamMember);
                vm.ListImageUrl = ImageHelper.GeneratePersonImageUrl(teamMember, 75);
                vm.DetailsImageUrl = ImageHelper.GeneratePersonImageUrl(teamMember, 200);
                vm.IsCheckedIn = isCheckedIn;
                if (isCheckedIn)
                {
                   Checkin checkin =  _checkinService.GetActiveCheckinRecord(teamMember.AccountName);
                   vm.BuildingId = checkin.Building.Id;
                   vm.BuildingName = checkin.Building.Name;
                }
                // EMailAddress is copied from EmailAddress after mapping, overwriting whatever the
                // mapper set.
                vm.EMailAddress = teamMember.EmailAddress;
                vm.HasEHBO = teamMember.IsEHBO;
                vm.HasAdemlucht = teamMember.IsAdemlucht;
                vm.HasBHVSV = teamMember.IsBHVSV;
                vm.HasOntruimer = teamMember.IsOntruimer;
                vm.HasReceptie = teamMember.IsReceptie;
                result.Add(vm);
            }

            return result;
        }
    }
}
