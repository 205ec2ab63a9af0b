/*
 * Tests two layers of the portable client. FeedTests copies the project's data files and two
 * malformed fixtures into a temporary folder, serves that folder through LocalServer, and points
 * TIMETABLE_FEED_URL at one file right before each icalWebApiClient is built. The tests check the
 * parsed sessions and events, and that every failure gives null while an empty feed gives an empty
 * list. WebApiClientTests uses a subclass to reach the protected URL and error helpers, and checks
 * the JSON and content helpers, how timeouts and refused connections map to status codes, and
 * error-body parsing.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Stubs;
using XamarinEvolve.Clients.Portable;
using Xunit;

namespace Tests
{
    public class FeedTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, so tests never see each other's fixtures.
        /// </summary>
        readonly string folder = Directory.CreateTempSubdirectory("feed").FullName;
        readonly LocalServer server;

        public FeedTests()
        {
            // Climbs four directories from the build output to reach the client project's data
            // folder.
            var data = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "XamarinEvolve.Clients.Portable", "data");
            foreach (var file in Directory.GetFiles(data))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // Holds calendar text that is not JSON, for the failure theory below.
            File.WriteAllText(Path.Combine(folder, "not-json.txt"), "BEGIN:VCALENDAR");
            // Valid JSON with a VCALENDAR object but no VEVENT, for the failure theory below.
            File.WriteAllText(Path.Combine(folder, "no-vevent.json"), "{\"VCALENDAR\":{}}");
            // Started only after all fixtures are in place, and it serves this folder.
            server = new LocalServer(folder);
        }

        public void Dispose()
        {
            server.Dispose();
            // The recursive delete also removes the copied files and fixtures.
            Directory.Delete(folder, true);
        }

        icalWebApiClient Client(string file)
        {
            // Because the variable is process-wide, the URL must be set just before construction
            // for that client's feed.
            Environment.SetEnvironmentVariable("TIMETABLE_FEED_URL", server.Url + file);
            return new icalWebApiClient();
        }

        [Fact]
        public async Task GetiCalToJson_LoadsSessions()
        {
            var sessions = await Client("timetable.json").GetiCalToJson();

            Assert.Equal(3, sessions.Count);
            Assert.Equal(("keynote@timetable", "Keynote", "Main hall", "20160427T090000Z", "20160427T103000Z"),
                (sessions[0].Uid, sessions[0].Summary, sessions[0].Location, sessions[0].DtStart, sessions[0].DtEnd));
        }

        [Fact]
        public async Task GetiCalEventsToJson_LoadsFeaturedEvents()
        {
            var events = await Client("timetable.json").GetiCalEventsToJson();

            Assert.Equal(new[] { "Keynote", "Binding Java libraries", "Evening party" }, new[] { events[0].Summary, events[1].Summary, events[2].Summary });
            Assert.Equal("Opening of the conference.", events[0].Description);
        }

        /// <summary>
        /// A missing, non-JSON or VEVENT-less feed is expected to give null from both methods,
        /// while timetable-empty.json gives a list with zero items.
        /// </summary>
        [Theory]
        [InlineData("missing.json", null)]
        [InlineData("not-json.txt", null)]
        [InlineData("no-vevent.json", null)]
        [InlineData("timetable-empty.json", 0)]
        public async Task Feed_FailuresGiveNull_EmptyGivesEmptyList(string file, int? count)
        {
            var client = Client(file);

            // The null-conditional Count turns a null list into a null int?, so null and 0 stay
            // distinct cases.
            Assert.Equal(count, (await client.GetiCalToJson())?.Count);
            Assert.Equal(count, (await client.GetiCalEventsToJson())?.Count);
        }
    }

    public class WebApiClientTests
    {
        /// <summary>
        /// Exposes the protected helpers of WebApiClient so the tests can call them directly.
        /// </summary>
        class Client : WebApiClient
        {
            public Client(string baseUrl)
            {
                BaseUrl = baseUrl;
                // Short, so that a server that never answers times out quickly.
                base.Client.Timeout = TimeSpan.FromMilliseconds(300);
            }

            /// <summary>
            /// Each overload forwards to the matching GenerateUrl; the id overloads fill the {0}
            /// placeholder.
            /// </summary>
            public string Url(string path) => GenerateUrl(path);
            public string Url(string path, int id) => GenerateUrl(path, id);
            public string Url(string path, string id) => GenerateUrl(path, id);
            public Task<ErrorModel> Error(HttpResponseMessage response) => ReadError(response);
        }

        [Fact]
        public async Task Helpers_BuildUrlsJsonAndContent()
        {
            using var client = new Client("http://127.0.0.1/api/");

            Assert.Equal(("http://127.0.0.1/api/sessions", "http://127.0.0.1/api/sessions/5", "http://127.0.0.1/api/speakers/ann"),
                (client.Url("sessions"), client.Url("sessions/{0}", 5), client.Url("speakers/{0}", "ann")));
            // The null property B is left out, so only A is written.
            Assert.Equal("{\"A\":1}", client.GetJson(new { A = 1, B = (string)null }));
            // Indented output uses two spaces and Environment.NewLine between lines.
            Assert.Equal("{" + Environment.NewLine + "  \"A\": 1" + Environment.NewLine + "}", client.GetIndentedJson(new { A = 1, B = (string)null }));
            var content = client.GetStringContent(new { A = 1, B = (string)null });
            Assert.Equal("application/json", content.Headers.ContentType.MediaType);
            Assert.Equal("{\"A\":1}", await content.ReadAsStringAsync());
        }

        [Fact]
        public async Task GetResponse_ReportsTimeoutAs504_OtherFailuresAs400_GetResponseStringAsNull()
        {
            // Port 0 picks a free port; the listener never accepts, so requests hang until the 300
            // ms timeout.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
            try
            {
                using var client = new Client(url);
                // Both overloads are expected to turn the timeout into 504.
                Assert.Equal(HttpStatusCode.GatewayTimeout, (await client.GetResponse(url)).StatusCode);
                Assert.Equal(HttpStatusCode.GatewayTimeout, (await client.GetResponse(new HttpRequestMessage(HttpMethod.Get, url))).StatusCode);
            }
            finally
            {
                // After Stop, the same port refuses connections, which is expected to give 400 and
                // a null string.
                silent.Stop();
            }
            using var closed = new Client(url);
            Assert.Equal(HttpStatusCode.BadRequest, (await closed.GetResponse(url)).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await closed.GetResponse(new HttpRequestMessage(HttpMethod.Get, url))).StatusCode);
            Assert.Null(await closed.GetResponseString(url));
        }

        [Fact]
        public async Task ReadError_ParsesJsonBodies_IgnoresOthers()
        {
            using var client = new Client("http://127.0.0.1/");

            // Only the name messages are expected in ModelState.
            var json = await client.Error(new HttpResponseMessage { Content = new StringContent("{\"Message\":\"Invalid\",\"ModelState\":{\"name\":[\"Required\",\"Too short\"],\"age\":[\"Low\"]}}") });
            var text = await client.Error(new HttpResponseMessage { Content = new StringContent("Server error") });
            var empty = await client.Error(new HttpResponseMessage { Content = new StringContent("{\"Message\":\"Empty\",\"ModelState\":{}}") });
            var none = await client.Error(new HttpResponseMessage { Content = new StringContent("{\"Message\":\"None\",\"ModelState\":null}") });

            Assert.Equal("Invalid", json.Message);
            Assert.Equal(new[] { "Required", "Too short" }, json.ModelState);
            // Plain text is expected to give a null Message and an empty, non-null ModelState.
            Assert.Equal(((string)null, 0), (text.Message, text.ModelState.Count));
            // An empty or null ModelState object both give an empty collection.
            Assert.Equal(("Empty", 0, "None", 0), (empty.Message, empty.ModelState.Count, none.Message, none.ModelState.Count));
        }
    }
}
