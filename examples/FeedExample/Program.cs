// Loads the sample timetable feed of XamarinEvolve.Clients.Portable/data from the local feed
// host in stubs/, as sessions and as featured events.
using System;
using System.IO;
using System.Threading.Tasks;
using XamarinEvolve.Clients.Portable;

namespace FeedExample
{
    static class Program
    {
        static async Task Main()
        {
            // The path climbs five folders from the build output folder, so the data is found only
            // when the program runs from an output folder nested five levels below the one that
            // holds XamarinEvolve.Clients.Portable.
            var data = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "XamarinEvolve.Clients.Portable", "data");
            using var server = new Stubs.LocalServer(data);
            // The server answers a GET with the file in data that the last path segment names, so
            // this URL serves timetable.json, or gives a 404 when that file is missing.
            Environment.SetEnvironmentVariable("TIMETABLE_FEED_URL", server.Url + "timetable.json");

            using var client = new icalWebApiClient();
            Console.WriteLine("Sessions:");
            foreach (var session in await client.GetiCalToJson())
                Console.WriteLine("  " + session.DtStart + "-" + session.DtEnd + "  " + session.Summary + " (" + session.Location + "): " + session.Description);
            Console.WriteLine("Featured events:");
            foreach (var featured in await client.GetiCalEventsToJson())
                Console.WriteLine("  " + featured.Uid + "  " + featured.Summary + " at " + featured.DtStart);
        }
    }
}
