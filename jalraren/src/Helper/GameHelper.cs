/*
 * Fetches the game-playable configuration from the API and deserializes the JSON into
 * BaseModel<Configuration>. Network and JSON failures return a model whose ErrorMessage holds the
 * exception text, so callers check that field instead of catching.
 */
using jalraren.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace jalraren.Helper
{
    public static class GameHelper
    {
        public async static Task<BaseModel<Configuration>> GamePlayableAsync()
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                // A non-success HTTP status throws HttpRequestException here, and the catch below
                // turns it into ErrorMessage.
                var response = await httpClient.GetStringAsync("https://api.gameapp.example/api/General/GamePlayable");

                return JsonConvert.DeserializeObject<BaseModel<Configuration>>(response);
            }
            catch (Exception ex)
            {
                return new BaseModel<Configuration> { ErrorMessage = ex.Message };
            }
        }
    }
}
