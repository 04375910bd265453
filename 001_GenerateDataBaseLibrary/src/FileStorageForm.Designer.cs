namespace GenerateDataBaseLibrary
{
    partial class FileStorageForm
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

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFileStorage = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblFileStorageLocation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtFileStorage
            // 
            this.txtFileStorage.Location = new System.Drawing.Point(12, 31);
            this.txtFileStorage.Name = "txtFileStorage";
            this.txtFileStorage.Size = new System.Drawing.Size(493, 20);
            this.txtFileStorage.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(511, 31);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(42, 20);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            // 
            // lblFileStorageLocation
            // 
            this.lblFileStorageLocation.AutoSize = true;
            this.lblFileStorageLocation.Location = new System.Drawing.Point(12, 9);
            this.lblFileStorageLocation.Name = "lblFileStorageLocation";
            this.lblFileStorageLocation.Size = new System.Drawing.Size(126, 13);
            this.lblFileStorageLocation.TabIndex = 2;
            this.lblFileStorageLocation.Text = "The file storage  location ";
            // 
            // FileStorageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 72);
            this.Controls.Add(this.lblFileStorageLocation);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFileStorage);
            this.Name = "WindowsStorageForm";
            this.Text = "WindowsStorageForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtFileStorage;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblFileStorageLocation;
    }
}
