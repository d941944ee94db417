namespace LansaLio
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.statusLabel = new System.Windows.Forms.Label();
            this.registerButton = new System.Windows.Forms.Button();
            this.unregisterButton = new System.Windows.Forms.Button();
            this.licenseURLLabel = new System.Windows.Forms.Label();
            this.licenseURLBox = new System.Windows.Forms.TextBox();
            this.licenseTagLabel = new System.Windows.Forms.Label();
            this.licenseTagBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // statusLabel
            //
            this.statusLabel.Location = new System.Drawing.Point(12, 12);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(430, 20);
            //
            // registerButton
            //
            this.registerButton.Location = new System.Drawing.Point(12, 38);
            this.registerButton.Name = "registerButton";
            this.registerButton.Size = new System.Drawing.Size(90, 25);
            this.registerButton.Text = "Register";
            this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
            //
            // unregisterButton
            //
            this.unregisterButton.Location = new System.Drawing.Point(108, 38);
            this.unregisterButton.Name = "unregisterButton";
            this.unregisterButton.Size = new System.Drawing.Size(90, 25);
            this.unregisterButton.Text = "Unregister";
            this.unregisterButton.Click += new System.EventHandler(this.unregisterButton_Click);
            //
            // licenseURLLabel
            //
            this.licenseURLLabel.Location = new System.Drawing.Point(12, 85);
            this.licenseURLLabel.Name = "licenseURLLabel";
            this.licenseURLLabel.Size = new System.Drawing.Size(85, 20);
            this.licenseURLLabel.Text = "License URL";
            //
            // licenseURLBox
            //
            this.licenseURLBox.Location = new System.Drawing.Point(100, 82);
            this.licenseURLBox.Name = "licenseURLBox";
            this.licenseURLBox.Size = new System.Drawing.Size(342, 20);
            //
            // licenseTagLabel
            //
            this.licenseTagLabel.Location = new System.Drawing.Point(12, 115);
            this.licenseTagLabel.Name = "licenseTagLabel";
            this.licenseTagLabel.Size = new System.Drawing.Size(85, 20);
            this.licenseTagLabel.Text = "License tag";
            //
            // licenseTagBox
            //
            this.licenseTagBox.Location = new System.Drawing.Point(100, 112);
            this.licenseTagBox.Name = "licenseTagBox";
            this.licenseTagBox.Size = new System.Drawing.Size(342, 20);
            //
            // okButton
            //
            this.okButton.Location = new System.Drawing.Point(286, 150);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // cancelButton
            //
            this.cancelButton.Location = new System.Drawing.Point(367, 150);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            //
            // Settings
            //
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(454, 187);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.registerButton);
            this.Controls.Add(this.unregisterButton);
            this.Controls.Add(this.licenseURLLabel);
            this.Controls.Add(this.licenseURLBox);
            this.Controls.Add(this.licenseTagLabel);
            this.Controls.Add(this.licenseTagBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Settings";
            this.Text = "LansaLio Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label statusLabel;
        internal System.Windows.Forms.Button registerButton;
        internal System.Windows.Forms.Button unregisterButton;
        internal System.Windows.Forms.Label licenseURLLabel;
        internal System.Windows.Forms.TextBox licenseURLBox;
        internal System.Windows.Forms.Label licenseTagLabel;
        internal System.Windows.Forms.TextBox licenseTagBox;
        internal System.Windows.Forms.Button okButton;
        internal System.Windows.Forms.Button cancelButton;
    }
}
