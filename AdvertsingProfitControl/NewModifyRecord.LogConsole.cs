using System.Windows.Forms;

namespace AdvertsingProfitControl
{
    public partial class NewModifyRecord : Form
    {
        #region Static Variables

        /// <summary>
        /// Static instance of the logging console form
        /// </summary>
        private static readonly FrmLogConsole LogConsole = FrmLogConsole.GetStaticInstance;

        #endregion

    }
}
