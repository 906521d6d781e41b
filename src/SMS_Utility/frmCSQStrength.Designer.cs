namespace SMS_Utility
{
    partial class frmCSQStrength
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblCSQ;
        private System.Windows.Forms.ProgressBar pgbCSQ;
        private System.Windows.Forms.Button btnRead;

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
            this.lblCSQ = new System.Windows.Forms.Label();
            this.pgbCSQ = new System.Windows.Forms.ProgressBar();
            this.btnRead = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblCSQ
            // 
            this.lblCSQ.AutoSize = true;
            this.lblCSQ.Location = new System.Drawing.Point(12, 15);
            this.lblCSQ.Name = "lblCSQ";
            this.lblCSQ.Size = new System.Drawing.Size(50, 12);
            this.lblCSQ.TabIndex = 0;
            this.lblCSQ.Text = "CSQ : --";
            // 
            // pgbCSQ
            // 
            this.pgbCSQ.Location = new System.Drawing.Point(12, 40);
            this.pgbCSQ.Maximum = 31;
            this.pgbCSQ.Name = "pgbCSQ";
            this.pgbCSQ.Size = new System.Drawing.Size(260, 23);
            this.pgbCSQ.TabIndex = 1;
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(197, 75);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(75, 23);
            this.btnRead.TabIndex = 2;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // frmCSQStrength
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 110);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.pgbCSQ);
            this.Controls.Add(this.lblCSQ);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCSQStrength";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Signal Quality";
            this.Shown += new System.EventHandler(this.frmCSQStrength_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
