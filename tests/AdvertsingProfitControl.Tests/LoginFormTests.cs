using System.Windows.Forms;
using AdvertsingProfitControl;
using AdvertsingProfitControl.Properties;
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
    }
}
