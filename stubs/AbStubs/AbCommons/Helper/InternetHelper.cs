// Stands in for the maker's AbCommons library: only the members that the project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace AbCommons.Helper
{
    public static class InternetHelper
    {
        /// <summary>
        /// Sends a GET request with the parameters as query string and returns the reply's body,
        /// or null when the request fails or times out.
        /// </summary>
        public static async Task<string> GetRequest(string url, IDictionary<string, string> parameters, int timeoutMilliseconds)
        {
            var query = string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds) })
                {
                    return await client.GetStringAsync(url + "?" + query);
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                return null;
            }
        }
    }
}
