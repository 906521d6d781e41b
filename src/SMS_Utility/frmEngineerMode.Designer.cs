namespace SMS_Utility
{
    partial class frmEngineerMode
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMAddr;
        private System.Windows.Forms.NumericUpDown nudMAddr;
        private System.Windows.Forms.Label lblFCode;
        private System.Windows.Forms.NumericUpDown nudFCode;
        private System.Windows.Forms.Label lblStAddr;
        private System.Windows.Forms.NumericUpDown nudStAddr;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.NumericUpDown nudValue;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TextBox txtReply;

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
            this.lblMAddr = new System.Windows.Forms.Label();
            this.nudMAddr = new System.Windows.Forms.NumericUpDown();
            this.lblFCode = new System.Windows.Forms.Label();
            this.nudFCode = new System.Windows.Forms.NumericUpDown();
            this.lblStAddr = new System.Windows.Forms.Label();
            this.nudStAddr = new System.Windows.Forms.NumericUpDown();
            this.lblValue = new System.Windows.Forms.Label();
            this.nudValue = new System.Windows.Forms.NumericUpDown();
            this.btnSend = new System.Windows.Forms.Button();
            this.txtReply = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudMAddr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStAddr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMAddr
            // 
            this.lblMAddr.AutoSize = true;
            this.lblMAddr.Location = new System.Drawing.Point(12, 18);
            this.lblMAddr.Name = "lblMAddr";
            this.lblMAddr.Size = new System.Drawing.Size(90, 12);
            this.lblMAddr.TabIndex = 0;
            this.lblMAddr.Text = "Module Address";
            // 
            // nudMAddr
            // 
            this.nudMAddr.Location = new System.Drawing.Point(120, 15);
            this.nudMAddr.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.nudMAddr.Name = "nudMAddr";
            this.nudMAddr.Size = new System.Drawing.Size(80, 22);
            this.nudMAddr.TabIndex = 1;
            // 
            // lblFCode
            // 
            this.lblFCode.AutoSize = true;
            this.lblFCode.Location = new System.Drawing.Point(12, 48);
            this.lblFCode.Name = "lblFCode";
            this.lblFCode.Size = new System.Drawing.Size(90, 12);
            this.lblFCode.TabIndex = 2;
            this.lblFCode.Text = "Function Code";
            // 
            // nudFCode
            // 
            this.nudFCode.Location = new System.Drawing.Point(120, 45);
            this.nudFCode.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudFCode.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudFCode.Name = "nudFCode";
            this.nudFCode.Size = new System.Drawing.Size(80, 22);
            this.nudFCode.TabIndex = 3;
            this.nudFCode.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lblStAddr
            // 
            this.lblStAddr.AutoSize = true;
            this.lblStAddr.Location = new System.Drawing.Point(12, 78);
            this.lblStAddr.Name = "lblStAddr";
            this.lblStAddr.Size = new System.Drawing.Size(90, 12);
            this.lblStAddr.TabIndex = 4;
            this.lblStAddr.Text = "Start Address";
            // 
            // nudStAddr
            // 
            this.nudStAddr.Location = new System.Drawing.Point(120, 75);
            this.nudStAddr.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudStAddr.Name = "nudStAddr";
            this.nudStAddr.Size = new System.Drawing.Size(80, 22);
            this.nudStAddr.TabIndex = 5;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(12, 108);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(90, 12);
            this.lblValue.TabIndex = 6;
            this.lblValue.Text = "Count / Value";
            // 
            // nudValue
            // 
            this.nudValue.Location = new System.Drawing.Point(120, 105);
            this.nudValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudValue.Name = "nudValue";
            this.nudValue.Size = new System.Drawing.Size(80, 22);
            this.nudValue.TabIndex = 7;
            this.nudValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(220, 103);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 8;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtReply
            // 
            this.txtReply.Location = new System.Drawing.Point(12, 135);
            this.txtReply.Multiline = true;
            this.txtReply.Name = "txtReply";
            this.txtReply.ReadOnly = true;
            this.txtReply.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReply.Size = new System.Drawing.Size(283, 100);
            this.txtReply.TabIndex = 9;
            // 
            // frmEngineerMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 247);
            this.Controls.Add(this.txtReply);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.nudValue);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.nudStAddr);
            this.Controls.Add(this.lblStAddr);
            this.Controls.Add(this.nudFCode);
            this.Controls.Add(this.lblFCode);
            this.Controls.Add(this.nudMAddr);
            this.Controls.Add(this.lblMAddr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEngineerMode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Engineer Mode";
            this.Load += new System.EventHandler(this.frmEngineerMode_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
