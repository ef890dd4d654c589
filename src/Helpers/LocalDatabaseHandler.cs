using System;
using System.IO;
using SQLite;
using Xamarin.Forms;
using WordADay.Helpers;

[assembly: Dependency(typeof(LocalDatabaseHandler))]
namespace WordADay.Helpers
{
    /// <summary>
    /// Platform-neutral IDatabaseHandler: the database file lies in the local application data
    /// folder, which is created when missing.
    /// </summary>
    public class LocalDatabaseHandler : IDatabaseHandler
    {
        public SQLiteConnection DbConnection()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return new SQLiteConnection(Path.Combine(folder, Strings.DBName));
        }
    }
}
