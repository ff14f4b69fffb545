using System;
using System.Windows.Forms;

namespace EDT_File_Manager
{
    /// <summary>
    /// Edits the settings that ConfigurationManager keeps and writes them back to the file Form1
    /// loads; lastId and pageNumber are not shown and are written back unchanged.
    /// </summary>
    public partial class frmSettings : Form
    {
        public frmSettings()
        {
            InitializeComponent();
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            txtUserName.Text = ConfigurationManager.UserName;
            txtUserID.Text = ConfigurationManager.UserID;
            txtPassword.Text = ConfigurationManager.Password;
            txtServiceID.Text = ConfigurationManager.MOHID;
            txtConformanceKey.Text = ConfigurationManager.ConformanceKey;
            txtServiceAddress.Text = ConfigurationManager.serviceAddress;
            txtUploadDirectory.Text = ConfigurationManager.uploadDirectory;
            txtDownloadDirectory.Text = ConfigurationManager.downloadDirectory;
            txtLogDirectory.Text = ConfigurationManager.logDirectory;
            txtCertificatePath.Text = ConfigurationManager.certificatePath;
            txtHCVServiceAddress.Text = ConfigurationManager.HCVServiceAddress;
            txtHCVConformanceKey.Text = ConfigurationManager.HCVConformanceKey;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ConfigurationManager.UserName = txtUserName.Text;
            ConfigurationManager.UserID = txtUserID.Text;
            ConfigurationManager.Password = txtPassword.Text;
            ConfigurationManager.MOHID = txtServiceID.Text;
            ConfigurationManager.ConformanceKey = txtConformanceKey.Text;
            ConfigurationManager.serviceAddress = txtServiceAddress.Text;
            ConfigurationManager.uploadDirectory = txtUploadDirectory.Text;
            ConfigurationManager.downloadDirectory = txtDownloadDirectory.Text;
            ConfigurationManager.logDirectory = txtLogDirectory.Text;
            ConfigurationManager.certificatePath = txtCertificatePath.Text;
            ConfigurationManager.HCVServiceAddress = txtHCVServiceAddress.Text;
            ConfigurationManager.HCVConformanceKey = txtHCVConformanceKey.Text;
            ConfigurationManager.SaveConfiguration("MCEDTConfig.txt");
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
