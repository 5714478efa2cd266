namespace Mobster.Forms
{
    partial class MobsterUpdateForm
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
            this.messageLabel = new System.Windows.Forms.Label();
            this.whatsNewButton = new System.Windows.Forms.Button();
            this.downloadButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(336, 45);
            // 
            // whatsNewButton
            // 
            this.whatsNewButton.Location = new System.Drawing.Point(111, 66);
            this.whatsNewButton.Name = "whatsNewButton";
            this.whatsNewButton.Size = new System.Drawing.Size(75, 23);
            this.whatsNewButton.Text = "What's new";
            this.whatsNewButton.Click += new System.EventHandler(this.whatsNewButton_Click);
            // 
            // downloadButton
            // 
            this.downloadButton.Location = new System.Drawing.Point(192, 66);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new System.Drawing.Size(75, 23);
            this.downloadButton.Text = "Download";
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(273, 66);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.Text = "Close";
            // 
            // MobsterUpdateForm
            // 
            this.AcceptButton = this.downloadButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(360, 101);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.whatsNewButton);
            this.Controls.Add(this.downloadButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MobsterUpdateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mobster Update";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button whatsNewButton;
        private System.Windows.Forms.Button downloadButton;
        private System.Windows.Forms.Button closeButton;
    }
}
