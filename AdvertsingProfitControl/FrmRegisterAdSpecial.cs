/*
 * A Windows Forms dialog for registering, renaming and removing ad special keywords through an
 * Entity Framework context. Selecting a list item copies its values into the text boxes and puts
 * the form into update mode through _isUpdating. Emptying the name box returns the form to
 * register mode. Register, update and delete each create their own context, save, report the
 * outcome in the information label, then call RefreshAdSpecialListing, which reloads the list and
 * clears the inputs. Deleting a keyword that has sales asks first, then removes its projection,
 * inventory and sales rows inside one transaction.
 */
using AdvertisingProfitControlData;
using System;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;

namespace AdvertsingProfitControl {
    public class FrmRegisterAdSpecial : Form {
        /// <summary>
        /// True while the inputs hold a selected keyword, so the register button saves over that
        /// record instead of inserting one. Only UpdateAdSpecialTextBoxes sets it, and only
        /// NewAdSpecialTextChanged clears it, when the name box becomes empty.
        /// </summary>
        private bool _isUpdating;

        // Controls
        private Button registerAdSpecialButton;
        private Button deleteAdSpecialButton;
        private Label newAdSpecialLabel;
        private TextBox newAdSpecialTextBox;
        private Label informationLabel;
        private Label adSpecialDescription;
        private TextBox descriptionTextBox;
        private ListView adSpecialsListView;
        private System.ComponentModel.IContainer components = null;

        // .ctor
        public FrmRegisterAdSpecial() {
            this.InitializeComponent();

            this.newAdSpecialTextBox.TextChanged += new EventHandler(this.NewAdSpecialTextChanged);

            // The single column takes half the form's width and carries the keyword names.
            ColumnHeader columnHeader = new ColumnHeader {
                Name = "AdSpecialsHeaderColumn",
                Text = "Current Ad Special Grouping Keywords:",
                Width = this.Width / 2
            };

            this.adSpecialsListView.Columns.Add(columnHeader);
            this.adSpecialsListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.UpdateAdSpecialTextBoxes);

            // Fills the list at construction time, so existing keywords show as soon as the form
            // opens.
            this.RefreshAdSpecialListing();
        }

        // Interaction Logic
        private void UpdateAdSpecialTextBoxes(object sender, ListViewItemSelectionChangedEventArgs e) {
            // A deselection leaves no keyword: emptying the name returns to register mode.
            if (!e.IsSelected) {
                this.newAdSpecialTextBox.Text = string.Empty;
                this.deleteAdSpecialButton.Enabled = false;
                return;
            }

            // Tag holds the AdSpecial entity that RefreshAdSpecialListing loaded. Setting the name
            // first raises NewAdSpecialTextChanged, which enables the register button.
            this.newAdSpecialTextBox.Text = ((AdSpecial)e.Item.Tag).Name;
            this.descriptionTextBox.Text = ((AdSpecial)e.Item.Tag).Description;

            // The flag is raised after the text changes, so the TextChanged event from the new
            // name cannot reset the mode.
            this._isUpdating = true;
            this.deleteAdSpecialButton.Enabled = true;
            this.registerAdSpecialButton.Text = "Update Ad Special";
            this.newAdSpecialLabel.Text = "Update Ad Special:";
        }

        private void NewAdSpecialTextChanged(object sender, EventArgs e) {
            // Leaving update mode also clears the description, so values from the old selection
            // are not carried into a new registration.
            if (this._isUpdating && this.newAdSpecialTextBox.Text.Length == 0) {
                this._isUpdating = false;
                this.descriptionTextBox.Text = string.Empty;
                this.registerAdSpecialButton.Text = "Register Ad Special";
                this.newAdSpecialLabel.Text = "Register New Ad Special:";
            }

            // The register button is usable only with a non-empty name, so an empty name can never
            // be submitted.
            this.registerAdSpecialButton.Enabled = this.newAdSpecialTextBox.Text.Length > 0;
        }

        private void RegisterNewAdSpecial(object sender, EventArgs e) {
            AdvertisingProfitControlDbContext dbContext =
                new AdvertisingProfitControlDbContext();

            if (!this._isUpdating) {
                // A new record is added only when no stored keyword has the same name. A match
                // shows a warning and clears the name box.
                bool adSpecialExists =
                    dbContext.AdSpecials
                        .Any(x => x.Name == this.newAdSpecialTextBox.Text);

                if (!adSpecialExists) {
                    AdSpecial adSpecial = new AdSpecial {
                        Name = this.newAdSpecialTextBox.Text,
                        Description = this.descriptionTextBox.Text
                    };

                    dbContext.AdSpecials.Add(adSpecial);

                    // A DbUpdateException from the save is shown in the label, and the listing is
                    // still refreshed afterwards.
                    try {
                        dbContext.SaveChanges();

                        this.informationLabel.Text =
                            "Registered '" + Environment.NewLine +
                            adSpecial.Name + Environment.NewLine + "' successfully.";
                    }
                    catch (System.Data.Entity.Infrastructure.DbUpdateException ex) {
                        this.informationLabel.Text =
                            "Failed to register '" + Environment.NewLine +
                            adSpecial.Name + "'." +
                            Environment.NewLine + ex.Message;
                    }
                }
                else {
                    MessageBox.Show("Ad Special '" + this.newAdSpecialTextBox.Text + "' already exists.",
                        "Duplicate Entry", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    this.newAdSpecialTextBox.Text = string.Empty;
                }
            }
            else {
                // Update mode is entered only by selecting an item, and a deselection leaves it,
                // so a selection is expected here.
                ListViewItem selected = this.adSpecialsListView.SelectedItems[0];

                // The Id from the cached entity is looked up again in this new context, so this
                // context tracks the changes and saves them.
                int selectedAdSpecialId = ((AdSpecial)selected.Tag).Id;

                AdSpecial target = dbContext.AdSpecials
                        .SingleOrDefault(x => x.Id == selectedAdSpecialId);

                // The record may have been deleted since the list was loaded. Returning here skips
                // the refresh, so the user's inputs stay in place.
                if (target is null) {
                    this.informationLabel.Text =
                        "Failed to retrieve " + Environment.NewLine +
                        "ad special keyword ID.";
                    return;
                }
                else {
                    target.Name = this.newAdSpecialTextBox.Text;
                    target.Description = this.descriptionTextBox.Text;

                    dbContext.SaveChanges();

                    this.informationLabel.Text =
                        "Updated '" + Environment.NewLine +
                        this.newAdSpecialTextBox.Text + Environment.NewLine +
                        "' successfully.";
                }
            }

            // The refresh empties the name box, and that TextChanged event also drops the form
            // back into register mode.
            this.RefreshAdSpecialListing();
        }

        private void RefreshAdSpecialListing() {
            // The list is rebuilt from scratch, so it reflects the database after every change.
            this.adSpecialsListView.Items.Clear();

            AdvertisingProfitControlDbContext dbContext =
                new AdvertisingProfitControlDbContext();

            // Keywords are listed in name order. Each list item keeps its entity in Tag for later
            // updates and deletes.
            var query = dbContext.AdSpecials
                .Select(x => x)
                .OrderBy(x => x.Name);

            foreach (AdSpecial adSpecial in query) {
                ListViewItem adSpecialListBoxItem = new ListViewItem {
                    Text = adSpecial.Name,
                    Tag = adSpecial
                };

                this.adSpecialsListView.Items.Add(adSpecialListBoxItem);
            }

            // Nothing is selected after a reload, so delete is disabled until the user picks an
            // item again.
            this.deleteAdSpecialButton.Enabled = false;
            this.newAdSpecialTextBox.Text = string.Empty;
            this.descriptionTextBox.Text = string.Empty;
        }

        private void deleteAdSpecialButton_Click(object sender, EventArgs e) {
            // The delete button is enabled only by a selection and is disabled on every refresh
            // and deselection.
            ListViewItem selected = this.adSpecialsListView.SelectedItems[0];
            AdSpecial adSpecial = (AdSpecial)selected.Tag;

            AdvertisingProfitControlDbContext dbContext =
                new AdvertisingProfitControlDbContext();

            // Single requires exactly one record with this Id and throws if the record is missing.
            AdSpecial target =
                dbContext.AdSpecials.Single(x => x.Id == adSpecial.Id);

            // Only sales rows are counted to decide whether to ask, although projection and
            // inventory rows are also removed below.
            bool hasReferences = target.ActualSales.Count > 0;

            if (hasReferences) {
                DialogResult result = MessageBox.Show(target.ActualSales.Count.ToString() +
                    " reference(s) to this keyword found. Do you want to delete these records? This can not be undone.",
                    "References to " + adSpecial.Name + " Found",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Both No and Cancel leave without deleting anything and without refreshing.
                if (result != DialogResult.Yes) {
                    return;
                }
                else {
                    using TransactionScope? scope = new TransactionScope();

                    // SaveChanges runs inside the scope. Complete is reached only when the save
                    // succeeds, and disposing a scope that was not completed rolls back every
                    // removal.
                    try {
                        // Rows that point to this keyword are queued for removal ahead of the
                        // keyword itself, and all of them go out in the same SaveChanges.
                        dbContext.Projections.RemoveRange(dbContext
                            .Projections.Where(x => x.FkAdSpecialId == adSpecial.Id));

                        dbContext.Inventories.RemoveRange(dbContext
                            .Inventories.Where(x => x.FkAdSpecialId == adSpecial.Id));

                        dbContext.ActualSales.RemoveRange(dbContext
                            .ActualSales.Where(x => x.FkAdSpecialId == adSpecial.Id));

                        dbContext.AdSpecials.Remove(target);

                        dbContext.SaveChanges();

                        scope.Complete();

                        this.informationLabel.Text =
                            "Removed '" + Environment.NewLine +
                            adSpecial.Name + Environment.NewLine + "' successfully.";
                    }
                    catch (System.Data.Entity.Infrastructure.DbUpdateException ex) {
                        this.informationLabel.Text =
                            "Failed to remove " + Environment.NewLine +
                            adSpecial.Name + "." + Environment.NewLine + ex.Message;
                    }
                }
            }
            else {
                // With no sales references, the keyword is removed on its own without a
                // transaction scope.
                try {
                    dbContext.AdSpecials.Remove(target);
                    dbContext.SaveChanges();

                    this.informationLabel.Text =
                        "Removed '" + Environment.NewLine +
                        adSpecial.Name + Environment.NewLine + "' successfully.";
                }
                catch (System.Data.Entity.Infrastructure.DbUpdateException ex) {
                    this.informationLabel.Text =
                        "Failed to remove " + Environment.NewLine +
                        adSpecial.Name + "." + Environment.NewLine + ex.Message;
                }
            }

            this.RefreshAdSpecialListing();
        }

        // Dispose
        protected override void Dispose(bool disposing) {
            // Releases the designer components container only for an explicit dispose, then lets
            // the base form dispose its controls.
            if (disposing && (this.components is not null)) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Both buttons start disabled, the name is limited to 32 characters and the description to
        /// 128, and the list allows only one selection at a time.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegisterAdSpecial));
            this.registerAdSpecialButton = new System.Windows.Forms.Button();
            this.deleteAdSpecialButton = new System.Windows.Forms.Button();
            this.newAdSpecialLabel = new System.Windows.Forms.Label();
            this.newAdSpecialTextBox = new System.Windows.Forms.TextBox();
            this.informationLabel = new System.Windows.Forms.Label();
            this.adSpecialDescription = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.adSpecialsListView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // registerAdSpecialButton
            // 
            this.registerAdSpecialButton.Enabled = false;
            this.registerAdSpecialButton.Location = new System.Drawing.Point(262, 233);
            this.registerAdSpecialButton.Margin = new System.Windows.Forms.Padding(2);
            this.registerAdSpecialButton.Name = "registerAdSpecialButton";
            this.registerAdSpecialButton.Size = new System.Drawing.Size(109, 27);
            this.registerAdSpecialButton.TabIndex = 3;
            this.registerAdSpecialButton.Text = "Register Ad Special";
            this.registerAdSpecialButton.UseVisualStyleBackColor = true;
            this.registerAdSpecialButton.Click += new System.EventHandler(this.RegisterNewAdSpecial);
            // 
            // deleteAdSpecialButton
            // 
            this.deleteAdSpecialButton.Enabled = false;
            this.deleteAdSpecialButton.Location = new System.Drawing.Point(7, 233);
            this.deleteAdSpecialButton.Margin = new System.Windows.Forms.Padding(2);
            this.deleteAdSpecialButton.Name = "deleteAdSpecialButton";
            this.deleteAdSpecialButton.Size = new System.Drawing.Size(109, 27);
            this.deleteAdSpecialButton.TabIndex = 4;
            this.deleteAdSpecialButton.Text = "Remove Ad Special";
            this.deleteAdSpecialButton.UseVisualStyleBackColor = true;
            this.deleteAdSpecialButton.Click += new System.EventHandler(this.deleteAdSpecialButton_Click);
            // 
            // newAdSpecialLabel
            // 
            this.newAdSpecialLabel.AutoSize = true;
            this.newAdSpecialLabel.Location = new System.Drawing.Point(5, 11);
            this.newAdSpecialLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.newAdSpecialLabel.Name = "newAdSpecialLabel";
            this.newAdSpecialLabel.Size = new System.Drawing.Size(128, 13);
            this.newAdSpecialLabel.TabIndex = 3;
            this.newAdSpecialLabel.Text = "Register New Ad Special:";
            // 
            // newAdSpecialTextBox
            // 
            this.newAdSpecialTextBox.Location = new System.Drawing.Point(5, 29);
            this.newAdSpecialTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.newAdSpecialTextBox.MaxLength = 32;
            this.newAdSpecialTextBox.Name = "newAdSpecialTextBox";
            this.newAdSpecialTextBox.Size = new System.Drawing.Size(126, 20);
            this.newAdSpecialTextBox.TabIndex = 1;
            // 
            // informationLabel
            // 
            this.informationLabel.AutoSize = true;
            this.informationLabel.Location = new System.Drawing.Point(9, 93);
            this.informationLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(0, 13);
            this.informationLabel.TabIndex = 5;
            // 
            // adSpecialDescription
            // 
            this.adSpecialDescription.AutoSize = true;
            this.adSpecialDescription.Location = new System.Drawing.Point(5, 61);
            this.adSpecialDescription.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.adSpecialDescription.Name = "adSpecialDescription";
            this.adSpecialDescription.Size = new System.Drawing.Size(111, 13);
            this.adSpecialDescription.TabIndex = 6;
            this.adSpecialDescription.Text = "Description (Optional):";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(5, 79);
            this.descriptionTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.descriptionTextBox.MaxLength = 128;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(126, 20);
            this.descriptionTextBox.TabIndex = 2;
            // 
            // adSpecialsListView
            // 
            this.adSpecialsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.adSpecialsListView.Location = new System.Drawing.Point(142, 11);
            this.adSpecialsListView.Margin = new System.Windows.Forms.Padding(2);
            this.adSpecialsListView.MultiSelect = false;
            this.adSpecialsListView.Name = "adSpecialsListView";
            this.adSpecialsListView.Size = new System.Drawing.Size(231, 219);
            this.adSpecialsListView.TabIndex = 8;
            this.adSpecialsListView.TabStop = false;
            this.adSpecialsListView.UseCompatibleStateImageBehavior = false;
            this.adSpecialsListView.View = System.Windows.Forms.View.Details;
            // 
            // FrmRegisterAdSpecial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 267);
            this.Controls.Add(this.adSpecialsListView);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.adSpecialDescription);
            this.Controls.Add(this.informationLabel);
            this.Controls.Add(this.newAdSpecialTextBox);
            this.Controls.Add(this.newAdSpecialLabel);
            this.Controls.Add(this.deleteAdSpecialButton);
            this.Controls.Add(this.registerAdSpecialButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegisterAdSpecial";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Register Ad Special";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
