using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using WordADay.Helpers;
using WordADay.Models;

namespace WordADay.Tests
{
    /// <summary>
    /// Starts the app as the phone host does, each time on a new database of its own.
    /// </summary>
    public static class Phone
    {
        public static void OpenDatabase(params Word[] words)
        {
            var folder = Path.Combine(Path.GetTempPath(), "WordADay.Tests", Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            PhoneHost.Program.Init();
            DatabaseHandler.InitDatabaseHandler();
            DatabaseHandler.SaveWords(words.ToList());
        }

        public static ContentPage Start(params Word[] words)
        {
            OpenDatabase(words);
            // Like the phone host, no synchronisation context: xunit's own would wait for the
            // countdown loop, which never ends.
            SynchronizationContext.SetSynchronizationContext(null);
            return (ContentPage)new App().MainPage;
        }

        public static Word NewWord(string id, LangueEnum langue = LangueEnum.FRANCAIS, bool isPublic = true)
        {
            return new Word
            {
                ID = id, Mot = "mot" + id, Type = "nom", Definition = "définition " + id, Exemple = "exemple " + id,
                Etymologie = "latin " + id, Synonyme = "syn" + id + ", autre" + id, Antonyme = "ant" + id,
                Langue = langue, IsPublic = isPublic,
            };
        }

        /// <summary>
        /// Every stored word, read through the app's own connection to the database.
        /// </summary>
        public static List<Word> AllStored()
        {
            using (var database = DependencyService.Get<IDatabaseHandler>().DbConnection())
            {
                return database.Table<Word>().ToList();
            }
        }

        public static Word Stored(string id)
        {
            return AllStored().Single(w => w.ID == id);
        }

        /// <summary>
        /// Waits up to ten seconds for the app's own background work to reach the condition.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            Xunit.Assert.True(condition());
        }

        public static string Text(this ContentPage page, string label)
        {
            return page.FindByName<Label>(label).Text;
        }
    }
}
