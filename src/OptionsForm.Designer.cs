namespace Mobster
{
    partial class OptionsForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.usernameLabel = new System.Windows.Forms.Label();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.uploadLabel = new System.Windows.Forms.Label();
            this.uploadComboBox = new System.Windows.Forms.ComboBox();
            this.browsePlaylistCheckBox = new System.Windows.Forms.CheckBox();
            this.autoCheckBox = new System.Windows.Forms.CheckBox();
            this.checkNowButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new System.Drawing.Point(12, 15);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Text = "Username:";
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.Location = new System.Drawing.Point(120, 12);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(228, 20);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(12, 41);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Text = "Password:";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(120, 38);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(228, 20);
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // uploadLabel
            // 
            this.uploadLabel.AutoSize = true;
            this.uploadLabel.Location = new System.Drawing.Point(12, 75);
            this.uploadLabel.Name = "uploadLabel";
            this.uploadLabel.Text = "Upload statistics:";
            // 
            // uploadComboBox
            // 
            this.uploadComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uploadComboBox.Items.AddRange(new object[] {
            "Manually",
            "Hourly",
            "Daily",
            "Weekly",
            "Monthly"});
            this.uploadComboBox.Location = new System.Drawing.Point(120, 72);
            this.uploadComboBox.Name = "uploadComboBox";
            this.uploadComboBox.Size = new System.Drawing.Size(121, 21);
            // 
            // browsePlaylistCheckBox
            // 
            this.browsePlaylistCheckBox.AutoSize = true;
            this.browsePlaylistCheckBox.Location = new System.Drawing.Point(12, 105);
            this.browsePlaylistCheckBox.Name = "browsePlaylistCheckBox";
            this.browsePlaylistCheckBox.Text = "Open playlists in Mobster";
            // 
            // autoCheckBox
            // 
            this.autoCheckBox.AutoSize = true;
            this.autoCheckBox.Location = new System.Drawing.Point(12, 133);
            this.autoCheckBox.Name = "autoCheckBox";
            this.autoCheckBox.Text = "Check for updates at start";
            // 
            // checkNowButton
            // 
            this.checkNowButton.Location = new System.Drawing.Point(273, 129);
            this.checkNowButton.Name = "checkNowButton";
            this.checkNowButton.Size = new System.Drawing.Size(75, 23);
            this.checkNowButton.Text = "Check now";
            this.checkNowButton.Click += new System.EventHandler(this.checkNowButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(192, 172);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(273, 172);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(360, 207);
            this.Controls.Add(this.usernameLabel);
            this.Controls.Add(this.usernameTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.uploadLabel);
            this.Controls.Add(this.uploadComboBox);
            this.Controls.Add(this.browsePlaylistCheckBox);
            this.Controls.Add(this.autoCheckBox);
            this.Controls.Add(this.checkNowButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.TextBox usernameTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label uploadLabel;
        private System.Windows.Forms.ComboBox uploadComboBox;
        private System.Windows.Forms.CheckBox browsePlaylistCheckBox;
        private System.Windows.Forms.CheckBox autoCheckBox;
        private System.Windows.Forms.Button checkNowButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
