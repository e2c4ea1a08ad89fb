/*
 * End-to-end tests that reseed the database from seed.sql, host the Web API in memory with the
 * real routing and container, and call it as a chosen user. xUnit builds a new instance for each
 * test, so every test starts from freshly seeded rows. Send sets the caller's identity and issues
 * a GET or a JSON POST. Read also asserts a 200 status and deserializes an array.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Web.Http;
using Bhv.Api.DependencyResolution;
using Bhv.Api.Models.ViewModel;
using Dapper;
using Npgsql;
using Xunit;

namespace Bhv.Api.Tests
{
    public class ApiTests
    {
        private readonly HttpClient _client;

        public ApiTests()
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Bhv"].ConnectionString))
            {
                // The whole seed script runs as one command. BhvData reads the tables when it is
                // constructed, so the seed must come first.
                connection.Execute(File.ReadAllText("seed.sql"));
            }
            HttpConfiguration config = new HttpConfiguration();
            WebApiConfig.Register(config, IoC.Initialize());
            // HttpServer runs the Web API pipeline in process, so no network listener is needed.
            _client = new HttpClient(new HttpServer(config));
        }

        private HttpResponseMessage Send(string user, string path, object body)
        {
            // The principal is set on the calling thread just before the request, so each call
            // runs as the named user, even under parallel calls.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(user), new string[0]);
            string url = "http://localhost/api/" + path;
            // A null body means GET; otherwise the body is posted as JSON. Result blocks until the
            // response arrives.
            return (body == null ? _client.GetAsync(url) : _client.PostAsJsonAsync(url, body)).Result;
        }

        private T[] Read<T>(string user, string path, object body = null)
        {
            HttpResponseMessage response = Send(user, path, body);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsAsync<T[]>().Result;
        }

        [Fact]
        public void GetBuildingsListsAssignedThenGuestBuildings()
        {
            BuildingViewModel[] buildings = Read<BuildingViewModel>("JAN", "buildings");
            // Assigned buildings come before guest buildings, so building 3 precedes building 2.
            // The upper-case "JAN" still finds the account.
            Assert.Equal(new[] { "1 Assigned", "3 Assigned", "2 Guest" }, buildings.Select(b => b.Id + " " + b.Type));
        }

        [Fact]
        public void PostBuildingsListsBuildingsWithinRangeWithCheckedInRoles()
        {
            // The caller stands at building 1, giving "0 m". Building 2 is about 1.2 km away, and
            // building 3 is left out.
            BuildingViewModel[] buildings = Read<BuildingViewModel>("jan", "buildings", new { Type = "all", Latitude = 52.0907, Longitude = 5.1214 });
            Assert.Equal(new[] { "1 Mijn gebouwen 0 m", "2 Gebouwen met gasttoegang 1.2 km" }, buildings.Select(b => b.Type + " " + b.DistanceText));
            Assert.Equal(new[] { 1, 1, 1, 0, 1 }, new[] { buildings[0].NumberOfEHBO, buildings[0].NumberOfAED, buildings[0].NumberOfBHV, buildings[0].NumberOfAdemlucht, buildings[0].CurrentNumberOfCheckins });
        }

        [Theory]
        [InlineData("assigned", 1)]
        [InlineData("guest", 2)]
        public void PostBuildingsFiltersByType(string type, int id)
        {
            // From the same position, the type filter keeps only the assigned building (1) or only
            // the guest building (2).
            BuildingViewModel[] buildings = Read<BuildingViewModel>("jan", "buildings", new { Type = type, Latitude = 52.0907, Longitude = 5.1214 });
            Assert.Equal(new[] { id }, buildings.Select(b => b.Id));
        }

        [Fact]
        public void GetPersonsListsEveryPersonWithOpenCheckin()
        {
            PersonViewModel[] persons = Read<PersonViewModel>("jan", "persons");
            // Every person is listed. A person shown without a building has an empty BuildingName
            // after the space.
            Assert.Equal(new[] { "Jan Depot", "Piet Hoofdkantoor", "Klaas ", "Marie " }, persons.Select(p => p.FirstName + " " + p.BuildingName));
        }

        [Fact]
        public void GetPersonsByBuildingListsCheckedInPersons()
        {
            // Twenty requests, up to eight at a time, check that concurrent calls to persons/1 all
            // return the same answer.
            PersonViewModel[][] answers = Enumerable.Range(0, 20).AsParallel().WithDegreeOfParallelism(8).Select(i => Read<PersonViewModel>("jan", "persons/1")).ToArray();
            Assert.All(answers, persons => Assert.Equal(new[] { "Pietersen,Piet" }, persons.Select(p => p.FullName)));
        }

        [Theory]
        [InlineData("jan", "Pietersen,Piet Hoofdkantoor|Klaassen,Klaas ")]
        [InlineData("marie", "Maas,Marie ")]
        public void PostPersonsListsTeamOfLeader(string user, string team)
        {
            PersonViewModel[] persons = Read<PersonViewModel>(user, "persons", new { Type = "all" });
            Assert.Equal(team, string.Join("|", persons.Select(p => p.FullName + " " + p.BuildingName)));
        }

        [Theory]
        [InlineData("")]
        [InlineData("nobody")]
        public void UnknownOrAnonymousUserIsUnauthorized(string user)
        {
            // An empty name is not authenticated and "nobody" matches no account, so both calls
            // get 401.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(user, "persons", null).StatusCode);
        }
    }
}
