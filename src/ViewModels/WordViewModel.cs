/*
 * Drives the word-of-the-day page: it takes the word to show from the local database, refreshes
 * the store from the online API, and moves on to a new word when 07:00 passes. The constructor
 * starts two fire-and-forget async methods. One downloads and saves words, then fills
 * DisplayedWord if it is still empty. The other ticks every second, updates the countdown label
 * and, once the deadline passes, retires the current word and picks the next. Assigning a non-null
 * DisplayedWord also schedules local notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WordADay.Models;
using WordADay.Helpers;
using Xamarin.Forms;

using Plugin.LocalNotifications;

namespace WordADay.ViewModels
{
    public class WordViewModel : BaseViewModel
    {
        public const int hourLimitAfternoon = 18;
        public const int hourLimitMorning = 7;

        private DateTime dateTime;

        /// <summary>
        /// The Ecart setter writes straight to this label, so it must be assigned before Ecart is
        /// first set.
        /// </summary>
        public Label TextEcart;

        private TimeSpan _ecart;
        public TimeSpan Ecart
        {
            get { return _ecart; }
            set
            {
                SetProperty(ref _ecart, value);
                // Days are dropped, so only a countdown shorter than a day is shown in full.
                TextEcart.Text = String.Format("{0:00}:{1:00}:{2:00}", _ecart.Hours, _ecart.Minutes, _ecart.Seconds);
            }
        }

        Word _displayed_word;
        public Word DisplayedWord
        {
            get { return _displayed_word; }
            set {
                if(value != null) {
                    // The text is rewritten on the Word object itself, so assigning the same
                    // instance again adds the prefix again; for example, "a, b" becomes "Synonymes
                    // : a, b".
                    if(value.Synonyme != null) { value.Synonyme = "Synonyme" + ((value.Synonyme.Contains(",")) ? "s" : "") + " : " + value.Synonyme; }
                    if (value.Antonyme != null) { value.Antonyme = "Antonyme" + ((value.Antonyme.Contains(",")) ? "s" : "") + " : " + value.Antonyme; }

                    var notificator = CrossLocalNotifications.Current;
                    // The 60-second notification uses LocalID as its id and the 18:00 reminder
                    // -LocalID, so the reminder does not replace it.
                    notificator.Show(String.Format("{0} est le mot du jour", value.Mot),
                        String.Format("{0}", value.Definition),
                        value.LocalID,
                        DateTime.Now.AddSeconds(60));

                    // The reminder is scheduled only between 07:00 and 17:59. At 09:30, delta is
                    // 30600 seconds, so it fires at 18:00.
                    if(DateTime.Now.Hour < hourLimitAfternoon)
                    {
                        if(DateTime.Now.Hour >= hourLimitMorning)
                        {
                            double delta = (new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hourLimitAfternoon, 0, 0)).Subtract(DateTime.Now).TotalSeconds;
                            
                            notificator.Show(String.Format("{0}, souvenez-vous-en !",value.Mot),
                                 String.Format("{0}", value.Definition),
                                 -value.LocalID,
                                 DateTime.Now.AddSeconds(delta));
                        }
                    }

                }

                // The backing field is stored even when value is null.
                SetProperty(ref _displayed_word, value);
            }
        }

        List<Word> _words;
        public List<Word> Words
        {
            get { return _words; }
            set { SetProperty(ref _words, value); }
        }

       


        /// <summary>
        /// The label is assigned first and the database is set up before any call reads it.
        /// </summary>
        public WordViewModel(Label _textEcart)
        {
            TextEcart = _textEcart;

            SetNextDatetime();

            DisplayedWord = null;
            DatabaseHandler.InitDatabaseHandler();

            GetWordsFromOnlineDatabase();//async
            CheckForNewDay();//async

            DisplayedWord = DatabaseHandler.GetWord();
        }

        /// <summary>
        /// Gives the next 07:00 strictly after now: at 06:59 it is today's 07:00, and from 07:00 on
        /// it is tomorrow's.
        /// </summary>
        public void SetNextDatetime()
        {
            dateTime = DateTime.Now;

            if (dateTime.Hour >= hourLimitMorning)
            {
                dateTime = dateTime.AddDays(1);
            }
            dateTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, hourLimitMorning, 0, 0);
        }

        /// <summary>
        /// The loop never exits, so it runs for the whole life of the view model.
        /// </summary>
        public async void CheckForNewDay()
        {
            while (true)
            {
                await Task.Delay(1000);
                Ecart = dateTime.Subtract(DateTime.Now);
                if (DateTime.Compare(dateTime, DateTime.Now) < 0) // date passé
                {
                    SetNextDatetime();
                    DatabaseHandler.RemoveCurrentWord();
                    DisplayedWord = DatabaseHandler.GetWord();
                    GetWordsFromOnlineDatabase();//async
                }
            }
        }

        public async void GetWordsFromOnlineDatabase()
        {
            // Item1 is tested as the success flag and Item2 is parsed as JSON. On failure the
            // method returns without doing anything.
            var data = await Strings.GetJSONFromURL(Strings.GetWordsURL);
            if (data.Item1)
            {
                APIGetWords wordData = Newtonsoft.Json.JsonConvert.DeserializeObject<APIGetWords>(data.Item2);
                Words = wordData.data;
                DatabaseHandler.SaveWords(Words);

                if (DisplayedWord == null) {
                    DisplayedWord = DatabaseHandler.GetWord();
                }
            }
        }

        /// <summary>
        /// Repeats the daily rollover on demand and also pushes the deadline to the next 07:00.
        /// </summary>
        public void ChangeWordRandomly()
        {
            SetNextDatetime();
            DatabaseHandler.RemoveCurrentWord();
            DisplayedWord = DatabaseHandler.GetWord();
            GetWordsFromOnlineDatabase();
        }
    }
}
