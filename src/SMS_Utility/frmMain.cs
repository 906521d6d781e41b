/*
 * Main window of a serial tool that edits a device's parameter tables in a tree-and-grid view,
 * saves them to project files, and moves them to and from the device over Modbus. Selecting a tree
 * node fills the grid from ParsInfo. The cell enter and end-edit handlers swap in combo or
 * checkbox cells, check the typed value and write it back to ParsInfo. Download flattens ParsInfo
 * into the static byte arrays of clsPartsInfo and sends them in register chunks; upload fills
 * those arrays from the device, then rebuilds ParsInfo and the phone-book nodes. Project files
 * hold the same three arrays in the same order. The connect handler opens the shared COMPort and
 * sets Current_Modbus_Address and ModuleName, which later device commands read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using SMS_Utility.Properties;


namespace SMS_Utility
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Shown as the window title; connect appends the detected model to it and disconnect puts
        /// it back unchanged.
        /// </summary>
        public static string UtilityVersion = "SMS-531 Utility UV1.2.0 2016/09/09"; //  利用Edit information區域寫入要修改的版本資訊
        /// <summary>
        /// Modbus slave address shared through this static field. It is zero until Mdev_GetMAddr
        /// succeeds, and a download can change it when the project holds a different address.
        /// </summary>
        public static byte Current_Modbus_Address = 0;
        public static byte ModuleName = 0;    //0:No device, 1:GT-531, 2:SMS-531, 3:GTP-230
        /// <summary>
        /// One port for the whole form: the COM combo sets its name, the load handler its framing,
        /// and connect and disconnect open and close it.
        /// </summary>
        public static SerialPort COMPort = new SerialPort();
        string strFileFormat = "#The Version of GT-531 Paramaters Format =FV01";

        /// <summary>
        /// Looks up the localized UI strings. Connect and disconnect compare the button text with
        /// its strlblConnect and strlblDisconnect entries, so those entries decide which branch a
        /// click takes.
        /// </summary>
        ResourceManager rm;
        public string strLanguage;
        public string strLanguageCode;

        /// <summary>
        /// Holds the editable parameter tables behind the grid, read and written through
        /// GetGridData and SetGridData. Its PartsInfo_To_MAddr and MAddr_To_PartsInfo calls bracket
        /// every transfer of the static byte arrays.
        /// </summary>
        clsPartsInfo ParsInfo = new clsPartsInfo();
        /// <summary>
        /// Built with the address as it stands at field initialisation, which is zero. The Mdev_*
        /// helpers put the address in every request, and reboot and recover pass the current one
        /// with Update_MAddr.
        /// </summary>
        clsModbus MdevCmd = new clsModbus(Current_Modbus_Address);
        /// <summary>
        /// Replaced by Mdev_ReadAI during connect; bytes 1 and 11 of its bdata then pick the model
        /// and the optional features.
        /// </summary>
        clsMData MdevData = new clsMData();

        /// <summary>
        /// File name of the open project, shown in the root node's text.
        /// </summary>
        string CurrentPrjName = "", CurrentPrjPath = "";
        
        /// <summary>
        /// Table kind of the selected node, one of the clsPartsInfo.TreeName_* values. Together
        /// with SelectedNode_Index it addresses every GetGridData and SetGridData call the cell
        /// handlers make.
        /// </summary>
        string SelectedNode_Type = "";
        /// <summary>
        /// Checkbox cell most recently placed in the value column by tvwSysPars_AfterSelect.
        /// </summary>
        DataGridViewCheckBoxCell dgchkParts = new DataGridViewCheckBoxCell();
        /// <summary>
        /// Cell entered last, recorded by dgvParsTable_CellEnter. A value of -1 means no cell, so
        /// tspDownload_Click commits a pending edit only when both indices are set; AfterSelect
        /// resets them.
        /// </summary>
        int dgvTableColumnIndex = -1, dgvTableRowIndex = -1;
        /// <summary>
        /// Combo cell swapped in by StartCellEdit. EndCellEdit reads its Value back, so the two
        /// calls have to pair up on the same cell.
        /// </summary>
        DataGridViewComboBoxCell dgcobParts = new DataGridViewComboBoxCell();

        /// <summary>
        /// Choices loaded into dgcobParts; rebuilt each time a combo cell is created.
        /// </summary>
        List<string> strItem = new List<string>();

        /// <summary>
        /// Reads the default language before the controls are built, then patches the tree node
        /// names and the Value column before any handler runs.
        /// </summary>
        public frmMain()
        {
            // Language 宣告
            strLanguage = strLanguageCode = Settings.Default.DefaultLang;

            InitializeComponent();
            // Mono's TreeNode does not restore the Names of the tree in frmMain.resx
            string[] strBranch = { "System", "ComInfo", "PBook", "AlarmSms" };
            // The names are assigned by position, so this array has to follow the order of the
            // root's children. AfterSelect, MouseDown, Refresh_PhoneBook and the cell handlers
            // find branches by these names, for example Nodes["PBook"].
            for (int i = 0; i < strBranch.Length; i++) tvwSysPars.Nodes[0].Nodes[i].Name = strBranch[i];
            // Mono keeps every cell of a read-only column read-only: the rows set their own (tvwSysPars_AfterSelect)
            Value.ReadOnly = false;
            
            // Let the software be the default language when initally developped.
            rm = new ResourceManager("SMS_Utility.Properties.Resources", Assembly.GetExecutingAssembly());

            this.Text = UtilityVersion;
        }


        /// <summary>
        /// Fills the port list and sets the serial framing. Setting SelectedIndex to 0 fires
        /// tsp_cobCOM_SelectedIndexChanged, which names the port COM1 and shows it in the status
        /// bar.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Starting at 1 with bound 18 lists COM1 through COM17.
            for (int i = 1; i < 18; i++)
            {
                tsp_cobCOM.Items.Add("COM" + i);
            }
            tsp_cobCOM.SelectedIndex = 0;

            // 115200 baud, no parity, one stop bit and 8 data bits; a read gives up after 1500 ms.
            COMPort.BaudRate = 115200;
            COMPort.Parity = System.IO.Ports.Parity.None;
            COMPort.StopBits = System.IO.Ports.StopBits.One;
            COMPort.DataBits = 8;
            COMPort.ReadTimeout = 1500;
        }


        #region ToolStrip
        // __________________________
        //  Toolstrip Function
        // __________________________
        private void tspConnect_Click(object sender, EventArgs e)
        {
            // One button toggles the link: its text, compared with the localized strings, decides
            // whether this click connects or disconnects. An empty port list ends the click at
            // once.
            if (tsp_cobCOM.Items.Count == 0)
            {
                return;
            }

            tsplblCmdStatus.ForeColor = Color.Blue;

            // Connect path: reopen the port, ask the device for its address, and on success read
            // model data that switches the optional parameter groups.
            if (tspConnect.Text == rm.GetString("strlblConnect"))
            {
                string strMsg = null;
                
                // 20160308
                // 確認設置的BaudRate開不開的起來,確認連線狀況
                try
                {
                    
                    // 開啟COM port, 讀取MAddr
                    if (COMPort.IsOpen)
                    {
                        // Closing first means a port left open is reopened with a fresh Open call.
                        COMPort.Close();
                        tsplblPortStatus.Text = "COM Port Closed";
                    }
                    // Open throws when the port is missing or busy. The catch below shows the
                    // message, and control then falls through to the cleanup at the end of the
                    // method.
                    COMPort.Open();
                    
                    tsplblPortStatus.Text = "COM Port Connected";

                    MdevCmd.ShowDebugMsg("CLOSE");
                    System.Threading.Thread.Sleep(200);

                    // Mdev_GetMAddr writes straight into the shared address field. On a failed
                    // query it leaves the previous value in place.
                    if (Mdev_GetMAddr(out Current_Modbus_Address))
                    {
                        tspConnect.Text = rm.GetString("strlblDisconnect");
                        this.Cursor = Cursors.Default;
                        strMsg = rm.GetString("strConnectToDev");
                        MessageBox.Show(strMsg);

                        tsplblCmdStatus.Text = strMsg;
                        tsplblMdevAddr.Text = Current_Modbus_Address.ToString();

                        // Download, upload, the learning button and the system menu are enabled
                        // only once the device has answered.
                        EnableConnectedFun();

                        // Reads 6 values starting at 19 into MdevData. The branches below key on
                        // byte 11 for the model and compare byte 1 with thresholds.
                        MdevCmd.Mdev_ReadAI(Current_Modbus_Address, 19, 6, out MdevData);
                        // 20160825 "Level Trigger / Edge Trigger" is for GT530.
                        if (MdevData.bdata[11].ToString("X") == "13")
                        {
                            // Byte 11 reading hex 13 selects GT-531. A byte 1 of 2 or more turns
                            // on alarm mode, and 3 or more also turns on the receive filter and
                            // the particular exception; a value of 2 gives alarm mode with both of
                            // the others off.
                            ModuleName = 1;
                            this.Text = UtilityVersion + " for GT-531";
                            tsmResetGT530.Text = "Reboot GT-531";
                            if (MdevData.bdata[1] >= 2)
                            {
                                ParsInfo.EnableAlarmMode();
                            }
                            else
                            {
                                ParsInfo.DisableAlarmMode();
                            }
                            if (MdevData.bdata[1] >= 3)
                            {
                                ParsInfo.EnableRecieveSMSFilter();
                                ParsInfo.EnableParticularException();
                            }
                            else
                            {
                                ParsInfo.DisableRecieveSMSFilter();
                                ParsInfo.DisableParticularException();
                            }
                        }
                        else if (MdevData.bdata[11].ToString("X") == "14")
                        {
                            // Hex 14 selects SMS-531, which always gets alarm mode; a byte 1 of 1
                            // or more adds the receive filter and the particular exception.
                            ModuleName = 2;
                            this.Text = UtilityVersion + " for SMS-531";
                            tsmResetGT530.Text = "Reboot SMS-531";
                            ParsInfo.EnableAlarmMode();

                            if (MdevData.bdata[1] >= 1)
                            {
                                ParsInfo.EnableRecieveSMSFilter();
                                ParsInfo.EnableParticularException();
                            }
                            else
                            {
                                ParsInfo.DisableRecieveSMSFilter();
                                ParsInfo.DisableParticularException();
                            }
                        }
                        // 20161027 "Level Trigger / Edge Trigger" is for GTP-230.
                        else if (MdevData.bdata[11].ToString("X") == "E6")
                        {
                            // Hex E6 selects GTP-230 with alarm mode only, and the filter and
                            // exception switched off.
                            ModuleName = 3;
                            this.Text = UtilityVersion + " for GTP-230";
                            tsmResetGT530.Text = "Reboot GTP-230";
                            ParsInfo.EnableAlarmMode();
                            ParsInfo.DisableRecieveSMSFilter();
                            ParsInfo.DisableParticularException();
                        }
                        else
                        {
                            // Any other value counts as no known device: ModuleName becomes 0 and
                            // alarm mode is off, but the link stays connected and the commands
                            // stay enabled.
                            ModuleName = 0;
                            ParsInfo.DisableAlarmMode();
                        }

                        // Redraws the grid for the current node with the feature settings just
                        // chosen. Null arguments work because the handler reads only
                        // tvwSysPars.SelectedNode.
                        tvwSysPars_AfterSelect(null, null);
                        // Returning here skips the failure cleanup at the end of the method.
                        return;
                    }
                    else
                    {

                        // A device that does not answer leaves the port open until the cleanup
                        // after this if chain closes it.
                        strMsg=rm.GetString("strNotConnectToDevice");
                        MessageBox.Show(strMsg);
                        
                    }
                    
                }
                catch (Exception exc)
                {
                    // Any failure, such as a port that cannot be opened, is shown and then handled
                    // by the same cleanup as a silent device.
                    MessageBox.Show(exc.Message);
                }
            }
            else if (tspConnect.Text == rm.GetString("strlblDisconnect"))
            {
                // Disconnect path: close the port, set the address to 0, disable the device
                // commands, turn alarm mode off, redraw the grid and restore the plain title.
                this.Cursor = Cursors.Default;
                COMPort.Close();
                tsplblPortStatus.Text = "COM Port Closed";
                tspConnect.Text = rm.GetString("strlblConnect");

                string strMsg = rm.GetString("strlblDisconnect");
                tsplblCmdStatus.Text = strMsg;

                Current_Modbus_Address = 0;
                tsplblMdevAddr.Text = Current_Modbus_Address.ToString();

                DisableConnectedFun();

                ParsInfo.DisableAlarmMode();
                tvwSysPars_AfterSelect(null, null);

                this.Text = UtilityVersion;
                return;
            }

            // 如果COM port開啟,但是讀取modbus address有問題
            this.Cursor = Cursors.Default;
            // Reached only after a failed connect attempt, or when the button text matches neither
            // string. It resets the status and address and closes the port, so the button stays on
            // Connect.
            tsplblPortStatus.Text = "COM Port Closed";
            Current_Modbus_Address = 0;
            tsplblMdevAddr.Text = Current_Modbus_Address.ToString();

            DisableConnectedFun();
            COMPort.Close();
        }


        /// <summary>
        /// Switching ports while connected first runs the disconnect branch of tspConnect_Click.
        /// The port is then closed before it is renamed, because SerialPort refuses a new PortName
        /// while it is open.
        /// </summary>
        private void tsp_cobCOM_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (tspConnect.Text == rm.GetString("strlblDisconnect"))
                {
                    tspConnect_Click(sender, e);    // another port: disconnect the one in use
                }
                if (COMPort.IsOpen)
                {
                    COMPort.Close();
                }

                // The combo text is used as the port name, for example "COM3".
                COMPort.PortName = tsp_cobCOM.Text;
                lblCOMNum.Text = COMPort.PortName;
            }
            catch
            {
            }
        }
        #endregion



        #region Modbus 指令 和下行/上傳 block
        // __________________________
        //  System 指令 function
        // __________________________
        private void tspDownload_Click(object sender, EventArgs e)
        {
            // Stays true only if all three writers succeed. A compound &= still calls every
            // writer, even after one has failed.
            bool flag = true;
            // Commits the cell the user may still be editing, so its value reaches ParsInfo before
            // the tables are flattened.
            if (dgvTableColumnIndex >= 0 && dgvTableRowIndex >= 0)
            {
                EndCellEdit(dgvTableColumnIndex, dgvTableRowIndex);
            }
            // Needs an open port and a device that answers the address query. The query also
            // refreshes Current_Modbus_Address, which every write below uses.
            if (COMPort.IsOpen == false || Mdev_GetMAddr(out Current_Modbus_Address) == false)
            {
                string strMsg = rm.GetString("strNotConnectToDevice");
                MessageBox.Show(strMsg);
                return;
            }
            
            // 防止COM made ERROR 代碼 1 的錯誤
            System.Threading.Thread.Sleep(100);

            DialogResult Result;


            string strmsg = rm.GetString("strIsDownLoadParts");
            string strtitle = rm.GetString("strDownLoadPartsTitle");
            Result = MessageBox.Show(strmsg, strtitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (Result != DialogResult.OK)
            {
                return;
            }


            // 防止COM made ERROR 代碼 1 的錯誤
            MdevCmd.ShowDebugMsg("CLOSE");
            System.Threading.Thread.Sleep(200);

            // Lets the closed dialog repaint before the long transfer blocks the UI thread.
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;

            string strStatus = rm.GetString("strSetting");
            tsplblCmdStatus.Text = strStatus;
            this.Refresh();

            tspMainProgress.Visible = true;
            tspMainProgress.Value = 0;

            // Flattens ParsInfo into clsPartsInfo.bSystem, bPhoneBook and bAlarmMessage, the
            // arrays the three writers send.
            ParsInfo.PartsInfo_To_MAddr();

            // Order matters: the system block may switch to a new device address partway through,
            // and the later blocks read GetMdevAddress, so they go to that new address.
            flag &= Mdev_WritetoSystem();
            flag &= Mdev_WritetoPGroup();
            flag &= Mdev_WritetoAlarmMsg();

            // The writers add 20 + 24 + 40 = 84 points in all; the bar is then set to full.
            tspMainProgress.Value = 100;
            if (flag)
            {
                strStatus = rm.GetString("strDownloadSuccess");
                tsplblCmdStatus.Text = strStatus;
                MessageBox.Show(strStatus);

            }
            else
            {
                strStatus = rm.GetString("strDownloadFail");
                tsplblCmdStatus.Text = strStatus;
                MessageBox.Show(strStatus);

            }

            this.Cursor = Cursors.Default;
            tspMainProgress.Visible = false;
            tspMainProgress.Value = 0;
        }

        private void tspUpload_Click(object sender, EventArgs e)
        {
            // Same flag pattern as download: every reader runs, even after one has failed.
            bool flag = true;

            // Same connection check as download, which also refreshes the address the readers use.
            if (COMPort.IsOpen == false || Mdev_GetMAddr(out Current_Modbus_Address) == false)
            {
                string strMsg = rm.GetString("strNotConnectToDevice");
                MessageBox.Show(strMsg);
                return;
            }

            // 防止COM made ERROR 代碼 1 的錯誤
            System.Threading.Thread.Sleep(100);

            DialogResult Result;


            string strmsg = rm.GetString("strIsUpLoadParts");
            string strtitle = rm.GetString("strUpLoadPartsTitle");
            Result = MessageBox.Show(strmsg,strtitle,MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (Result!=DialogResult.OK)
            {
                return;
            }

            // 防止COM made ERROR 代碼 1 的錯誤
            MdevCmd.ShowDebugMsg("CLOSE");
            System.Threading.Thread.Sleep(200);

            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;


            string strStatus = rm.GetString("strReading");
            tsplblCmdStatus.Text = strStatus;
            this.Refresh();

            tspMainProgress.Visible = true;
            tspMainProgress.Value = 0;

            // Readers copy straight into the static arrays, so when a later reader fails the
            // earlier blocks are already replaced while ParsInfo still holds the old tables.
            flag &= Mdev_ReadFromSystem();
            flag &= Mdev_ReadFromPGroup();
            flag &= Mdev_ReadFromAlarmMsg();


            // Readers add 20 + 22 + 40 = 82 points; the bar is then set to full.
            tspMainProgress.Value = 100; //進度條顯示
            tvwSysPars.Nodes[0].Collapse();
            // Clears the highlight MouseLeave left on the last node before the tree is rebuilt.
            if (preSelectNode != null)
            {
                preSelectNode.BackColor = Color.White;
                preSelectNode.ForeColor = Color.Black;
            }


            if (flag)
            {
                // Resets ParsInfo and refills it from the uploaded arrays, then rebuilds the group
                // nodes from the new phone-book tables before the grid is redrawn.
                ParsInfo.DefaultData();
                ParsInfo.MAddr_To_PartsInfo();

                Refresh_PhoneBook();

                tvwSysPars_AfterSelect(null, null);
                strStatus = rm.GetString("strUploadSuccess");
                tsplblCmdStatus.Text = strStatus;
                MessageBox.Show(strStatus);

                tvwSysPars.ExpandAll();
            }
            else
            {
                
                strStatus = rm.GetString("strUploadFail");
                tsplblCmdStatus.Text = strStatus;
                MessageBox.Show(strStatus);

            }


            this.Cursor = Cursors.Default;
            tspMainProgress.Visible = false;
            tspMainProgress.Value = 0;
        }

        #endregion



        #region Modbus 指令 function
        // __________________________
        //  Modbus 指令 function
        // __________________________
        private bool Mdev_GetMAddr(out byte bAddr)
        {
            // Asks the device for its address with function code 65, which lies in the range
            // Modbus leaves for user-defined functions. The request goes to address 0 and asks for
            // register 199 with a length of one.
            clsMData MdevData = new clsMData();

            MdevData.maddr = 0;
            MdevData.fcode = 65;
            MdevData.staddr = 199;
            MdevData.addrlen = 1;
            MdevCmd.SendCmd(ref MdevData);

            // On success the address is byte 1 of the reply data. On error the current address
            // comes back unchanged, so callers that pass Current_Modbus_Address keep their value.
            bAddr = (MdevData.errcode != 0) ? Current_Modbus_Address : MdevData.bdata[1];

            if (MdevData.errcode != 0) return false;

            return true;
        }


        /// <summary>
        /// Writes one coil with function code 5. "ON" sends 0xFF00 and any other text sends 0x0000,
        /// the two coil states the Modbus standard defines.
        /// </summary>
        private bool Mdev_WritetoDO(ushort bAddr, string strState)
        {
            clsMData MdevData = new clsMData();

            MdevData.maddr = GetMdevAddress();
            MdevData.fcode = 5;
            MdevData.staddr = bAddr;
            MdevData.addrlen = 1;
            MdevData.wdata = (ushort)(strState == "ON" ? 0xff00 : 0x0000);
            MdevCmd.SendCmd(ref MdevData);

            if (MdevData.errcode != 0) return false;

            return true;
        }


        /// <summary>
        /// Sends the 512-register system block with function code 16, in chunks of at most 123
        /// registers, the largest a single write-multiple request may carry. Coil 209 is switched
        /// on afterwards.
        /// </summary>
        private bool Mdev_WritetoSystem()
        {
            clsMData MdevData = new clsMData();
            ushort MaxLen = 123;
            int RestLen = 512;
            int bptr = 0;
            bool flag = true;

            MdevData.maddr = GetMdevAddress();
            MdevData.fcode = 16;

            // Change levelmode to reset its relative setting
            if ( ParsInfo.GetGridData(clsPartsInfo.TreeName_SYSTEM, 0, 1, 5) == "Level Trigger") // level mode
            {
                // In Level Trigger mode the per-channel settings are zeroed before sending.
                // Channel i clears bytes (256+i)*2 and the byte after it, so channel 0 clears
                // bytes 512 and 513; the last channel instead clears bytes 418 and 419.
                for (int i = 0; i < clsPartsInfo.iAlarmChannel_Max; i++)
                {
                    if (i == (clsPartsInfo.iAlarmChannel_Max - 1))
                    {
                        clsPartsInfo.bSystem[418] = 0;
                        clsPartsInfo.bSystem[419] = 0;
                    } else
                    {
                        clsPartsInfo.bSystem[(256 + i) * 2] = 0;
                        clsPartsInfo.bSystem[(256 + i) * 2 + 1] = 0;
                    }

                }
            }

            // For 512 registers the chunks start at 0, 123, 246, 369 and 492, and the last one
            // carries 20. RestLen then drops to -103, which ends the loop.
            while (RestLen > 0)
            {

                MdevData.staddr = (ushort)(MaxLen * bptr);
                MdevData.addrlen = (ushort)(RestLen >= MaxLen ? MaxLen : RestLen);
                MdevData.bcount = (ushort)(MdevData.addrlen * 2);
                // The byte offset is the register start times two; register 246 starts at byte 492
                // of bSystem.
                Array.Copy(clsPartsInfo.bSystem,
                        MdevData.staddr * 2, MdevData.bdata, 0, MdevData.bcount);

                MdevCmd.SendCmd(ref MdevData);

                // A failed chunk aborts the whole block, and no coil write follows.
                if (MdevData.errcode != 0) return false;


                bptr += 1;
                RestLen -= MaxLen;
                // Once registers 0 to 245 are written, a project address that differs from the
                // current one becomes the target of the remaining chunks and is shown in the
                // status bar.
                if (bptr == 2 && GetPrjPartsMAddr() != GetMdevAddress())
                {
                    WriteMdevAddress(GetPrjPartsMAddr());
                    // 20160308 避免修改Modbus address 有問題
                    MdevData.maddr = GetMdevAddress();
                    tsplblMdevAddr.Text = MdevData.maddr.ToString();
                }
                // Five chunks at 4 points each add 20 to the bar.
                tspMainProgress.Value += 4;
                Application.DoEvents();
                // A 110 ms pause between requests; every block transfer in this form uses the same
                // spacing.
                System.Threading.Thread.Sleep(110);
            }

            // Coil 209 goes on after the block, followed by a 1 s pause. The coil write's result
            // becomes this method's result.
            flag = Mdev_WritetoDO(209, "ON");
            System.Threading.Thread.Sleep(1000);

            return flag;
        }

        // Edit the phonebook 
        private bool Mdev_WritetoPGroup()
        {
            // Writes two phone-book groups of 1360 registers each. Group g starts at register
            // 30000 + g*2048 and at byte g*4096 of bPhoneBook.
            clsMData MdevLocalData = new clsMData();
            ushort MaxLen = 123;
            int RestLen = 1360;
            int bptr = 0;
            int bcntr = 0;
            bool flag = true;

            MdevLocalData.maddr = GetMdevAddress();
            MdevLocalData.fcode = 16;

            
            for (int gcntr = 0; gcntr < 2; gcntr++)
            {
                // Each group takes 11 chunks of 123 registers plus a last one of 7 (1360 - 1353):
                // 12 requests, adding 12 to the bar.
                RestLen = 1360;
                bcntr = 0;
                while (RestLen > 0)
                {

                    MdevLocalData.staddr = (ushort)(30000 + gcntr * 2048 + MaxLen * bcntr);
                    MdevLocalData.addrlen = (ushort)(RestLen >= MaxLen ? MaxLen : RestLen);
                    MdevLocalData.bcount = (ushort)(MdevLocalData.addrlen * 2);
                    // The byte offset is (register - 30000) * 2; group 1, chunk 2 starts at (2048
                    // + 246) * 2 = 4588.
                    bptr = (gcntr * 2048 + MaxLen * bcntr)*2;
                    Array.Copy(clsPartsInfo.bPhoneBook, bptr,
                                MdevLocalData.bdata, 0, MdevLocalData.bcount);

                    MdevCmd.SendCmd(ref MdevLocalData);
                    if(MdevLocalData.errcode != 0) return false;

                    bcntr += 1;
                    RestLen -= MaxLen;
                    tspMainProgress.Value += 1;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(110);
                }
                // Each group ends with coil 209 on and a 1 s pause. A failed coil write stops the
                // remaining groups.
                flag = Mdev_WritetoDO(209, "ON");
                if (flag == false) return false;
                System.Threading.Thread.Sleep(1000);
            }
            return true;
        }

        // Edit the Message contex of certain alarm channal.
        private bool Mdev_WritetoAlarmMsg()
        {
            // Writes eight alarm-message groups of 1728 registers, group g starting at register
            // 10000 + g*2048 and at byte g*4096 of bAlarmMessage.
            clsMData MdevLocalData = new clsMData();
            ushort MaxLen = 123;
            int RestLen = 1728;
            int bptr = 0;
            int bcntr = 0;
            bool flag = true;

            MdevLocalData.maddr = GetMdevAddress();
            MdevLocalData.fcode = 16;

            for (int gcntr = 0; gcntr < 8; gcntr++) // Alarm group
            {
                // 1728 registers make 14 chunks of 123 plus one of 6, so 15 requests per group.
                RestLen = 1728;
                bcntr = 0;
                while (RestLen > 0) // Alarm unit
                {

                    MdevLocalData.staddr = (ushort)(10000 + gcntr * 2048 + MaxLen * bcntr);
                    MdevLocalData.addrlen = (ushort)(RestLen >= MaxLen ? MaxLen : RestLen);
                    MdevLocalData.bcount = (ushort)(MdevLocalData.addrlen * 2);
                    bptr = (gcntr * 2048 + MaxLen * bcntr) * 2;
                    Array.Copy(clsPartsInfo.bAlarmMessage, bptr,
                                MdevLocalData.bdata, 0, MdevLocalData.bcount);

                    MdevCmd.SendCmd(ref MdevLocalData);
                    if (MdevLocalData.errcode != 0) return false;

                    bcntr += 1;
                    RestLen -= MaxLen;
                    // Bumps the bar after chunks 1, 4, 7, 10 and 13: five points per group, 40
                    // over the eight groups.
                    if (bcntr % 3 == 1)
                    {
                        tspMainProgress.Value += 1;
                    }
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(110);
                }
                // Same per-group coil write and pause as the phone-book writer.
                flag = Mdev_WritetoDO(209, "ON");
                if (flag == false) return false;
                System.Threading.Thread.Sleep(1000);
            }
            return true;
        }

        // 回傳功能
        private bool Mdev_ReadFromSystem()
        {
            // Reads the system block back with function code 3, in chunks of up to 125 registers,
            // the most one read request may return.
            clsMData MdevData = new clsMData();
            ushort MaxLen = 125;
            int RestLen = 512;
            int bptr = 0;

            MdevData.maddr = GetMdevAddress();
            MdevData.fcode = 3;

            // For 512 registers the chunks start at 0, 125, 250, 375 and 500, and the last one
            // reads 12; five chunks add 20 to the bar.
            while (RestLen > 0)
            {

                MdevData.staddr = (ushort)(MaxLen * bptr);
                MdevData.addrlen = (ushort)(RestLen >= MaxLen ? MaxLen : RestLen);
                MdevCmd.SendCmd(ref MdevData);
                if (MdevData.errcode != 0) return false;

                // Copies the reply's bcount bytes to byte staddr*2 of bSystem, the same layout the
                // writer sends from.
                Array.Copy(MdevData.bdata, 0, clsPartsInfo.bSystem, MdevData.staddr * 2, MdevData.bcount);

                bptr += 1;
                RestLen -= MaxLen;
                tspMainProgress.Value += 4;
                Application.DoEvents();
                System.Threading.Thread.Sleep(110);
            }
            System.Threading.Thread.Sleep(200);
            return true;
        }


        private bool Mdev_ReadFromPGroup()
        {
            // Reads both phone-book groups into bPhoneBook with the writer's register and byte
            // layout, only in 125-register chunks.
            clsMData MdevData = new clsMData();
            ushort MaxLen = 125;
            int RestLen = 1360;
            int bptr = 0;
            int bcntr = 0;

            MdevData.maddr = GetMdevAddress();
            MdevData.fcode = 3;

            for (int gcntr = 0; gcntr < 2; gcntr++)
            {
                // 1360 registers give 10 chunks of 125 plus one of 110: 11 requests per group, 22
                // points for both groups.
                RestLen = 1360;
                bcntr = 0;
                while (RestLen > 0)
                {

                    MdevData.staddr = (ushort)(30000 + gcntr * 2048 + MaxLen * bcntr);
                    MdevData.addrlen = (ushort)(RestLen >= MaxLen ? MaxLen : RestLen);
                    MdevCmd.SendCmd(ref MdevData);
                    if (MdevData.errcode != 0) return false;

                    // The offset (g*2048 + 125*b)*2 equals (register - 30000)*2, so the data lands
                    // where Mdev_WritetoPGroup took it from.
                    bptr = (gcntr* 2048 + MaxLen * bcntr)*2;
                    Array.Copy(MdevData.bdata, 0, clsPartsInfo.bPhoneBook, bptr, MdevData.bcount);

                    bcntr += 1;
                    RestLen -= MaxLen;
                    tspMainProgress.Value += 1;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(110);
                }
                System.Threading.Thread.Sleep(200);
            }
            return true;
        }

        private bool Mdev_ReadFromAlarmMsg()
        {
            // Reads the eight alarm-message groups into bAlarmMessage, with the same layout as
            // Mdev_WritetoAlarmMsg.
            clsMData MdevData = new clsMData();
            ushort MaxLen = 125;
            int RestLen = 1728;
            int bptr = 0;
            int bcntr = 0;

            MdevData.maddr = GetMdevAddress();
            MdevData.fcode = 3;

            for (int gcntr = 0; gcntr < 8; gcntr++)
            {
                // 1728 registers give 13 chunks of 125 plus one of 103, so 14 requests; the bar
                // again moves after chunks 1, 4, 7, 10 and 13.
                RestLen = 1728;
                bcntr = 0;
                while (RestLen > 0)
                {

                    MdevData.staddr = (ushort)(10000 + gcntr * 2048 + MaxLen * bcntr);
                    MdevData.addrlen = (ushort)(RestLen >= MaxLen ? MaxLen : RestLen);
                    MdevCmd.SendCmd(ref MdevData);
                    if (MdevData.errcode != 0) return false;

                    bptr = (gcntr * 2048 + MaxLen * bcntr) * 2;
                    Array.Copy(MdevData.bdata, 0, clsPartsInfo.bAlarmMessage, bptr, MdevData.bcount);

                    bcntr += 1;
                    RestLen -= MaxLen;
                    if (bcntr % 3 == 1)
                    {
                        tspMainProgress.Value += 1;
                    }
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(110);
                }
                // Pauses 300 ms between groups, compared with 200 ms after each phone-book group.
                System.Threading.Thread.Sleep(300);
            }
            return true;
        }
        #endregion


        #region ModBus GetAddress and return
        // __________________________
        //  GetAddress
        // __________________________
        public byte GetMdevAddress()
        {
            // Every Mdev_* request takes its slave address from here.
            return Current_Modbus_Address;
        }

        public void WriteMdevAddress(byte MAddr)
        {
            // Called by Mdev_WritetoSystem when the project address differs from the current one.
            Current_Modbus_Address = MAddr;
        }

        public byte GetPrjPartsMAddr()
        {
            // The project address is the System table's value at row 1, parsed as UInt16 and then
            // cast to byte, so 300 becomes 44. Text that is not a number makes Convert throw.
            return (byte)Convert.ToUInt16(ParsInfo.GetGridData(clsPartsInfo.TreeName_SYSTEM, 0, 1, 1));

        }


        #endregion





        #region TreeView 指令 block
        // __________________________
        //  TreeView 指令 function
        // __________________________
        private void tvwSysPars_MouseLeave(object sender, EventArgs e)
        {
            // Keeps the selection visible after the pointer leaves by painting it white on blue.
            // It also remembers the node so AfterSelect or an upload can repaint it normally.
            if (tvwSysPars.SelectedNode == null) return;
            tvwSysPars.SelectedNode.BackColor = Color.Blue;
            tvwSysPars.SelectedNode.ForeColor = Color.White;
            preSelectNode = tvwSysPars.SelectedNode;
        }

        /// <summary>
        /// Node painted by MouseLeave; it goes back to black on white at the next selection or
        /// upload.
        /// </summary>
        TreeNode preSelectNode;
        /// <summary>
        /// Position of the selected node among its siblings, 0 for System; used as the table index
        /// for GetGridData and SetGridData.
        /// </summary>
        int SelectedNode_Index;
        int dgchkCount; // 紀錄checkbox使用數量
        private void tvwSysPars_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Rebuilds the grid for the selected node. It picks the table and row count, applies
            // the alarm-mode rules to the alarm table, then adds one row per visible parameter.
            // Other methods call it with null arguments just to redraw.
            int iRows = 0;
            if (tvwSysPars.SelectedNode == null) return;
            if (preSelectNode != null)
            {
                preSelectNode.BackColor = Color.White;
                preSelectNode.ForeColor = Color.Black;
            }

            // AllowUserToAddRows is on while rows are added and off at the end, so the finished
            // grid has no blank new-row line.
            dgvParsTable.AllowUserToAddRows = true;
            dgvParsTable.Rows.Clear();
            dgvTableColumnIndex = dgvTableRowIndex = -1;    // no cell of the old table is in edit
            // Nodes other than these four kinds, such as the root or the PBook branch, keep iRows
            // at 0. SelectedNode_Type and SelectedNode_Index then keep their previous values, and
            // the grid stays empty.
            if (tvwSysPars.SelectedNode.Level == 1 && tvwSysPars.SelectedNode.Name == "System")
            {
                iRows = clsPartsInfo.iSystemLen;
                SelectedNode_Type = clsPartsInfo.TreeName_SYSTEM;
                SelectedNode_Index = 0;
            } else if (tvwSysPars.SelectedNode.Level == 2 && tvwSysPars.SelectedNode.Parent.Name == "ComInfo")
            {
                iRows = clsPartsInfo.iRS232Len;
                SelectedNode_Type = clsPartsInfo.TreeName_RS232;
                // For group nodes the node's position among its siblings is the table index, so
                // tree order has to match table order.
                SelectedNode_Index = tvwSysPars.SelectedNode.Index;
            } else if (tvwSysPars.SelectedNode.Level == 2 && tvwSysPars.SelectedNode.Parent.Name == "PBook")
            {
                iRows = clsPartsInfo.iPhoneBookLen;
                SelectedNode_Type = clsPartsInfo.TreeName_PBOOK;
                SelectedNode_Index = tvwSysPars.SelectedNode.Index;
            }
            
            else if (tvwSysPars.SelectedNode.Level == 2 && tvwSysPars.SelectedNode.Parent.Name == "AlarmSms")
            {
                iRows = clsPartsInfo.iAlarmMsgLen;
                SelectedNode_Type = clsPartsInfo.TreeName_ALARMMSG;
                SelectedNode_Index = tvwSysPars.SelectedNode.Index;
            }

            // 20160518 防止Escape bit 內在模式錯誤時遭修改
            int bLevel = ParsInfo.GetGridData(clsPartsInfo.TreeName_SYSTEM, 0, 1, 5) == "Level Trigger" ? 0 : 1;

            // Level Trigger (System row 5, column 1) sets row 5 of this alarm table to value "0"
            // and column 3 to "0", which the grid shows as read-only. Edge mode sets column 3 back
            // to "1" only when System row 5 column 3 is "1". Either way the index is
            // SelectedNode_Index, whatever kind of node was chosen.
            switch (bLevel)
            {
                case 0: // Level trigger mode
                    ParsInfo.SetGridData(clsPartsInfo.TreeName_ALARMMSG, SelectedNode_Index, 1, 5, "0");
                    ParsInfo.SetGridData(clsPartsInfo.TreeName_ALARMMSG, SelectedNode_Index, 3, 5, "0");
                        break;
                case 1: //  Edge Trigger mode
                        if(ParsInfo.GetGridData(clsPartsInfo.TreeName_SYSTEM, 0, 3, 5) == "1")
                        {
                            ParsInfo.SetGridData(clsPartsInfo.TreeName_ALARMMSG, SelectedNode_Index, 3, 5, "1");

                        }
                        break; 
            }
            // Counted up for each checkbox cell made below.
            dgchkCount = 0;
            for (int i = 0; i < iRows; i++)
            {

                // A column 8 value of "0" leaves the parameter out of the grid entirely.
                if(ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 8, i) != "0")                                      
                {
                
                    dgvParsTable.Rows.Add();
                    // A column 3 value of "0" makes the value cell read-only and greys the name
                    // cell; any other value leaves it editable on white.
                    if (ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 3, i) == "0")
                    {
                        dgvParsTable[1, i].ReadOnly = true;
                        dgvParsTable[0, i].Style.BackColor = Color.Gainsboro;
                    }
                    else
                    {
                        dgvParsTable[1, i].ReadOnly = false;
                        dgvParsTable[0, i].Style.BackColor = Color.White;
                    }

                    for (int j = 0; j < 3; j++) // j=0 is Parameters, j=1 is value, i j=2 is Discription
                    {
                        dgvParsTable[j, i].Value = ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, j, i);
                        // A column 4 value of "chk" swaps the text value cell for a checkbox,
                        // checked when the text just loaded is "True".
                        if (j == 1 && ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 4, i) == "chk")
                        {
                            dgchkParts = new DataGridViewCheckBoxCell();
                            dgchkParts.Value = dgvParsTable[j, i].Value.ToString() == "True";
                            dgvParsTable[j, i] = dgchkParts;
                            // Removes the text cell pushed aside by the checkbox; see
                            // DropDisplacedCell.
                            DropDisplacedCell(i, j);

                            dgchkCount++;
                        }
                    }

                }
            }
            dgvParsTable.AllowUserToAddRows = false;
        }
        #endregion


        #region Edit Table Contexmenu function
        // __________________________
        //  Edit Table Contexmenu function
        // __________________________
        private void tvwSysPars_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click first selects the node under the pointer, which also raises
            // AfterSelect. It then sets the tree's context menu for that node before the menu
            // opens.
            if (e.Button == MouseButtons.Right)
            {
                tvwSysPars.SelectedNode = tvwSysPars.GetNodeAt(e.X, e.Y);
                if (tvwSysPars.SelectedNode == null)
                {
                    return;
                }
                // On the PBook branch only Add is possible, and only while fewer than
                // iPhoneGroup_Max groups exist.
                if (tvwSysPars.SelectedNode.Level == 1 && tvwSysPars.SelectedNode.Name == "PBook")
                {
                    if (tvwSysPars.SelectedNode.Nodes.Count < clsPartsInfo.iPhoneGroup_Max)
                    {
                        tsmiAddGroup.Enabled = true;
                    }
                    else
                    {
                        tsmiAddGroup.Enabled = false;
                    }
                    tsmiDelGroup.Enabled = false;

                    tvwSysPars.ContextMenuStrip = cmeuGroup;
                }
                else if (tvwSysPars.SelectedNode.Level == 2 && tvwSysPars.SelectedNode.Parent.Name == "PBook")
                {
                    // On a group node Delete is always offered, and Add follows the same group
                    // limit, counted on the parent.
                    if (tvwSysPars.SelectedNode.Parent.Nodes.Count < clsPartsInfo.iPhoneGroup_Max)
                    {
                        tsmiAddGroup.Enabled = true;
                    }
                    else
                    {
                        tsmiAddGroup.Enabled = false;
                    }
                    tsmiDelGroup.Enabled = true;
                    tvwSysPars.ContextMenuStrip = cmeuGroup;
                }
                else
                {
                    // Any other node gets no context menu.
                    tvwSysPars.ContextMenuStrip = null;
                }
            }
        }

        /// <summary>
        /// Returns the first name from "group0" to "group31" that no group node next to the
        /// selection uses; with group0 and group1 present it returns "group2". If all 32 names are
        /// taken the loop ends on "group31".
        /// </summary>
        private string getDefaultGroupName()
        {
            int iName = 0, iCount = 0, iLen;
            string strName = "group";
            TreeNode tn;

            if (tvwSysPars.SelectedNode.Level == 1) { iLen = tvwSysPars.SelectedNode.Nodes.Count; }
            else { iLen = tvwSysPars.SelectedNode.Parent.Nodes.Count; }

            for (iName = 0; iName < 32; iName++)
            {
                strName = "group" + iName;

                for (iCount = 0; iCount < iLen; iCount++)
                {
                    if (tvwSysPars.SelectedNode.Level == 1) { tn = tvwSysPars.SelectedNode.Nodes[iCount]; }
                    else { tn = tvwSysPars.SelectedNode.Parent.Nodes[iCount]; }

                    if (tn.Text == strName) break;
                }
                // An inner loop that ran to iLen found no node with this name, so the name is
                // free.
                if (iCount == iLen) break;
            }
            return strName;
        }

        /// <summary>
        /// Fills a new phone-book table: row 0 gets the group name and every later value row is
        /// blanked.
        /// </summary>
        private void defaultContexofGroup(string strName, int iIndex)
        {
            ParsInfo.SetGridData(clsPartsInfo.TreeName_PBOOK, iIndex, 1, 0, strName);
            for (int i = 1; i < clsPartsInfo.iPhoneBookLen; i++)
            {
                ParsInfo.SetGridData(clsPartsInfo.TreeName_PBOOK, iIndex, 1, i, "");
            }
        }

        /// <summary>
        /// Handles both context items from the click position. The group count iLocat is the index
        /// a new group takes and the length the delete shift works over.
        /// </summary>
        private void cmeuGroup_MouseClick(object sender, MouseEventArgs e)
        {
            string strName;
            int iLocat;
            TreeNode tn;

            ToolStripItem tsi = cmeuGroup.GetItemAt(e.X, e.Y);
            if (tsi == null || tsi.Enabled == false || tvwSysPars.SelectedNode == null)
            {
                return;
            }
            if (tvwSysPars.SelectedNode.Level == 1)
            {
                tn = tvwSysPars.SelectedNode;
            }
            else
            {
                tn = tvwSysPars.SelectedNode.Parent;
            }

            iLocat = tn.Nodes.Count;

            // A new group is appended at index iLocat: its table is reset, it is registered with
            // the alarm tables, and then the node is added, so tree order keeps matching table
            // order.
            if (tsi.Name == "tsmiAddGroup" && iLocat < clsPartsInfo.iPhoneGroup_Max)
            {
                strName = getDefaultGroupName();
                defaultContexofGroup(strName, iLocat);
                ParsInfo.Add_GroupInAlarmMsg(strName, iLocat);
                tn.Nodes.Add(strName);
                tn.Expand();
            }
            else if (tsi.Name == "tsmiDelGroup")
            {
                int bCurrVal = tvwSysPars.SelectedNode.Index;
                // Deleting group k of n moves each later table down by one, then clears the last
                // slot. With k=1 of 4, table 2 moves to 1 and table 3 to 2, then table 3 is
                // cleared; deleting the last group needs no move.
                if (iLocat != 1 && bCurrVal + 1 != iLocat)
                {
                    for (int i = bCurrVal; i < iLocat - 1; i++)
                    {
                        // Recalculate address block of all group,
                        // ex. bcurrval = 3, for i = 3 -> 15 of phoneptr[i]=phoneptr[i+1]
                        // it means for i = 3 -> 14 of phoneptr[i] = for i = 4 -> 15 of phoneptr[i]
                        ParsInfo.MovePhoneBookData(i, i + 1);
                    }
                }

                // The last slot is cleared after the shift, so Refresh_PhoneBook, which stops at
                // the first empty name, finds no gap.
                ParsInfo.ClearPhoneBookData(iLocat - 1);
                tvwSysPars.SelectedNode.Remove();
                // Del_GroupInAlarmMsg gets the deleted index and the group count after removal.
                ParsInfo.Del_GroupInAlarmMsg(bCurrVal, tn.Nodes.Count);
            }
        }


        // 20160314 "PhoneIDs" 也適用的全選、全消功能
        private void dgvParsTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the value column of an alarm-message group, at or below
            // pGroupInAlarmMsg_row, are handled. That row acts as a select-all box for the rows
            // after it.
            if (tvwSysPars.SelectedNode == null ||
                    tvwSysPars.SelectedNode.Level != 2 ||
                    tvwSysPars.SelectedNode.Parent.Name != "AlarmSms" ||
                    e.ColumnIndex != 1 ||
                    e.RowIndex < clsPartsInfo.pGroupInAlarmMsg_row )
            {
                return;
            }
            dgvParsTable[e.ColumnIndex, 0].Selected = true;
            dgvParsTable[e.ColumnIndex, e.RowIndex].Selected = true;
            // EditedFormattedValue already shows the new tick state, while Value is committed only
            // when the edit ends.
            if (e.RowIndex == clsPartsInfo.pGroupInAlarmMsg_row)
            {
                // Ticking the select-all row sets every later box and its stored value to True;
                // clearing it sets them all to False.
                if (dgvParsTable[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString() == "True")
                {
                    for (int i = clsPartsInfo.pGroupInAlarmMsg_row + 1; i < dgvParsTable.Rows.Count; i++)
                    {
                        dgvParsTable[e.ColumnIndex, i].Value = true;
                        ParsInfo.SetGridData(clsPartsInfo.TreeName_ALARMMSG, tvwSysPars.SelectedNode.Index,
                            1, i, "True");
                    }
                }
                else
                {
                    for (int i = clsPartsInfo.pGroupInAlarmMsg_row + 1; i < dgvParsTable.Rows.Count; i++)
                    {
                        dgvParsTable[e.ColumnIndex, i].Value = false;
                        ParsInfo.SetGridData(clsPartsInfo.TreeName_ALARMMSG, tvwSysPars.SelectedNode.Index,
                            1, i, "False");
                    }
                }
            }
            else
            {
                // Unticking a single box also clears the select-all box, while ticking one leaves
                // it as it is. The single box's own value is stored by EndCellEdit.
                if (dgvParsTable[e.ColumnIndex, e.RowIndex].EditedFormattedValue.ToString() == "False")
                {
                    dgvParsTable[e.ColumnIndex, clsPartsInfo.pGroupInAlarmMsg_row].Value = false;
                    ParsInfo.SetGridData(clsPartsInfo.TreeName_ALARMMSG, tvwSysPars.SelectedNode.Index,
                        1, clsPartsInfo.pGroupInAlarmMsg_row, "False");
                }
            }
        }
        #endregion

        #region Edit Table cell region
        // __________________________
        //  Edit Table cell region
        // __________________________
        private void dgvParsTable_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Both the grid's own edit end and tspDownload_Click go through EndCellEdit.
            EndCellEdit(e.ColumnIndex, e.RowIndex);
        }

        private void dgvParsTable_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Remembered so that a download can commit an edit the grid has not ended yet.
            dgvTableColumnIndex = e.ColumnIndex;
            dgvTableRowIndex = e.RowIndex;

            StartCellEdit(e.ColumnIndex, e.RowIndex);
        }


        // Mono's DataGridView inserts a cell that is set by its index, and moves the one it replaces right
        private void DropDisplacedCell(int RowIndex, int ColumnIndex)
        {
            // A row with more cells than columns holds the displaced old cell just after the new
            // one, and that cell is removed. With 4 cells for 3 columns after column 1 was
            // replaced, the cell at index 2 is dropped.
            if (dgvParsTable.Rows[RowIndex].Cells.Count > dgvParsTable.Columns.Count)
                dgvParsTable.Rows[RowIndex].Cells.RemoveAt(ColumnIndex + 1);
        }

        /// <summary>
        /// Turns an editable value cell of kind "cob" into a drop-down before editing. Read-only
        /// rows and other columns are left alone.
        /// </summary>
        private void StartCellEdit(int ColumnIndex, int RowIndex)
        {

            if (tvwSysPars.SelectedNode == null || ColumnIndex != 1)
            {
                return;
            }

            if (ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 3, RowIndex) == "0")
            {
                return;
            }

            // Under Mono the current cell stays the one a list replaced: a list already there is kept
            if (ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 4, RowIndex) == "cob"
                    && !(dgvParsTable[ColumnIndex, RowIndex] is DataGridViewComboBoxCell))
            {
                // A fresh combo and list each time; the current value comes from ParsInfo, not
                // from the grid.
                dgcobParts = new DataGridViewComboBoxCell();
                strItem = new List<string>();


                string strValue = ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 1, RowIndex);
                dgvParsTable[ColumnIndex, RowIndex] = dgcobParts;
                DropDisplacedCell(RowIndex, ColumnIndex);

                // Column 5 names the choice list: "pty" for parity, "bdr" for baud rates 2400 to
                // 115200, "enb" for Enable/Disable and "amode" for the two alarm modes. Any other
                // tag leaves the list empty.
                if (ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 5, RowIndex) == "pty")
                {
                    strItem.Add("none");
                    strItem.Add("odd");
                    strItem.Add("even");
                }
                else if (ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 5, RowIndex) == "bdr")
                {
                    strItem.Add("2400");
                    strItem.Add("4800");
                    strItem.Add("9600");
                    strItem.Add("19200");
                    strItem.Add("38400");
                    strItem.Add("57600");
                    strItem.Add("115200");
                }
                else if (ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 5, RowIndex) == "enb")
                {
                    strItem.Add("Enable");
                    strItem.Add("Disable");
                }
                else if (ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 5, RowIndex) == "amode")
                {
                    strItem.Add("Level Trigger");
                    strItem.Add("Edge Trigger");
                }

                dgcobParts.Items.AddRange(strItem.ToArray());
                // The stored text becomes the selection, so it has to match an item's text exactly
                // to display.
                dgcobParts.Value = strValue;
            }
        }

        
        /// <summary>
        /// Checks the edited value of a value-column cell by the parameter's column 4 kind, stores
        /// it in the cell and in ParsInfo, and renames the tree node when a group name changes.
        /// </summary>
        private void EndCellEdit(int ColumnIndex, int RowIndex)
        {
            if (tvwSysPars.SelectedNode == null || ColumnIndex != 1)
            {
                return;
            }

            string strType = ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 4, RowIndex);
            // Columns 6 and 7 hold the upper and lower bound as text: a length limit for "txt" and
            // a value range for "num". Convert.ToInt32 throws if either is not a number.
            int maxValue = Convert.ToInt32(ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 6, RowIndex));
            int minValue = Convert.ToInt32(ParsInfo.GetGridData(SelectedNode_Type, SelectedNode_Index, 7, RowIndex));

            string strValue = "";
            // Reads CurrentCell rather than the given indices; a null Value gives an empty string.
            if (dgvParsTable.CurrentCell.Value == null)
            {
                strValue = "";
            }
            else
            {
                strValue = dgvParsTable.CurrentCell.EditedFormattedValue.ToString();
            }
            if (strType == "cob")
            {
                // Replaces the combo with a text cell that holds the chosen item, undoing
                // StartCellEdit.
                dgvParsTable[ColumnIndex, RowIndex] = new DataGridViewTextBoxCell();
                DropDisplacedCell(RowIndex, ColumnIndex);
                dgvParsTable[ColumnIndex, RowIndex].Value = dgcobParts.Value;
            } else if (strType == "txt")
            {
                // Empty text with a minimum above zero gets a free default group name. Text longer
                // than the maximum is cut, so a maximum of 5 turns "abcdefg" into "abcde".
                if (minValue > 0 && strValue == "")
                {
                    strValue = getDefaultGroupName();
                }
                if (strValue.Length > maxValue)
                {
                    strValue = strValue.Substring(0, maxValue);
                }
            }
            else if (strType == "num")
            {
                // A value that is not a number or is out of range falls back to the minimum; with
                // a range of 1 to 100, "250" or "x" becomes "1".
                int result = 0;
                if (int.TryParse(strValue, out result) == false || result > maxValue || result < minValue)
                {
                    strValue = minValue.ToString();
                }
            }


            // Checkbox cells get a bool and the others get text. ParsInfo always stores text,
            // "True" or "False" for checkboxes.
            dgvParsTable[ColumnIndex, RowIndex].Value = strType == "chk" ? (object)(strValue == "True") : strValue;
            ParsInfo.SetGridData(SelectedNode_Type, SelectedNode_Index, 1, RowIndex, strValue);
            // Row 0 of a phone-book group is its name: the node text follows it, and the alarm
            // tables receive the new name.
            if (tvwSysPars.SelectedNode.Level != 0
                    && tvwSysPars.SelectedNode.Parent.Nodes != null
                     && tvwSysPars.SelectedNode.Parent.Name == "PBook"
                     && RowIndex == 0)
            {

                tvwSysPars.SelectedNode.Text = ParsInfo.GetGridData(clsPartsInfo.TreeName_PBOOK, SelectedNode_Index, 1, RowIndex);
                ParsInfo.Add_GroupInAlarmMsg(tvwSysPars.SelectedNode.Text, SelectedNode_Index);
            }
        }
        #endregion


        // ____________________________________________________
        //  **** 下行成功/與 Command 區域致能及封鎖 function ****
        // ____________________________________________________
        private void EnableConnectedFun()
        {
            // Enables download, upload, the system menu and the learning button together;
            // DisableConnectedFun disables the same four.
            tspDownload.Enabled = true;
            tspUpload.Enabled = true;
            tsp_btnSystem.Enabled = true;
            tsp_btnVer.Enabled = true;
        }

        private void DisableConnectedFun()
        {
            tspDownload.Enabled = false;
            tspUpload.Enabled = false;
            tsp_btnSystem.Enabled = false;
            tsp_btnVer.Enabled = false;
        }

        private void EnableEditbox()
        {
            // Enables the tree, the grid and the connect button; DisableEditbox disables the same
            // three.
            tvwSysPars.Enabled = true;
            dgvParsTable.Enabled = true;
            tspConnect.Enabled = true;
        }
        private void DisableEditbox()
        {
            tvwSysPars.Enabled = false;
            dgvParsTable.Enabled = false;
            tspConnect.Enabled = false;
        }
        private void EnableSave()
        {
            // Save and Save As write through the project stream; New, Open and Save As enable them
            // once they have set one.
            prjSave.Enabled = true;
            prjSaveAs.Enabled = true;
        }
        private void DisableSave()
        {
            prjSave.Enabled = false;
            prjSaveAs.Enabled = false;
        }



        #region Menustrip Function
        // __________________________
        //  Menustrip Function
        // __________________________
        FileStream CurrentPrjFStream;
        /// <summary>
        /// Creates or overwrites a project file and starts from default data. The open dialog, with
        /// CheckFileExists off, serves as the picker for a new file name.
        /// </summary>
        private void prjNew_Click(object sender, EventArgs e)
        {
            ofdOpenPrj.CheckFileExists = false;
            ofdOpenPrj.Filter = "Paramater file(*.prj)|*.prj";
            ofdOpenPrj.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            if (ofdOpenPrj.ShowDialog() == DialogResult.OK)
            {
                // An existing file needs confirmation before FileMode.Create empties it.
                if (File.Exists(ofdOpenPrj.FileName))
                {
                    string strTitle = rm.GetString("strNewProjectTitle");
                    string strmsg = rm.GetString("strNewProjectMsg");
                    DialogResult result = MessageBox.Show(strmsg, strTitle,
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                // The previous project stream is closed, and the new one stays open for later
                // saves.
                if (CurrentPrjFStream != null)
                {
                    CurrentPrjFStream.Close();
                }
                CurrentPrjFStream = File.Open(ofdOpenPrj.FileName, FileMode.Create);

                CurrentPrjName = Path.GetFileName(ofdOpenPrj.FileName);
                tvwSysPars.Nodes[0].Text = "Project(" + CurrentPrjName + ")";
                tvwSysPars.SelectedNode = tvwSysPars.Nodes[0];
                tvwSysPars.ExpandAll();
                // Group nodes are cleared and ParsInfo is reset to defaults; the file itself stays
                // empty until Save.
                tvwSysPars.Nodes[0].Nodes["PBook"].Nodes.Clear();
                ParsInfo.DefaultData();
                EnableSave();
            }
        }

        /// <summary>
        /// Opens a project and loads it much like an upload: the three arrays are read in file
        /// order, then ParsInfo and the group nodes are rebuilt from them.
        /// </summary>
        private void prjOpen_Click(object sender, EventArgs e)
        {
            ofdOpenPrj.CheckFileExists = true;
            ofdOpenPrj.Filter = "Paramater file(*.prj)|*.prj";
            ofdOpenPrj.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);

            if (ofdOpenPrj.ShowDialog() == DialogResult.OK)
            {

                if (CurrentPrjFStream != null && CurrentPrjFStream.CanRead == true)
                {
                    CurrentPrjFStream.Close();
                }

                // FileMode.Open keeps the file's contents, and the stream stays open so that Save
                // writes back to it.
                CurrentPrjFStream = File.Open(ofdOpenPrj.FileName, FileMode.Open);
            }
            else
            {
                return;
            }
            
            CurrentPrjName = Path.GetFileName(ofdOpenPrj.FileName);

            clsPartsInfo.Clear_ModbusArray();
            // The file holds bSystem, bPhoneBook and bAlarmMessage back to back, the order prjSave
            // writes them. Read may fill less than a whole array when the file is short.
            CurrentPrjFStream.Read(clsPartsInfo.bSystem, 0, clsPartsInfo.bSystem.Length);
            CurrentPrjFStream.Read(clsPartsInfo.bPhoneBook, 0, clsPartsInfo.bPhoneBook.Length);
            CurrentPrjFStream.Read(clsPartsInfo.bAlarmMessage, 0, clsPartsInfo.bAlarmMessage.Length);

            ParsInfo.DefaultData();
            ParsInfo.MAddr_To_PartsInfo();
            tvwSysPars.Nodes[0].Text = "Project(" + CurrentPrjName + ")";
            tvwSysPars.SelectedNode = tvwSysPars.Nodes[0];
            tvwSysPars.ExpandAll();

            Refresh_PhoneBook();
            ParsInfo.IfEnbAllGroupInAlarmMsg();
            EnableSave();
        }

        /// <summary>
        /// Rebuilds the PBook child nodes from the phone-book tables in order, stopping at the
        /// first table with an empty name. Each name is registered with the alarm tables at its
        /// index.
        /// </summary>
        private void Refresh_PhoneBook()
        {
            tvwSysPars.Nodes[0].Nodes["PBook"].Nodes.Clear();
            for (int i = 0; i < clsPartsInfo.iPhoneGroup_Max; i++)
            {
                // Groups have to be stored without gaps; the delete shift in cmeuGroup_MouseClick
                // keeps them that way.
                if (ParsInfo.GetGridData(clsPartsInfo.TreeName_PBOOK, i, 1, 0) == "")
                {
                    break;
                }
                string Temp = ParsInfo.GetGridData(clsPartsInfo.TreeName_PBOOK, i, 1, 0);
                ParsInfo.Add_GroupInAlarmMsg(Temp, tvwSysPars.Nodes[0].Nodes["PBook"].Nodes.Count);
                tvwSysPars.Nodes[0].Nodes["PBook"].Nodes.Add(Temp);

            }
            ParsInfo.IfEnbAllGroupInAlarmMsg();
        }

        /// <summary>
        /// Flattens ParsInfo into the arrays and overwrites the project file from its start.
        /// Without an open, writable stream (no New, Open or Save As yet) it reports failure.
        /// </summary>
        private void prjSave_Click(object sender, EventArgs e)
        {
            ParsInfo.PartsInfo_To_MAddr();
            string strMsg;
            if (CurrentPrjFStream == null || CurrentPrjFStream.CanWrite == false)
            {
                strMsg = rm.GetString("strSavePrjFail");
                MessageBox.Show(strMsg);
                return;
            }
            // Seeking to 0 makes each save overwrite the file from its start, in the same layout
            // prjOpen reads.
            CurrentPrjFStream.Seek(0, SeekOrigin.Begin);
            CurrentPrjFStream.Write(clsPartsInfo.bSystem, 0, clsPartsInfo.bSystem.Length);
            CurrentPrjFStream.Write(clsPartsInfo.bPhoneBook, 0, clsPartsInfo.bPhoneBook.Length);
            CurrentPrjFStream.Write(clsPartsInfo.bAlarmMessage, 0, clsPartsInfo.bAlarmMessage.Length);
            strMsg = rm.GetString("strSavePrjSuccess");
            MessageBox.Show(strMsg);
        }

        /// <summary>
        /// Picks a new file, confirms overwriting, switches the project stream to it and writes the
        /// current data there. Unlike New, it keeps ParsInfo as it is.
        /// </summary>
        private void prjSaveAs_Click(object sender, EventArgs e)
        {
            ofdOpenPrj.CheckFileExists = false;
            ofdOpenPrj.Filter = "Paramater file(*.prj)|*.prj";
            ofdOpenPrj.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            if (ofdOpenPrj.ShowDialog() == DialogResult.OK)
            {
                string strTitle;
                string strMsg;

                if (File.Exists(ofdOpenPrj.FileName))
                {
                    strTitle = rm.GetString("strNewProjectTitle");
                    strMsg = rm.GetString("strNewProjectMsg");
                    DialogResult result = MessageBox.Show(strMsg, strTitle,
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);


                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                if (CurrentPrjFStream != null)
                {
                    CurrentPrjFStream.Close();
                }
                CurrentPrjFStream = File.Open(ofdOpenPrj.FileName, FileMode.Create);

                CurrentPrjName = Path.GetFileName(ofdOpenPrj.FileName);
                tvwSysPars.Nodes[0].Text = "Project(" + CurrentPrjName + ")";
                tvwSysPars.SelectedNode = tvwSysPars.Nodes[0];
                tvwSysPars.ExpandAll();

                EnableSave();


                ParsInfo.PartsInfo_To_MAddr();
                if (CurrentPrjFStream == null || CurrentPrjFStream.CanWrite == false)
                {
                    strMsg = rm.GetString("strSavePrjFail");
                    MessageBox.Show(strMsg);
                    return;
                }
                CurrentPrjFStream.Seek(0, SeekOrigin.Begin);
                CurrentPrjFStream.Write(clsPartsInfo.bSystem, 0, clsPartsInfo.bSystem.Length);
                CurrentPrjFStream.Write(clsPartsInfo.bPhoneBook, 0, clsPartsInfo.bPhoneBook.Length);
                CurrentPrjFStream.Write(clsPartsInfo.bAlarmMessage, 0, clsPartsInfo.bAlarmMessage.Length);
            }
        }
        #endregion


        /// <summary>
        /// Reboots the device: it finds the device's address, hands Current_Modbus_Address to
        /// MdevCmd and sends the reset, reporting the outcome in the status bar and a message box.
        /// </summary>
        private void RebootDevice()
        {
            bool flag = false;
            byte rdata = 0;
            string strMsg;
            bool PartFlag = false;

            // 防止COM made ERROR 代碼 1 的錯誤
            MdevCmd.ShowDebugMsg("CLOSE");
            System.Threading.Thread.Sleep(200);

            // The "$ModuleName" placeholder gets the model from ModuleName; values 0 and 3 both
            // show "GT-531 Series".
            if (ModuleName == 1) strMsg = rm.GetString("strRebooting").Replace("$ModuleName", "GT-531");
            else if (ModuleName == 2) strMsg = rm.GetString("strRebooting").Replace("$ModuleName", "SMS-531");
            else strMsg = rm.GetString("strRebooting").Replace("$ModuleName", "GT-531 Series");

            setlblCmdStatus("normal", strMsg);
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;


            // 防止COM made ERROR 代碼 1 的錯誤
            System.Threading.Thread.Sleep(100);
            // If no address is found, the reboot ends before any reset is sent.
            flag = MdevCmd.Mdev_FindMAddr(out rdata);
            if (flag == false)
            {
                this.Cursor = Cursors.Default;
                strMsg = rm.GetString("strNotConnectToDevice");
                MessageBox.Show(strMsg);
                return;
            }

            System.Threading.Thread.Sleep(100);
            // The reset goes to the address set by connect or download, not to rdata.
            MdevCmd.Update_MAddr(Current_Modbus_Address);
            PartFlag = MdevCmd.Mdev_ResetDevice();
            if (PartFlag)
            {
                if (ModuleName == 1) strMsg = rm.GetString("strRebootSuccess").Replace("$ModuleName", "GT-531");
                else if (ModuleName == 2) strMsg = rm.GetString("strRebootSuccess").Replace("$ModuleName", "SMS-531");
                else strMsg = rm.GetString("strRebootSuccess").Replace("$ModuleName", "GT-531 Series");

                setlblCmdStatus("normal", strMsg);
                MessageBox.Show(strMsg);
            }
            else
            {
                if (ModuleName == 1) strMsg = rm.GetString("strRebootFail").Replace("$ModuleName", "GT-531");
                else if (ModuleName == 2) strMsg = rm.GetString("strRebootFail").Replace("$ModuleName", "SMS-531");
				else strMsg = rm.GetString("strRebootFail").Replace("$ModuleName", "GT-531 Series");
				
                setlblCmdStatus("error", strMsg);
                MessageBox.Show(strMsg);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Restores the device defaults after confirmation, then reads the device address again.
        /// </summary>
        private void RecoverDevice()
        {
            bool flag = false;
            byte rdata = 0;
            string strMsg;
            bool PartFlag = false;

            // 防止COM made ERROR 代碼 1 的錯誤
            MdevCmd.ShowDebugMsg("CLOSE");
            System.Threading.Thread.Sleep(200);

            strMsg = rm.GetString("strIsRecover");
            DialogResult Result;
            string strTitle = rm.GetString("strRecoverTitle");
            Result = MessageBox.Show(strMsg, strTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (Result != DialogResult.OK)
            {
                return;
            }

            strMsg = rm.GetString("strRecovering");
            setlblCmdStatus("normal", strMsg);
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;


            // 防止COM made ERROR 代碼 1 的錯誤
            System.Threading.Thread.Sleep(100);
            flag = MdevCmd.Mdev_FindMAddr(out rdata);
            if (flag == false)
            {
                this.Cursor = Cursors.Default;
                strMsg = rm.GetString("strNotConnectToDevice");
                MessageBox.Show(strMsg);
                return;
            }
            System.Threading.Thread.Sleep(100);
            MdevCmd.Update_MAddr(Current_Modbus_Address);
            PartFlag = MdevCmd.Mdev_RecoverDefault();
            if (PartFlag)
            {
                if (!Mdev_GetMAddr(out Current_Modbus_Address)) // 20160314 修正Recover後read modbus address有問題
                {
                    // If that read fails, the address falls back to 1.
                    Current_Modbus_Address = 1;
                }
                tsplblMdevAddr.Text = Current_Modbus_Address.ToString();
                strMsg = rm.GetString("strRecoverSuccess");
                setlblCmdStatus("normal", strMsg);
                MessageBox.Show(strMsg);
            }
            else
            {
                strMsg = rm.GetString("strRecoverFail");
                setlblCmdStatus("error", strMsg);
                MessageBox.Show(strMsg);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// "error" shows red text, "normal" blue text and "clear" empties the label; any other type
        /// changes nothing.
        /// </summary>
        public void setlblCmdStatus(string type, string strMsg)
        {
            if (type == "error")
            {
                tsplblCmdStatus.Text = strMsg;
                tsplblCmdStatus.ForeColor = Color.Red;
            }
            else if (type == "normal")
            {
                tsplblCmdStatus.Text = strMsg;
                tsplblCmdStatus.ForeColor = Color.Blue;
            }
            else if (type == "clear")
            {
                tsplblCmdStatus.Text = null;
                tsplblCmdStatus.ForeColor = Color.Blue;
            }
        }

        /// <summary>
        /// Both exit handlers close the project stream before the form; closing a FileStream
        /// flushes its buffered writes.
        /// </summary>
        private void prjExit_Click(object sender, EventArgs e)
        {
            if (CurrentPrjFStream != null)
            {
                CurrentPrjFStream.Close();
            }
            this.Close();
        }

        private void tspExit_Click(object sender, EventArgs e)
        {
            if (CurrentPrjFStream != null)
            {
                CurrentPrjFStream.Close();
            }
            this.Close();
        }

        // ___________________
        //  Submenu Function
        // ___________________
        private void signalQualityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each submenu opens a modal dialog owned by this form and passes the form itself to
            // the dialog's constructor.
            frmCSQStrength MsgBox = new frmCSQStrength(this);
            MsgBox.ShowDialog(this);
        }

        private void firmwareVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmVersion MsgBox = new frmVersion(this);
            MsgBox.ShowDialog(this);
        }

        private void tsp_btnVer_Click(object sender, EventArgs e)
        {
            frmLearn MsgBox = new frmLearn(this);
            MsgBox.ShowDialog(this);
        }

        private void tsmResetGT530_Click(object sender, EventArgs e)
        {
            // Reboot and recover run on the UI thread and block it during their pauses and device
            // exchanges.
            RebootDevice();
        }

        private void tsmDefaultParts_Click(object sender, EventArgs e)
        {
            RecoverDevice();
        }

        private void tsm_PINPUK_Click(object sender, EventArgs e)
        {
            frmPINCode MsgBox = new frmPINCode(this);
            MsgBox.ShowDialog(this);
        }

        private void voiceFileManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmVoiceFile msgBox = new frmVoiceFile(this);
            msgBox.ShowDialog(this);
        }

        private void engineerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmEngineerMode msgBox = new frmEngineerMode(this);
            msgBox.ShowDialog(this);
        }
        //~~~~~~~~~ sub-function End ~~~~~~~~~~~~~

    }//class
}//namespace
