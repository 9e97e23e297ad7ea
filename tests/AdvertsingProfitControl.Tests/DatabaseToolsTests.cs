/*
 * Drives the database recovery and integrity-check forms through their private handlers, then
 * checks their labels, the backup files on disk and the database rows. The backup test runs in one
 * order: it backs up into a fresh temp folder, changes the data, restores, and then deletes the
 * listed backup. It does the backup before adding the week because the week must be missing after
 * the restore for that check to pass. The integrity test only opens the check form for the
 * connection string in the settings and reads what the form shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using AdvertsingProfitControl.Properties;
using Xunit;

namespace AdvertsingProfitControl.Tests
{
    public class DatabaseToolsTests
    {
        [Fact]
        public void BackupListRestoreAndDeleteThroughDatabaseRecovery()
        {
            Database.Connect();
            // A folder named after a new GUID is empty on every run, so an old backup cannot
            // satisfy the existence check.
            var optionalFolder = Path.Combine(Path.GetTempPath(), "apc-optional-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(optionalFolder);
            var backupName = DateTime.Now.ToString("yy-MM-dd") + "." + Backup.DefaultBackupExtension;
            // This week is written only after the backup exists. Finding it gone after the restore
            // therefore shows that the restore replaced the data rather than leaving it as it was.
            var week = new DateTime(2001, 3, 10);
            using (var form = new DatabaseRecovery())
            {
                form.Show();
                Ui.Field<TextBox>(form, "customBackupLocationTextBox").Text = optionalFolder;
                Ui.Call(form, "CreateBackupOnButtonClick");

                Assert.Equal("Successfully created backup(s).", Ui.Field<Label>(form, "backupResultLabel").Text);
                Assert.True(File.Exists(Path.Combine(optionalFolder, backupName)));
                // Single fails the test unless exactly one listed item has the backup's file name.
                var listed = Ui.Field<ListView>(form, "exisitingBackupsListView").Items.Cast<ListViewItem>().Single(i => i.Text == backupName);

                using (var context = new AdvertisingProfitControlDbContext())
                {
                    context.WeekEndingDates.Add(new WeekEndingDate { EndingDate = week });
                    context.SaveChanges();
                }
                // The restore box is filled from the FileInfo in the listed item's Tag. The file
                // being restored is therefore the one the list shows, and the delete check below
                // uses the same path.
                Ui.Field<TextBox>(form, "restoreLocationTextBox").Text = ((FileInfo)listed.Tag).FullName;
                Ui.Call(form, "RestoreSelectedBackupOnBackupRestoreButtonClick");

                Assert.Equal("Successfully restored the database.", Ui.Field<Label>(form, "restoreResultLabel").Text);
                Assert.True(form.RestoredDatabase);
                using (var context = new AdvertisingProfitControlDbContext())
                    Assert.False(context.WeekEndingDates.Any(w => w.EndingDate == week));

                // The delete handler works on the list's selection, so the item must be selected
                // before the click.
                listed.Selected = true;
                Ui.Call(form, "deleteBackupFileButton_Click");
                Assert.False(File.Exists(((FileInfo)listed.Tag).FullName));
                Assert.DoesNotContain(Ui.Field<ListView>(form, "exisitingBackupsListView").Items.Cast<ListViewItem>(), i => i.Text == backupName);
            }
        }

        [Fact]
        public void CheckIntegrityListsTheTablesWithoutErrors()
        {
            Database.Connect();
            using (var form = new FrmIntegrityCheck(Settings.Default.ConnectionString))
            {
                var userTables = Ui.Field<ListBox>(form, "userTablesListBox").Items.Cast<string>().ToList();

                // One entry must describe the AdItems table, in the form There are … for object
                // "AdItems".
                Assert.Contains(userTables, t => t.StartsWith("There are ") && t.EndsWith(" for object \"AdItems\"."));
                // Fourteen entries are expected, one line per user table.
                Assert.Equal(14, userTables.Count);
                Assert.Equal("No errors in the database have been detected.", Ui.Field<Label>(form, "dbCcResultLabel").Text);
                Assert.False(Ui.Field<Button>(form, "repairButton").Enabled);
            }
        }
    }
}
