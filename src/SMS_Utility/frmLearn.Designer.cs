namespace SMS_Utility
{
    partial class frmLearn
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblUtility;
        private System.Windows.Forms.Label lblModule;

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
            this.lblUtility = new System.Windows.Forms.Label();
            this.lblModule = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblUtility
            // 
            this.lblUtility.AutoSize = true;
            this.lblUtility.Location = new System.Drawing.Point(12, 15);
            this.lblUtility.Name = "lblUtility";
            this.lblUtility.Size = new System.Drawing.Size(200, 12);
            this.lblUtility.TabIndex = 0;
            // 
            // lblModule
            // 
            this.lblModule.AutoSize = true;
            this.lblModule.Location = new System.Drawing.Point(12, 40);
            this.lblModule.Name = "lblModule";
            this.lblModule.Size = new System.Drawing.Size(200, 12);
            this.lblModule.TabIndex = 1;
            // 
            // frmLearn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 70);
            this.Controls.Add(this.lblModule);
            this.Controls.Add(this.lblUtility);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLearn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Version";
            this.Load += new System.EventHandler(this.frmLearn_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
