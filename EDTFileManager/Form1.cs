/*
 * Validates a health card number and version code through an MCEDTClient and reports the outcome
 * in a text box, a per-card text file and dated log files. In interactive use the button builds
 * one HCVRequest from the text boxes and hooks the client's status, error, progress and result
 * events to the form's handlers. With command-line arguments, the constructor sends the same
 * request itself, waits on the Locked flag until the result or error handler clears it, and then
 * ends the process. Every event handler first re-invokes itself on the form's thread when raised
 * from another one, because each touches controls or shared state. The log helpers share one
 * pattern: the configured log directory, or the application base directory if that does not exist,
 * and one file per day opened for append.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using clMCEDTClient;

using clMCEDTClient.Events;

namespace EDT_File_Manager
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set true only by the unattended path in the constructor, just before its request, and
        /// cleared by the result and error handlers; the constructor's wait loop watches it.
        /// </summary>
        private bool Locked = false;
        /// <summary>
        /// Records the selected tab index each time a validation request is sent.
        /// </summary>
        private int activeTab = 0;

        /// <summary>
        /// argslength is only tested for being above zero; the values themselves come from
        /// Environment.GetCommandLineArgs.
        /// </summary>
        public Form1(int argslength)
        {

            // Sets the process-wide protocols before any client is created, so every connection
            // made afterwards offers only TLS 1.1 or 1.2.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            InitializeComponent();
            // A relative name, so it resolves against the current working directory unless a third
            // argument replaces it.
            string configFile = "MCEDTConfig.txt";
            if (argslength > 0)
            {
                // Element 0 is the program path, so indexes 1 to 3 are the health number, the
                // version code and the configuration file name.
                string[] args = Environment.GetCommandLineArgs();
                // get all three arguments
                if (args[1].Length > 0)
                {
                    txtHCVNumber.Text = args[1];
                }
                if (args[2].Length > 0)
                {
                    txtVersionNumber.Text = args[2];
                }
                //Perform Validation
                btnHCVValidatCommand.PerformClick();
                if (args[3].Length > 0)
                {
                    configFile = args[3];
                }
            }
            // Configuration loads only after the arguments are read, because args[3] may name the
            // file. The configured HIN and VC fill only what the arguments left empty.
            ConfigurationManager.LoadConfiguration(configFile);
            if (txtHCVNumber.Text.Length == 0)
            {
                txtHCVNumber.Text = ConfigurationManager.HIN;
            }
            if (txtVersionNumber.Text.Length == 0)
            {
                txtVersionNumber.Text = ConfigurationManager.VC;
            }
            // The unattended path repeats the button's request building, but it also sets Locked
            // and subscribes to ValidateResult before sending.
            if (argslength > 0)
            {
                // are there any parameters to process?
                MCEDTClient processClient = new MCEDTClient(
                ConfigurationManager.HCVServiceAddress,
                ConfigurationManager.UserID,
                ConfigurationManager.Password,
                ConfigurationManager.HCVConformanceKey,
                ConfigurationManager.MOHID,
                ConfigurationManager.certificatePath,
                "");

                processClient.ResponseReceiveIncrement += ResponseReceiveProgress;
                processClient.StatusUpdateEvent += StatusUpdate;
                processClient.ErrorResponse += ErrorRaised;
                HCVRequest hcvItem = new HCVRequest();
                hcvItem.healthNumber = txtHCVNumber.Text;
                hcvItem.versionCode = txtVersionNumber.Text;
                List<HCVRequest> searches = new List<HCVRequest>();
                // A fee service code is attached only when one was typed; otherwise
                // feeServiceCodes is left unset.
                if (txtFeeServiceCode.Text.Length > 0)
                {
                    hcvItem.feeServiceCodes = new List<string>();
                    hcvItem.feeServiceCodes.Add(txtFeeServiceCode.Text);
                }

                searches.Add(hcvItem);
                processClient.ValidateResult += HCVValidationResultHandler;
                activeTab = tbMassOperations.SelectedIndex;
                pbHCVValidation.Value = 0;
                // Must be true before HCVRequest runs, because an early result or error clears it
                // and the loop below would otherwise never end.
                Locked = true;
                processClient.HCVRequest(searches);
                // Pumps messages, so that handlers marshalled to this thread can run, until the
                // result or an error clears Locked; then ends the process, with exit code 0 only
                // when a result came back.
                while (Locked)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                // Environment.Exit ends the process from inside the constructor, so the
                // constructor never returns to its caller. The designer leaves Maximum at the
                // ProgressBar default of 100, and only the result handler sets Value to it; a run
                // that ends in ErrorRaised exits with 1.
                Environment.Exit(pbHCVValidation.Value == pbHCVValidation.Maximum ? 0 : 1);
            }

        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
   
            // ShowDialog is modal, so ShowHideConformance runs only after the settings window is
            // closed.
            frmSettings Settings = new frmSettings();
            Settings.ShowDialog(this);
            ShowHideConformance();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgDownloads_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Builds a fresh client and a one-item request list from the current text boxes on each
        /// click, reading credentials and addresses from ConfigurationManager at that moment.
        /// </summary>
        private void btnHCVValidatCommand_Click(object sender, EventArgs e)
        {
            MCEDTClient processClient = new MCEDTClient(
            ConfigurationManager.HCVServiceAddress,
            ConfigurationManager.UserID,
            ConfigurationManager.Password,
            ConfigurationManager.HCVConformanceKey,
            ConfigurationManager.MOHID,
            ConfigurationManager.certificatePath,
            "");

            processClient.ResponseReceiveIncrement += ResponseReceiveProgress;
            processClient.StatusUpdateEvent += StatusUpdate;
            processClient.ErrorResponse += ErrorRaised;
            HCVRequest hcvItem = new HCVRequest();
            hcvItem.healthNumber = txtHCVNumber.Text;
            hcvItem.versionCode = txtVersionNumber.Text;
            List<HCVRequest> searches = new List<HCVRequest>();
            if (txtFeeServiceCode.Text.Length > 0)
            {
                hcvItem.feeServiceCodes = new List<string>();
                hcvItem.feeServiceCodes.Add(txtFeeServiceCode.Text);
            }

            searches.Add(hcvItem);
            processClient.HCVRequest(searches);
            processClient.ValidateResult += HCVValidationResultHandler;
            activeTab = tbMassOperations.SelectedIndex;
            pbHCVValidation.Value = 0;

        }

        /// <summary>
        /// Receives the service's answer, fills the results box with the header audit fields and
        /// each returned person, and writes one text file per person.
        /// </summary>
        private void HCVValidationResultHandler(object sender, ValidateResponseArgs e)
        {
            // Invoke is synchronous, so the worker thread waits until the form's thread has
            // finished this handler.
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate() { HCVValidationResultHandler(sender, e); };
                this.Invoke(method);
                return;
            }

            // Filling the bar is the success signal the unattended path turns into exit code 0.
            pbHCVValidation.Value = pbHCVValidation.Maximum;
      
            // The first assignment replaces any text left from an earlier validation; every later
            // line appends with CRLF endings.
            txtHCVValidateResults.Text = "Service User: " + e.ResponseObject.originalRequest.SoapHeader.IDP.ServiceUserMUID + "\r\n";
            txtHCVValidateResults.Text += "End User: DormeVia" + "\r\n";
            txtHCVValidateResults.Text += "Request Audit UID: " + e.ResponseObject.originalRequest.SoapHeader.EBS.AuditId + "\r\n";
            txtHCVValidateResults.Text += "Response Audit UID: " + e.ResponseObject.auditUID + "\r\n";
            txtHCVValidateResults.Text += "Time/Date: " + e.ResponseObject.originalRequest.SoapHeader.Security.Timestamp.Created + "\r\n";

            // Each person gets a blank line, then its identity and response fields, then any fee
            // service details.
            foreach (clMCEDTClient.ClassTypes.HCVPerson patient in e.ResponseObject.results)
            {
                txtHCVValidateResults.Text += "\r\n";
                // Converted to UTC before formatting, and ToShortDateString follows the current
                // culture's short date pattern.
                txtHCVValidateResults.Text += "Date of birth: " + patient.dateOfBirth.ToUniversalTime().ToShortDateString() + "\r\n";
                txtHCVValidateResults.Text += "Gender: " + patient.gender + "\r\n";
                txtHCVValidateResults.Text += "First name: " + patient.firstName + "\r\n";
                txtHCVValidateResults.Text += "Last name: " + patient.lastName + "\r\n";
                txtHCVValidateResults.Text += "Second name: " + patient.secondName + "\r\n";
                txtHCVValidateResults.Text += "Response Action: " + patient.responseAction + "\r\n";
                txtHCVValidateResults.Text += "Response Code: " + patient.responseCode + "\r\n";
                txtHCVValidateResults.Text += "Response description: " + patient.responseDescription + "\r\n";
                txtHCVValidateResults.Text += "Response ID: " + patient.responseID + "\r\n";
                txtHCVValidateResults.Text += "Expiry: " + patient.expiryDate + "\r\n\r\n";
                // Fee details are listed only when the response carries them.
                if (patient.feeServiceDetails != null)
                {
                    foreach (clMCEDTClient.ClassTypes.FeeServiceDetails item in patient.feeServiceDetails)
                    {
                        txtHCVValidateResults.Text += "Fee Service Code: " + item.feeServiceCode + "\r\n";
                        txtHCVValidateResults.Text += "Fee Service Date: " + item.feeServiceDate.ToShortDateString() + "\r\n";
                        txtHCVValidateResults.Text += "Fee Service Response Code: " + item.feeServiceResponseCode + "\r\n";
                        txtHCVValidateResults.Text += "Fee Service Response Description: " + item.feeServiceResponseDescription + "\r\n\r\n";
                    }
                }

                

                // The name uses only the text boxes, for example "1234567890" and "AB" give
                // "1234567890AB.txt" in the working directory. Every person in results therefore
                // writes the same file, and it holds the last one after the loop.
                string validateFilename = txtHCVNumber.Text + txtVersionNumber.Text + ".txt";
                // Append is false, so each write replaces the file's earlier content.
                StreamWriter objWriteValidateFile = new StreamWriter(validateFilename, false);
                objWriteValidateFile.WriteLine("HIN: " + txtHCVNumber.Text);
                objWriteValidateFile.WriteLine("VERSION: " + txtVersionNumber.Text);
                objWriteValidateFile.WriteLine("lastName: " + patient.lastName);
                objWriteValidateFile.WriteLine("firstName: " + patient.firstName);
                objWriteValidateFile.WriteLine("secondName: " + patient.secondName);
                objWriteValidateFile.WriteLine("gender: " + patient.gender);
                objWriteValidateFile.WriteLine("dob: " + patient.dateOfBirth.ToUniversalTime().ToShortDateString());
                objWriteValidateFile.WriteLine("Response_Action: " + patient.responseAction);
                objWriteValidateFile.WriteLine("Response_Code: " + patient.responseCode);
                objWriteValidateFile.WriteLine("Response_description: " + patient.responseDescription);
                objWriteValidateFile.WriteLine("Response_ID: " + patient.responseID);
                objWriteValidateFile.WriteLine("Expiry: " + patient.expiryDate);
                objWriteValidateFile.WriteLine("Service User: " + e.ResponseObject.originalRequest.SoapHeader.IDP.ServiceUserMUID);  
                objWriteValidateFile.WriteLine("End User: DormeVia");
                objWriteValidateFile.WriteLine("Request_Audit_UID: " + e.ResponseObject.originalRequest.SoapHeader.EBS.AuditId);
                objWriteValidateFile.WriteLine("Response_Audit_UID: " + e.ResponseObject.auditUID);
                objWriteValidateFile.WriteLine("Time_Date: " + e.ResponseObject.originalRequest.SoapHeader.Security.Timestamp.Created);
                objWriteValidateFile.Close();



            }
            // Cleared after the loop and the file writes, so the unattended wait ends only once
            // all output exists.
            Locked = false;
            
        }

        /// <summary>
        /// Forwards the client's status text to the daily status log on the form's thread.
        /// </summary>
        private void StatusUpdate(object sender, StatusUpdateEventArgs e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate() { StatusUpdate(sender, e); };
                this.Invoke(method);
                return;
            }
            LogStatus(e.Status);
        }

        /// <summary>
        /// Records a failed request in both the status log and the audit log, with a fixed
        /// placeholder in place of a response UUID.
        /// </summary>
        private void ErrorRaised(object sender, ErrorEvent e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate() { ErrorRaised(sender, e); };
                this.Invoke(method);
                return;
            }
            LogStatus(e.Error.ErrorCode());
            AuditLog(e.Error.originalRequest, e.Error.ErrorCode(), false, "No UUID Returned.");
            // Cleared last, so that an unattended run waiting on Locked exits only once both
            // lines are written.
            Locked = false;
        }

        /// <summary>
        /// When raised on another thread it re-invokes itself on the form's thread; there it has no
        /// further steps.
        /// </summary>
        private void ResponseReceiveProgress(object sender, ResponseReceiveIncrementArgs e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = delegate() { ResponseReceiveProgress(sender, e); };
                this.Invoke(method); 
            }
        }

        private void ShowHideConformance()
        {
        }

        /// <summary>
        /// Writes the whole array to a new file, replacing any existing one. Any exception is
        /// printed to the console and turns into a false result instead of being rethrown.
        /// </summary>
        static public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                // Open file for writing
                System.IO.FileStream _FileStream =
                    new System.IO.FileStream(_FileName, System.IO.FileMode.Create,
                             System.IO.FileAccess.Write);
                // Writes a block of bytes to this stream using data from
                // a byte array.
                _FileStream.Write(_ByteArray, 0, _ByteArray.Length);

                // close file stream
                _FileStream.Close();

                return true;
            }
            catch (Exception _Exception)
            {
                // Error
                Console.WriteLine("Exception caught in process: {0}",
                                  _Exception.ToString());
            }

            // error occured, return false
            return false;
        }

        /// <summary>
        /// Appends one time-stamped line to a file named by the current date, so each day starts a
        /// new file.
        /// </summary>
        private void LogStatus(string StatusText)
        {

            string pathString = ConfigurationManager.logDirectory;

            if (Directory.Exists(pathString) == false)
            {
                pathString = AppDomain.CurrentDomain.BaseDirectory;
            }

            // MMddyyyy puts month, day and year with no separators into the name, and true opens
            // the file for append.
            using (StreamWriter writer = new StreamWriter(Path.Combine(pathString, "Log" + System.DateTime.Now.ToString("MMddyyyy") + ".txt"), true))
            {
                // hh with tt gives a 12-hour clock with an AM or PM marker.
                writer.WriteLine(System.DateTime.Now.ToString("hh:mm:ss tt") + ":  " + StatusText);
            }

        }

        /// <summary>
        /// Appends one comma-separated line with time, resource ID, file name and MOHID to the
        /// daily upload log.
        /// </summary>
        private void LogUpload(string ResourceID, string UploadFile)
        {

            string pathString = ConfigurationManager.logDirectory;

            if (Directory.Exists(pathString) == false)
            {
                pathString = AppDomain.CurrentDomain.BaseDirectory;
            }

            using (StreamWriter writer = new StreamWriter(Path.Combine(pathString, "UploadLog" + System.DateTime.Now.ToString("MMddyyyy") + ".txt"), true))
            {
                writer.WriteLine(System.DateTime.Now.ToString("hh:mm:ss tt") + ", " + ResourceID + ", " + UploadFile + ", " + ConfigurationManager.MOHID);
            }

        }

        /// <summary>
        /// Writes one fixed-width line per request: audit ID, UUID, MOHID, user name, request
        /// timestamp, elapsed seconds, operation name, then SUCCESS or FAILURE and the message.
        /// </summary>
        private void AuditLog(SerializableRequestLayout originalRequest, string errorMessage, bool success, string UUID)
        {

            string pathString = ConfigurationManager.logDirectory;

            if (Directory.Exists(pathString) == false)
            {
                pathString = AppDomain.CurrentDomain.BaseDirectory;
            }

            // The operation is the first non-null SoapBody member in this fixed order; if none is
            // set it stays empty and prints as 11 spaces.
            string method = "";
            if (originalRequest.SoapBody.delete != null)
            {
                method = "DELETE";
            }
            else if (originalRequest.SoapBody.Download != null)
            {
                method = "DOWNLOAD";
            }
            else if (originalRequest.SoapBody.getTypeList != null)
            {
                method = "GETTYPELIST";
            }
            else if (originalRequest.SoapBody.info != null)
            {
                method = "INFO";
            }
            else if (originalRequest.SoapBody.list != null)
            {
                method = "LIST";
            }
            else if (originalRequest.SoapBody.submit != null)
            {
                method = "SUBMIT";
            }
            else if (originalRequest.SoapBody.update != null)
            {
                method = "UPDATE";
            }
            else if (originalRequest.SoapBody.Upload != null)
            {
                method = "UPLOAD";
            }


            string result = "";
            if (success)
            {
                result = "SUCCESS";
            }
            else
            {
                result = "FAILURE";
            }

            // The timestamp must match "yyyy-MM-ddTHH:mm:ssK" exactly, or ParseExact throws. The
            // elapsed seconds are padded and then cut to 7 characters, so 3.1415926 prints as
            // "3.14159" and 2 as "2" followed by six spaces. Newlines are stripped from the
            // message so each entry stays on one line.
            using (StreamWriter writer = new StreamWriter(Path.Combine(pathString, "AuditLog" + System.DateTime.Now.ToString("MMddyyyy") + ".txt"), true))
            {
                writer.WriteLine(originalRequest.SoapHeader.EBS.AuditId.PadRight(40) + UUID.PadRight(40)
                    + ConfigurationManager.MOHID.PadRight(10) + ConfigurationManager.UserName.PadRight(50) + originalRequest.SoapHeader.Security.Timestamp.Created.PadRight(25)
                    +"Duration:" + System.DateTime.Now.Subtract(DateTime.ParseExact(originalRequest.SoapHeader.Security.Timestamp.Created, "yyyy-MM-ddTHH:mm:ssK",System.Globalization.CultureInfo.InvariantCulture)).TotalSeconds.ToString().PadRight(7).Substring(0,7) + method.PadRight(11) + result + " " + errorMessage.Replace("\n","").PadRight(100));
            }

        }

        /// <summary>
        /// Same layout as LogUpload, but written to the daily download log.
        /// </summary>
        private void LogDownload(string ResourceID, string DownloadFile)
        {

            string pathString = ConfigurationManager.logDirectory;

            if (Directory.Exists(pathString) == false)
            {
                pathString = AppDomain.CurrentDomain.BaseDirectory;
            }

            using (StreamWriter writer = new StreamWriter(Path.Combine(pathString, "DownloadLog" + System.DateTime.Now.ToString("MMddyyyy") + ".txt"), true))
            {
                writer.WriteLine(System.DateTime.Now.ToString("hh:mm:ss tt") + ", " + ResourceID + ", " + DownloadFile + ", " + ConfigurationManager.MOHID);
            }



        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        private void txtHCVValidateResults_TextChanged(object sender, EventArgs e)
        {

        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
    }
}
