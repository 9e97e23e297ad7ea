namespace AdvertsingProfitControl
{
    using System.Windows.Forms;

    partial class FrmManageAdItems

    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView adItemsListView;
        private System.Windows.Forms.Button addUpdateItemButton;
        private System.Windows.Forms.Button removeAdItemButton;
        private System.Windows.Forms.TextBox newItemTextBox;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Label newItemLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label informationLabel;
        private System.Windows.Forms.Label filterLabel;
        private System.Windows.Forms.ComboBox filterComboBox;
        private System.Windows.Forms.Button replaceReferencesButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmManageAdItems));

            adItemsListView = new ListView();
            addUpdateItemButton = new Button();
            removeAdItemButton = new Button();
            newItemTextBox = new TextBox();
            descriptionTextBox = new TextBox();
            newItemLabel = new Label();
            descriptionLabel = new Label();
            informationLabel = new Label();
            filterLabel = new Label();
            filterComboBox = new ComboBox();
            replaceReferencesButton = new Button();
            SuspendLayout();

            // adItemsListView
            adItemsListView.Location = new System.Drawing.Point(259, 13);
            adItemsListView.Margin = new Padding(4);
            adItemsListView.MultiSelect = false;
            adItemsListView.Name = "adItemsListView";
            adItemsListView.Size = new System.Drawing.Size(451, 430);
            adItemsListView.Sorting = SortOrder.Ascending;
            adItemsListView.TabIndex = 3;
            adItemsListView.TabStop = false;
            adItemsListView.UseCompatibleStateImageBehavior = false;
            adItemsListView.View = View.Details;

            // addUpdateItemButton
            addUpdateItemButton.Enabled = false;
            addUpdateItemButton.Location = new System.Drawing.Point(506, 449);
            addUpdateItemButton.Margin = new Padding(4);
            addUpdateItemButton.Name = "addUpdateItemButton";
            addUpdateItemButton.Size = new System.Drawing.Size(200, 70);
            addUpdateItemButton.TabIndex = 3;
            addUpdateItemButton.Text = "Add New Item";
            addUpdateItemButton.UseVisualStyleBackColor = true;
            addUpdateItemButton.Click += AddUpdateItem;

            // removeAdItemButton
            removeAdItemButton.Enabled = false;
            removeAdItemButton.Location = new System.Drawing.Point(13, 449);
            removeAdItemButton.Margin = new Padding(4);
            removeAdItemButton.Name = "removeAdItemButton";
            removeAdItemButton.Size = new System.Drawing.Size(200, 70);
            removeAdItemButton.TabIndex = 4;
            removeAdItemButton.Text = "Remove Selected Item";
            removeAdItemButton.UseVisualStyleBackColor = true;
            removeAdItemButton.Click += RemoveSelectedAdItem;

            // newItemTextBox
            newItemTextBox.Location = new System.Drawing.Point(4, 41);
            newItemTextBox.Margin = new Padding(4);
            newItemTextBox.MaxLength = 32;
            newItemTextBox.Name = "newItemTextBox";
            newItemTextBox.Size = new System.Drawing.Size(247, 29);
            newItemTextBox.TabIndex = 1;

            // descriptionTextBox
            descriptionTextBox.Location = new System.Drawing.Point(4, 127);
            descriptionTextBox.Margin = new Padding(4);
            descriptionTextBox.MaxLength = 128;
            descriptionTextBox.Name = "descriptionTextBox";
            descriptionTextBox.Size = new System.Drawing.Size(247, 29);
            descriptionTextBox.TabIndex = 2;

            // newItemLabel
            newItemLabel.AutoSize = true;
            newItemLabel.Location = new System.Drawing.Point(4, 13);
            newItemLabel.Margin = new Padding(4, 0, 4, 0);
            newItemLabel.Name = "newItemLabel";
            newItemLabel.Size = new System.Drawing.Size(205, 25);
            newItemLabel.TabIndex = 5;
            newItemLabel.Text = "Register New Ad Item:";

            // descriptionLabel
            descriptionLabel.AutoSize = true;
            descriptionLabel.Location = new System.Drawing.Point(4, 100);
            descriptionLabel.Margin = new Padding(4, 0, 4, 0);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(207, 25);
            descriptionLabel.TabIndex = 6;
            descriptionLabel.Text = "Description (Optional):";

            // informationLabel
            informationLabel.AutoSize = true;
            informationLabel.Location = new System.Drawing.Point(8, 271);
            informationLabel.Margin = new Padding(4, 0, 4, 0);
            informationLabel.Name = "informationLabel";
            informationLabel.Size = new System.Drawing.Size(0, 25);
            informationLabel.TabIndex = 7;

            // filterLabel
            filterLabel.AutoSize = true;
            filterLabel.Location = new System.Drawing.Point(4, 190);
            filterLabel.Margin = new Padding(4, 0, 4, 0);
            filterLabel.Name = "filterLabel";
            filterLabel.Size = new System.Drawing.Size(115, 25);
            filterLabel.TabIndex = 8;
            filterLabel.Text = "Apply Filter:";

            // filterComboBox
            filterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            filterComboBox.FormattingEnabled = true;
            filterComboBox.Location = new System.Drawing.Point(4, 219);
            filterComboBox.Margin = new Padding(4);
            filterComboBox.Name = "filterComboBox";
            filterComboBox.Size = new System.Drawing.Size(200, 32);
            filterComboBox.TabIndex = 9;
            filterComboBox.TabStop = false;

            // replaceReferencesButton
            replaceReferencesButton.Anchor = AnchorStyles.Bottom;
            replaceReferencesButton.Enabled = false;
            replaceReferencesButton.Location = new System.Drawing.Point(259, 449);
            replaceReferencesButton.Margin = new Padding(4);
            replaceReferencesButton.Name = "replaceReferencesButton";
            replaceReferencesButton.Size = new System.Drawing.Size(200, 70);
            replaceReferencesButton.TabIndex = 10;
            replaceReferencesButton.Text = "Replace References With...";
            replaceReferencesButton.UseVisualStyleBackColor = true;
            replaceReferencesButton.Click += FlagFormReplaceReference;

            // FrmManageAdItems
            AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(722, 532);
            Controls.Add(replaceReferencesButton);
            Controls.Add(filterComboBox);
            Controls.Add(filterLabel);
            Controls.Add(informationLabel);
            Controls.Add(descriptionLabel);
            Controls.Add(newItemLabel);
            Controls.Add(descriptionTextBox);
            Controls.Add(newItemTextBox);
            Controls.Add(removeAdItemButton);
            Controls.Add(addUpdateItemButton);
            Controls.Add(adItemsListView);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(4);
            Name = "FrmManageAdItems";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Manage Ad Items";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
