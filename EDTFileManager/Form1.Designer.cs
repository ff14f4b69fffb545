namespace EDT_File_Manager
{
    partial class Form1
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
            this.tbMassOperations = new System.Windows.Forms.TabControl();
            this.tbValidation = new System.Windows.Forms.TabPage();
            this.txtHCVValidateResults = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtFeeServiceCode = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtVersionNumber = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtHCVNumber = new System.Windows.Forms.TextBox();
            this.pbHCVValidation = new System.Windows.Forms.ProgressBar();
            this.btnHCVValidatCommand = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbMassOperations.SuspendLayout();
            this.tbValidation.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbMassOperations
            // 
            this.tbMassOperations.Controls.Add(this.tbValidation);
            this.tbMassOperations.Location = new System.Drawing.Point(9, 25);
            this.tbMassOperations.Margin = new System.Windows.Forms.Padding(2);
            this.tbMassOperations.Name = "tbMassOperations";
            this.tbMassOperations.SelectedIndex = 0;
            this.tbMassOperations.Size = new System.Drawing.Size(748, 413);
            this.tbMassOperations.TabIndex = 0;
            // 
            // tbValidation
            // 
            this.tbValidation.BackColor = System.Drawing.SystemColors.Control;
            this.tbValidation.Controls.Add(this.txtHCVValidateResults);
            this.tbValidation.Controls.Add(this.label12);
            this.tbValidation.Controls.Add(this.txtFeeServiceCode);
            this.tbValidation.Controls.Add(this.label11);
            this.tbValidation.Controls.Add(this.txtVersionNumber);
            this.tbValidation.Controls.Add(this.label10);
            this.tbValidation.Controls.Add(this.txtHCVNumber);
            this.tbValidation.Controls.Add(this.pbHCVValidation);
            this.tbValidation.Controls.Add(this.btnHCVValidatCommand);
            this.tbValidation.Location = new System.Drawing.Point(4, 22);
            this.tbValidation.Margin = new System.Windows.Forms.Padding(2);
            this.tbValidation.Name = "tbValidation";
            this.tbValidation.Size = new System.Drawing.Size(740, 387);
            this.tbValidation.TabIndex = 8;
            this.tbValidation.Text = "HCV Validation";
            // 
            // txtHCVValidateResults
            // 
            this.txtHCVValidateResults.Location = new System.Drawing.Point(16, 136);
            this.txtHCVValidateResults.Margin = new System.Windows.Forms.Padding(2);
            this.txtHCVValidateResults.Multiline = true;
            this.txtHCVValidateResults.Name = "txtHCVValidateResults";
            this.txtHCVValidateResults.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtHCVValidateResults.Size = new System.Drawing.Size(714, 236);
            this.txtHCVValidateResults.TabIndex = 37;
            this.txtHCVValidateResults.TextChanged += new System.EventHandler(this.txtHCVValidateResults_TextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(239, 16);
            this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(95, 13);
            this.label12.TabIndex = 36;
            this.label12.Text = "Fee Service Code:";
            // 
            // txtFeeServiceCode
            // 
            this.txtFeeServiceCode.Location = new System.Drawing.Point(337, 14);
            this.txtFeeServiceCode.Margin = new System.Windows.Forms.Padding(2);
            this.txtFeeServiceCode.Name = "txtFeeServiceCode";
            this.txtFeeServiceCode.Size = new System.Drawing.Size(132, 20);
            this.txtFeeServiceCode.TabIndex = 35;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 39);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 13);
            this.label11.TabIndex = 34;
            this.label11.Text = "Version #:";
            // 
            // txtVersionNumber
            // 
            this.txtVersionNumber.Location = new System.Drawing.Point(69, 37);
            this.txtVersionNumber.Margin = new System.Windows.Forms.Padding(2);
            this.txtVersionNumber.Name = "txtVersionNumber";
            this.txtVersionNumber.Size = new System.Drawing.Size(132, 20);
            this.txtVersionNumber.TabIndex = 33;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(28, 16);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(39, 13);
            this.label10.TabIndex = 32;
            this.label10.Text = "HCV#:";
            // 
            // txtHCVNumber
            // 
            this.txtHCVNumber.Location = new System.Drawing.Point(69, 14);
            this.txtHCVNumber.Margin = new System.Windows.Forms.Padding(2);
            this.txtHCVNumber.Name = "txtHCVNumber";
            this.txtHCVNumber.Size = new System.Drawing.Size(132, 20);
            this.txtHCVNumber.TabIndex = 31;
            // 
            // pbHCVValidation
            // 
            this.pbHCVValidation.Location = new System.Drawing.Point(16, 73);
            this.pbHCVValidation.Margin = new System.Windows.Forms.Padding(2);
            this.pbHCVValidation.Name = "pbHCVValidation";
            this.pbHCVValidation.Size = new System.Drawing.Size(712, 19);
            this.pbHCVValidation.TabIndex = 30;
            // 
            // btnHCVValidatCommand
            // 
            this.btnHCVValidatCommand.Location = new System.Drawing.Point(298, 97);
            this.btnHCVValidatCommand.Margin = new System.Windows.Forms.Padding(2);
            this.btnHCVValidatCommand.Name = "btnHCVValidatCommand";
            this.btnHCVValidatCommand.Size = new System.Drawing.Size(89, 28);
            this.btnHCVValidatCommand.TabIndex = 27;
            this.btnHCVValidatCommand.Text = "HCV Validation";
            this.btnHCVValidatCommand.UseVisualStyleBackColor = true;
            this.btnHCVValidatCommand.Click += new System.EventHandler(this.btnHCVValidatCommand_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileSettingsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(766, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // fileSettingsToolStripMenuItem
            // 
            this.fileSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileSettingsToolStripMenuItem.Name = "fileSettingsToolStripMenuItem";
            this.fileSettingsToolStripMenuItem.Size = new System.Drawing.Size(90, 20);
            this.fileSettingsToolStripMenuItem.Text = "File / Settings";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 463);
            this.Controls.Add(this.tbMassOperations);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Form1";
            this.Text = "DormeVia HCV!";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tbMassOperations.ResumeLayout(false);
            this.tbValidation.ResumeLayout(false);
            this.tbValidation.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tbMassOperations;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.TabPage tbValidation;
        internal System.Windows.Forms.Label label12;
        internal System.Windows.Forms.TextBox txtFeeServiceCode;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.TextBox txtVersionNumber;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.TextBox txtHCVNumber;
        private System.Windows.Forms.ProgressBar pbHCVValidation;
        private System.Windows.Forms.Button btnHCVValidatCommand;
        private System.Windows.Forms.TextBox txtHCVValidateResults;

    }
}
