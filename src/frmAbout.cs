using System.Windows.Forms;

namespace ZALLARIX
{
    /// <summary>
    /// Programmname und Version
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            this.InitializeComponent();
            this.lblProduct.Text = Application.ProductName;
            this.lblVersion.Text = "Version " + Application.ProductVersion;
        }

        /// <summary>
        /// Zeigt die Version der Hardware an
        /// </summary>
        /// <param name="_version">Versionstext, "" falls unbekannt</param>
        public void HardwareVersion(string _version)
        {
            this.lblHardware.Text = _version;
        }
    }
}
