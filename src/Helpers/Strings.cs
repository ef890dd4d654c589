/*
 * Holds shared constants (the words API address built by joining scheme and domain, the database
 * file name and the app title) plus a helper that downloads a URL's text. GetJSONFromURL reports
 * failure through a flag paired with the body rather than by throwing.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;

namespace WordADay.Helpers
{
    public static class Strings
    {
        public static readonly string HTTP = "http://";
        public static readonly string Domain = "wordserver.example";
        public static readonly string GetWordsURL = HTTP + Domain + "/api/words";
        public static readonly string DBName = "WordADay.db3";
        public static readonly string AppNameString = "1 Jour 1 Mot";

        public static async Task<Tuple<bool, string>> GetJSONFromURL(string url)
        {
            string json = "";
            bool success = true;
            try
            {
                using (var client = new HttpClient())
                {
                    var response = await client.GetAsync(url);
                    // A non-success status throws here, so control goes to the catch, which
                    // returns false with no body read.
                    response.EnsureSuccessStatusCode();
                    json = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) success = false;
                }
            } catch 
            {
                success = false;
            }
            return new Tuple<bool, string>(success, json);
        }
    }
}
