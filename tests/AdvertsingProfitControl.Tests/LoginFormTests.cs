/*
 * Checks the login form's start-up state and which SQL Server instances it offers from the
 * registry. It also checks that connecting to localhost succeeds, saves the server as the default
 * and leaves the database created. Connecting to an address where nothing answers must fail with
 * one message. The registry test writes its keys before the form is built and removes them in a
 * finally block, so the keys are gone even when an assertion fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AdvertisingProfitControlData;
using AdvertsingProfitControl.Properties;
using Microsoft.Win32;
using Xunit;

namespace AdvertsingProfitControl.Tests
{
    public class LoginFormTests
    {
        [Fact]
        public void StartOpensConnectWindowWithSavedServer()
        {
            using (var form = new FrmLoginForm())
            {
                var serverName = (ComboBox)form.Controls["serverNameComboBox"];
                Assert.Equal("Connect to Database", form.Text);
                Assert.Equal(Settings.Default.DefaultServer, serverName.Text);
                Assert.NotNull(form.Icon);
                Assert.NotNull(form.MainMenuStrip);
            }
        }

        [Fact]
        public void InstalledSqlServerInstancesAreOfferedByName()
        {
            // The native view is used on a 64-bit system. This keeps the keys out of the
            // WOW6432Node redirection that a 32-bit process would otherwise get.
            var view = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
            using (var machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
            {
                using (var instances = machine.CreateSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL"))
                {
                    // The default instance MSSQLSERVER must be offered as the bare machine name.
                    // The named instance must be offered as machine\SQLEXPRESS, and ordering by
                    // length puts the bare name first.
                    instances.SetValue("MSSQLSERVER", "MSSQL15.MSSQLSERVER");
                    instances.SetValue("SQLEXPRESS", "MSSQL15.SQLEXPRESS");
                }
                try
                {
                    using (var form = new FrmLoginForm())
                    {
                        var offered = ((ComboBox)form.Controls["serverNameComboBox"]).Items.Cast<string>();
                        Assert.Equal(new[] { Environment.MachineName, Environment.MachineName + "\\SQLEXPRESS" }, offered.OrderBy(s => s.Length));
                    }
                }
                finally
                {
                    machine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Microsoft SQL Server");
                }
            }
        }

        [Fact]
        public void ConnectCreatesTheDatabase()
        {
            using (var form = new FrmLoginForm())
            {
                // Setting the combo box text is enough. No item has to be chosen from the list.
                form.Controls["serverNameComboBox"].Text = "localhost";
                Ui.Call(form, "AttemptConnection");

                Assert.True(form.ConnectionSuccessful);
                Assert.Equal("Connection successful! Preparing main form...", Ui.Field<Label>(form, "informationLabel").Text);
                // A successful connection saves the server as the new default, which the start-up
                // test reads back.
                Assert.Equal("localhost", Settings.Default.DefaultServer);
                using (var context = new AdvertisingProfitControlDbContext())
                    Assert.True(context.Database.Exists());
            }
        }

        [Fact]
        public void ConnectToAServerThatDoesNotAnswerFails()
        {
            using (var form = new FrmLoginForm())
            {
                // In SqlClient's "host,port" form this means localhost on port 1, where no server
                // answers.
                form.Controls["serverNameComboBox"].Text = "localhost,1";
                var windows = Ui.Answer(() => Ui.Call(form, "AttemptConnection"));

                Assert.Equal(new[] { "Connection Failed" }, windows);
                Assert.False(form.ConnectionSuccessful);
                Assert.Equal("Failed to connect to a database.", Ui.Field<Label>(form, "informationLabel").Text);
            }
        }
    }
}
