namespace SMS_Utility
{
    partial class frmVersion
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblModule;
        private System.Windows.Forms.Label lblFirmware;
        private System.Windows.Forms.Label lblUtility;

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
            this.lblModule = new System.Windows.Forms.Label();
            this.lblFirmware = new System.Windows.Forms.Label();
            this.lblUtility = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblModule
            // 
            this.lblModule.AutoSize = true;
            this.lblModule.Location = new System.Drawing.Point(12, 15);
            this.lblModule.Name = "lblModule";
            this.lblModule.Size = new System.Drawing.Size(60, 12);
            this.lblModule.TabIndex = 0;
            this.lblModule.Text = "Module :";
            // 
            // lblFirmware
            // 
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Location = new System.Drawing.Point(12, 40);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new System.Drawing.Size(110, 12);
            this.lblFirmware.TabIndex = 1;
            this.lblFirmware.Text = "Firmware revision :";
            // 
            // lblUtility
            // 
            this.lblUtility.AutoSize = true;
            this.lblUtility.Location = new System.Drawing.Point(12, 65);
            this.lblUtility.Name = "lblUtility";
            this.lblUtility.Size = new System.Drawing.Size(200, 12);
            this.lblUtility.TabIndex = 2;
            // 
            // frmVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 95);
            this.Controls.Add(this.lblUtility);
            this.Controls.Add(this.lblFirmware);
            this.Controls.Add(this.lblModule);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVersion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Version";
            this.Shown += new System.EventHandler(this.frmVersion_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
