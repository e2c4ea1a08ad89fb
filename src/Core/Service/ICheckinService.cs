using JALRIRIO.BHV.Core.Domain;

namespace JALRIRIO.BHV.Core.Service
{
    /// <summary>
    /// The contract for finding a person by account name and reading that person's open check-in.
    /// </summary>
    public interface ICheckinService
    {
        BHVPerson GetBHVPerson(string accountName);
        bool IsCheckedIn(BHVPerson person);
        Checkin GetActiveCheckinRecord(string accountName);
    }
}
