/*
 * Contract for whatever supplies a SQLite connection through its single DbConnection method.
 */
using SQLite;

namespace WordADay.Helpers
{
    public interface IDatabaseHandler
    {
        SQLiteConnection DbConnection();
    }
}
