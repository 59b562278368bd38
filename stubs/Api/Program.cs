// The backend stand-in's start: `dotnet run --project stubs/Api [--urls http://127.0.0.1:5080]`.
namespace jalraren.Api
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var url = "http://127.0.0.1:5080";
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--urls")
                {
                    url = args[i + 1];
                }
            }
            var app = ApiServer.Start(url);
            Console.WriteLine("jalraren backend stand-in listening on " + string.Join(", ", app.Urls));
            app.WaitForShutdown();
        }
    }
}
