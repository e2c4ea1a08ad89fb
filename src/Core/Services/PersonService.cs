/*
 * Answers person queries over the shared BhvData graph: everyone, one person by account name
 * without regard to case, and the members whose Leader is a given account's person.
 */
using System.Collections.Generic;
using System.Linq;
using JALRIRIO.BHV.Core.Data;
using JALRIRIO.BHV.Core.Domain;

namespace JALRIRIO.BHV.Core.Services
{
    public class PersonService : IPersonService
    {
        private readonly BhvData _data;

        public PersonService(BhvData data)
        {
            _data = data;
        }

        public IEnumerable<BHVPerson> GetAllPersons()
        {
            return _data.Persons;
        }

        public BHVPerson GetPersonByAccountName(string accountName)
        {
            return _data.FindPerson(accountName);
        }

        public IEnumerable<BHVPerson> GetPersonsByleader(string accountName)
        {
            BHVPerson leader = _data.FindPerson(accountName);
            // Without the null check, an unknown leader would match every person who has no
            // leader. With it, the result is empty.
            return _data.Persons.Where(p => leader != null && p.Leader == leader);
        }
    }
}
