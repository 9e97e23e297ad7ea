/*
 * Backs up the SQL Server database named in a connection string to a dated file in a per-user
 * folder, optionally repeats the backup into a second folder, and lists the backups in the default
 * folder. Each target gets one T-SQL batch that backs up and then verifies the file. The batch
 * reports a failed step as a low-severity message, and that message's state code reaches the State
 * field through the connection's InfoMessage event. A file that fails verification is renamed with
 * a marker.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace AdvertisingProfitControlData
{
    public class Backup
    {
        /// <summary>
        /// Built from the current user's local application data folder, so each user gets a
        /// separate backup folder.
        /// </summary>
        public static readonly string DefaultBackupLocation = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\APC\\Backups\\";
        /// <summary>
        /// Extension without its dot; it names each backup file and forms the search pattern in
        /// GetSingleFileBackupFilesList.
        /// </summary>
        public static readonly string DefaultBackupExtension = "apcdbbak";

        /// <summary>
        /// Set only when a SqlException is caught; a later successful call doesn't clear it.
        /// </summary>
        public string ErrorMessage = string.Empty;
        /// <summary>
        /// State codes raised by the backup batches; each is a multiple of 5, the only states the
        /// InfoMessage handler adds.
        /// </summary>
        public const byte PrimaryBackupFailed = 5;
        public const byte PrimaryBackupVerifyFailed = 10;
        public const byte OptionalBackupFailed = 15;
        public const byte OptionalBackupVerifyFailed = 25;
        /// <summary>
        /// Sum of the codes reported since the instance was created; it is only ever added to.
        /// </summary>
        public byte State;

        /// <summary>
        /// Returns false when the primary or optional backup fails or a SqlException is caught; a
        /// failed verification alone still returns true. optionalBackupFilePath is a folder, and an
        /// empty value skips the second backup.
        /// </summary>
        public bool SingleFileBackup(string connectionString, string optionalBackupFilePath = "")
        {
            // Named by today's date, e.g. 24-01-31.apcdbbak, so runs on one day share a file, and
            // NOINIT appends to it rather than overwriting it.
            var defaultBackupFilePath = DefaultBackupLocation + DateTime.Now.ToString("yy-MM-dd") + "." + DefaultBackupExtension;

            var builder = new SqlConnectionStringBuilder(connectionString);

            // Bracket-quotes the name and doubles any ], so a]b becomes [a]]b].
            var databaseName = "[" + builder.InitialCatalog.Replace("]", "]]") + "]";
            var escapedDefaultBackupFilePath = defaultBackupFilePath.Replace("'", "''");

            try
            {
                using (var conn = new SqlConnection(builder.ConnectionString))
                {
                    // RAISERROR at severity 9 raises no exception and arrives here as an
                    // informational message. Only the last error's state is added, and only if it
                    // is a multiple of 5.
                    conn.InfoMessage += (s, e) =>
                    {
                        if (e.Errors.Count > 0)
                            State += e.Errors[e.Errors.Count - 1].State % 5 == 0 ? e.Errors[e.Errors.Count - 1].State : (byte)0;
                    };

                    // @BackupSuccess lets the CATCH block tell a failed BACKUP (state 5) from a
                    // failed RESTORE VERIFYONLY (state 10).
                    var backupSql = @"DECLARE @BackupSuccess BIT --1 is true 0 is false
                        SET @BackupSuccess = 0
                        BEGIN TRY
                            BACKUP DATABASE " + databaseName + " TO DISK = N'" + escapedDefaultBackupFilePath + @"' WITH NOFORMAT, NOINIT, SKIP, REWIND, NOUNLOAD, CHECKSUM
                            SET @BackupSuccess = 1
                            RESTORE VERIFYONLY FROM DISK = N'" + escapedDefaultBackupFilePath + @"' WITH NOUNLOAD, NOREWIND, CHECKSUM
                        END TRY
                        BEGIN CATCH
	                        IF @BackupSuccess = 0
		                        BEGIN
			                        RAISERROR('Backup failed', 9, " + PrimaryBackupFailed + @")
		                        END
	                        ELSE
		                        BEGIN
			                        RAISERROR('Verify failed', 9, " + PrimaryBackupVerifyFailed + @")
		                        END
                        END CATCH";


                    using (var cmd = new SqlCommand(backupSql, conn))
                    {
                        conn.Open();

                        cmd.ExecuteNonQuery();
                        // The primary run's state is kept apart, because the optional run's codes
                        // are added on top of it and some sums are ambiguous (10 + 15 = 25).
                        var primaryState = State;

                        // Inserts the marker before the extension's dot, so "24-01-31.apcdbbak"
                        // becomes "24-01-31 (Verification Failed).apcdbbak".
                        var primaryBackupFilePathWithFlag = defaultBackupFilePath.Insert(defaultBackupFilePath.LastIndexOf(".", StringComparison.Ordinal), " (Verification Failed)");

                        // Clears a marked file left by an earlier run today, since File.Move
                        // throws if its target exists.
                        if (File.Exists(primaryBackupFilePathWithFlag))
                        {
                            File.Delete(primaryBackupFilePathWithFlag);
                        }
                        // The marked name keeps the extension, so the file is still listed.
                        if (State == PrimaryBackupVerifyFailed)
                        {
                            File.Move(defaultBackupFilePath, primaryBackupFilePathWithFlag);
                        }

                        if (optionalBackupFilePath == string.Empty)
                            return State != PrimaryBackupFailed;

                        var libraryBackupFilePath = Path.Combine(optionalBackupFilePath, DateTime.Now.ToString("yy-MM-dd") + "." + DefaultBackupExtension);
                        var escapedLibraryBackupFilePath = libraryBackupFilePath.Replace("'", "''");

                        // Reuses the open command with codes 15 and 25, so its result can be told
                        // apart from the primary run's.
                        cmd.CommandText = @"DECLARE @BackupSuccess BIT
                            SET @BackupSuccess = 0
                            BEGIN TRY
                                BACKUP DATABASE " + databaseName + " TO DISK = N'" + escapedLibraryBackupFilePath + @"' WITH NOFORMAT, NOINIT, SKIP, REWIND, NOUNLOAD, CHECKSUM
                                SET @BackupSuccess = 1
                                RESTORE VERIFYONLY FROM DISK = N'" + escapedLibraryBackupFilePath + @"' WITH NOUNLOAD, NOREWIND, CHECKSUM
                            END TRY
                            BEGIN CATCH
	                            IF @BackupSuccess = 0
		                            BEGIN
			                            RAISERROR('Optional backup failed', 9, " + OptionalBackupFailed + @")
		                            END
	                            ELSE
		                            BEGIN
			                            RAISERROR('Optional backup verify failed', 9, " + OptionalBackupVerifyFailed + @")
		                            END
                            END CATCH";

                        cmd.ExecuteNonQuery();

                        var backupFilePathWithFlag = libraryBackupFilePath.Insert(libraryBackupFilePath.LastIndexOf(".", StringComparison.Ordinal), " (Verification Failed)");

                        // The optional run's own state is what it added to the primary run's.
                        if (State - primaryState == OptionalBackupFailed)
                            return false;

                        // A failed optional backup has already returned, so a stale marked copy is
                        // cleared only after a new file is written.
                        if (File.Exists(backupFilePathWithFlag))
                        {
                            File.Delete(backupFilePathWithFlag);
                        }
                        if (State - primaryState == OptionalBackupVerifyFailed)
                        {
                            File.Move(libraryBackupFilePath, backupFilePathWithFlag);

                        }

                        // A failed primary backup gives false, whatever the optional run added.
                        return primaryState != PrimaryBackupFailed;
                    }
                }
            }
            catch (SqlException sqlException)
            {
                ErrorMessage = sqlException.Message;
                return false;
            }
        }

        /// <summary>
        /// Covers only the default folder and not its subfolders, so files in the optional folder
        /// are not listed. DirectoryInfo.GetFiles throws if the folder doesn't exist.
        /// </summary>
        public List<FileInfo> GetSingleFileBackupFilesList()
        {
            var dirInfo = new DirectoryInfo(DefaultBackupLocation);

            var files = dirInfo.GetFiles("*." + DefaultBackupExtension);

            return files.ToList();
        }
    }
}
