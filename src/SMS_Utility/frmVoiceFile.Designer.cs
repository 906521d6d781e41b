namespace SMS_Utility
{
    partial class frmVoiceFile
    {
   
        
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvVFile;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tspStatus;
        private System.Windows.Forms.ToolStripStatusLabel tspPercent;
        private System.Windows.Forms.ToolStripProgressBar tspProgress;
        private System.Windows.Forms.ToolStripStatusLabel tspTime;
        private System.Windows.Forms.ToolStripStatusLabel tspSDCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn Channel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Existed;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileAtDevice;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileOnPC;
        private System.Windows.Forms.DataGridViewImageColumn Browse;
        private System.Windows.Forms.DataGridViewImageColumn Download;
        private System.Windows.Forms.DataGridViewImageColumn Delete;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVoiceFile));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvVFile = new System.Windows.Forms.DataGridView();
            this.Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Existed = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.FileAtDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileOnPC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Browse = new System.Windows.Forms.DataGridViewImageColumn();
            this.Download = new System.Windows.Forms.DataGridViewImageColumn();
            this.Delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tspSDCard = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspPercent = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspProgress = new System.Windows.Forms.ToolStripProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVFile)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvVFile
            // 
            this.dgvVFile.AllowUserToAddRows = false;
            this.dgvVFile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVFile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Channel,
            this.Value,
            this.Existed,
            this.FileAtDevice,
            this.FileOnPC,
            this.Browse,
            this.Download,
            this.Delete});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvVFile.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvVFile.Location = new System.Drawing.Point(0, 0);
            this.dgvVFile.MultiSelect = false;
            this.dgvVFile.Name = "dgvVFile";
            this.dgvVFile.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvVFile.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvVFile.RowTemplate.Height = 24;
            this.dgvVFile.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvVFile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvVFile.Size = new System.Drawing.Size(792, 483);
            this.dgvVFile.TabIndex = 0;
            this.dgvVFile.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvVFile_CellClick);
            // 
            // Channel
            // 
            this.Channel.HeaderText = "Channel";
            this.Channel.Name = "Channel";
            this.Channel.ReadOnly = true;
            this.Channel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Channel.Width = 75;
            // 
            // Value
            // 
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            this.Value.Width = 50;
            // 
            // Existed
            // 
            this.Existed.FalseValue = "";
            this.Existed.HeaderText = "Existed";
            this.Existed.IndeterminateValue = "DI0_ON.WAV";
            this.Existed.Name = "Existed";
            this.Existed.ReadOnly = true;
            this.Existed.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Existed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Existed.TrueValue = "";
            this.Existed.Width = 60;
            // 
            // FileAtDevice
            // 
            this.FileAtDevice.HeaderText = "File at Device";
            this.FileAtDevice.Name = "FileAtDevice";
            this.FileAtDevice.ReadOnly = true;
            // 
            // FileOnPC
            // 
            this.FileOnPC.HeaderText = "File on PC";
            this.FileOnPC.Name = "FileOnPC";
            this.FileOnPC.ReadOnly = true;
            this.FileOnPC.Width = 260;
            // 
            // Browse
            // 
            this.Browse.HeaderText = "Browse";
            this.Browse.Image = ((System.Drawing.Image)(resources.GetObject("Browse.Image")));
            this.Browse.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Browse.Name = "Browse";
            this.Browse.ReadOnly = true;
            this.Browse.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Browse.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Browse.Width = 60;
            // 
            // Download
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle1.NullValue")));
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(2);
            this.Download.DefaultCellStyle = dataGridViewCellStyle3;
            this.Download.HeaderText = "Download";
            this.Download.Image = ((System.Drawing.Image)(resources.GetObject("Download.Image")));
            this.Download.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Download.Name = "Download";
            this.Download.ReadOnly = true;
            this.Download.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Download.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Download.Width = 60;
            // 
            // Delete
            // 
            this.Delete.HeaderText = "Delete";
            this.Delete.Image = ((System.Drawing.Image)(resources.GetObject("Delete.Image")));
            this.Delete.Name = "Delete";
            this.Delete.ReadOnly = true;
            this.Delete.Width = 60;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspSDCard,
            this.tspStatus,
            this.tspTime,
            this.tspPercent,
            this.tspProgress});
            this.statusStrip1.Location = new System.Drawing.Point(0, 486);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(792, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // tspSDCard
            // 
            this.tspSDCard.AutoSize = false;
            this.tspSDCard.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tspSDCard.Name = "tspSDCard";
            this.tspSDCard.Size = new System.Drawing.Size(30, 17);
            this.tspSDCard.Text = "NO";
            // 
            // tspStatus
            // 
            this.tspStatus.AutoSize = false;
            this.tspStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tspStatus.Name = "tspStatus";
            this.tspStatus.Size = new System.Drawing.Size(480, 17);
            this.tspStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tspTime
            // 
            this.tspTime.AutoSize = false;
            this.tspTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tspTime.Name = "tspTime";
            this.tspTime.Size = new System.Drawing.Size(80, 17);
            // 
            // tspPercent
            // 
            this.tspPercent.AutoSize = false;
            this.tspPercent.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tspPercent.Name = "tspPercent";
            this.tspPercent.Size = new System.Drawing.Size(80, 17);
            // 
            // tspProgress
            // 
            this.tspProgress.Name = "tspProgress";
            this.tspProgress.Size = new System.Drawing.Size(100, 16);
            this.tspProgress.Visible = false;
            // 
            // frmVoiceFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 508);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dgvVFile);
            this.Name = "frmVoiceFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Voice File(User does not close the device when downloading a file)";
            this.Load += new System.EventHandler(this.frmVoiceFile_Load);
            this.Shown += new System.EventHandler(this.frmVoiceFile_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVoiceFile_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVFile)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
