/*
 * Keeps one static SQLite connection for Word rows and serializes all access through a single
 * lock. InitDatabaseHandler must run first, and until it succeeds every other method returns -1,
 * null or nothing. SaveWord merges an incoming word with the stored row that has the same ID.
 * GetWord returns the row whose State is 1, or else promotes a random row with State 0 and Langue
 * 1. RemoveCurrentWord marks the State 1 rows as seen, so the next GetWord picks a new word.
 */
using SQLite;
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;
using WordADay.Models;

namespace WordADay.Helpers
{
    public static class DatabaseHandler
    {
        static SQLiteConnection _database;
        /// <summary>
        /// Init swallows every exception, so this flag is the only sign that setup failed.
        /// </summary>
        static bool _init_successful = false;

        static object CollisionLock = new object();

        public static void InitDatabaseHandler()
        {
            lock (CollisionLock)
            {
                try
                {
                    // The connection comes from the platform implementation of IDatabaseHandler
                    // registered with DependencyService.
                    _database = DependencyService.Get<IDatabaseHandler>().DbConnection();
                    _database.CreateTable<Word>();
                    _init_successful = true;
                }
                catch (Exception) { }
            }
        }

        public static int SaveWord(Word word)
        {
            if (!_init_successful)
            {
                return -1;
            }
            // The flag is read before the merge because the merge below may overwrite word.State
            // with the stored value.
            bool isSeen = word.State == StateEnum.SEEN;
            // A C# lock is re-entrant, so GetWord and RemoveCurrentWord can call this method while
            // they already hold the lock.
            lock (CollisionLock)
            {
                try
                {
                    // Matching is done on the API ID, not on LocalID.
                    var query = _database.Query<Word>("SELECT * FROM Word WHERE Word.ID = ?", word.ID);
                    if (query != null && query.Count != 0)
                    {
                        word.LocalID = query[0].LocalID;
                        // A stored state beats an incoming UNSEEN, but a caller's SEEN always
                        // wins; for example, stored CURRENT with incoming UNSEEN stays CURRENT,
                        // while stored CURRENT with incoming SEEN becomes SEEN.
                        if (query[0].State != StateEnum.UNSEEN) { word.State = query[0].State; }
                        if (isSeen) { word.State = StateEnum.SEEN; }
                        // A downloaded copy arrives with IsFavorite false, so a stored favorite is kept.
                        if (query[0].IsFavorite) { word.IsFavorite = true; }
                    }

                    // A nonzero LocalID means the row exists. On Insert, sqlite-net writes the new
                    // AutoIncrement key back into word.LocalID, so the return value is the new
                    // row's key.
                    if (word.LocalID != 0)
                    {
                        _database.Update(word);
                        return word.LocalID;
                    }
                    else
                    {
                        _database.Insert(word);
                        return word.LocalID;
                    }

                }
                catch (Exception) { }
            }
            // Any exception, such as a clash with the Unique Mot column, ends up here.
            return -1;
        }

        public static void SaveWords(List<Word> words)
        {
            if (!_init_successful)
            {
                return;
            }
            foreach (var word in words)
            {
                SaveWord(word);
            }

        }

        public static IEnumerable<Word> GetWords()
        {
            if (!_init_successful)
            {
                return null;
            }
            lock (CollisionLock)
            {
                // Only public rows are returned. Query materializes a list, so the result is still
                // valid after the lock is released.
                return _database.Query<Word>("SELECT * FROM Word WHERE IsPublic = 1").AsEnumerable();
            }
        }

        public static Word GetWord()
        {
            if (!_init_successful)
            {
                return null;
            }
            lock (CollisionLock)
            {
                GetWords();
                var query = _database.Query<Word>("SELECT * FROM Word WHERE IsPublic = 1 AND State = 1 LIMIT 1");

                if (query.Count != 0)
                {
                    return query[0];
                }
                else
                {
                    // Runs only when no row has State 1.
                    query = _database.Query<Word>("SELECT * FROM Word WHERE IsPublic = 1 AND State = 0 AND Langue = 1 ORDER BY RANDOM() LIMIT 1");
                    if (query.Count != 0)
                    {
                        query[0].State = StateEnum.CURRENT;
                        SaveWord(query[0]);
                        // The row is read again so that the caller gets the merged state and
                        // LocalID.
                        query = _database.Query<Word>("SELECT * FROM Word WHERE Word.ID = ?", query[0].ID);
                        return query[0];
                    }
                }
            }
            return null;
        }

        public static void RemoveCurrentWord()
        {
            if (!_init_successful)
            {
                return;
            }
            lock (CollisionLock)
            {
                // Every State 1 row is retired, however many there are.
                var query = _database.Query<Word>("SELECT * FROM Word WHERE IsPublic = 1 AND State = 1");
                if (query.Count != 0)
                {
                    foreach (Word w in query)
                    {
                        w.State = StateEnum.SEEN;
                        DatabaseHandler.SaveWord(w);
                    }
                }
            }
        }
    }
}
