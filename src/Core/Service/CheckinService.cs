/*
 * Reports a person's check-in state from the loaded check-in lists. A check-in with no checkout
 * time counts as open.
 */
using System.Linq;
using JALRIRIO.BHV.Core.Data;
using JALRIRIO.BHV.Core.Domain;

namespace JALRIRIO.BHV.Core.Service
{
    public class CheckinService : ICheckinService
    {
        private readonly BhvData _data;

        public CheckinService(BhvData data)
        {
            _data = data;
        }

        public BHVPerson GetBHVPerson(string accountName)
        {
            return _data.FindPerson(accountName);
        }

        public bool IsCheckedIn(BHVPerson person)
        {
            return person.Checkins.Any(c => !c.CheckOutTime.HasValue);
        }

        public Checkin GetActiveCheckinRecord(string accountName)
        {
            // Returns the person's first open check-in in id order, or null if the person has
            // none.
            return GetBHVPerson(accountName).Checkins.FirstOrDefault(c => !c.CheckOutTime.HasValue);
        }
    }
}
