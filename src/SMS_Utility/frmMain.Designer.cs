namespace SMS_Utility
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblCOMNum = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblBaudrate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsplblPortStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsplblMdevAddr = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsplblCmdStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspMainProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.ToolStp = new System.Windows.Forms.ToolStrip();
            this.tsp_cobCOM = new System.Windows.Forms.ToolStripComboBox();
            this.tspConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tspDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tspUpload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsp_btnVer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsp_btnSystem = new System.Windows.Forms.ToolStripSplitButton();
            this.signalQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmResetGT530 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDefaultParts = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsm_PINPUK = new System.Windows.Forms.ToolStripMenuItem();
            this.voiceFileManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.engineerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ofdOpenPrj = new System.Windows.Forms.OpenFileDialog();
            this.sfdSavePrj = new System.Windows.Forms.SaveFileDialog();
            this.menuStp = new System.Windows.Forms.MenuStrip();
            this.menuProject = new System.Windows.Forms.ToolStripMenuItem();
            this.prjNew = new System.Windows.Forms.ToolStripMenuItem();
            this.prjOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.prjSave = new System.Windows.Forms.ToolStripMenuItem();
            this.prjSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tspLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbLanguage = new System.Windows.Forms.ToolStripComboBox();
            this.tspExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tvwSysPars = new System.Windows.Forms.TreeView();
            this.dgvParsTable = new System.Windows.Forms.DataGridView();
            this.Parameters = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Discription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmeuGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1.SuspendLayout();
            this.ToolStp.SuspendLayout();
            this.menuStp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParsTable)).BeginInit();
            this.cmeuGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCOMNum,
            this.lblBaudrate,
            this.tsplblPortStatus,
            this.tsplblMdevAddr,
            this.tsplblCmdStatus,
            this.tspMainProgress});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lblCOMNum
            // 
            resources.ApplyResources(this.lblCOMNum, "lblCOMNum");
            this.lblCOMNum.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.lblCOMNum.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lblCOMNum.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.lblCOMNum.Name = "lblCOMNum";
            // 
            // lblBaudrate
            // 
            this.lblBaudrate.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            resources.ApplyResources(this.lblBaudrate, "lblBaudrate");
            this.lblBaudrate.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lblBaudrate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lblBaudrate.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.lblBaudrate.Name = "lblBaudrate";
            // 
            // tsplblPortStatus
            // 
            resources.ApplyResources(this.tsplblPortStatus, "tsplblPortStatus");
            this.tsplblPortStatus.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.tsplblPortStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsplblPortStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.tsplblPortStatus.Name = "tsplblPortStatus";
            // 
            // tsplblMdevAddr
            // 
            resources.ApplyResources(this.tsplblMdevAddr, "tsplblMdevAddr");
            this.tsplblMdevAddr.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsplblMdevAddr.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.tsplblMdevAddr.Name = "tsplblMdevAddr";
            // 
            // tsplblCmdStatus
            // 
            resources.ApplyResources(this.tsplblCmdStatus, "tsplblCmdStatus");
            this.tsplblCmdStatus.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.tsplblCmdStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsplblCmdStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.tsplblCmdStatus.Name = "tsplblCmdStatus";
            // 
            // tspMainProgress
            // 
            resources.ApplyResources(this.tspMainProgress, "tspMainProgress");
            this.tspMainProgress.Name = "tspMainProgress";
            // 
            // ToolStp
            // 
            this.ToolStp.AllowMerge = false;
            this.ToolStp.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsp_cobCOM,
            this.tspConnect,
            this.toolStripSeparator6,
            this.tspDownload,
            this.toolStripSeparator4,
            this.tspUpload,
            this.toolStripSeparator7,
            this.tsp_btnVer,
            this.toolStripSeparator5,
            this.tsp_btnSystem});
            resources.ApplyResources(this.ToolStp, "ToolStp");
            this.ToolStp.Name = "ToolStp";
            // 
            // tsp_cobCOM
            // 
            this.tsp_cobCOM.AutoCompleteCustomSource.AddRange(new string[] {
            resources.GetString("tsp_cobCOM.AutoCompleteCustomSource")});
            resources.ApplyResources(this.tsp_cobCOM, "tsp_cobCOM");
            this.tsp_cobCOM.Name = "tsp_cobCOM";
            this.tsp_cobCOM.SelectedIndexChanged += new System.EventHandler(this.tsp_cobCOM_SelectedIndexChanged);
            // 
            // tspConnect
            // 
            resources.ApplyResources(this.tspConnect, "tspConnect");
            this.tspConnect.Name = "tspConnect";
            this.tspConnect.Click += new System.EventHandler(this.tspConnect_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tspDownload
            // 
            resources.ApplyResources(this.tspDownload, "tspDownload");
            this.tspDownload.Name = "tspDownload";
            this.tspDownload.Click += new System.EventHandler(this.tspDownload_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tspUpload
            // 
            resources.ApplyResources(this.tspUpload, "tspUpload");
            this.tspUpload.Name = "tspUpload";
            this.tspUpload.Click += new System.EventHandler(this.tspUpload_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // tsp_btnVer
            // 
            resources.ApplyResources(this.tsp_btnVer, "tsp_btnVer");
            this.tsp_btnVer.Name = "tsp_btnVer";
            this.tsp_btnVer.Click += new System.EventHandler(this.tsp_btnVer_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsp_btnSystem
            // 
            this.tsp_btnSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.signalQualityToolStripMenuItem,
            this.tsmResetGT530,
            this.tsmDefaultParts,
            this.firmwareVersionToolStripMenuItem,
            this.tsm_PINPUK,
            this.voiceFileManagementToolStripMenuItem,
            this.engineerToolStripMenuItem});
            resources.ApplyResources(this.tsp_btnSystem, "tsp_btnSystem");
            this.tsp_btnSystem.Name = "tsp_btnSystem";
            // 
            // signalQualityToolStripMenuItem
            // 
            this.signalQualityToolStripMenuItem.Name = "signalQualityToolStripMenuItem";
            resources.ApplyResources(this.signalQualityToolStripMenuItem, "signalQualityToolStripMenuItem");
            this.signalQualityToolStripMenuItem.Click += new System.EventHandler(this.signalQualityToolStripMenuItem_Click);
            // 
            // tsmResetGT530
            // 
            this.tsmResetGT530.Name = "tsmResetGT530";
            resources.ApplyResources(this.tsmResetGT530, "tsmResetGT530");
            this.tsmResetGT530.Click += new System.EventHandler(this.tsmResetGT530_Click);
            // 
            // tsmDefaultParts
            // 
            this.tsmDefaultParts.Name = "tsmDefaultParts";
            resources.ApplyResources(this.tsmDefaultParts, "tsmDefaultParts");
            this.tsmDefaultParts.Click += new System.EventHandler(this.tsmDefaultParts_Click);
            // 
            // firmwareVersionToolStripMenuItem
            // 
            this.firmwareVersionToolStripMenuItem.Name = "firmwareVersionToolStripMenuItem";
            resources.ApplyResources(this.firmwareVersionToolStripMenuItem, "firmwareVersionToolStripMenuItem");
            this.firmwareVersionToolStripMenuItem.Click += new System.EventHandler(this.firmwareVersionToolStripMenuItem_Click);
            // 
            // tsm_PINPUK
            // 
            this.tsm_PINPUK.Name = "tsm_PINPUK";
            resources.ApplyResources(this.tsm_PINPUK, "tsm_PINPUK");
            this.tsm_PINPUK.Click += new System.EventHandler(this.tsm_PINPUK_Click);
            // 
            // voiceFileManagementToolStripMenuItem
            // 
            this.voiceFileManagementToolStripMenuItem.Name = "voiceFileManagementToolStripMenuItem";
            resources.ApplyResources(this.voiceFileManagementToolStripMenuItem, "voiceFileManagementToolStripMenuItem");
            this.voiceFileManagementToolStripMenuItem.Click += new System.EventHandler(this.voiceFileManagementToolStripMenuItem_Click);
            // 
            // engineerToolStripMenuItem
            // 
            this.engineerToolStripMenuItem.Name = "engineerToolStripMenuItem";
            resources.ApplyResources(this.engineerToolStripMenuItem, "engineerToolStripMenuItem");
            this.engineerToolStripMenuItem.Click += new System.EventHandler(this.engineerToolStripMenuItem_Click);
            // 
            // ofdOpenPrj
            // 
            resources.ApplyResources(this.ofdOpenPrj, "ofdOpenPrj");
            // 
            // sfdSavePrj
            // 
            resources.ApplyResources(this.sfdSavePrj, "sfdSavePrj");
            // 
            // menuStp
            // 
            this.menuStp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProject,
            this.tspLanguage,
            this.tspExit});
            resources.ApplyResources(this.menuStp, "menuStp");
            this.menuStp.MdiWindowListItem = this.menuProject;
            this.menuStp.Name = "menuStp";
            // 
            // menuProject
            // 
            this.menuProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prjNew,
            this.prjOpen,
            this.prjSave,
            this.prjSaveAs});
            resources.ApplyResources(this.menuProject, "menuProject");
            this.menuProject.Name = "menuProject";
            // 
            // prjNew
            // 
            this.prjNew.Name = "prjNew";
            resources.ApplyResources(this.prjNew, "prjNew");
            this.prjNew.Click += new System.EventHandler(this.prjNew_Click);
            // 
            // prjOpen
            // 
            this.prjOpen.Name = "prjOpen";
            resources.ApplyResources(this.prjOpen, "prjOpen");
            this.prjOpen.Click += new System.EventHandler(this.prjOpen_Click);
            // 
            // prjSave
            // 
            this.prjSave.Name = "prjSave";
            resources.ApplyResources(this.prjSave, "prjSave");
            this.prjSave.Click += new System.EventHandler(this.prjSave_Click);
            // 
            // prjSaveAs
            // 
            this.prjSaveAs.Name = "prjSaveAs";
            resources.ApplyResources(this.prjSaveAs, "prjSaveAs");
            this.prjSaveAs.Click += new System.EventHandler(this.prjSaveAs_Click);
            // 
            // tspLanguage
            // 
            this.tspLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmbLanguage});
            resources.ApplyResources(this.tspLanguage, "tspLanguage");
            this.tspLanguage.Name = "tspLanguage";
            // 
            // cmbLanguage
            // 
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.Items.AddRange(new object[] {
            resources.GetString("cmbLanguage.Items"),
            resources.GetString("cmbLanguage.Items1"),
            resources.GetString("cmbLanguage.Items2")});
            this.cmbLanguage.Name = "cmbLanguage";
            // 
            // tspExit
            // 
            resources.ApplyResources(this.tspExit, "tspExit");
            this.tspExit.Name = "tspExit";
            this.tspExit.Click += new System.EventHandler(this.tspExit_Click);
            // 
            // tvwSysPars
            // 
            this.tvwSysPars.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.tvwSysPars, "tvwSysPars");
            this.tvwSysPars.Name = "tvwSysPars";
            this.tvwSysPars.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvwSysPars.Nodes")))});
            this.tvwSysPars.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwSysPars_AfterSelect);
            this.tvwSysPars.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvwSysPars_MouseDown);
            this.tvwSysPars.MouseLeave += new System.EventHandler(this.tvwSysPars_MouseLeave);
            // 
            // dgvParsTable
            // 
            this.dgvParsTable.AllowUserToDeleteRows = false;
            this.dgvParsTable.AllowUserToResizeColumns = false;
            this.dgvParsTable.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvParsTable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvParsTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvParsTable.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvParsTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvParsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParsTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Parameters,
            this.Value,
            this.Discription});
            this.dgvParsTable.EnableHeadersVisualStyles = false;
            resources.ApplyResources(this.dgvParsTable, "dgvParsTable");
            this.dgvParsTable.MultiSelect = false;
            this.dgvParsTable.Name = "dgvParsTable";
            this.dgvParsTable.RowHeadersVisible = false;
            this.dgvParsTable.RowTemplate.Height = 24;
            this.dgvParsTable.TabStop = false;
            this.dgvParsTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParsTable_CellContentClick);
            this.dgvParsTable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParsTable_CellEndEdit);
            this.dgvParsTable.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParsTable_CellEnter);
            // 
            // Parameters
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Parameters.DefaultCellStyle = dataGridViewCellStyle3;
            this.Parameters.FillWeight = 70.466F;
            resources.ApplyResources(this.Parameters, "Parameters");
            this.Parameters.Name = "Parameters";
            this.Parameters.ReadOnly = true;
            this.Parameters.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Parameters.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Value
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Value.DefaultCellStyle = dataGridViewCellStyle4;
            this.Value.FillWeight = 150.2842F;
            resources.ApplyResources(this.Value, "Value");
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Discription
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Discription.DefaultCellStyle = dataGridViewCellStyle5;
            this.Discription.FillWeight = 70F;
            resources.ApplyResources(this.Discription, "Discription");
            this.Discription.Name = "Discription";
            this.Discription.ReadOnly = true;
            this.Discription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cmeuGroup
            // 
            this.cmeuGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddGroup,
            this.tsmiDelGroup});
            this.cmeuGroup.Name = "cmeuGroup";
            resources.ApplyResources(this.cmeuGroup, "cmeuGroup");
            this.cmeuGroup.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmeuGroup_MouseClick);
            // 
            // tsmiAddGroup
            // 
            this.tsmiAddGroup.Name = "tsmiAddGroup";
            resources.ApplyResources(this.tsmiAddGroup, "tsmiAddGroup");
            // 
            // tsmiDelGroup
            // 
            this.tsmiDelGroup.Name = "tsmiDelGroup";
            resources.ApplyResources(this.tsmiDelGroup, "tsmiDelGroup");
            // 
            // frmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.tvwSysPars);
            this.Controls.Add(this.dgvParsTable);
            this.Controls.Add(this.ToolStp);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStp);
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ToolStp.ResumeLayout(false);
            this.ToolStp.PerformLayout();
            this.menuStp.ResumeLayout(false);
            this.menuStp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParsTable)).EndInit();
            this.cmeuGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblBaudrate;
        private System.Windows.Forms.ToolStrip ToolStp;
        public System.Windows.Forms.ToolStripStatusLabel lblCOMNum;
        public System.Windows.Forms.ToolStripStatusLabel tsplblPortStatus;
        public System.Windows.Forms.ToolStripStatusLabel tsplblCmdStatus;
        private System.Windows.Forms.OpenFileDialog ofdOpenPrj;
        public System.Windows.Forms.ToolStripProgressBar tspMainProgress;
        private System.Windows.Forms.SaveFileDialog sfdSavePrj;
        private System.Windows.Forms.ToolStripSplitButton tsp_btnSystem;
        private System.Windows.Forms.ToolStripMenuItem tsmDefaultParts;
        private System.Windows.Forms.ToolStripMenuItem tsmResetGT530;
        private System.Windows.Forms.ToolStripButton tsp_btnVer;
        private System.Windows.Forms.ToolStripComboBox tsp_cobCOM;
        private System.Windows.Forms.MenuStrip menuStp;
        private System.Windows.Forms.ToolStripMenuItem menuProject;
        private System.Windows.Forms.ToolStripMenuItem prjNew;
        private System.Windows.Forms.ToolStripMenuItem prjOpen;
        private System.Windows.Forms.ToolStripMenuItem prjSave;
        private System.Windows.Forms.ToolStripMenuItem prjSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tspLanguage;
        private System.Windows.Forms.ToolStripComboBox cmbLanguage;
        private System.Windows.Forms.ToolStripMenuItem tspExit;
        private System.Windows.Forms.ToolStripButton tspUpload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tspDownload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tspConnect;
        private System.Windows.Forms.TreeView tvwSysPars;
        private System.Windows.Forms.DataGridView dgvParsTable;
        private System.Windows.Forms.ContextMenuStrip cmeuGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddGroup;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelGroup;
        private System.Windows.Forms.ToolStripStatusLabel tsplblMdevAddr;
        private System.Windows.Forms.ToolStripMenuItem signalQualityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tsm_PINPUK;
        private System.Windows.Forms.ToolStripMenuItem voiceFileManagementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem engineerToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Parameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Discription;
        private System.Windows.Forms.ToolStripMenuItem tsmiAlarmList;
    }
}
