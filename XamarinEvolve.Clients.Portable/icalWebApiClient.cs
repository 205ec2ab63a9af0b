/*
 * Fetches a JSON timetable feed from one absolute address and turns each element of its VEVENT
 * array into Session or FeaturedEvent objects. Both methods use the inherited GetResponse, which
 * reports failures as status codes. Any failure, such as an error status, an unparsable body, a
 * missing VEVENT key or an element that cannot be converted, returns null. A VEVENT array that is
 * present but empty yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;
using XamarinEvolve.DataObjects;
using Newtonsoft.Json.Linq;

namespace XamarinEvolve.Clients.Portable
{
    public class icalWebApiClient : WebApiClient
    {
        /// <summary>
        /// Absolute address, so requests ignore BaseUrl. TIMETABLE_FEED_URL, when set, replaces it.
        /// </summary>
        string url = Environment.GetEnvironmentVariable("TIMETABLE_FEED_URL") ?? "http://timetable-feed.example/timetable.json";

        public icalWebApiClient()
        {

        }

        /// <summary>
        /// Hides rather than overrides the virtual Dispose; both routes end in
        /// WebApiClient.Dispose, so disposal is the same whichever type the caller holds.
        /// </summary>
        public new void Dispose()
        {
            base.Dispose();
        }

        public async Task<IList<Session>> GetiCalToJson()
        {

            try
            {
                // The absolute url is passed straight in, bypassing GenerateUrl and BaseUrl.
                var response = await GetResponse(url);
                if (response.IsSuccessStatusCode)
                {
                    try
                    {
                        string text = await response.Content.ReadAsStringAsync();

                        JObject result = JObject.Parse(text);
                        // A missing VEVENT key makes this indexer return null, so Children throws
                        // and the inner catch leads to the null result.
                        IList<JToken> results = result["VEVENT"].Children().ToList();

                        IList<Session> sessions = new List<Session>();
                        foreach (JToken item in results)
                        {
                            // Each element is turned back into JSON text and deserialized on its
                            // own; one element that fails to convert discards the whole list.
                            Session s = JsonConvert.DeserializeObject<Session>(item.ToString());
                            sessions.Add(s);
                        }

                        return sessions;
                    }
                    catch (Exception) { }
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                }
            }
            catch (Exception)
            {
            }
            // Reached on any non-success status or caught exception.
            return null;
        }

        /// <summary>
        /// Same flow as GetiCalToJson over the same feed, producing FeaturedEvent objects; each
        /// call downloads the feed again.
        /// </summary>
        public async Task<IList<FeaturedEvent>> GetiCalEventsToJson()
        {

            try
            {
                var response = await GetResponse(url);
                if (response.IsSuccessStatusCode)
                {
                    try
                    {
                        string text = await response.Content.ReadAsStringAsync();

                        JObject result = JObject.Parse(text);
                        IList<JToken> results = result["VEVENT"].Children().ToList();

                        IList<FeaturedEvent> featuredEvents = new List<FeaturedEvent>();
                        foreach (JToken item in results)
                        {
                            FeaturedEvent featuredEvent = JsonConvert.DeserializeObject<FeaturedEvent>(item.ToString());
                            featuredEvents.Add(featuredEvent);
                        }

                        return featuredEvents;
                    }
                    catch (Exception) { }
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                }
            }
            catch (Exception)
            {
            }
            // Null signals failure, unlike an empty list, which means the feed had no events.
            return null;
        }
    }
}
