/*
 * Lets the user pick a SQL Server instance, checks that it answers, saves a Windows-authentication
 * connection string to settings and initializes the application's Entity Framework database before
 * closing. The constructor first creates the default backup folder with a service access rule when
 * it is missing, then lists local instances from the registry and restores the last server name.
 * AttemptConnection probes the server without a catalog, stores the settings, sets
 * ConnectionSuccessful and runs the database initializer; a SqlException leaves the form open with
 * a message. The menu opens an integrity check against the stored connection string, or one built
 * from the typed name.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using Microsoft.Win32;


namespace AdvertsingProfitControl
{
    public class FrmLoginForm : Form
    {

        /// <summary>
        /// Set to true only after the probe connection opens and the settings are stored;
        /// Initialize runs afterwards, so the flag stays true even if initialization then throws.
        /// </summary>
        public bool ConnectionSuccessful;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label serverNameLabel;
        private System.Windows.Forms.Label authenticationTypeLabel;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.ComboBox authenticationTypeComboBox;
        private System.Windows.Forms.Label loginLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox loginTextBox;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.ComboBox serverNameComboBox;
        private System.Windows.Forms.Label informationLabel;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem databaseToolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkIntegrityToolStripMenuItem;

        public FrmLoginForm()
        {
            InitializeComponent();

            // Only a newly created folder gets this rule: processes that run as a service, such as
            // SQL Server writing the backups, may read, write and delete, inherited by its files and
            // subfolders; other users may not. An existing folder keeps its permissions.
            if (!Directory.Exists(Backup.DefaultBackupLocation))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(Backup.DefaultBackupLocation);
                // Mono has no access control lists for folders; the folder then keeps its
                // default permissions.
                try
                {
                    var security = Directory.GetAccessControl(Backup.DefaultBackupLocation);
                    // ServiceSid is a well-known SID that needs no domain SID, hence the null.
                    var sid = new SecurityIdentifier(WellKnownSidType.ServiceSid, null);
                    security.AddAccessRule(new FileSystemAccessRule(sid,
                        FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData |
                        FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes |
                        FileSystemRights.ExecuteFile | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes |
                        FileSystemRights.Delete | FileSystemRights.ReadPermissions | FileSystemRights.Synchronize,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None,
                        AccessControlType.Allow));
                    Directory.SetAccessControl(Backup.DefaultBackupLocation, security);
                }
                catch (PlatformNotSupportedException)
                {
                }
            }

            // On a 64-bit OS the 64-bit registry view is opened, so a 32-bit process still reads
            // the real instance names instead of the WOW64-redirected branch.
            var registryView = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;

            // Both keys are disposed by the using blocks; a missing Instance Names key leaves the
            // server list empty.
            using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView))
            {
                using (var subKey = localKey.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL",
                    false))
                    if (subKey != null)
                        foreach (var valueName in subKey.GetValueNames())
                        {
                            // Each value name is an instance name; on machine PC1 a value SQLEXPRESS
                            // becomes "PC1\SQLEXPRESS", and the default instance MSSQLSERVER is "PC1".
                            serverNameComboBox.Items.Add(valueName == "MSSQLSERVER" ? Environment.MachineName : Environment.MachineName + "\\" + valueName);
                        }
            }

            // This runs before the TextChanged handler is attached, so the initial fill leaves the
            // button's Enabled state as designed.
            serverNameComboBox.Text = Properties.Settings.Default.DefaultServer;
            // Index 0 is Windows Authentication. The combo and the login and password boxes are
            // created disabled, and every connection string here uses Integrated Security.
            authenticationTypeComboBox.SelectedIndex = 0;
            serverNameComboBox.TextChanged += ServerNameTextChanged;
        }

        private void ServerNameTextChanged(object sender, EventArgs e)
        {
            // Any non-empty text, even spaces, enables Connect; clearing the box disables it.
            connectButton.Enabled = serverNameComboBox.Text.Length != 0;
        }

        private void AttemptConnection(object sender, EventArgs e)
        {
            // The server text goes into the string exactly as typed.
            var connectionString = @"Data Source=" + serverNameComboBox.Text +
                                   ";Initial Catalog=AdvertisingProfitControl;Integrated Security=True;MultipleActiveResultSets=True;App=EntityFramework";
            // Mono's System.Transactions rolls back a committed SqlClient transaction when the
            // connection lets go of it, so under Mono connections stay out of TransactionScope.
            if (Type.GetType("Mono.Runtime") != null) connectionString += ";Enlist=false";

            try
            {
                // The probe leaves out Initial Catalog so it succeeds before the database exists;
                // the 2-second timeout limits how long the UI blocks on an unreachable server.
                using (SqlConnection conn = new SqlConnection(@"Data Source=" + serverNameComboBox.Text + ";Integrated Security=True;MultipleActiveResultSets=True;App=EntityFramework;Connection Timeout=2"))
                {
                    // Open throws SqlException for an unreachable server or a failed login;
                    // control then goes to the catch below and skips every step after it.
                    conn.Open();
                    conn.Close();
                }

                // Save below writes every setting, so this string persists only when the server
                // changed; otherwise it lasts for this session only.
                Properties.Settings.Default.ConnectionString = connectionString;

                // Comparing with the stored name means settings are written only when the server
                // changed.
                if (Properties.Settings.Default.DefaultServer != serverNameComboBox.Text)
                {
                    Properties.Settings.Default.DefaultServer = serverNameComboBox.Text;
                    Properties.Settings.Default.Save();
                }
                ConnectionSuccessful = true;

                // The context uses the full string with the catalog, which the probe left out.
                var connection = new AdvertisingProfitControlDbContext(connectionString);
                informationLabel.Text = "Connection successful! Preparing main form...";
                // Forces the label to repaint now, because Initialize below blocks the UI thread.
                informationLabel.Invalidate();
                informationLabel.Update();
                informationLabel.Refresh();
                // With false, the initializer runs only if it has not already run in this app
                // domain.
                connection.Database.Initialize(false);
                // Closes the context's underlying connection before the form closes itself.
                connection.Database.Connection.Close();
                this.Close();
            }
            catch (SqlException exception)
            {
                // Only SqlException is handled here; other exceptions, including any from
                // Initialize, propagate.
                MessageBox.Show(exception.Message, "Connection Failed", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                informationLabel.Text = "Failed to connect to a database.";
            }
        }
        /// <summary>
        /// Shows DatabaseRecovery modally and returns when it closes.
        /// </summary>
        private void backupRestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var backupRestoreWindow = new DatabaseRecovery();
            backupRestoreWindow.ShowDialog();
        }

        private void checkIntegrityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the string last placed in settings, by AttemptConnection or an earlier save, if
            // there is one.
            var connectionString = Properties.Settings.Default.ConnectionString;
            // Falls back to the typed server name when no connection string is stored.
            if (connectionString == string.Empty)
            {
                connectionString = @"Data Source=" + serverNameComboBox.Text +
                                   ";Initial Catalog=AdvertisingProfitControl;Integrated Security=True;MultipleActiveResultSets=True;App=EntityFramework";
            }
            
            // ShowDialog blocks until the integrity form closes.
            var integrityForm = new FrmIntegrityCheck(connectionString);
            integrityForm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Connect is the AcceptButton, so Enter runs AttemptConnection. Check Integrity is the
        /// only item wired under the Database Tools menu.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLoginForm));
            this.serverNameLabel = new System.Windows.Forms.Label();
            this.authenticationTypeLabel = new System.Windows.Forms.Label();
            this.connectButton = new System.Windows.Forms.Button();
            this.authenticationTypeComboBox = new System.Windows.Forms.ComboBox();
            this.loginLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.loginTextBox = new System.Windows.Forms.TextBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.serverNameComboBox = new System.Windows.Forms.ComboBox();
            this.informationLabel = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.databaseToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkIntegrityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // serverNameLabel
            // 
            this.serverNameLabel.AutoSize = true;
            this.serverNameLabel.Location = new System.Drawing.Point(22, 53);
            this.serverNameLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.serverNameLabel.Name = "serverNameLabel";
            this.serverNameLabel.Size = new System.Drawing.Size(105, 20);
            this.serverNameLabel.TabIndex = 1;
            this.serverNameLabel.Text = "Server Name:";
            // 
            // authenticationTypeLabel
            // 
            this.authenticationTypeLabel.AutoSize = true;
            this.authenticationTypeLabel.Location = new System.Drawing.Point(15, 108);
            this.authenticationTypeLabel.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.authenticationTypeLabel.Name = "authenticationTypeLabel";
            this.authenticationTypeLabel.Size = new System.Drawing.Size(116, 20);
            this.authenticationTypeLabel.TabIndex = 3;
            this.authenticationTypeLabel.Text = "Authentication:";
            // 
            // connectButton
            // 
            this.connectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.connectButton.Location = new System.Drawing.Point(421, 257);
            this.connectButton.Margin = new System.Windows.Forms.Padding(5);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(128, 35);
            this.connectButton.TabIndex = 5;
            this.connectButton.Text = "Connect";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.AttemptConnection);
            // 
            // authenticationTypeComboBox
            // 
            this.authenticationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.authenticationTypeComboBox.Enabled = false;
            this.authenticationTypeComboBox.FormattingEnabled = true;
            this.authenticationTypeComboBox.Items.AddRange(new object[] {
            "Windows Authentication",
            "SQL Server Authentication"});
            this.authenticationTypeComboBox.Location = new System.Drawing.Point(146, 108);
            this.authenticationTypeComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.authenticationTypeComboBox.MaxDropDownItems = 5;
            this.authenticationTypeComboBox.Name = "authenticationTypeComboBox";
            this.authenticationTypeComboBox.Size = new System.Drawing.Size(230, 28);
            this.authenticationTypeComboBox.TabIndex = 2;
            // 
            // loginLabel
            // 
            this.loginLabel.AutoSize = true;
            this.loginLabel.Location = new System.Drawing.Point(77, 163);
            this.loginLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.loginLabel.Name = "loginLabel";
            this.loginLabel.Size = new System.Drawing.Size(52, 20);
            this.loginLabel.TabIndex = 6;
            this.loginLabel.Text = "Login:";
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(46, 218);
            this.passwordLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(82, 20);
            this.passwordLabel.TabIndex = 7;
            this.passwordLabel.Text = "Password:";
            // 
            // loginTextBox
            // 
            this.loginTextBox.Enabled = false;
            this.loginTextBox.Location = new System.Drawing.Point(146, 163);
            this.loginTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.loginTextBox.Name = "loginTextBox";
            this.loginTextBox.Size = new System.Drawing.Size(230, 26);
            this.loginTextBox.TabIndex = 3;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Enabled = false;
            this.passwordTextBox.Location = new System.Drawing.Point(146, 216);
            this.passwordTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.passwordTextBox.Size = new System.Drawing.Size(230, 26);
            this.passwordTextBox.TabIndex = 4;
            // 
            // serverNameComboBox
            // 
            this.serverNameComboBox.FormattingEnabled = true;
            this.serverNameComboBox.Location = new System.Drawing.Point(146, 53);
            this.serverNameComboBox.Margin = new System.Windows.Forms.Padding(2);
            this.serverNameComboBox.Name = "serverNameComboBox";
            this.serverNameComboBox.Size = new System.Drawing.Size(371, 28);
            this.serverNameComboBox.TabIndex = 1;
            // 
            // informationLabel
            // 
            this.informationLabel.AutoSize = true;
            this.informationLabel.Location = new System.Drawing.Point(10, 256);
            this.informationLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(0, 20);
            this.informationLabel.TabIndex = 11;
            // 
            // mainMenu
            // 
            this.mainMenu.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseToolsToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.mainMenu.Size = new System.Drawing.Size(562, 33);
            this.mainMenu.TabIndex = 12;
            this.mainMenu.Text = "menuStrip1";
            // 
            // databaseToolsToolStripMenuItem
            // 
            this.databaseToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkIntegrityToolStripMenuItem});
            this.databaseToolsToolStripMenuItem.Name = "databaseToolsToolStripMenuItem";
            this.databaseToolsToolStripMenuItem.Size = new System.Drawing.Size(144, 29);
            this.databaseToolsToolStripMenuItem.Text = "&Database Tools";
            // 
            // checkIntegrityToolStripMenuItem
            // 
            this.checkIntegrityToolStripMenuItem.Name = "checkIntegrityToolStripMenuItem";
            this.checkIntegrityToolStripMenuItem.Size = new System.Drawing.Size(214, 30);
            this.checkIntegrityToolStripMenuItem.Text = "&Check Integrity";
            this.checkIntegrityToolStripMenuItem.Click += new System.EventHandler(this.checkIntegrityToolStripMenuItem_Click);
            // 
            // FrmLoginForm
            // 
            this.AcceptButton = this.connectButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 305);
            this.Controls.Add(this.informationLabel);
            this.Controls.Add(this.serverNameComboBox);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.loginTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.loginLabel);
            this.Controls.Add(this.authenticationTypeComboBox);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.authenticationTypeLabel);
            this.Controls.Add(this.serverNameLabel);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.Name = "FrmLoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connect to Database";
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
