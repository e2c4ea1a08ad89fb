/*
 * A person row filled by Dapper, with role flags. BhvData also links the person's optional leader
 * and check-ins.
 */
using System.Collections.Generic;

namespace JALRIRIO.BHV.Core.Domain
{
    public class BHVPerson
    {
        public int Id { get; set; }
        public string AccountName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public bool IsEHBO { get; set; }
        public bool IsAdemlucht { get; set; }
        public bool IsBHVSV { get; set; }
        public bool IsOntruimer { get; set; }
        public bool IsReceptie { get; set; }
        public bool HasAED { get; set; }
        /// <summary>
        /// This is null when leaderid is null. It holds the same loaded object as the leader's
        /// entry, so PersonService can compare leaders by reference.
        /// </summary>
        public BHVPerson Leader { get; set; }
        /// <summary>
        /// Created empty and never replaced, so BhvData can append to it without null checks.
        /// </summary>
        public IList<Checkin> Checkins { get; } = new List<Checkin>();
    }
}
