/*
 * Loads the persons, buildings, building memberships and check-ins from the PostgreSQL database
 * named by the "Bhv" connection string into an in-memory object graph at construction. Persons and
 * buildings are read first and indexed by id. Leader links, memberships and check-ins are then
 * resolved against those dictionaries, so a row that refers to an unknown id throws
 * KeyNotFoundException. The services hold this graph and query it with LINQ.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Dapper;
using JALRIRIO.BHV.Core.Domain;
using Npgsql;

namespace JALRIRIO.BHV.Core.Data
{
    public class BhvData
    {
        public BhvData()
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Bhv"].ConnectionString))
            {
                // Dapper maps columns to properties by name, and ToDictionary throws if two rows
                // share an id.
                Dictionary<int, BHVPerson> persons = connection.Query<BHVPerson>("select * from persons order by id").ToDictionary(p => p.Id);
                Dictionary<int, Building> buildings = connection.Query<Building>("select * from buildings order by id").ToDictionary(b => b.Id);
                // Leaders are linked in a separate pass so that every person already exists,
                // whatever the id order of a leader and its members.
                foreach ((int person, int leader) in connection.Query<(int, int)>("select id, leaderid from persons where leaderid is not null"))
                {
                    persons[person].Leader = persons[leader];
                }
                // The isguest flag decides which building list receives the person, so a person
                // has both roles only if there is a row for each.
                foreach ((int building, int person, bool isGuest) in connection.Query<(int, int, bool)>("select buildingid, personid, isguest from buildingpersons"))
                {
                    (isGuest ? buildings[building].GuestBHVPersons : buildings[building].AssignedBHVPersons).Add(persons[person]);
                }
                // Ordering by id keeps each Checkins list in row order, so a FirstOrDefault search
                // returns the lowest-id match.
                foreach ((int building, int person, string checkinType, DateTime? checkOutTime) in connection.Query<(int, int, string, DateTime?)>("select buildingid, personid, checkintype, checkouttime from checkins order by id"))
                {
                    // A null checkouttime leaves the check-in open.
                    Checkin checkin = new Checkin { Building = buildings[building], BHVPerson = persons[person], CheckinType = checkinType, CheckOutTime = checkOutTime };
                    checkin.Building.Checkins.Add(checkin);
                    checkin.BHVPerson.Checkins.Add(checkin);
                }
                Persons = persons.Values;
                Buildings = buildings.Values;
            }
        }

        public IEnumerable<BHVPerson> Persons { get; }
        public IEnumerable<Building> Buildings { get; }

        /// <summary>
        /// Matches without regard to case, so "JAN" and "jan" find the same person. Returns null
        /// when no account matches.
        /// </summary>
        public BHVPerson FindPerson(string accountName)
        {
            return Persons.FirstOrDefault(p => string.Equals(p.AccountName, accountName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
