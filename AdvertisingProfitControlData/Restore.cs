/*
 * Replaces the database named in a connection string with the contents of a backup file.
 * SingleFileRestore does this in one T-SQL batch and returns false, with the message in
 * ErrorMessage, when a SqlException is caught.
 */
using System.Data.SqlClient;

namespace AdvertisingProfitControlData
{
    public class Restore
    {
        public string ErrorMessage = string.Empty;
        public bool SingleFileRestore(string databaseFilePath, string connectionString)
        {
            var builder = new SqlConnectionStringBuilder(connectionString);
            var databaseName = "[" + builder.InitialCatalog.Replace("]", "]]") + "]";
            // A null path becomes empty instead of failing at Replace; quotes are doubled for the
            // Disk='...' literal.
            var escapedDatabaseFilePath = (databaseFilePath ?? string.Empty).Replace("'", "''");
            try
            {
                using (var conn = new SqlConnection(connectionString))
                {
                    // Switches to master and sets single user, rolling back the other connections'
                    // work, so the database can be dropped while they are open.
                    var restoreSql = @"BEGIN TRY
                        use master
                        ALTER DATABASE " + databaseName + @" SET SINGLE_USER WITH ROLLBACK IMMEDIATE
                        DROP DATABASE " + databaseName + @"
                        RESTORE DATABASE " + databaseName + @" FROM Disk='" + escapedDatabaseFilePath + @"' with checksum
                        END TRY
                        BEGIN CATCH                                
	                        DECLARE @Error VARCHAR(max)
	                        SELECT @Error = ERROR_MESSAGE()
                            ALTER DATABASE " + databaseName + @" SET MULTI_USER
	                        RAISERROR(@Error, 11, 1)
                        END CATCH
                        ALTER DATABASE " + databaseName + @" SET MULTI_USER
                        ";

                    conn.Open();

                    // Allows up to 300 seconds for the drop and restore, instead of the default
                    // 30.
                    var cmd = new SqlCommand(restoreSql, conn) { CommandTimeout = 300 };

                    // The CATCH block sets the database back to multi-user mode and re-raises the
                    // message at severity 11, which makes SqlClient throw a SqlException.
                    cmd.ExecuteNonQuery();

                    conn.Close();

                    return true;
                }
            }
            catch (SqlException sqlException)
            {
                ErrorMessage = sqlException.Message;
                return false;
            }
        }
    }
}
