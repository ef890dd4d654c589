/*
 * Checks the download that runs when App starts. A WordServer serves a temporary JSON file, and
 * HttpClient.DefaultProxy points at it so the app's HTTP requests reach that local server. One
 * test checks what is stored, shown and kept on a later start. The other test points the proxy at
 * a closed port.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Extensions.Hosting;
using Xamarin.Forms;
using Xunit;
using WordADay.Models;
using static WordADay.Tests.Phone;

namespace WordADay.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// Doubled braces are literal braces in string.Format; lang goes in as a bare number and
        /// isPublic as a bare JSON literal, so "true" gives true.
        /// </summary>
        const string WordJson = @"{{""_id"": ""{0}"", ""word"": ""{1}"", ""definition"": ""d"", ""lang"": {2}, ""isPublic"": {3}}}";

        static string Words(params string[] words)
        {
            return "[" + string.Join(",", words) + "]";
        }

        [Fact]
        public void StartDownloadsAndShowsAWord()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Words(
                string.Format(WordJson, "w1", "flâner", 1, "true"),
                string.Format(WordJson, "w2", "english", 0, "true"),
                string.Format(WordJson, "w3", "privé", 1, "false"),
                string.Format(WordJson, "w4", "flâner", 1, "true")));
            // Port 0 lets the OS choose a free port, and after Start the bound address is the
            // single entry of Urls.
            using (var server = WordServer.Program.Create(file, 0))
            {
                server.Start();
                HttpClient.DefaultProxy = new WebProxy(server.Urls.Single());

                var page = Start();
                WaitFor(() => page.Text("TextMot") != null);

                Assert.Equal("flâner", page.Text("TextMot"));
                Assert.Equal(new[] { "w1", "w2", "w3" }, AllStored().Select(w => w.ID).OrderBy(id => id));
                Assert.Equal(StateEnum.CURRENT, Stored("w1").State);

                // A second start sees a new file in which w5 is new, and the shown word and its
                // CURRENT state must survive that download.
                File.WriteAllText(file, Words(
                    string.Format(WordJson, "w1", "flâner", 1, "true"),
                    string.Format(WordJson, "w5", "chuchoter", 1, "true")));
                var again = (ContentPage)new App().MainPage;
                WaitFor(() => AllStored().Any(w => w.ID == "w5"));

                Assert.Equal("flâner", again.Text("TextMot"));
                Assert.Equal(StateEnum.CURRENT, Stored("w1").State);
                Assert.Equal(StateEnum.UNSEEN, Stored("w5").State);
            }
        }

        [Fact]
        public void FailedDownloadChangesNothing()
        {
            // Binds a free port, records it as the proxy and stops listening, so that address
            // refuses connections.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            HttpClient.DefaultProxy = new WebProxy("http://" + listener.LocalEndpoint);
            listener.Stop();
            var seen = NewWord("1");
            seen.State = StateEnum.SEEN;

            var page = Start(seen, NewWord("2", LangueEnum.ANGLAIS));
            // There is no change to wait for, so a fixed pause gives the failing download time to
            // finish.
            Thread.Sleep(1000);

            Assert.Null(page.Text("TextMot"));
            Assert.Equal(StateEnum.SEEN, Stored("1").State);
            Assert.Equal(StateEnum.UNSEEN, Stored("2").State);
            Assert.Equal(2, AllStored().Count);
        }
    }
}
