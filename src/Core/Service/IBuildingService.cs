/*
 * The contract for building lookups: all buildings, one by id, and the buildings a person is
 * assigned to or a guest of.
 */
using System.Collections.Generic;
using JALRIRIO.BHV.Core.Domain;

namespace JALRIRIO.BHV.Core.Service
{
    public interface IBuildingService
    {
        IEnumerable<Building> GetAll();
        IEnumerable<Building> GetAllBuildingsForUser(string accountName);
        IEnumerable<Building> GetAllGuestBuildings(string accountName);
        IEnumerable<Building> GetBuildingsForPerson(int personId);
        Building FindById(int id);
    }
}
