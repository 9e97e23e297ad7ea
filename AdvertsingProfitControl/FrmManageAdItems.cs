/*
 * Maintains the ad item table through a Windows Forms dialog, with four actions: register, rename
 * or redescribe, delete, and move every projection, inventory and actual-sale reference from one
 * item to another. Each database action opens its own AdvertisingProfitControlDbContext. After
 * most changes, RefreshAdItemListing reloads the list and rebuilds the first-character filter
 * choices. Three fields hold the mode that the handlers share: selecting a row sets _isUpdating,
 * the replace button sets _replacingReference and _replacee, and AddUpdateItem picks register,
 * update or replace from them. Several handlers are detached while code changes text or list
 * contents, so those changes don't re-enter the mode logic.
 */
using System;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using DataTableParsingEngine;

namespace AdvertsingProfitControl
{
public partial class FrmManageAdItems : Form
{
    /// <summary>
    /// Set when a list row is selected, and cleared when the name box is emptied or the form
    /// resets. While it is false, AddUpdateItem registers a new item; while it is true, it updates
    /// or, in replace mode, replaces.
    /// </summary>
    private bool _isUpdating;
    /// <summary>
    /// True from the replace button until Cancel or a finished replacement. It switches the list
    /// header wording, keeps reloads from clearing the text boxes, and reroutes the remove and add
    /// buttons.
    /// </summary>
    private bool _replacingReference;
    /// <summary>
    /// The item whose references are being moved. Both listings skip any row with its name, so it
    /// can't be chosen as its own replacement. It is null outside replace mode.
    /// </summary>
    private AdItem _replacee;

    public FrmManageAdItems()
    {
        this.InitializeComponent();
        this.newItemTextBox.TextChanged += NewItemTextChanged;
        this.adItemsListView.ItemSelectionChanged += UpdateAdItemTextFields;
        // The list has a single column sized to half the form width; the listing methods write the
        // filter state into its header text.
        var nameHeader = new ColumnHeader { Name = "AdItemHeaderColumn", Width = this.Width / 2 };
        this.adItemsListView.Columns.Add(nameHeader);
        // FilterValueChanged is not attached yet; RefreshAdItemListing attaches it when it
        // finishes, so this first load doesn't set off a second one.
        RefreshAdItemListing();
    }

    /// <summary>
    /// Runs when the user picks a filter entry. It reloads every ad item from the database rather
    /// than narrowing the rows already shown.
    /// </summary>
    private void FilterValueChanged(object sender, EventArgs e)
    {
        // The box is disabled when the last reload found no items to show.
        if (!this.filterComboBox.Enabled) return;
        // In replace mode the header asks for a replacement instead of naming the current items.
        if (!_replacingReference)
            this.adItemsListView.Columns[0].Text = "Current Ad Items (" +
                                                   (this.filterComboBox.SelectedItem.ToString() == "All"
                                                       ? "No Filter"
                                                       : "Filter " + this.filterComboBox.SelectedItem) + "):";
        else
            this.adItemsListView.Columns[0].Text = "Chose Replacement (" +
                                                   (this.filterComboBox.SelectedItem.ToString() == "All"
                                                       ? "No Filter"
                                                       : "Filter " + this.filterComboBox.SelectedItem) + "):";
        this.adItemsListView.Items.Clear();
        var context = new AdvertisingProfitControlDbContext();
        var items = context.AdItems.Select(x => x);
        foreach (var item in items)
        {
            // The item being replaced stays hidden under every filter.
            if (_replacee != null && _replacee.Name == item.Name) continue;
            var listViewItem = new ListViewItem { Text = item.Name, Tag = item };
            // "All" adds every item. "0-9" matches a numeric first character. Any other entry
            // matches a letter or symbol equal to its first character, with case significant. The list view
            // sorts the rows itself.
            if (string.Equals(this.filterComboBox.SelectedItem.ToString(), "All", StringComparison.Ordinal))
                this.adItemsListView.Items.Add(listViewItem);
            else if (string.Equals(this.filterComboBox.SelectedItem.ToString(), "0-9", StringComparison.Ordinal) &&
                     char.IsNumber(item.Name[0]))
                this.adItemsListView.Items.Add(listViewItem);
            else if (!string.Equals(this.filterComboBox.SelectedItem.ToString(), "0-9", StringComparison.Ordinal) &&
                     !char.IsDigit(item.Name[0]))
                if (this.filterComboBox.SelectedItem.ToString()[0] == item.Name[0])
                    this.adItemsListView.Items.Add(listViewItem);
        }
        // In replace mode the name box still holds the item being replaced, so the fields stay.
        // Otherwise, emptying the name box makes NewItemTextChanged leave update mode if a row had
        // been selected.
        if (!_replacingReference)
        {
            this.newItemTextBox.Text = string.Empty;
            this.descriptionTextBox.Text = string.Empty;
            this.removeAdItemButton.Enabled = false;
        }
    }

    /// <summary>
    /// Keeps the text fields and buttons in step with the list selection. With MultiSelect off,
    /// moving to another row raises a deselection for the old row first and then a selection for
    /// the new one.
    /// </summary>
    private void UpdateAdItemTextFields(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        // A deselection leaves no item: emptying the name returns to register mode, and in
        // replace mode no replacement is chosen.
        if (!e.IsSelected)
        {
            if (!_replacingReference) this.newItemTextBox.Text = string.Empty;
            else this.addUpdateItemButton.Enabled = false;
            return;
        }
        // From here AddUpdateItem updates or replaces instead of registering.
        this._isUpdating = true;
        removeAdItemButton.Enabled = true;
        if (!_replacingReference)
        {
            this.newItemTextBox.Text = ((AdItem)e.Item.Tag).Name;
            this.descriptionTextBox.Text = ((AdItem)e.Item.Tag).Description;
            replaceReferencesButton.Enabled = true;
            this.addUpdateItemButton.Text = "Update Ad Item";
            this.newItemLabel.Text = "Update Ad Item:";
        }
        else
        {
            // In replace mode the box under the "With" label shows the candidate's name, while the
            // name box keeps the item being replaced.
            this.descriptionTextBox.Text = ((AdItem)e.Item.Tag).Name;
            this.addUpdateItemButton.Enabled = true;
        }
    }

    /// <summary>
    /// Emptying the name box after a row was selected drops out of update mode, so the next click
    /// registers instead of updating. The add button is enabled only while a name is present.
    /// </summary>
    private void NewItemTextChanged(object sender, EventArgs e)
    {
        if (this._isUpdating && this.newItemTextBox.Text.Length == 0)
        {
            this._isUpdating = false;
            this.descriptionTextBox.Text = string.Empty;
            // In replace mode the labels and buttons stay as SetFormStateReplacingReference set
            // them.
            if (!_replacingReference)
            {
                this.addUpdateItemButton.Text = "Register Ad Item";
                this.newItemLabel.Text = "Register New Ad Item:";
                removeAdItemButton.Enabled = false;
                replaceReferencesButton.Enabled = false;
            }
        }
        this.addUpdateItemButton.Enabled = this.newItemTextBox.Text.Length > 0;
    }

    /// <summary>
    /// Reloads the whole list ordered by name and shows the rows that match filter. filter is an
    /// entry of the combo box: empty or "All" for everything, "0-9" for names that start with a
    /// numeral, or a single character matched with case significant. The filter choices are rebuilt
    /// from the first characters of the names.
    /// </summary>
    private void RefreshAdItemListing(string filter = "")
    {
        // Detached so that clearing the items and setting SelectedIndex below don't run
        // FilterValueChanged, which would reload a second time; it is attached again at the end.
        this.filterComboBox.SelectedIndexChanged -= FilterValueChanged;
        // An empty list, as on the first load, ignores the filter passed in.
        if (this.adItemsListView.Items.Count == 0) filter = string.Empty;
        this.adItemsListView.Items.Clear();
        this.filterComboBox.Items.Clear();
        this.filterComboBox.Items.Add("All");
        var context = new AdvertisingProfitControlDbContext();
        var items = context.AdItems.Select(x => x).OrderBy(x => x.Name);
        var count = 0;
        var digitFilterAdded = false;
        foreach (var item in items)
        {
            if (_replacee != null && _replacee.Name == item.Name) continue;
            var listViewItem = new ListViewItem { Text = item.Name, Tag = item };
            if (filter == string.Empty || filter == "All")
                this.adItemsListView.Items.Add(listViewItem);
            else if (string.Equals(item.Name[0].ToString(), filter, StringComparison.Ordinal))
                this.adItemsListView.Items.Add(listViewItem);
            else if (filter == "0-9" && char.IsNumber(item.Name[0]))
                this.adItemsListView.Items.Add(listViewItem);
            // Each new first character becomes one entry, case significant, while all names
            // starting with a digit share one "0-9" entry. For example, "Apple", "apex", "7up" and
            // "9lives" add "A", "a" and a single "0-9" next to "All".
            if (!this.filterComboBox.Items.Contains(item.Name[0].ToString()))
                if (char.IsDigit(item.Name[0]))
                {
                    if (!digitFilterAdded)
                    {
                        this.filterComboBox.Items.Add("0-9");
                        digitFilterAdded = true;
                    }
                }
                else
                {
                    this.filterComboBox.Items.Add(item.Name[0].ToString());
                }
            // The skipped item being replaced is not counted.
            count++;
        }
        if (count > 0)
        {
            this.filterComboBox.Enabled = true;
            this.filterComboBox.SelectedIndex =
                this.filterComboBox.Items.Contains(filter) ? this.filterComboBox.Items.IndexOf(filter) : 0;
            this.adItemsListView.Columns[0].Text = "Current Ad Items (" + (
                this.filterComboBox.SelectedItem.ToString() == "All"
                    ? "No Filter"
                    : "Filter " + this.filterComboBox.SelectedItem) + "):";
        }
        else
        {
            this.adItemsListView.Columns[0].Text = "No Ad Items to Display.";
            this.filterComboBox.Enabled = false;
            // "All" is always entry 0, so this index exists even when there are no items.
            this.filterComboBox.SelectedIndex = 0;
        }
        if (!_replacingReference)
        {
            // Emptying the name box also returns the form to register mode through
            // NewItemTextChanged.
            this.removeAdItemButton.Enabled = false;
            this.newItemTextBox.Text = string.Empty;
            this.descriptionTextBox.Text = string.Empty;
        }
        this.filterComboBox.SelectedIndexChanged += FilterValueChanged;
    }

    /// <summary>
    /// The same button removes the selected item, or acts as Cancel in replace mode.
    /// </summary>
    private void RemoveSelectedAdItem(object sender, EventArgs e)
    {
        if (_replacingReference)
        {
            this.SetFormStateAddNewItem();
            // The reload shows the item that replace mode hid again.
            RefreshAdItemListing(this.filterComboBox.SelectedItem.ToString());
        }
        else
        {
            var selectedItem = this.adItemsListView.SelectedItems[0];
            var oldAdItem = (AdItem)selectedItem.Tag;
            var context = new AdvertisingProfitControlDbContext();
            // Loaded again by Id so that this context tracks the entity it removes.
            var adItemToDelete = context.AdItems.Single(x => x.Id == oldAdItem.Id);
            // Only actual sales trigger the prompt; projections and inventories are deleted here
            // only together with those sales.
            if (adItemToDelete.ActualSales.Count > 0 && !_replacingReference)
            {
                var confirmation = MessageBox.Show(
                    adItemToDelete.ActualSales.Count +
                    " reference(s) to this item found. Do you want to delete these records? This can not be undone.",
                    "References to " + oldAdItem.Name + " Found", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // No and Cancel both leave everything unchanged and skip the reload.
                if (confirmation != DialogResult.Yes) return;
                // The three reference deletes and the item delete commit together. If SaveChanges
                // throws, Complete is not reached and disposing the scope rolls the work back.
                using (var transaction = new TransactionScope())
                {
                    try
                    {
                        context.Projections.RemoveRange(context.Projections.Where(x => x.FkAdItemId == oldAdItem.Id));
                        context.Inventories.RemoveRange(context.Inventories.Where(x => x.FkAdItemId == oldAdItem.Id));
                        context.ActualSales.RemoveRange(context.ActualSales.Where(x => x.FkAdItemId == oldAdItem.Id));
                        context.AdItems.Remove(adItemToDelete);
                        context.SaveChanges();
                        transaction.Complete();
                        this.informationLabel.Text = "Removed '" + Environment.NewLine + oldAdItem.Name + Environment.NewLine + "' successfully.";
                        this.adItemsListView.Items.RemoveAt(this.adItemsListView.SelectedItems[0].Index);
                    }
                    catch (DbUpdateException ex)
                    {
                        this.informationLabel.Text = "Failed to remove " + Environment.NewLine + oldAdItem.Name + "." +
                                                     Environment.NewLine + ex.Message;
                    }
                }
            }
            else
            {
                // Only the item row is deleted here. If the database refuses, the
                // DbUpdateException message goes to the information label and the reload below
                // still runs.
                try
                {
                    context.AdItems.Remove(adItemToDelete);
                    context.SaveChanges();
                    this.informationLabel.Text = "Removed '" + Environment.NewLine + oldAdItem.Name +
                           Environment.NewLine + "' successfully.";
                    this.adItemsListView.Items.RemoveAt(this.adItemsListView.SelectedItems[0].Index);
                }
                catch (DbUpdateException ex)
                {
                    this.informationLabel.Text = "Failed to remove " + Environment.NewLine + oldAdItem.Name + "." +
                                                 Environment.NewLine + ex.Message;
                }
            }

            // The reload also rebuilds the filter choices, so a first character that no longer
            // starts any name drops out of the box.
            RefreshAdItemListing(this.filterComboBox.SelectedItem.ToString());
        }
    }

    /// <summary>
    /// One button serves three modes chosen by the fields: register when no row is selected,
    /// replace in replace mode, and update otherwise. Register and update both pass the name
    /// through TextFormat.FormatAdItemText first, so the duplicate check and the saved value use
    /// the formatted name.
    /// </summary>
    private void AddUpdateItem(object sender, EventArgs e)
    {
        var context = new AdvertisingProfitControlDbContext();
        if (!this._isUpdating)
        {
            this.newItemTextBox.Text = TextFormat.FormatAdItemText(this.newItemTextBox.Text, false);
            if (!context.AdItems.Any(x => x.Name == this.newItemTextBox.Text))
            {
                var newAdItem = new AdItem { Name = this.newItemTextBox.Text, Description = this.descriptionTextBox.Text };
                context.AdItems.Add(newAdItem);
                try
                {
                    context.SaveChanges();
                    this.informationLabel.Text = "Registered '" + Environment.NewLine + newAdItem.Name + Environment.NewLine +
                           "' successfully.";
                }
                catch (DbUpdateException ex)
                {
                    // A failed save is reported here, and the reload at the end still clears the
                    // fields.
                    this.informationLabel.Text = "Failed to register '" + Environment.NewLine + newAdItem.Name + "'." +
                                                 Environment.NewLine + ex.Message;
                }
            }
            else
            {
                MessageBox.Show("Ad item '" + this.newItemTextBox.Text + "' already exists.", "Duplicate Entry", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                // The duplicate name is cleared, and the return skips the reload, so the list and
                // filter stay as they were.
                this.newItemTextBox.Text = string.Empty;
                return;
            }
        }
        else if (_replacingReference)
        {
            // _isUpdating is true here as well, because choosing a replacement is a list
            // selection.
            this.PerformReplacement();
        }
        else
        {
            this.newItemTextBox.Text = TextFormat.FormatAdItemText(this.newItemTextBox.Text, false);
            var selectedItem = this.adItemsListView.SelectedItems[0];
            var id = ((AdItem)selectedItem.Tag).Id;
            var adItem = context.AdItems.SingleOrDefault(x => x.Id == id);
            // SingleOrDefault gives null when no row with that Id exists any more; the form then
            // stops without saving.
            if (adItem == null)
            {
                this.informationLabel.Text = "Failed to retrieve " + Environment.NewLine + "ad item ID.";
                return;
            }
            // The item's own row does not count as a duplicate, so its description alone can change.
            if (!context.AdItems.Any(x => x.Name == this.newItemTextBox.Text && x.Id != id))
            {
                adItem.Name = this.newItemTextBox.Text;
                adItem.Description = this.descriptionTextBox.Text;
                context.SaveChanges();
                this.informationLabel.Text = "Updated '" + Environment.NewLine + this.newItemTextBox.Text + Environment.NewLine +
                       "' successfully.";
            }
            else
            {
                MessageBox.Show("Ad item '" + this.newItemTextBox.Text + "' already exists.", "Duplicate Name Entered",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        // The reload empties the name box, which returns the form to register mode through
        // NewItemTextChanged.
        RefreshAdItemListing(this.filterComboBox.SelectedItem.ToString());
    }

    private void FlagFormReplaceReference(object sender, EventArgs e)
    {
        this.SetFormStateReplacingReference();
    }

    /// <summary>
    /// Moves every projection, inventory and actual-sale row from _replacee to the selected item by
    /// rewriting its foreign key, all in one transaction, and then offers to delete _replacee.
    /// </summary>
    private void PerformReplacement()
    {
        var itemToReplaceWith = (AdItem)this.adItemsListView.SelectedItems[0].Tag;
        var context = new AdvertisingProfitControlDbContext();
        // Total of rows repointed across the three tables, shown in the caption of the message.
        // For example, 2 projections, 1 inventory and 3 sales give 6.
        var count = 0;
        try
        {
            // Complete runs only after SaveChanges succeeds; a throw leaves the scope uncommitted,
            // so no row is repointed.
            using (var transaction = new TransactionScope())
            {
                foreach (var projection in context.Projections.Where(x => x.AdItem.Id == this._replacee.Id))
                {
                    projection.FkAdItemId = itemToReplaceWith.Id;
                    context.Projections.Attach(projection);
                    context.Entry(projection).State = System.Data.Entity.EntityState.Modified;
                    count++;
                }
                foreach (var inventory in context.Inventories.Where(x => x.AdItem.Id == this._replacee.Id))
                {
                    inventory.FkAdItemId = itemToReplaceWith.Id;
                    context.Inventories.Attach(inventory);
                    context.Entry(inventory).State = System.Data.Entity.EntityState.Modified;
                    count++;
                }
                foreach (var actualSale in context.ActualSales.Where(x => x.AdItem.Id == this._replacee.Id))
                {
                    actualSale.FkAdItemId = itemToReplaceWith.Id;
                    context.ActualSales.Attach(actualSale);
                    context.Entry(actualSale).State = System.Data.Entity.EntityState.Modified;
                    count++;
                }
                context.SaveChanges();
                transaction.Complete();
            }

            var reply = MessageBox.Show(
                this._replacee.Name + " has been successfully replaced with " + itemToReplaceWith.Name +
                ". Would you like to delete " + this._replacee.Name + " from the database?",
                "Replacement Completed Successfully on " + count + " Item(s)", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (reply == DialogResult.Yes)
            {
                // This delete runs after the transaction has completed, so the repointing stays
                // saved even if it fails. _replacee is fetched again so that this context tracks
                // the row it removes.
                this._replacee = context.AdItems.Single(x => x.Id == this._replacee.Id);
                context.AdItems.Remove(this._replacee);
                context.SaveChanges();
                this.informationLabel.Text = "Removed " + Environment.NewLine + this._replacee.Name + Environment.NewLine +
                       " from the database.";
            }
            this.SetFormStateAddNewItem();
            this.RefreshAdItemListing(this.filterComboBox.SelectedItem.ToString());
        }
        catch (DbUpdateException ex)
        {
            // After a DbUpdateException the form stays in replace mode, because
            // SetFormStateAddNewItem and the reload are skipped.
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Enters replace mode for the selected row. Both handlers are detached while that row is taken
    /// out of the list, so its deselection doesn't empty the name box; the box keeps the replaced
    /// item's name next to the "Replace" label.
    /// </summary>
    private void SetFormStateReplacingReference()
    {
        this.newItemTextBox.TextChanged -= NewItemTextChanged;
        this.adItemsListView.ItemSelectionChanged -= UpdateAdItemTextFields;
        this._replacingReference = true;
        this._replacee = (AdItem)this.adItemsListView.SelectedItems[0].Tag;
        this.addUpdateItemButton.Text = "Replace References";
        this.addUpdateItemButton.Enabled = false;
        this.newItemTextBox.Enabled = false;
        this.newItemLabel.Text = "Replace";
        this.descriptionTextBox.Enabled = false;
        this.descriptionLabel.Text = "With";
        this.removeAdItemButton.Text = "Cancel";
        this.replaceReferencesButton.Text = "Select Item to Replace With";
        this.replaceReferencesButton.Enabled = false;
        this.adItemsListView.Items.Remove(this.adItemsListView.SelectedItems[0]);
        // If the filter left only the item being replaced, the empty list makes the refresh ignore
        // the filter and show every other item.
        if (this.adItemsListView.Items.Count == 0)
        {
            this.RefreshAdItemListing();
        }
        this.newItemTextBox.TextChanged += NewItemTextChanged;
        this.adItemsListView.ItemSelectionChanged += UpdateAdItemTextFields;
    }

    /// <summary>
    /// Returns the form to register mode and clears the replace state. TextChanged is detached so
    /// that emptying the name box here doesn't run NewItemTextChanged; the buttons are set directly
    /// instead. The list is not reloaded here, and both callers follow with RefreshAdItemListing.
    /// </summary>
    private void SetFormStateAddNewItem()
    {
        this.newItemTextBox.TextChanged -= NewItemTextChanged;
        this._replacee = null;
        this._replacingReference = false;
        this._isUpdating = false;
        this.newItemTextBox.Enabled = true;
        this.newItemTextBox.Text = string.Empty;
        this.descriptionTextBox.Enabled = true;
        this.descriptionTextBox.Text = string.Empty;
        this.descriptionLabel.Text = "Description (Optional):";
        this.removeAdItemButton.Text = "Remove Selected Item";
        this.replaceReferencesButton.Text = "Replace References With...";
        this.addUpdateItemButton.Enabled = false;
        this.addUpdateItemButton.Text = "Ad New Item";
        this.newItemLabel.Text = "Register New Ad Item:";
        this.removeAdItemButton.Enabled = false;
        this.replaceReferencesButton.Enabled = false;
        this.newItemTextBox.TextChanged += NewItemTextChanged;
    }
}
}
