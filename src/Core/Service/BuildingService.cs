/*
 * Answers building queries over the shared BhvData graph. It can return all buildings, one
 * building by id, or the buildings where a person is assigned or a guest, found by account name or
 * by person id. Each result is a lazy LINQ query over the loaded lists.
 */
using System.Collections.Generic;
using System.Linq;
using JALRIRIO.BHV.Core.Data;
using JALRIRIO.BHV.Core.Domain;

namespace JALRIRIO.BHV.Core.Service
{
    public class BuildingService : IBuildingService
    {
        private readonly BhvData _data;

        public BuildingService(BhvData data)
        {
            _data = data;
        }

        public IEnumerable<Building> GetAll()
        {
            return _data.Buildings;
        }

        public IEnumerable<Building> GetAllBuildingsForUser(string accountName)
        {
            // For an unknown account, person is null. The lists hold only loaded persons, so
            // Contains(null) matches nothing and the result is empty.
            BHVPerson person = _data.FindPerson(accountName);
            return _data.Buildings.Where(b => b.AssignedBHVPersons.Contains(person));
        }

        public IEnumerable<Building> GetAllGuestBuildings(string accountName)
        {
            BHVPerson person = _data.FindPerson(accountName);
            return _data.Buildings.Where(b => b.GuestBHVPersons.Contains(person));
        }

        public IEnumerable<Building> GetBuildingsForPerson(int personId)
        {
            // Matches by id across both lists. A building where the person is both assigned and a
            // guest still appears once.
            return _data.Buildings.Where(b => b.AssignedBHVPersons.Concat(b.GuestBHVPersons).Any(p => p.Id == personId));
        }

        public Building FindById(int id)
        {
            return _data.Buildings.FirstOrDefault(b => b.Id == id);
        }
    }
}
