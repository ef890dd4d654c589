/*
 * Tests word choice, state changes, scheduled notifications and DatabaseHandler's storage rules,
 * each on a fresh database. The database is seeded with Phone.NewWord words, whose fields all
 * carry the id, so the page text tells which word was picked.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xunit;
using WordADay.Helpers;
using WordADay.Models;
using static WordADay.Tests.Phone;

namespace WordADay.Tests
{
    public class WordTests
    {
        [Fact]
        public void StartShowsTheWordOfTheDay()
        {
            var page = Start(NewWord("1"), NewWord("2"));

            // Strips NewWord's "mot" prefix to recover the id, so "mot2" gives "2".
            string id = page.Text("TextMot").Substring(3);
            Assert.Equal("nom", page.Text("TextType"));
            Assert.Equal("définition " + id, page.Text("TextDefinition"));
            Assert.Equal("exemple " + id, page.Text("TextExemple"));
            Assert.Equal("latin " + id, page.Text("TextEtymologie"));
            Assert.Equal("Synonymes : syn" + id + ", autre" + id, page.Text("TextSynonyme"));
            Assert.Equal("Antonyme : ant" + id, page.Text("TextAntonyme"));
            Assert.Equal(StateEnum.CURRENT, Stored(id).State);

            // A new App on the same database must show the same word, because the stored CURRENT
            // word is reused.
            var again = (ContentPage)new App().MainPage;
            Assert.Equal("mot" + id, again.Text("TextMot"));
        }

        [Fact]
        public void AutreMotShowsAnotherWordUntilNoneIsLeft()
        {
            var page = Start(NewWord("1"), NewWord("2"));
            var button = page.FindByName<StackLayout>("MainLayout").Children.OfType<Button>().Single();
            string first = page.Text("TextMot").Substring(3);

            ((IButtonController)button).SendClicked();

            string second = page.Text("TextMot").Substring(3);
            Assert.NotEqual(first, second);
            Assert.Equal(StateEnum.SEEN, Stored(first).State);
            Assert.Equal(StateEnum.CURRENT, Stored(second).State);

            ((IButtonController)button).SendClicked();

            // Both words are now seen, so nothing is left and the labels are null.
            Assert.Null(page.Text("TextMot"));
            Assert.Null(page.Text("TextDefinition"));
        }

        [Fact]
        public void ShownWordSchedulesItsNotifications()
        {
            // The notification stub writes to the console, so output is captured while the app
            // starts and restored even if Start throws.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Start(NewWord("1"));
            }
            finally
            {
                Console.SetOut(console);
            }

            var word = Stored("1");
            var now = DateTime.Now;
            var day = Regex.Match(output.ToString(), @"notification (\d+) at (\S+): mot1 est le mot du jour \| définition 1");
            Assert.Equal(word.LocalID.ToString(), day.Groups[1].Value);
            // Only HH:mm:ss is printed, so the gap to now plus 60 seconds is folded to within half
            // a day. For example, 00:00:40 scheduled from 23:59:40 parses as today, so late is
            // about -86400 and folds to 0.
            double late = (DateTime.ParseExact(day.Groups[2].Value, "HH:mm:ss", null) - now.AddSeconds(60)).TotalSeconds;
            Assert.InRange(late - 86400 * Math.Round(late / 86400), -3, 3);
            // The 18:00 reminder, with the negated LocalID as its id, is expected exactly when the
            // start falls from 07:00 to 17:59.
            Assert.Equal(now.Hour >= 7 && now.Hour < 18,
                output.ToString().Contains("notification -" + word.LocalID + " at 18:00:00: mot1, souvenez-vous-en ! | définition 1"));
        }

        [Fact]
        public void SaveWordKeepsStoredStatesAndSkipsDuplicates()
        {
            var current = NewWord("1");
            current.State = StateEnum.CURRENT;
            current.IsFavorite = true;
            var seen = NewWord("2");
            seen.State = StateEnum.SEEN;
            OpenDatabase(current, seen);

            // Saving fresh copies of stored ids keeps their stored State and IsFavorite.
            DatabaseHandler.SaveWords(new[] { NewWord("1"), NewWord("2") }.ToList());
            Assert.Equal(StateEnum.CURRENT, Stored("1").State);
            Assert.True(Stored("1").IsFavorite);
            Assert.Equal(StateEnum.SEEN, Stored("2").State);

            var seenAgain = NewWord("1");
            seenAgain.State = StateEnum.SEEN;
            // SaveWord, unlike SaveWords, writes the given SEEN state over the stored CURRENT one.
            DatabaseHandler.SaveWord(seenAgain);
            Assert.Equal(StateEnum.SEEN, Stored("1").State);

            var sameMot = NewWord("3");
            sameMot.Mot = "mot1";
            // A new id whose Mot repeats a stored word gives -1.
            Assert.Equal(-1, DatabaseHandler.SaveWord(sameMot));
        }

        [Fact]
        public void GetWordPicksOnlyPublicFrenchWords()
        {
            // One word is English and the other private, so neither qualifies.
            OpenDatabase(NewWord("1", LangueEnum.ANGLAIS), NewWord("2", isPublic: false));

            Assert.Null(DatabaseHandler.GetWord());
        }
    }
}
