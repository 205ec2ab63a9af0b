/*
 * Provides a base for JSON web API clients. Each instance owns one HttpClient with a JSON Accept
 * header and a two-minute timeout. Request URLs are built by appending formatted paths to a base
 * URL that starts as WebApiSession.WebApiUrl. Transport failures become synthetic status
 * responses, so callers check status codes instead of catching exceptions. The serialization
 * helpers drop null members, ReadError pulls a message and validation messages from JSON error
 * bodies, and Dispose releases the HttpClient that every request method shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace XamarinEvolve.Clients.Portable
{
    public abstract class WebApiClient : IDisposable
    {
        /// <summary>
        /// Used for the Accept header, the default Content-Type header and the content type set by
        /// GetStringContent.
        /// </summary>
        protected const string MIMETYPE = "application/json";

        /// <summary>
        /// Only GenerateUrl reads this; subclasses can replace it through BaseUrl before building
        /// URLs.
        /// </summary>
        private string _baseUrl;
        /// <summary>
        /// One client per instance, so headers changed by AddHeader or RemoveParseObjectId apply to
        /// every later request made through this instance.
        /// </summary>
        private readonly HttpClient _httpClient;

        protected WebApiClient()
        {
            _baseUrl = WebApiSession.WebApiUrl;

            _httpClient = new HttpClient();
            _httpClient.DefaultRequestHeaders.Add("Accept", MIMETYPE);
            _httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type", MIMETYPE);

            // TimeSpan(hours, minutes, seconds) gives two minutes; a request running longer is
            // cancelled, which GetResponse reports as GatewayTimeout.
            _httpClient.Timeout = new TimeSpan(0, 2, 0);
        }

        protected string BaseUrl
        {
            get
            {
                return _baseUrl;
            }
            set
            {
                _baseUrl = value;
            }
        }

        /// <summary>
        /// Plain concatenation with no separator added, so the path must match the trailing form of
        /// the base URL.
        /// </summary>
        protected string GenerateUrl(string path)
        {
            return _baseUrl + path;
        }

        /// <summary>
        /// The path is a composite format string: "items/{0}" with id 7 gives the base URL plus
        /// "items/7"; a path with no placeholder ignores the id.
        /// </summary>
        protected string GenerateUrl(string path, int id)
        {
            string relativeUrl = string.Format(path, id);
            return _baseUrl + relativeUrl;
        }

        /// <summary>
        /// The string id is inserted as given, without URL escaping.
        /// </summary>
        protected string GenerateUrl(string path, string id)
        {
            string relativeUrl = string.Format(path, id);
            return _baseUrl + relativeUrl;
        }

        protected HttpClient Client
        {
            get
            {
                return _httpClient;
            }
        }

        /// <summary>
        /// Always returns a model: a body that is not a JSON object leaves Message null and
        /// ModelState empty.
        /// </summary>
        protected async Task<ErrorModel> ReadError(HttpResponseMessage responseMessage)
        {
            var model = new ErrorModel();
            var content = await responseMessage.Content.ReadAsStringAsync();

            // A body with leading whitespace, plain text or HTML skips parsing and yields the
            // empty model.
            if (content.StartsWith("{", StringComparison.Ordinal))
            {
                var json = JObject.Parse(content);

                // The cast gives null when the body has no Message key.
                model.Message = (string)json["Message"];

                if (json["ModelState"] != null)
                {
                    // Keeps only the messages of the first ModelState entry. If ModelState has no
                    // children, modelState is null and ModelState stays empty.
                    var modelState = json["ModelState"].Children().FirstOrDefault()?.Children().FirstOrDefault();

                    if (modelState != null)
                        model.ModelState = modelState.Select(m => (string)m).ToList();
                }
            }

            return model;
        }

        public void RemoveParseObjectId()
        {
            // Removing a header that is not present does nothing.
            _httpClient.DefaultRequestHeaders.Remove("X-MelveVia-Parse-Installation-Object-Id");
        }

        public void AddHeader(string headerName, string headerValue)
        {
            // Values are added without format checks; adding the same name twice appends a second
            // value instead of replacing the first.
            _httpClient.DefaultRequestHeaders.TryAddWithoutValidation(headerName, headerValue);
        }

        /// <summary>
        /// Network failures never escape as exceptions; callers get a real or a synthetic status
        /// code.
        /// </summary>
        public async Task<HttpResponseMessage> GetResponse(string url)
        {
            HttpResponseMessage response;
            try
            {
                response = await Client.GetAsync(url);
            }
            catch (TaskCanceledException)
            {
                // connection request timeout
                response = new HttpResponseMessage { StatusCode = HttpStatusCode.GatewayTimeout };
            }
            catch (Exception)
            {
                // DNS failures, refused connections or invalid URLs all report BadRequest, so a
                // server 400 looks the same as a client-side failure.
                response = new HttpResponseMessage { StatusCode = HttpStatusCode.BadRequest };
            }
            return response;
        }

        /// <summary>
        /// GetStringAsync throws on a non-success status, so null means either a transport failure
        /// or an error status, and the error body is lost.
        /// </summary>
        public async Task<string> GetResponseString(string url)
        {
            string response;
            try
            {
               response = await Client.GetStringAsync(url);
            }
            catch (Exception)
            {
                response = null;
            }
            return response;
        }

        /// <summary>
        /// Maps failures the same way as the URL overload; a request message that has already been
        /// sent fails again and comes back as BadRequest.
        /// </summary>
        public async Task<HttpResponseMessage> GetResponse(HttpRequestMessage request)
        {
            HttpResponseMessage response;
            try
            {
                response = await Client.SendAsync(request);
            }
            catch (TaskCanceledException)
            {
                // connection request timeout
                response = new HttpResponseMessage { StatusCode = HttpStatusCode.GatewayTimeout };
            }
            catch (Exception)
            {
                response = new HttpResponseMessage { StatusCode = HttpStatusCode.BadRequest };
            }
            return response;
        }

        public StringContent GetStringContent(object jsonObject)
        {
            var serializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };

            string serializedObject = JsonConvert.SerializeObject(jsonObject, Formatting.None, serializerSettings);
            StringContent stringContent = new StringContent(serializedObject);
            // StringContent defaults to text/plain, so the media type is set explicitly to JSON.
            stringContent.Headers.ContentType = new MediaTypeHeaderValue(MIMETYPE);

            return stringContent;
        }

        /// <summary>
        /// Uses the same settings as GetStringContent: an object whose Name is null serializes with
        /// no Name key at all.
        /// </summary>
        public string GetJson(object jsonObject)
        {
            var serializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };

            string serializedObject = JsonConvert.SerializeObject(jsonObject, Formatting.None, serializerSettings);

            return serializedObject;
        }

        /// <summary>
        /// Same output as GetJson but with line breaks and indentation, for reading rather than
        /// sending.
        /// </summary>
        public string GetIndentedJson(object jsonObject)
        {
            var serializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };

            string serializedObject = JsonConvert.SerializeObject(jsonObject, Formatting.Indented, serializerSettings);

            return serializedObject;
        }

        /// <summary>
        /// Virtual, so an overriding subclass must call this to release the client.
        /// </summary>
        public virtual void Dispose()
        {
            _httpClient.Dispose();
        }
    }

    /// <summary>
    /// ModelState starts as an empty list, so callers can enumerate it without a null check unless
    /// a caller replaces it.
    /// </summary>
    public class ErrorModel
    {
        public ErrorModel()
        {
            ModelState = new List<string>();
        }

        public string Message { get; set; }
        public List<string> ModelState { get; set; }
    }    
}
