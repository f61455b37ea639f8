/*
 * Sends HTTP requests through one HttpClient per instance and turns each response body into the
 * requested type. GetAsync and PostAsync build the message with Request, then hand it to SendAsync
 * with the JSON reader. GetWSAsync uses basic authentication and an XML reader instead. SendAsync
 * reads the body before it checks the status.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace dalrabex.Services.RequestProvider
{
    public class RequestProvider : IRequestProvider
    {
        readonly HttpClient _httpClient = new HttpClient();

        public Task<TResult> GetAsync<TResult>(string uri, string token = "") =>
            SendAsync<TResult>(Request(HttpMethod.Get, uri, token), ReadJson<TResult>);

        public Task<TResult> PostAsync<TResult>(string uri, object data, string token = "")
        {
            var request = Request(HttpMethod.Post, uri, token);
            // A string is taken as ready-made JSON and sent unchanged, so "" gives an empty body;
            // any other object is serialized by Json.NET.
            request.Content = new StringContent(data as string ?? JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            return SendAsync<TResult>(request, ReadJson<TResult>);
        }

        // The staff web service answers XML and takes basic authentication.
        public Task<TResult> GetWSAsync<TResult>(string uri, string user, string password)
        {
            var request = Request(HttpMethod.Get, uri, "");
            // Built from user:password encoded as UTF-8 and then Base64, as HTTP basic
            // authentication defines.
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)));
            return SendAsync<TResult>(request, s => (TResult)new XmlSerializer(typeof(TResult)).Deserialize(new StringReader(s)));
        }

        static HttpRequestMessage Request(HttpMethod method, string uri, string token)
        {
            var request = new HttpRequestMessage(method, uri);
            // An empty token adds no Authorization header, which is the default for GetAsync and
            // PostAsync.
            if (!string.IsNullOrEmpty(token))
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            return request;
        }

        /// <summary>
        /// When a string is asked for and the body is not a quoted JSON string, the raw text is
        /// returned as it is. A quoted body, for example "ok" in quotes, is deserialized to ok.
        /// </summary>
        static TResult ReadJson<TResult>(string content) =>
            typeof(TResult) == typeof(string) && !content.TrimStart().StartsWith("\"") ? (TResult)(object)content : JsonConvert.DeserializeObject<TResult>(content);

        async Task<TResult> SendAsync<TResult>(HttpRequestMessage request, Func<string, TResult> read)
        {
            HttpResponseMessage response;
            try
            {
                response = await _httpClient.SendAsync(request);
            }
            catch (HttpRequestException ex)
            {
                // A transport failure becomes status 503, so callers catch one exception type that
                // carries a code.
                throw new HttpRequestExceptionEx(HttpStatusCode.ServiceUnavailable, ex.Message, ex);
            }
            var content = await response.Content.ReadAsStringAsync();
            // On a failure status the exception message is the server's response body, which was
            // read above.
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestExceptionEx(response.StatusCode, content);
            return read(content);
        }
    }
}
