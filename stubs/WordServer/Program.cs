// Stand-in for the word service behind Strings.GetWordsURL: on 127.0.0.1 only, it answers
// GET /api/words with the words of a JSON file, read again at each request.
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;

namespace WordServer
{
    public static class Program
    {
        public static WebApplication Create(string wordsFile, int port)
        {
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            var app = builder.Build();
            app.MapGet("/api/words", () =>
                Results.Text("{\"status\":\"success\",\"data\":" + File.ReadAllText(wordsFile) + "}", "application/json"));
            return app;
        }

        public static void Main(string[] args)
        {
            Create(args[0], int.Parse(args[1])).Run();
        }
    }
}
