/*
 * Contract to open and return a SQLite connection for a database name given by the caller.
 */
using SQLite;

namespace WordADay.Interfaces
{
    public interface IDatabase
    {
        SQLiteConnection OpenDatabase(string dbName);
    }
}
