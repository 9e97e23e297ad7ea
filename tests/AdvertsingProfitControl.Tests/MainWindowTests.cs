/*
 * Drives FrmMain through its calendar, menus and dialogs against weeks made by Weeks.Create. Open
 * shows the form, picks a week on the calendar and pumps messages, so the picked week has loaded
 * before the caller reads any label. Each test connects first and uses weeks in its own year, so
 * records left by other tests do not meet its dates. The checks cover the "Loaded" caption, the
 * day labels, the projection grid, shrink changes, clearing a week or a year, and the help menu.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using Xunit;

namespace AdvertsingProfitControl.Tests
{
    public class MainWindowTests
    {
        private static FrmMain Open(DateTime week)
        {
            var form = new FrmMain(true);
            form.Show();
            var calendar = Ui.Field<MonthCalendar>(form, "monthCalendar");
            calendar.SetDate(week);
            // The date change must be handled before the caller reads labels, so pending messages
            // are processed here.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Reads the Text of the named control on the form, such as a group box caption or a label.
        /// </summary>
        private static string Label(Form form, string name) => Ui.Field<Control>(form, name).Text;

        [Fact]
        public void MainWindowLoadsTheLatestWeekAndThePickedOne()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2029, 1, 6)).EndingDate;
            using (var form = new FrmMain(true))
            {
                form.Show();
                using (var context = new AdvertisingProfitControlDbContext())
                    Assert.Equal("Loaded " + context.WeekEndingDates.Max(w => w.EndingDate).ToString("d"), Label(form, "dateTimeGroupBox"));
                var calendar = Ui.Field<MonthCalendar>(form, "monthCalendar");
                // Week-ending dates that have records are shown in bold on the calendar.
                Assert.Contains(week, calendar.BoldedDates);

                calendar.SetDate(week.AddDays(-1));
                Application.DoEvents();
                // The day before is not a week-ending date, so picking it must not load it.
                Assert.NotEqual("Loaded " + week.AddDays(-1).ToString("d"), Label(form, "dateTimeGroupBox"));

                calendar.SetDate(week);
                Application.DoEvents();
                Assert.Equal("Loaded " + week.ToString("d"), Label(form, "dateTimeGroupBox"));
                // These labels and grid values are the figures that Weeks.Create stores for the
                // week. Monday carries a closing note instead of sales.
                Assert.Equal("Monday: Closed for New Years Day", Label(form, "mondayWeeklySalesLabel"));
                Assert.Equal("Monday: Closed for New Years Day", Label(form, "mondayTaxableLabel"));
                Assert.Equal("Sunday: $1,000.00", Label(form, "sundayWeeklySalesLabel"));
                var projections = Ui.Field<DataGridView>(form, "projectionsDataGridView");
                // There are five rows: three named items, a row with no name whose fourth cell
                // names the special, and the Total row.
                Assert.Equal(new object[] { "Bananas", "Bread", null, "Whole Milk", "Total" }, projections.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal("Weekly Deals", projections.Rows[2].Cells[3].Value);
                Assert.Equal("20.90", projections.Rows[4].Cells[3].Value);
                Assert.Equal("(B)", projections.Rows[4].Cells[5].Value);
                Assert.Equal("Salary Percentage: 12.00 %", Label(form, "salaryPercentageLabel"));
            }
        }

        [Fact]
        public void ChangeShrinkRecomputesTheProfitAnalysis()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2029, 2, 3)).EndingDate;
            var sameFiguresWeek = Weeks.Create(new DateTime(2029, 2, 10)).EndingDate;
            using (var form = Open(week))
            {
                var link = Ui.Field<LinkLabel>(form, "shrinkLinkLabel");
                var before = Label(form, "totalProfitReturnFromRemaingLabel");
                // The shrink dialog is answered by setting 25 and pressing accept. The link's
                // handler must show exactly one window, titled "Change Shrink Value".
                var windows = Ui.Answer(() => Ui.Call(form, "ChangeShrinkOnLinkClick", link, null), respond: dialog =>
                {
                    Ui.Field<NumericUpDown>(dialog, "shrinkNumericUpDown").Value = 25;
                    Ui.Field<Button>(dialog, "shrinkAcceptButton").PerformClick();
                });

                Assert.Equal(new[] { "Change Shrink Value" }, windows);
                Assert.StartsWith("Assuming 25% Shrink", link.Text);
                var after = Label(form, "totalProfitReturnFromRemaingLabel");
                Assert.NotEqual(before, after);

                // Another week is computed with the shrink that the link shows.
                Ui.Field<MonthCalendar>(form, "monthCalendar").SetDate(sameFiguresWeek);
                Application.DoEvents();
                Assert.Equal("Loaded " + sameFiguresWeek.ToString("d"), Label(form, "dateTimeGroupBox"));
                Assert.Equal(after, Label(form, "totalProfitReturnFromRemaingLabel"));
            }
        }

        [Fact]
        public void AddingTheWeekPickedOnTheCalendarMakesItTheActiveWeek()
        {
            Database.Connect();
            var picked = new DateTime(2040, 1, 7);
            using (var form = new FrmMain(true))
            {
                form.Show();
                Ui.Field<MonthCalendar>(form, "monthCalendar").SetDate(picked);
                Application.DoEvents();
                // The week is created while the new-record dialog is open. After the dialog
                // closes, the form must have loaded the picked calendar date.
                Ui.Answer(() => Ui.Call(form, "DisplayNewRecordForm"), respond: dialog =>
                {
                    Weeks.Create(picked);
                    dialog.Close();
                });
                Assert.Equal("Loaded " + picked.ToString("d"), Label(form, "dateTimeGroupBox"));

                // Confirming the clear with Yes removes this future week again, so it does not
                // stay behind as the latest week for other tests.
                Ui.Answer(() => Ui.Call(form, "ClearCurrentRecord"), DialogResult.Yes);
                using (var context = new AdvertisingProfitControlDbContext())
                    Assert.False(context.WeekEndingDates.Any(w => w.EndingDate == picked));
            }
        }

        [Fact]
        public void ClearCurrentRecordRemovesTheWeekAndLoadsTheLatestLeft()
        {
            Database.Connect();
            var week = Weeks.Create(new DateTime(2030, 3, 9));
            using (var form = Open(week.EndingDate))
            {
                // The clear is confirmed with Yes. The week row, its projections and its invoices
                // must all be removed by the week's Id.
                Assert.Equal(new[] { "Clear Date" }, Ui.Answer(() => Ui.Call(form, "ClearCurrentRecord"), DialogResult.Yes));

                using (var context = new AdvertisingProfitControlDbContext())
                {
                    Assert.False(context.WeekEndingDates.Any(w => w.Id == week.Id));
                    Assert.False(context.Projections.Any(p => p.FkDateId == week.Id));
                    Assert.False(context.Invoices.Any(i => i.FkDateId == week.Id));
                    // After the clear, the form falls back to the latest week still in the
                    // database.
                    Assert.Equal("Loaded " + context.WeekEndingDates.Max(w => w.EndingDate).ToString("d"), Label(form, "dateTimeGroupBox"));
                }
            }
        }

        [Fact]
        public void ClearCurrentYearRemovesThatYearsWeeks()
        {
            Database.Connect();
            Weeks.Create(new DateTime(2031, 1, 4));
            var week = Weeks.Create(new DateTime(2031, 1, 11)).EndingDate;
            // There are weeks in two years next to each other. Clearing the picked week's year
            // must leave the following year's week untouched.
            Weeks.Create(new DateTime(2032, 1, 3));
            using (var form = Open(week))
            {
                // The confirmation title names the year of the active week, here 2031.
                Assert.Equal(new[] { "Clear 2031's Records" }, Ui.Answer(() => Ui.Call(form, "ClearActiveDateYearRecords"), DialogResult.Yes));

                using (var context = new AdvertisingProfitControlDbContext())
                {
                    Assert.False(context.WeekEndingDates.Any(w => w.EndingDate.Year == 2031));
                    Assert.True(context.WeekEndingDates.Any(w => w.EndingDate.Year == 2032));
                }
            }
        }

        [Fact]
        public void HelpMenuShowsVersionsConsoleAndLogs()
        {
            Database.Connect();
            using (var form = new FrmMain(true))
            {
                form.Show();
                string versions = null;
                Ui.Answer(() => Ui.Call(form, "DisplayProductVersionNumbers"), respond: about =>
                {
                    // The about box's control texts are joined so that the version line can be
                    // found whichever control holds it.
                    versions = string.Join(" ", about.Controls.Cast<Control>().Select(c => c.Text));
                    about.Close();
                });
                Assert.Contains("Report generator version: " + ReportGenerator.Version, versions);

                var console = FrmLogConsole.GetStaticInstance;
                // The same menu item shows the console and then hides it, so it is called twice.
                Ui.Call(form, "ShowHideLogConsole");
                Assert.True(console.IsVisible);
                var message = "console check " + Guid.NewGuid();
                // A GUID makes the message unique, so finding it in the log viewer and in the log
                // file proves it was written there.
                console.WriteToLog(FrmLogConsole.Level.Info, message);
                Ui.Call(form, "ShowHideLogConsole");
                Assert.False(console.IsVisible);

                FrmLogFileViewer viewer = null;
                Ui.Answer(() => Ui.Call(form, "ViewLogFiles"), respond: dialog =>
                {
                    viewer = (FrmLogFileViewer)dialog;
                    Assert.Contains(message, Ui.Field<TextBox>(viewer, "rawViewTextBox").Text);
                    dialog.Close();
                });
                Assert.NotNull(viewer);
                // The written log file must hold the message at Info level.
                Assert.Contains(new Logger().ReadLogFile(), log => log.Message == message && log.Level == AdvertisingProfitControlData.Model.Level.Info);

                Ui.Call(form, "ExitProgram");
                // ExitProgram must leave the form hidden.
                Assert.False(form.Visible);
            }
        }
    }
}
