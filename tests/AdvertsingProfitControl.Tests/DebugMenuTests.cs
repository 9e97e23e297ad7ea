/*
 * Exercises the legacy add-record form and the debug test menu item. Cells are typed into the
 * projections grid, and bad characters in a price or quantity must give exactly one "Invalid
 * Characters Detected" message. Item names must come back title-cased and be repeated in the
 * actual sales grid. Adding must fail with "Invalid Date Format" until a week-ending date is
 * entered, and after that it must log its header line to the shared log console.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AdvertsingProfitControl.Tests
{
    public class DebugMenuTests
    {
        [Fact]
        public void LegacyAddRecordFormChecksItsRowsAndWritesToTheConsole()
        {
            Database.Connect();
            // The special is made to exist first, so the row typed as "Weekly Deals" names an ad
            // special that is in the database.
            RecordTests.EnsureAdSpecial("Weekly Deals");
            using (var form = new FrmAddRecord())
            {
                form.Show();
                var projections = Ui.Field<DataGridView>(form, "projectionsDataGridView");
                RecordTests.TypeCells(projections, 0, 0, "red apples", "12", "1.99");
                // "2/5x" typed into the third cell of the first row must give one "Invalid
                // Characters Detected" message and nothing else.
                Assert.Equal(new[] { "Invalid Characters Detected" }, Ui.Answer(() => RecordTests.TypeCells(projections, 0, 2, "2/5x")));
                RecordTests.TypeCells(projections, 1, 0, "Weekly Deals");
                // "lots" as the quantity of the third row must be rejected in the same way.
                var windows = Ui.Answer(() => RecordTests.TypeCells(projections, 2, 0, "green grapes", "lots"));

                Assert.Equal(new[] { "Invalid Characters Detected" }, windows);
                Assert.NotEqual(System.Drawing.Color.Silver, projections.Rows[0].DefaultCellStyle.BackColor);
                Assert.NotEqual(System.Drawing.Color.Silver, projections.Rows[2].DefaultCellStyle.BackColor);
                // Typed lowercase names are stored title-cased. For example, "red apples" becomes
                // "Red Apples", and the special's name is kept as it was typed.
                Assert.Equal(new object[] { "Red Apples", "Weekly Deals", "Green Grapes" },
                    projections.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
                Assert.Equal(new object[] { "Red Apples", "Weekly Deals", "Green Grapes" },
                    Ui.Field<DataGridView>(form, "actualSalesDataGridView").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));

                // With the date mask left empty, the add button must stop at the date check.
                Assert.Equal(new[] { "Invalid Date Format" }, Ui.Answer(() => Ui.Call(form, "addRecordsButton_Click")));
                Ui.Field<MaskedTextBox>(form, "weekEndingDateMaskedTextBox").Text = "12/26/2026";
                Assert.Empty(Ui.Answer(() => Ui.Call(form, "addRecordsButton_Click")));
                // The log box is the single shared console instance. It is read from the end
                // because earlier tests may already have written to it.
                Assert.EndsWith("[Info] Added the following rows to the APC table:" + System.Environment.NewLine,
                    Ui.Field<TextBox>(FrmLogConsole.GetStaticInstance, "logTextBox").Text);
            }
        }

        [Fact]
        public void DebugTestShowsItsMessage()
        {
            Database.Connect();
            using (var main = new FrmMain(true))
            {
                main.Show();
                Assert.Equal(new[] { "No Easter Eggs Here!" }, Ui.Answer(() => Ui.Call(main, "testToolStripMenuItem_Click")));
            }
        }
    }
}
