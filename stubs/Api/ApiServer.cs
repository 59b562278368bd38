// The backend stand-in's entry: builds the ASP.NET Core app that answers every URL the jalraren app calls.
// The device sends each request here with its original host in the Host header and its path and query
// unchanged; routes match on the path (case-insensitive), whatever the host.
using Newtonsoft.Json;

namespace jalraren.Api
{
    public static class ApiServer
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            DateTimeZoneHandling = DateTimeZoneHandling.Unspecified,
        };

        /// <summary>
        /// Starts the stand-in on <paramref name="url"/> (e.g. http://127.0.0.1:0 for a free port; the bound
        /// address is then in app.Urls) and returns the running app. Its services hold the data set
        /// (<see cref="DataSet"/>), the accounts (<see cref="Accounts"/>) and the live push (<see cref="LiveHub"/>).
        /// </summary>
        public static WebApplication Start(string url)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls(url);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var data = DataSet.Load(Path.Combine(AppContext.BaseDirectory, "data"));
            builder.Services.AddSingleton(data);
            builder.Services.AddSingleton(new Accounts(data));
            builder.Services.AddSingleton<LiveHub>();

            var app = builder.Build();
            app.Services.GetRequiredService<LiveHub>().Map(app);
            HomeRoutes.Map(app);
            AccountRoutes.Map(app);
            EditorsRoutes.Map(app);
            FootballListsRoutes.Map(app);
            LeaguesRoutes.Map(app);
            SimulationRoutes.Map(app);
            GameRoutes.Map(app);
            FootballDetailRoutes.Map(app);
            BasketballRoutes.Map(app);
            app.Start();
            return app;
        }

        public static IResult Json(object value, int status = 200)
        {
            return Results.Content(JsonConvert.SerializeObject(value, settings), "application/json; charset=utf-8", null, status);
        }

        /// <summary>The API's answer envelope: {Value, ErrorCode, ErrorMessage, ProcessResult}.</summary>
        public static object Answer(object value, string errorCode = null, string errorMessage = null)
        {
            return new { Value = value, ErrorCode = errorCode, ErrorMessage = errorMessage, ProcessResult = errorCode == null };
        }

        public static IResult Envelope(object value, string errorCode = null, string errorMessage = null, int status = 200)
        {
            return Json(Answer(value, errorCode, errorMessage), status);
        }

        /// <summary>The answer to a request without a member's token.</summary>
        public static IResult Denied(int status = 200)
        {
            return Envelope(null, "401", "Authorization has been denied for this request.", status);
        }

        /// <summary>"images.sportsnews.example" for a request to "api.sportsnews.example".</summary>
        public static string ImageHost(HttpRequest request)
        {
            var host = request.Host.Host;
            return host.StartsWith("api.") ? "images." + host.Substring(4) : host.StartsWith("images.") ? host : "images.example";
        }
    }
}
