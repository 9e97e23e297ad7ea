/*
 * Shows the log folder's files and the .html files beside the executable in a flat tree, and
 * displays the chosen file in two read-only text views. RefreshLogFileListing builds the nodes,
 * storing each full path in the node's Name, and then reads the first node. A left click reads the
 * clicked node. A right click also records that node's path in _clickedNode and opens a one-item
 * menu, whose DeleteFile removes the file and rebuilds the list. ReadSelectedFile fills the raw
 * view with every line, and the friendly view with stack-trace frames dropped and blank runs
 * collapsed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AdvertsingProfitControl.Properties;

namespace AdvertsingProfitControl
{
    public class FrmLogFileViewer : Form
    {
        #region Class Variables

        /// <summary>
        /// One-item context menu, shown only from a right click on a tree node; its item's Click
        /// runs DeleteFile.
        /// </summary>
        private readonly ContextMenu _menu = new ContextMenu();
        private readonly MenuItem _item = new MenuItem("Delete File");
        /// <summary>
        /// Full path of the node last right-clicked; null until the first right click, and it keeps
        /// the path after that file is deleted.
        /// </summary>
        private String _clickedNode;

        #endregion Class Variables

        #region Designer Variables

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel mainLayoutPane;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage friendlyViewTabPage;
        private System.Windows.Forms.TextBox friendlyViewTextBox;
        private System.Windows.Forms.TabPage rawViewTabPage;
        private System.Windows.Forms.TextBox rawViewTextBox;
        private System.Windows.Forms.TreeView fileListTreeView;
        private System.Windows.Forms.Label selectedFileNameLabel;

        #endregion Designer Variables

        #region Constructor

        public FrmLogFileViewer()
        {
            // The controls must exist before RefreshLogFileListing fills the tree and text boxes;
            // the click handler is attached afterwards, so the refresh reads the first file, not a
            // click.
            InitializeComponent();
            RefreshLogFileListing();
            fileListTreeView.NodeMouseClick += NodeSelectionChangedOnMouseClick;
            _menu.MenuItems.Add(_item);
            _item.Click += DeleteFile;
        }

        #endregion Constructor

        #region User Methods

        private void DeleteFile(Object sender, EventArgs e)
        {
            if (_clickedNode == string.Empty) return;
            // The file may have been removed outside the viewer; after deleting, the refresh shows
            // the first remaining file.
            if (!File.Exists(_clickedNode))return;
            // Rebuilding afterwards drops the deleted node; if no files remain, the refresh clears
            // the label and both views.
            File.Delete(_clickedNode);
            RefreshLogFileListing();

        }

        private void NodeSelectionChangedOnMouseClick(Object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only the left and right buttons act; any other button leaves the view unchanged.
            if (e.Button == MouseButtons.Left)
            {
                ReadSelectedFile(e.Node.Index);
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Stored for DeleteFile, whose menu click carries no node.
                _clickedNode = e.Node.Name;
                // Selecting and reading the node shows the file the menu will delete before the
                // menu opens.
                fileListTreeView.SelectedNode = e.Node;
                ReadSelectedFile(e.Node.Index);
                // Mono runs the menu's Delete File before Show returns, so the node is read first.
                _menu.Show(fileListTreeView,e.Location);
            }
        }

        /// <summary>
        /// Rebuilds the flat list from the log folder and startup .html files. The log folder must
        /// exist; Directory.GetFiles throws otherwise.
        /// </summary>
        private void RefreshLogFileListing()
        {
            var fileListing = Directory.GetFiles(Logger.LogFolderPath);
            // Clearing first lets each refresh replace the list instead of appending duplicates.
            fileListTreeView.Nodes.Clear();

            foreach (var s in fileListing)
            {
                var fileInfo = new FileInfo(s);
                // Name holds the full path for reading and deleting; Text shows the bare file
                // name.
                var fileTreeNode = new TreeNode(fileInfo.Name) {Name = fileInfo.FullName};
                fileListTreeView.Nodes.Add(fileTreeNode);
            }

            // Top-level .html files from the startup folder are added after the log files, so
            // their indices follow every log entry.
            fileListing = Directory.GetFiles(Application.StartupPath, "*.html", SearchOption.TopDirectoryOnly);

            foreach (var s in fileListing)
            {
                var fileInfo = new FileInfo(s);
                var fileTreeNode = new TreeNode(fileInfo.Name) { Name = fileInfo.FullName };
                fileListTreeView.Nodes.Add(fileTreeNode);
            }

            // With no index, ReadSelectedFile reads node 0, so it runs only when the list has
            // entries; an empty list shows no file.
            if (fileListTreeView.Nodes.Count > 0)
            {
                ReadSelectedFile();
            }
            else
            {
                selectedFileNameLabel.Text = friendlyViewTextBox.Text = rawViewTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// -1 means the first node. All nodes are root level, so a node's Index addresses Nodes
        /// directly.
        /// </summary>
        private void ReadSelectedFile(int selectedIndex = -1)
        {
            // The whole file is read at once; a node whose file no longer exists makes
            // ReadAllLines throw.
            var text = File.ReadAllLines(selectedIndex == -1 ? fileListTreeView.Nodes[0].Name : fileListTreeView.Nodes[selectedIndex].Name);
            selectedFileNameLabel.Text = selectedIndex == -1 ? fileListTreeView.Nodes[0].Text : fileListTreeView.Nodes[selectedIndex].Text;

            // Both views are cleared because the loop below only appends to them.
            friendlyViewTextBox.Text = string.Empty;
            rawViewTextBox.Text = string.Empty;

            // True while the previous line was blank and has already produced its single friendly
            // line break.
            var lineFeedPreviouslyAdded = false;

            foreach (var s in text)
            {

                // Runs of blank lines collapse to one in the friendly view: three blank lines give
                // three breaks in raw, one in friendly.
                if (s == string.Empty)
                {
                    rawViewTextBox.Text += Environment.NewLine;
                    if (!lineFeedPreviouslyAdded)
                    {
                        friendlyViewTextBox.Text += Environment.NewLine;
                    }

                    lineFeedPreviouslyAdded = true;
                }
                else
                {
                    // Any trimmed line starting with "at" counts as a stack-trace frame and
                    // appears only in the raw view.
                    if (!s.Trim().StartsWith("at"))
                    {
                        friendlyViewTextBox.Text += s + Environment.NewLine;
                    }

                    rawViewTextBox.Text += s + Environment.NewLine;
                    lineFeedPreviouslyAdded = false;
                }
            }
        }

        #endregion User Methods

        #region Designer Methods

        /// <summary>
        /// Disposes the designer container's components, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column table at 25% and 75%: row 0, fixed at 40 pixels, holds the file
        /// name label; row 1 holds the tree and the Friendly and Raw tabs.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogFileViewer));
            this.mainLayoutPane = new System.Windows.Forms.TableLayoutPanel();
            this.fileListTreeView = new System.Windows.Forms.TreeView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.friendlyViewTabPage = new System.Windows.Forms.TabPage();
            this.friendlyViewTextBox = new System.Windows.Forms.TextBox();
            this.rawViewTabPage = new System.Windows.Forms.TabPage();
            this.rawViewTextBox = new System.Windows.Forms.TextBox();
            this.selectedFileNameLabel = new System.Windows.Forms.Label();
            this.mainLayoutPane.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.friendlyViewTabPage.SuspendLayout();
            this.rawViewTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayoutPane
            // 
            this.mainLayoutPane.ColumnCount = 2;
            this.mainLayoutPane.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.mainLayoutPane.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.mainLayoutPane.Controls.Add(this.tabControl1, 1, 1);
            this.mainLayoutPane.Controls.Add(this.fileListTreeView, 0, 1);
            this.mainLayoutPane.Controls.Add(this.selectedFileNameLabel, 0, 0);
            this.mainLayoutPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutPane.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutPane.Name = "mainLayoutPane";
            this.mainLayoutPane.RowCount = 2;
            this.mainLayoutPane.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.mainLayoutPane.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayoutPane.Size = new System.Drawing.Size(1083, 756);
            this.mainLayoutPane.TabIndex = 0;
            // 
            // fileListTreeView
            // 
            this.fileListTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileListTreeView.Location = new System.Drawing.Point(3, 43);
            this.fileListTreeView.Name = "fileListTreeView";
            this.fileListTreeView.Size = new System.Drawing.Size(264, 710);
            this.fileListTreeView.TabIndex = 3;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.friendlyViewTabPage);
            this.tabControl1.Controls.Add(this.rawViewTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(273, 43);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(807, 710);
            this.tabControl1.TabIndex = 2;
            // 
            // friendlyViewTabPage
            // 
            this.friendlyViewTabPage.Controls.Add(this.friendlyViewTextBox);
            this.friendlyViewTabPage.Location = new System.Drawing.Point(4, 33);
            this.friendlyViewTabPage.Name = "friendlyViewTabPage";
            this.friendlyViewTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.friendlyViewTabPage.Size = new System.Drawing.Size(799, 673);
            this.friendlyViewTabPage.TabIndex = 0;
            this.friendlyViewTabPage.Text = "Friendly View";
            this.friendlyViewTabPage.UseVisualStyleBackColor = true;
            // 
            // friendlyViewTextBox
            // 
            this.friendlyViewTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.friendlyViewTextBox.Location = new System.Drawing.Point(3, 3);
            this.friendlyViewTextBox.Multiline = true;
            this.friendlyViewTextBox.Name = "friendlyViewTextBox";
            this.friendlyViewTextBox.ReadOnly = true;
            this.friendlyViewTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.friendlyViewTextBox.Size = new System.Drawing.Size(793, 667);
            this.friendlyViewTextBox.TabIndex = 0;
            // 
            // rawViewTabPage
            // 
            this.rawViewTabPage.Controls.Add(this.rawViewTextBox);
            this.rawViewTabPage.Location = new System.Drawing.Point(4, 33);
            this.rawViewTabPage.Name = "rawViewTabPage";
            this.rawViewTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.rawViewTabPage.Size = new System.Drawing.Size(799, 673);
            this.rawViewTabPage.TabIndex = 1;
            this.rawViewTabPage.Text = "Raw View";
            this.rawViewTabPage.UseVisualStyleBackColor = true;
            // 
            // rawViewTextBox
            // 
            this.rawViewTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rawViewTextBox.Location = new System.Drawing.Point(3, 3);
            this.rawViewTextBox.Multiline = true;
            this.rawViewTextBox.Name = "rawViewTextBox";
            this.rawViewTextBox.ReadOnly = true;
            this.rawViewTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.rawViewTextBox.Size = new System.Drawing.Size(793, 667);
            this.rawViewTextBox.TabIndex = 0;
            // 
            // selectedFileNameLabel
            // 
            this.selectedFileNameLabel.AutoSize = true;
            this.selectedFileNameLabel.Location = new System.Drawing.Point(3, 0);
            this.selectedFileNameLabel.Name = "selectedFileNameLabel";
            this.selectedFileNameLabel.Size = new System.Drawing.Size(0, 25);
            this.selectedFileNameLabel.TabIndex = 4;
            // 
            // FrmLogFileViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1083, 756);
            this.Controls.Add(this.mainLayoutPane);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogFileViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log File Viewer";
            this.mainLayoutPane.ResumeLayout(false);
            this.mainLayoutPane.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.friendlyViewTabPage.ResumeLayout(false);
            this.friendlyViewTabPage.PerformLayout();
            this.rawViewTabPage.ResumeLayout(false);
            this.rawViewTabPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Designer Methods
    }
}
