/*
 * Requests the signed-in user's information, sending the token as a Bearer authorization header,
 * and deserializes the JSON into RootMyInformation. Any exception, including a non-success status
 * or malformed JSON, returns null, so callers must check for null.
 */
using jalraren.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace jalraren.Helper
{
    public class UserHelper
    {
        public static async Task<RootMyInformation> getMyInformationAsync(string token)
        {
            try
            {

                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var response = await httpClient.GetStringAsync("https://api.gameapp.example/api/Users/MyInformation");

                return JsonConvert.DeserializeObject<RootMyInformation>(response);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
