using System.Collections.Generic;
using JALRIRIO.BHV.Core.Domain;

namespace JALRIRIO.BHV.Core.Services
{
    /// <summary>
    /// The contract for listing persons, finding one by account name and listing the members led by
    /// a given account.
    /// </summary>
    public interface IPersonService
    {
        IEnumerable<BHVPerson> GetAllPersons();
        BHVPerson GetPersonByAccountName(string accountName);
        IEnumerable<BHVPerson> GetPersonsByleader(string accountName);
    }
}
