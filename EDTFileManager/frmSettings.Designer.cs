namespace EDT_File_Manager
{
    partial class frmSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUserID = new System.Windows.Forms.Label();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblServiceID = new System.Windows.Forms.Label();
            this.txtServiceID = new System.Windows.Forms.TextBox();
            this.lblConformanceKey = new System.Windows.Forms.Label();
            this.txtConformanceKey = new System.Windows.Forms.TextBox();
            this.lblServiceAddress = new System.Windows.Forms.Label();
            this.txtServiceAddress = new System.Windows.Forms.TextBox();
            this.lblUploadDirectory = new System.Windows.Forms.Label();
            this.txtUploadDirectory = new System.Windows.Forms.TextBox();
            this.lblDownloadDirectory = new System.Windows.Forms.Label();
            this.txtDownloadDirectory = new System.Windows.Forms.TextBox();
            this.lblLogDirectory = new System.Windows.Forms.Label();
            this.txtLogDirectory = new System.Windows.Forms.TextBox();
            this.lblCertificatePath = new System.Windows.Forms.Label();
            this.txtCertificatePath = new System.Windows.Forms.TextBox();
            this.lblHCVServiceAddress = new System.Windows.Forms.Label();
            this.txtHCVServiceAddress = new System.Windows.Forms.TextBox();
            this.lblHCVConformanceKey = new System.Windows.Forms.Label();
            this.txtHCVConformanceKey = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(12, 15);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(120, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "User name:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(140, 12);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(400, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // lblUserID
            // 
            this.lblUserID.AutoSize = true;
            this.lblUserID.Location = new System.Drawing.Point(12, 41);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(120, 13);
            this.lblUserID.TabIndex = 2;
            this.lblUserID.Text = "User ID:";
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(140, 38);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(400, 20);
            this.txtUserID.TabIndex = 3;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 67);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(120, 13);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(140, 64);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(400, 20);
            this.txtPassword.TabIndex = 5;
            // 
            // lblServiceID
            // 
            this.lblServiceID.AutoSize = true;
            this.lblServiceID.Location = new System.Drawing.Point(12, 93);
            this.lblServiceID.Name = "lblServiceID";
            this.lblServiceID.Size = new System.Drawing.Size(120, 13);
            this.lblServiceID.TabIndex = 6;
            this.lblServiceID.Text = "Service ID:";
            // 
            // txtServiceID
            // 
            this.txtServiceID.Location = new System.Drawing.Point(140, 90);
            this.txtServiceID.Name = "txtServiceID";
            this.txtServiceID.Size = new System.Drawing.Size(400, 20);
            this.txtServiceID.TabIndex = 7;
            // 
            // lblConformanceKey
            // 
            this.lblConformanceKey.AutoSize = true;
            this.lblConformanceKey.Location = new System.Drawing.Point(12, 119);
            this.lblConformanceKey.Name = "lblConformanceKey";
            this.lblConformanceKey.Size = new System.Drawing.Size(120, 13);
            this.lblConformanceKey.TabIndex = 8;
            this.lblConformanceKey.Text = "Conformance key:";
            // 
            // txtConformanceKey
            // 
            this.txtConformanceKey.Location = new System.Drawing.Point(140, 116);
            this.txtConformanceKey.Name = "txtConformanceKey";
            this.txtConformanceKey.Size = new System.Drawing.Size(400, 20);
            this.txtConformanceKey.TabIndex = 9;
            // 
            // lblServiceAddress
            // 
            this.lblServiceAddress.AutoSize = true;
            this.lblServiceAddress.Location = new System.Drawing.Point(12, 145);
            this.lblServiceAddress.Name = "lblServiceAddress";
            this.lblServiceAddress.Size = new System.Drawing.Size(120, 13);
            this.lblServiceAddress.TabIndex = 10;
            this.lblServiceAddress.Text = "EDT service address:";
            // 
            // txtServiceAddress
            // 
            this.txtServiceAddress.Location = new System.Drawing.Point(140, 142);
            this.txtServiceAddress.Name = "txtServiceAddress";
            this.txtServiceAddress.Size = new System.Drawing.Size(400, 20);
            this.txtServiceAddress.TabIndex = 11;
            // 
            // lblUploadDirectory
            // 
            this.lblUploadDirectory.AutoSize = true;
            this.lblUploadDirectory.Location = new System.Drawing.Point(12, 171);
            this.lblUploadDirectory.Name = "lblUploadDirectory";
            this.lblUploadDirectory.Size = new System.Drawing.Size(120, 13);
            this.lblUploadDirectory.TabIndex = 12;
            this.lblUploadDirectory.Text = "Upload directory:";
            // 
            // txtUploadDirectory
            // 
            this.txtUploadDirectory.Location = new System.Drawing.Point(140, 168);
            this.txtUploadDirectory.Name = "txtUploadDirectory";
            this.txtUploadDirectory.Size = new System.Drawing.Size(400, 20);
            this.txtUploadDirectory.TabIndex = 13;
            // 
            // lblDownloadDirectory
            // 
            this.lblDownloadDirectory.AutoSize = true;
            this.lblDownloadDirectory.Location = new System.Drawing.Point(12, 197);
            this.lblDownloadDirectory.Name = "lblDownloadDirectory";
            this.lblDownloadDirectory.Size = new System.Drawing.Size(120, 13);
            this.lblDownloadDirectory.TabIndex = 14;
            this.lblDownloadDirectory.Text = "Download directory:";
            // 
            // txtDownloadDirectory
            // 
            this.txtDownloadDirectory.Location = new System.Drawing.Point(140, 194);
            this.txtDownloadDirectory.Name = "txtDownloadDirectory";
            this.txtDownloadDirectory.Size = new System.Drawing.Size(400, 20);
            this.txtDownloadDirectory.TabIndex = 15;
            // 
            // lblLogDirectory
            // 
            this.lblLogDirectory.AutoSize = true;
            this.lblLogDirectory.Location = new System.Drawing.Point(12, 223);
            this.lblLogDirectory.Name = "lblLogDirectory";
            this.lblLogDirectory.Size = new System.Drawing.Size(120, 13);
            this.lblLogDirectory.TabIndex = 16;
            this.lblLogDirectory.Text = "Log directory:";
            // 
            // txtLogDirectory
            // 
            this.txtLogDirectory.Location = new System.Drawing.Point(140, 220);
            this.txtLogDirectory.Name = "txtLogDirectory";
            this.txtLogDirectory.Size = new System.Drawing.Size(400, 20);
            this.txtLogDirectory.TabIndex = 17;
            // 
            // lblCertificatePath
            // 
            this.lblCertificatePath.AutoSize = true;
            this.lblCertificatePath.Location = new System.Drawing.Point(12, 249);
            this.lblCertificatePath.Name = "lblCertificatePath";
            this.lblCertificatePath.Size = new System.Drawing.Size(120, 13);
            this.lblCertificatePath.TabIndex = 18;
            this.lblCertificatePath.Text = "Certificate path:";
            // 
            // txtCertificatePath
            // 
            this.txtCertificatePath.Location = new System.Drawing.Point(140, 246);
            this.txtCertificatePath.Name = "txtCertificatePath";
            this.txtCertificatePath.Size = new System.Drawing.Size(400, 20);
            this.txtCertificatePath.TabIndex = 19;
            // 
            // lblHCVServiceAddress
            // 
            this.lblHCVServiceAddress.AutoSize = true;
            this.lblHCVServiceAddress.Location = new System.Drawing.Point(12, 275);
            this.lblHCVServiceAddress.Name = "lblHCVServiceAddress";
            this.lblHCVServiceAddress.Size = new System.Drawing.Size(120, 13);
            this.lblHCVServiceAddress.TabIndex = 20;
            this.lblHCVServiceAddress.Text = "HCV service address:";
            // 
            // txtHCVServiceAddress
            // 
            this.txtHCVServiceAddress.Location = new System.Drawing.Point(140, 272);
            this.txtHCVServiceAddress.Name = "txtHCVServiceAddress";
            this.txtHCVServiceAddress.Size = new System.Drawing.Size(400, 20);
            this.txtHCVServiceAddress.TabIndex = 21;
            // 
            // lblHCVConformanceKey
            // 
            this.lblHCVConformanceKey.AutoSize = true;
            this.lblHCVConformanceKey.Location = new System.Drawing.Point(12, 301);
            this.lblHCVConformanceKey.Name = "lblHCVConformanceKey";
            this.lblHCVConformanceKey.Size = new System.Drawing.Size(120, 13);
            this.lblHCVConformanceKey.TabIndex = 22;
            this.lblHCVConformanceKey.Text = "HCV conformance key:";
            // 
            // txtHCVConformanceKey
            // 
            this.txtHCVConformanceKey.Location = new System.Drawing.Point(140, 298);
            this.txtHCVConformanceKey.Name = "txtHCVConformanceKey";
            this.txtHCVConformanceKey.Size = new System.Drawing.Size(400, 20);
            this.txtHCVConformanceKey.TabIndex = 23;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(384, 332);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 24;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(465, 332);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(556, 367);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUserID);
            this.Controls.Add(this.txtUserID);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblServiceID);
            this.Controls.Add(this.txtServiceID);
            this.Controls.Add(this.lblConformanceKey);
            this.Controls.Add(this.txtConformanceKey);
            this.Controls.Add(this.lblServiceAddress);
            this.Controls.Add(this.txtServiceAddress);
            this.Controls.Add(this.lblUploadDirectory);
            this.Controls.Add(this.txtUploadDirectory);
            this.Controls.Add(this.lblDownloadDirectory);
            this.Controls.Add(this.txtDownloadDirectory);
            this.Controls.Add(this.lblLogDirectory);
            this.Controls.Add(this.txtLogDirectory);
            this.Controls.Add(this.lblCertificatePath);
            this.Controls.Add(this.txtCertificatePath);
            this.Controls.Add(this.lblHCVServiceAddress);
            this.Controls.Add(this.txtHCVServiceAddress);
            this.Controls.Add(this.lblHCVConformanceKey);
            this.Controls.Add(this.txtHCVConformanceKey);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblUserName;
        internal System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserID;
        internal System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.Label lblPassword;
        internal System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblServiceID;
        internal System.Windows.Forms.TextBox txtServiceID;
        private System.Windows.Forms.Label lblConformanceKey;
        internal System.Windows.Forms.TextBox txtConformanceKey;
        private System.Windows.Forms.Label lblServiceAddress;
        internal System.Windows.Forms.TextBox txtServiceAddress;
        private System.Windows.Forms.Label lblUploadDirectory;
        internal System.Windows.Forms.TextBox txtUploadDirectory;
        private System.Windows.Forms.Label lblDownloadDirectory;
        internal System.Windows.Forms.TextBox txtDownloadDirectory;
        private System.Windows.Forms.Label lblLogDirectory;
        internal System.Windows.Forms.TextBox txtLogDirectory;
        private System.Windows.Forms.Label lblCertificatePath;
        internal System.Windows.Forms.TextBox txtCertificatePath;
        private System.Windows.Forms.Label lblHCVServiceAddress;
        internal System.Windows.Forms.TextBox txtHCVServiceAddress;
        private System.Windows.Forms.Label lblHCVConformanceKey;
        internal System.Windows.Forms.TextBox txtHCVConformanceKey;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btnCancel;
    }
}
