/*
 * Drives the ad item, supplier, ad special and report settings forms through their private
 * handlers and checks what each one writes to the database or to the saved settings. Each test
 * connects with Database.Connect, builds any rows it needs through its own
 * AdvertisingProfitControlDbContext, then opens the form and calls Show before touching its
 * controls. Controls and handlers are reached by name through Ui.Field and Ui.Call. Ui.Answer runs
 * an action and returns a sequence that the tests compare with expected dialog titles, optionally
 * answering with the DialogResult given. Results are read back through a fresh context after each
 * step, so only values already saved are seen.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using AdvertsingProfitControl.Properties;
using DataTableParsingEngine;
using Xunit;

namespace AdvertsingProfitControl.Tests
{
    public class ManageTests
    {
        /// <summary>
        /// Finds the one row of the named ListView whose text matches exactly; Single throws if no
        /// row matches or if several do, so each lookup also asserts that the name is unique in the
        /// current list.
        /// </summary>
        private static ListViewItem Item(Form form, string list, string text) =>
            Ui.Field<ListView>(form, list).Items.Cast<ListViewItem>().Single(i => i.Text == text);

        /// <summary>A week whose one row (projection, inventory, actual sale) uses the item.</summary>
        private static int WeekUsing(string item, DateTime ending)
        {
            // The context is disposed right after SaveChanges, so callers must read the rows
            // through a context of their own.
            using (var context = new AdvertisingProfitControlDbContext())
            {
                // DbSet.Add returns the entity it tracks, so the week and the three rows below are
                // saved together in one SaveChanges call.
                var week = context.WeekEndingDates.Add(new WeekEndingDate { EndingDate = ending });
                // An ad item with this exact name is reused when one exists, so calling this again
                // for the same item adds no second ad item.
                var adItem = context.AdItems.FirstOrDefault(a => a.Name == item) ?? context.AdItems.Add(new AdItem { Name = item });
                // All three rows sit at RowPosition 1 of the new week, so the item has exactly
                // three references there.
                context.Projections.Add(new Projection { AdItem = adItem, WeekEndingDate = week, RowPosition = 1 });
                context.Inventories.Add(new Inventory { AdItem = adItem, WeekEndingDate = week, RowPosition = 1 });
                context.ActualSales.Add(new ActualSale { AdItem = adItem, WeekEndingDate = week, RowPosition = 1 });
                context.SaveChanges();
                // The Id is filled in only by the SaveChanges above, which is why it is read after
                // the save.
                return week.Id;
            }
        }

        [Fact]
        public void ManageAdItemsAddsFiltersRenamesAndRemoves()
        {
            // The first entry is typed in lower case. The second, in title case, is expected to be
            // refused, so the duplicate check ignores case.
            Database.Connect();
            using (var form = new FrmManageAdItems())
            {
                form.Show();
                Ui.Field<TextBox>(form, "newItemTextBox").Text = "kiwi fruit";
                Ui.Call(form, "AddUpdateItem");
                Ui.Field<TextBox>(form, "newItemTextBox").Text = "Kiwi Fruit";
                // Ui.Answer's result must be exactly one "Duplicate Entry", so the second add
                // raises that dialog and nothing else.
                Assert.Equal(new[] { "Duplicate Entry" }, Ui.Answer(() => Ui.Call(form, "AddUpdateItem")));

                var filter = Ui.Field<ComboBox>(form, "filterComboBox");
                // With "K" chosen as the filter, every remaining row must start with "K". This is
                // checked with StartsWith, which uses the current culture and is case-sensitive.
                filter.SelectedItem = "K";
                Assert.All(Ui.Field<ListView>(form, "adItemsListView").Items.Cast<ListViewItem>(), i => Assert.StartsWith("K", i.Text));

                // With an item selected, AddUpdateItem renames it instead of adding a new one, so
                // "Kiwi Fruit" becomes "Kiwi Gold".
                Item(form, "adItemsListView", "Kiwi Fruit").Selected = true;
                Ui.Field<TextBox>(form, "newItemTextBox").Text = "Kiwi Gold";
                Ui.Call(form, "AddUpdateItem");
                var kiwiGold = Item(form, "adItemsListView", "Kiwi Gold");
                kiwiGold.Selected = true;
                // Clearing the selection must leave both the remove and the add/update buttons
                // disabled.
                kiwiGold.Selected = false;
                Assert.False(Ui.Field<Button>(form, "removeAdItemButton").Enabled);
                Assert.False(Ui.Field<Button>(form, "addUpdateItemButton").Enabled);

                // With the item selected again, only the description changes. The empty answer
                // below means that no dialog comes up and no duplicate is reported against the
                // item's own name.
                kiwiGold.Selected = true;
                Ui.Field<TextBox>(form, "descriptionTextBox").Text = "golden flesh";
                Assert.Empty(Ui.Answer(() => Ui.Call(form, "AddUpdateItem")));
                // Reads through a fresh context, so the description must already be saved and not
                // only shown in the form.
                using (var context = new AdvertisingProfitControlDbContext())
                    Assert.Equal("golden flesh", context.AdItems.Single(a => a.Name == "Kiwi Gold").Description);

                // Looked up again, not through kiwiGold, because the list is repopulated after the
                // update.
                Item(form, "adItemsListView", "Kiwi Gold").Selected = true;
                Ui.Call(form, "RemoveSelectedAdItem");

                // Both kiwi names must be gone: the first was renamed and the renamed one was just
                // removed.
                using (var context = new AdvertisingProfitControlDbContext())
                    Assert.False(context.AdItems.Any(a => a.Name.StartsWith("Kiwi")));
            }
        }

        [Fact]
        public void RegisteredAdItemNamesAreTidied()
        {
            Database.Connect();
            using (var form = new FrmManageAdItems())
            {
                form.Show();
                // Each name is typed as a user would and registered in turn. The expected stored
                // names are checked below.
                foreach (var typed in new[] { "oat milk 2 oz", "coca-cola" })
                {
                    Ui.Field<TextBox>(form, "newItemTextBox").Text = typed;
                    Ui.Call(form, "AddUpdateItem");
                }

                using (var context = new AdvertisingProfitControlDbContext())
                {
                    // "oat milk 2 oz" must be stored as "Oat Milk (2oz)": words title-cased and
                    // the size joined and put in brackets.
                    Assert.True(context.AdItems.Any(a => a.Name == "Oat Milk (2oz)"));
                    // A hyphenated name is capitalised on both sides of the hyphen: "coca-cola"
                    // becomes "Coca-Cola".
                    Assert.True(context.AdItems.Any(a => a.Name == "Coca-Cola"));
                }
            }
        }

        [Fact]
        public void ReplacingAnAdItemMovesItsRowsAndRemovingItAsksFirst()
        {
            Database.Connect();
            // Star Fruit gets three references in one week: a projection, an inventory row and an
            // actual sale row.
            var weekId = WeekUsing("Star Fruit", new DateTime(2033, 1, 1));
            using (var context = new AdvertisingProfitControlDbContext())
                if (!context.AdItems.Any(a => a.Name == "Dragon Fruit")) { context.AdItems.Add(new AdItem { Name = "Dragon Fruit" }); context.SaveChanges(); }
            using (var form = new FrmManageAdItems())
            {
                form.Show();
                // The item to replace is selected before FlagFormReplaceReference and the
                // replacement after it. AddUpdateItem then moves the references.
                Item(form, "adItemsListView", "Star Fruit").Selected = true;
                Ui.Call(form, "FlagFormReplaceReference");
                Item(form, "adItemsListView", "Dragon Fruit").Selected = true;
                // The count of 3 is the projection, inventory and actual sale rows that WeekUsing
                // created for Star Fruit. The question raised on the way is answered No.
                Assert.Equal(new[] { "Replacement Completed Successfully on 3 Item(s)" },
                    Ui.Answer(() => Ui.Call(form, "AddUpdateItem"), DialogResult.No));
                using (var context = new AdvertisingProfitControlDbContext())
                    Assert.Equal("Dragon Fruit", context.Projections.Single(p => p.FkDateId == weekId).AdItem.Name);

                Item(form, "adItemsListView", "Dragon Fruit").Selected = true;
                // Removing an item that is still referenced asks first. Answering No must leave
                // the item in place.
                Assert.Equal(new[] { "References to Dragon Fruit Found" }, Ui.Answer(() => Ui.Call(form, "RemoveSelectedAdItem"), DialogResult.No));
                using (var context = new AdvertisingProfitControlDbContext())
                    Assert.True(context.AdItems.Any(a => a.Name == "Dragon Fruit"));

                Item(form, "adItemsListView", "Dragon Fruit").Selected = true;
                // Answering Yes removes the item together with the rows that reference it, so the
                // week's projection disappears as well.
                Ui.Answer(() => Ui.Call(form, "RemoveSelectedAdItem"), DialogResult.Yes);
                using (var context = new AdvertisingProfitControlDbContext())
                {
                    Assert.False(context.AdItems.Any(a => a.Name == "Dragon Fruit"));
                    Assert.False(context.Projections.Any(p => p.FkDateId == weekId));
                }
            }
        }

        [Fact]
        public void RemovingAnAdItemThatOnlyProjectionsUseIsRefused()
        {
            Database.Connect();
            using (var context = new AdvertisingProfitControlDbContext())
            {
                // Only a projection row is created here, with no inventory or actual sale row,
                // unlike WeekUsing.
                var week = context.WeekEndingDates.Add(new WeekEndingDate { EndingDate = new DateTime(2033, 2, 5) });
                context.Projections.Add(new Projection { AdItem = new AdItem { Name = "Ugli Fruit" }, WeekEndingDate = week, RowPosition = 1 });
                context.SaveChanges();
            }
            using (var form = new FrmManageAdItems())
            {
                form.Show();
                Item(form, "adItemsListView", "Ugli Fruit").Selected = true;
                // No dialog is answered here. The refusal is shown in informationLabel, and the
                // item must still be stored afterwards.
                Ui.Call(form, "RemoveSelectedAdItem");

                Assert.StartsWith("Failed to remove", Ui.Field<Label>(form, "informationLabel").Text);
                using (var context = new AdvertisingProfitControlDbContext())
                    Assert.True(context.AdItems.Any(a => a.Name == "Ugli Fruit"));
            }
        }

        [Fact]
        public void ManageSuppliersRegistersEditsAndDeletesWithTheirInvoices()
        {
            Database.Connect();
            int weekId;
            using (var context = new AdvertisingProfitControlDbContext())
            {
                var week = context.WeekEndingDates.Add(new WeekEndingDate { EndingDate = new DateTime(2033, 3, 5) });
                // The invoice creates the supplier "Old Mill" as it is saved, giving that supplier
                // exactly one reference.
                context.Invoices.Add(new Invoice { WeekEndingDate = week, Supplier = new Supplier { Name = "Old Mill" }, InvoiceDate = week.EndingDate, InvoiceNumber = "77" });
                context.SaveChanges();
                weekId = week.Id;
            }
            using (var form = new FrmManageSuppliers())
            {
                form.Show();
                Ui.Field<TextBox>(form, "newSupplierTextBox").Text = "Zeta Supply";
                // Supplier names are checked like ad item names: a second entry that differs only
                // in case is refused.
                Ui.Call(form, "registerSupplierButton_Click");
                Ui.Field<TextBox>(form, "newSupplierTextBox").Text = "zeta supply";
                Assert.Equal(new[] { "Duplicate Entry" }, Ui.Answer(() => Ui.Call(form, "registerSupplierButton_Click")));

                // With a supplier selected, the register handler updates that supplier, here only
                // its description.
                Item(form, "suppliersListBox", "Zeta Supply").Selected = true;
                Ui.Field<TextBox>(form, "descriptionTextBox").Text = "dry goods";
                Ui.Call(form, "registerSupplierButton_Click");

                Item(form, "suppliersListBox", "Zeta Supply").Selected = true;
                // Renaming Zeta Supply to an existing supplier's name is refused, and the
                // description saved above is kept.
                Ui.Field<TextBox>(form, "newSupplierTextBox").Text = "Old Mill";
                Assert.Equal(new[] { "Duplicate Entry" }, Ui.Answer(() => Ui.Call(form, "registerSupplierButton_Click")));

                Item(form, "suppliersListBox", "Old Mill").Selected = true;
                // Deleting a supplier that has invoices asks first. Answering Yes deletes the
                // supplier and its invoices, checked below through weekId.
                Assert.Equal(new[] { "References to Old Mill Found" }, Ui.Answer(() => Ui.Call(form, "deleteSupplierButton_Click"), DialogResult.Yes));

                using (var context = new AdvertisingProfitControlDbContext())
                {
                    Assert.Equal("dry goods", context.Suppliers.Single(s => s.Name == "Zeta Supply").Description);
                    Assert.False(context.Suppliers.Any(s => s.Name == "Old Mill"));
                    Assert.False(context.Invoices.Any(i => i.FkDateId == weekId));
                }
            }
        }

        [Fact]
        public void RegisteredAdSpecialIsKnownToTheRowParser()
        {
            Database.Connect();
            // The register dialog is opened from the main form, and the respond callback fills it
            // in and closes it while it is up.
            using (var main = new FrmMain(true))
            {
                main.Show();
                var windows = Ui.Answer(() => Ui.Call(main, "DisplayRegisterAdSpecial"), respond: dialog =>
                {
                    Ui.Field<TextBox>(dialog, "newAdSpecialTextBox").Text = "Bogo Deals";
                    Ui.Call(dialog, "RegisterNewAdSpecial");
                    dialog.Close();
                });
                // Only the first entry in the returned sequence is compared, so any further
                // dialogs raised along the way do not affect the result.
                Assert.Equal(new[] { "Register Ad Special" }, windows.Take(1));

                var grid = new DataGridView();
                // Eleven empty text columns give the row enough cells for GetRowAttribute. Only
                // cell 1 gets a value, the ad special name in lower case.
                grid.Columns.AddRange(Enumerable.Range(0, 11).Select(i => new DataGridViewTextBoxColumn()).ToArray());
                grid.Rows.Add("", "bogo deals");
                // A name registered as "Bogo Deals" must be recognised from "bogo deals", so
                // RowParser matches ad specials without regard to case.
                Assert.Equal(RowParser.RowAttribute.AdSpecialRow, new RowParser().GetRowAttribute(grid.Rows[0]));
            }
            using (var form = new FrmRegisterAdSpecial())
            {
                form.Show();
                Ui.Field<TextBox>(form, "newAdSpecialTextBox").Text = "BOGO DEALS";
                // A new form instance still refuses the upper-case name, so the duplicate check
                // reads the stored ad specials.
                Assert.Equal(new[] { "Duplicate Entry" }, Ui.Answer(() => Ui.Call(form, "RegisterNewAdSpecial")));
                var bogo = Item(form, "adSpecialsListView", "Bogo Deals");
                bogo.Selected = true;
                // Clearing the selection disables delete and sets the register button's text back
                // to "Register Ad Special".
                bogo.Selected = false;
                Assert.False(Ui.Field<Button>(form, "deleteAdSpecialButton").Enabled);
                Assert.Equal("Register Ad Special", Ui.Field<Button>(form, "registerAdSpecialButton").Text);

                bogo.Selected = true;
                // Deleting the selected ad special asks nothing here, since the assertion that
                // follows runs without an answer.
                Ui.Call(form, "deleteAdSpecialButton_Click");
                using (var context = new AdvertisingProfitControlDbContext())
                    Assert.False(context.AdSpecials.Any(a => a.Name == "Bogo Deals"));
            }
        }

        [Fact]
        public void PaperSettingsAreSavedAndShownAgain()
        {
            using (var form = new FrmReportSettings())
            {
                form.Show();
                // No save is called: the settings are expected to be stored when the form closes
                // at the end of the using block, which is why Reload follows it.
                Ui.Field<ComboBox>(form, "paperKindComboBox").SelectedItem = "Legal";
                Ui.Field<RadioButton>(form, "apcInchesRadioButton").Checked = true;
                Ui.Field<NumericUpDown>(form, "apcReportWidthNumericUpDown").Value = 9;
                Ui.Field<NumericUpDown>(form, "wicFontSizeNumericUpdown").Value = 14;
            }
            // Reload rereads the stored settings and discards any values held only in memory.
            Settings.Default.Reload();
            Assert.Equal("Legal", Settings.Default.ReportPaperKind);
            // Width and font size are stored as a number with its unit: 9 with inches chosen
            // becomes "9in", and font size 14 becomes "14px".
            Assert.Equal("9in", Settings.Default.ApcReportWidth);
            Assert.Equal("14px", Settings.Default.WicFontSize);
            // A second form must show the stored values again: the paper kind, the inches radio
            // button and the width of 9.
            using (var form = new FrmReportSettings())
            {
                form.Show();
                Assert.Equal("Legal", Ui.Field<ComboBox>(form, "paperKindComboBox").SelectedItem);
                Assert.True(Ui.Field<RadioButton>(form, "apcInchesRadioButton").Checked);
                Assert.Equal(9, Ui.Field<NumericUpDown>(form, "apcReportWidthNumericUpDown").Value);
            }

            // A culture with a decimal comma stores the size with a '.', and shows it again.
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so this checks that the stored text does not
            // depend on the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var form = new FrmReportSettings())
                {
                    form.Show();
                    Ui.Field<RadioButton>(form, "wicCentimetersRadioButton").Checked = true;
                    Ui.Field<NumericUpDown>(form, "wicReportWidthNumericUpDown").Value = 21.5M;
                }
                Settings.Default.Reload();
                // 21.5 is stored with a point and the centimetre unit as "21.5cm", not "21,5cm".
                Assert.Equal("21.5cm", Settings.Default.WicReportWidth);
                using (var form = new FrmReportSettings())
                {
                    form.Show();
                    // The stored "21.5cm" is parsed back to 21.5 while de-DE is still current.
                    Assert.Equal(21.5M, Ui.Field<NumericUpDown>(form, "wicReportWidthNumericUpDown").Value);
                }
            }
            finally
            {
                // The thread's original culture is put back even if an assertion above fails, so
                // later code on this thread formats as before.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
