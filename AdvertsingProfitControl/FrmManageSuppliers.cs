/*
 * Lets the user list, register, rename and remove suppliers stored through
 * AdvertisingProfitControlDbContext. The list view is filled from the database, with each item's
 * Tag holding its Supplier. Selecting an item copies that supplier into the text boxes and
 * switches the form into update mode through _isUpdating. Emptying the name box, whether by the
 * user, a deselection or a refresh, switches back to register mode, because
 * UpdateButtonOnTextChanged reacts to that change. Each button handler opens its own context,
 * saves, reports in informationLabel and, unless it returned early, ends by calling
 * RefreshSupplierListing.
 */
using System;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using AdvertisingProfitControlData;

namespace AdvertsingProfitControl
{
    public partial class FrmManageSuppliers : Form
    {
        #region Fields

        /// <summary>
        /// True while the text boxes hold a selected supplier for editing; set on selection and
        /// cleared only in UpdateButtonOnTextChanged when the name box becomes empty.
        /// </summary>
        private bool _isUpdating;

        #endregion

        #region Constructor

        public FrmManageSuppliers()
        {
            InitializeComponent();

            newSupplierTextBox.TextChanged += UpdateButtonOnTextChanged;

            suppliersListBox.ItemSelectionChanged += UpdateSupplierFields;

            // Width is the form's width at this point, so the single column takes half of it;
            // RefreshSupplierListing sets this column's header text through Columns[0].
            var SupplierHeader = new ColumnHeader { Name = "SupplierHeaderColumn", Width = Width/2 };

            suppliersListBox.Columns.Add(SupplierHeader);

            RefreshSupplierListing();
        }

        #endregion
        private void UpdateSupplierFields(
            object sender,
            ListViewItemSelectionChangedEventArgs e)
        {
            // A deselection leaves no supplier: emptying the name returns to register mode.
            if (!e.IsSelected)
            {
                newSupplierTextBox.Text = String.Empty;
                deleteSupplierButton.Enabled = false;
                return;
            }
            // Tag holds the Supplier placed there by RefreshSupplierListing. Setting the name
            // raises TextChanged, which enables the register button when the name is non-empty.
            newSupplierTextBox.Text = ((Supplier)e.Item.Tag).Name;
            descriptionTextBox.Text = ((Supplier)e.Item.Tag).Description;
            // From here the register button saves changes to this supplier instead of adding a new
            // one.
            _isUpdating = true;
            deleteSupplierButton.Enabled = true;
            registerSupplierButton.Text = "Update Supplier";
            newSupplierLabel.Text = "Update Supplier:";
        }

        private void UpdateButtonOnTextChanged(object sender, EventArgs e)
        {
            //If the supplier name is cleared in update mode, switch back to default buttons
            if (_isUpdating && newSupplierTextBox.Text.Length == 0)
            {
                _isUpdating = false;
                descriptionTextBox.Text = String.Empty;
                registerSupplierButton.Text = "Register Supplier";
                newSupplierLabel.Text = "Register New Supplier:";
            }

            // Registering or updating needs a name: an empty box disables the button, and the
            // block above has already left update mode in that case.
            registerSupplierButton.Enabled = newSupplierTextBox.Text.Length > 0;
        }

        private void RefreshSupplierListing()
        {
            //Query database for suppliers
            suppliersListBox.Items.Clear();

            // A fresh context per refresh. The Supplier objects stored in Tags come from it, and
            // the handlers only read Id and Name from them, reloading the row in their own
            // context.
            var db = new AdvertisingProfitControlDbContext();
            var supplierCollection = db.Suppliers.Select(x => x).OrderBy(x => x.Name);

            var count = 0;
            //Add all of the suppliers in the database to the list view
            foreach (var SingleSupplier in supplierCollection)
            {
                var item = new ListViewItem(SingleSupplier.Name)
                {
                    Tag = SingleSupplier
                };

                suppliersListBox.Items.Add(item);
                count++;
            }

            // count stays 0 when the table is empty, and the header then says so.
            if (count <= 0)
            {
                suppliersListBox.Columns[0].Text = "No Suppliers to Display";
            }
            else
            {
                suppliersListBox.Columns[0].Text = "Current Suppliers:";
            }

            // The delete button waits for the next selection. Clearing the name raises
            // TextChanged, which ends update mode if it was on and disables the register button.
            deleteSupplierButton.Enabled = false;
            newSupplierTextBox.Text = String.Empty;
            descriptionTextBox.Text = String.Empty;
        }

        private void registerSupplierButton_Click(object sender, EventArgs e)
        {
            var db = new AdvertisingProfitControlDbContext();

            if (!_isUpdating)
            {
                // A supplier whose Name equals the typed text blocks registration.
                var containsSupplier = db.Suppliers.Any(x => x.Name == newSupplierTextBox.Text);

                if (!containsSupplier)
                {
                    var NewSupplier = new Supplier
                    {
                        Name = newSupplierTextBox.Text,
                        Description = descriptionTextBox.Text
                    };

                    db.Suppliers.Add(NewSupplier);

                    // A failed save is reported in informationLabel rather than thrown; the list
                    // is still refreshed afterwards, which clears the inputs.
                    try
                    {
                        db.SaveChanges();
                        informationLabel.Text = ("Registered '" + Environment.NewLine + NewSupplier.Name + Environment.NewLine + "' successfully.");
                    }
                    catch (DbUpdateException exception)
                    {
                        informationLabel.Text = ("Failed to register '" + Environment.NewLine + NewSupplier.Name + "'." +
                            Environment.NewLine + exception.Message);
                    }
                }
                else
                {
                    MessageBox.Show("Supplier '" + newSupplierTextBox.Text + "' already exists.",
                        "Duplicate Entry",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    newSupplierTextBox.Text = string.Empty;
                }
            }
            else
            {
                // Update mode needs the selected item to know which row to edit; without one
                // nothing is saved or refreshed.
                if (suppliersListBox.SelectedItems.Count == 0)
                {
                    return;
                }

                var NewSupplier = suppliersListBox.SelectedItems[0];

                var id = ((Supplier)NewSupplier.Tag).Id;

                // Reloads by Id in this context so the edit is tracked and saved here; null means
                // the row is no longer in the table.
                var supplier = db.Suppliers.SingleOrDefault(x => x.Id == id);
                
                if (supplier == null)
                {
                    informationLabel.Text = "Failed to retrieve " + Environment.NewLine + "supplier ID.";
                    return;
                }
                // Another supplier's name is refused, as in register mode.
                if (db.Suppliers.Any(x => x.Name == newSupplierTextBox.Text && x.Id != id))
                {
                    MessageBox.Show("Supplier '" + newSupplierTextBox.Text + "' already exists.",
                        "Duplicate Entry",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
                // Example: editing supplier 5 and keeping its name passes the check above, because
                // row 5 itself is excluded; taking the name of supplier 7 is refused.
                supplier.Name = newSupplierTextBox.Text;
                supplier.Description = descriptionTextBox.Text;

                db.SaveChanges();
                informationLabel.Text = ("Updated '" + Environment.NewLine + newSupplierTextBox.Text + Environment.NewLine + "' successfully.");
            }
            // Reached by both modes unless they returned early; reloads the list and clears the
            // inputs, which ends update mode.
            RefreshSupplierListing();
        }

        private void deleteSupplierButton_Click(object sender, EventArgs e)
        {
            if (suppliersListBox.SelectedItems.Count == 0)
            {
                return;
            }

            var SupplierToDelete = suppliersListBox.SelectedItems[0];
            var OldSupplier = (Supplier)SupplierToDelete.Tag;
            var db = new AdvertisingProfitControlDbContext();

            // Single expects exactly one row with this Id and throws otherwise.
            var DbSupplier = db.Suppliers.Single(x => x.Id == OldSupplier.Id);

            // A supplier's invoices are deleted along with it, so the user is asked first.
            if (DbSupplier.Invoices.Count > 0)
            {
                var ConfirmResult = MessageBox.Show(DbSupplier.Invoices.Count + " reference(s) to this supplier found. Do you want to delete these records? This can not be undone.", "References to " + OldSupplier.Name + " Found", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // No and Cancel both leave everything unchanged and skip the refresh.
                if (ConfirmResult != DialogResult.Yes)
                {
                    return;
                }

                // Complete runs only after SaveChanges succeeds; disposing the scope without it
                // rolls the invoice and supplier removals back together.
                using (var scope = new TransactionScope())
                {
                    try
                    {
                        // Invoices go first, matched by FkSupplierId, and all removals are written
                        // by the one SaveChanges.
                        db.Invoices.RemoveRange(db.Invoices.Where(x => x.FkSupplierId == OldSupplier.Id));
                        db.Suppliers.Remove(DbSupplier);
                        db.SaveChanges();
                        scope.Complete();
                        informationLabel.Text = ("Removed '" + Environment.NewLine + OldSupplier.Name + Environment.NewLine + "' successfully.");
                    }
                    catch (DbUpdateException exception)
                    {
                        informationLabel.Text = ("Failed to remove " + Environment.NewLine + OldSupplier.Name + "." + Environment.NewLine + exception.Message);
                    }
                }
            }
            else
            {
                try
                {
                    db.Suppliers.Remove(DbSupplier);
                    db.SaveChanges();
                    informationLabel.Text = ("Removed '" + Environment.NewLine + OldSupplier.Name + Environment.NewLine + "' successfully.");
                }
                catch (DbUpdateException exception)
                {
                    informationLabel.Text = ("Failed to remove " + Environment.NewLine + OldSupplier.Name + "." + Environment.NewLine + exception.Message);
                }
            }

            RefreshSupplierListing();
        }
    }
}
