// Stand-in for System.Web.Management.SqlServices, which Mono's System.Web lacks: Install creates
// the membership and role tables that Mono's SqliteMembershipProvider and SqliteRoleProvider read,
// in the SQLite database that the connection string opens.
using Mono.Data.Sqlite;

namespace System.Web.Management
{
    public static class SqlServices
    {
        public static void Install(string database, SqlFeatures features, string connectionString)
        {
            // The database argument goes unused here, whereas the real SqlServices.Install puts
            // its schema in that named database.
            var sql = "";
            if ((features & SqlFeatures.Membership) != 0)
                sql += "CREATE TABLE IF NOT EXISTS Users (pId CHAR(36) NOT NULL PRIMARY KEY, Username VARCHAR(255) NOT NULL, " +
                       "ApplicationName VARCHAR(255) NOT NULL, Email VARCHAR(128), Comment VARCHAR(128), Password VARCHAR(255) NOT NULL, " +
                       "PasswordQuestion VARCHAR(255), PasswordAnswer VARCHAR(255), IsApproved BOOLEAN, LastActivityDate DATETIME, " +
                       "LastLoginDate DATETIME, LastPasswordChangedDate DATETIME, CreationDate DATETIME, IsLockedOut BOOLEAN, " +
                       "LastLockedOutDate DATETIME, FailedPasswordAttemptCount INTEGER, FailedPasswordAttemptWindowStart DATETIME, " +
                       "FailedPasswordAnswerAttemptCount INTEGER, FailedPasswordAnswerAttemptWindowStart DATETIME, " +
                       "UNIQUE (Username, ApplicationName));";
            if ((features & SqlFeatures.RoleManager) != 0)
                sql += "CREATE TABLE IF NOT EXISTS Roles (Rolename VARCHAR(255) NOT NULL, ApplicationName VARCHAR(255) NOT NULL, " +
                       "PRIMARY KEY (Rolename, ApplicationName));" +
                       "CREATE TABLE IF NOT EXISTS UsersInRoles (Username VARCHAR(255) NOT NULL, Rolename VARCHAR(255) NOT NULL, " +
                       "ApplicationName VARCHAR(255) NOT NULL, PRIMARY KEY (Username, Rolename, ApplicationName));";
            using (var connection = new SqliteConnection(connectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }
    }
}
