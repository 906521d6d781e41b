/*
 * Lets the user pick a WAVE file on the PC for each alarm row, send it to the device, delete a
 * device file, and see which files the device already holds. A click in the grid either browses,
 * starts or cancels a send, or deletes a file. Starting a send opens the file and launches a
 * worker thread that runs DLThread_Run. The worker sends the device file name and length as
 * package 0, then sends the file in 502-byte packages numbered from 1, and reports progress
 * through SetStatusStrip on the window's thread. Stop_DownLoad ends the loop and then, on the
 * window's thread, waits for the worker, closes the file and resets the row; SelectedRow, uiPagNum
 * and currFStream are shared by both threads.
 */
using System;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;

namespace SMS_Utility
{
    public partial class frmVoiceFile : Form
    {
        /// <summary>
        /// Built with the main form's current address when the form is constructed; every device
        /// call on this form goes through this object.
        /// </summary>
        private clsModbus MdevCmd = new clsModbus(frmMain.Current_Modbus_Address);
        private frmMain MFrm;
        private byte bMID;
        private ResourceManager rm;
        private OpenFileDialog ofdSelectF = new OpenFileDialog();
        /// <summary>
        /// Bytes of file data per content package; fdata holds 512 bytes, so each read fits.
        /// </summary>
        private Int32 MaxDataSize = 502;

        /// <summary>
        /// Next package to send: 0 means the file-name package is still due, and 1 to
        /// uiTotalPackage are content packages.
        /// </summary>
        private UInt32 uiPagNum;
        private UInt32 uiTotalPackage;
        private Int32 uiLength;
        private Byte[] fdata=new Byte[512];
        private FileStream currFStream;

        /// <summary>
        /// Grid row of the current send or delete, read by the worker thread as well; an even row
        /// is the ON file and an odd row the OFF file of alarm row/2.
        /// </summary>
        private Int32 SelectedRow;

        private String strFileOnPC;
        private Boolean bDownloading;

        private DataGridViewTextBoxCell dgvTxt;
        private DataGridViewImageCell   dgvImg;

        private DateTime dtED = new DateTime();
        private DateTime dtDLStart = new DateTime();
        private TimeSpan tsDiff;
        /// <summary>
        /// Volatile because the window's thread clears it to stop the worker loop.
        /// </summary>
        private volatile Boolean RunThread = true;
        private delegate void SetControl(String strID, String msg);
        SetControl DgteControl;
        Thread DLThread;
        Object DgteEnd;
        Int32 iErrNum;
        //------------------------------------------------------------------

        public frmVoiceFile(frmMain Mf)
        {
            InitializeComponent();
            rm = new ResourceManager("SMS_Utility.Properties.Resources", Assembly.GetExecutingAssembly());
            MFrm = Mf;
        }

        private void frmVoiceFile_Load(object sender, EventArgs e)
        {
            // The device address is read once on load and used for the SD card query.
            bMID = MFrm.GetMdevAddress();
            ofdSelectF.CheckFileExists = true;
            ofdSelectF.Filter = "Wave File(*.WAV)|*.WAV";
            ofdSelectF.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            Init_dgvVFile();
        }
        //---------------------------------------------------------------
        private void GetSDCardStatus()
        {
            clsMData sData = new clsMData();
            UInt16 uiCmd ; 
            Byte bData ;  

            uiCmd = 2;
            MdevCmd.Mdev_ReadDI(bMID, uiCmd, out bData, out sData);

            // Only a returned data byte of 1 counts as a present card; any other value shows NO.
            tspSDCard.Text = (bData == 1) ? "OK" : "NO";
        }    

        private void GetVoiceFileIsExisted()
        {
            GetSDCardStatus();

            // A pause separates the SD card query from the file query.
            System.Threading.Thread.Sleep(300);

            Byte[] bExisted;
            MdevCmd.Mdev_GetVoiceIsExisted(out bExisted);
            int iChannelNum;
            //--------------------------------
            for (int i = 0; i < clsPartsInfo.iAlarmChannel_Max*2; i++)
            {
                // Each byte carries eight rows, one bit per row: row 10 reads bit 2 of byte 1.
                iChannelNum = (i) / 8;
                dgvVFile.Rows[i].Cells["Existed"].Value = (bExisted[iChannelNum] >> (i % 8) & 0x01) == 1;   // Mono ticks a box for true, not for 1
            }

        }

        private void Init_dgvVFile()
        {
            // Each alarm channel gets two rows, ON at 2i and OFF at 2i+1; only the ON row shows
            // the channel name.
            for (int i = 0; i < clsPartsInfo.iAlarmChannel_Max; i++)
            {
                dgvVFile.Rows.Add();
                int ii = i * 2;

                dgvVFile.Rows[ii].Cells["Channel"].Value = "Alarm" + i;
                dgvVFile.Rows[ii].Cells["Value"].Value = "ON";
                dgvVFile.Rows[ii].Cells["FileAtDevice"].Value = "DO" + i + "_ON.WAV";
                dgvVFile.Rows[ii].Cells["Existed"].Value = false;

                // The "start" tag marks an idle Download button; a "stop" tag turns the next click
                // into a cancel.
                dgvVFile.Rows[ii].Cells["Download"].Tag = "start";

                dgvVFile.Rows.Add();
                ii = i * 2 + 1;

                dgvVFile.Rows[ii].Cells["Value"].Value = "OFF";
                dgvVFile.Rows[ii].Cells["FileAtDevice"].Value = "DO" + i + "_OFF.WAV";
                dgvVFile.Rows[ii].Cells["Existed"].Value = false;

                dgvVFile.Rows[ii].Cells["Download"].Tag = "start";
            }
        }
        //----------------------------------------------------------------

        private void dgvVFile_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Boolean bSend;

            System.Threading.Thread.Sleep(200);
            MdevCmd.ShowDebugMsg("CLOSE");
            Application.DoEvents();
            System.Threading.Thread.Sleep(200);
            // Column indexes 5, 6 and 7 are Browse, Download and Delete in the order the designer
            // adds the columns, so reordering the columns changes which action a click runs.
            // RowIndex >= 0 ignores header clicks.
            if (e.ColumnIndex == 5 && e.RowIndex >= 0)//Browse Button
            {
                if (ofdSelectF.ShowDialog() == DialogResult.OK)
                {
                    dgvVFile.Rows[e.RowIndex].Cells["FileOnPC"].Value = ofdSelectF.FileName;
                }
            }
            else if (e.ColumnIndex == 6 && e.RowIndex >= 0 )
            {
                dgvImg = (DataGridViewImageCell)dgvVFile.Rows[e.RowIndex].Cells["Download"];
                // The tag, not the image, decides whether this click starts or cancels a send.
                if ((String)dgvImg.Tag == "start")
                {
                    if (bDownloading || this.Visible == false)  // or the window closed while the click waited
                    {
                        return;
                    }
                    
                    SelectedRow = e.RowIndex;
  
                    dgvTxt = (DataGridViewTextBoxCell)dgvVFile.Rows[SelectedRow].Cells["FileOnPC"];
                    if ( (dgvTxt.Value == null) || ((String)dgvTxt.Value == "" ))
                    {
                        tspStatus.Text = "Please select a wave file!!";
                        return;
                    }
                    strFileOnPC = dgvTxt.Value.ToString();

                    // A path that no longer exists ends the click silently, with no status
                    // message.
                    if (!File.Exists(strFileOnPC))
                    {
                        return;
                    }
                    try
                    {
                        // Any stream left from an earlier send is closed before the new file is
                        // opened.
                        if (currFStream != null)
                        {
                            currFStream.Close();
                        }
                        currFStream = File.OpenRead(strFileOnPC);
                    }
                    catch
                    {
                        tspStatus.Text = "Can't open the selected file!!";
                        return;
                    }

                    tspProgress.Visible = true;

                    bDownloading = true;
                    // Reset here because Stop_DownLoad clears it and a new worker would otherwise
                    // exit at once.
                    RunThread = true;
                    uiPagNum = 0;

                    // The worker passes this delegate to Invoke, so status strip updates run on
                    // the window's thread.
                    DgteControl = new SetControl(SetStatusStrip);
                    DLThread = new Thread(new ThreadStart(DLThread_Run));
                    DLThread.Start();

                }
                else//User cancel downloading
                { 
                    // Stop_DownLoad runs here on the window's thread, so it waits for the worker
                    // before the cancel package below is sent.
                    Stop_DownLoad();
                    tspStatus.Text = "User stop to download file!!";
                    Thread.Sleep(200);

                    // After the worker has ended, a one-byte content package numbered 0xFFFFFFFF
                    // is sent.
                    bSend = MdevCmd.Mdev_SendFileContent(0xFFFFFFFF, fdata, 1);
                }

                

                
            }
            else if (e.ColumnIndex == 7 && e.RowIndex >= 0)//Delete Button
            {

                // Deletes are refused while a send is running.
                if (bDownloading)
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                SelectedRow = e.RowIndex;

                String strFile;
                // Row 5 is odd, so it maps to DO2_OFF.WAV; row 4 maps to DO2_ON.WAV.
                if ((SelectedRow % 2) == 0 )
                    strFile = "DO" + (SelectedRow / 2) + "_ON.WAV";
                else
                    strFile = "DO" + (SelectedRow / 2) + "_OFF.WAV";

                Boolean bDelOK = MdevCmd.Mdev_DelFile(SelectedRow, strFile);
                if (bDelOK)
                {
                    tspStatus.Text = "Delete file finished :" + strFile;
                }
                else
                {
                    tspStatus.Text = "Delete file failed or file is not existed!!";
                }
               
                // After a pause the existence column is read again, so the result shows in the
                // grid.
                System.Threading.Thread.Sleep(500);
                GetVoiceFileIsExisted();
                this.Cursor = Cursors.Default;
            }
        }

        private void SetStatusStrip(String strID, String msg)
        {
            // Unknown keys are ignored, and "progress" must carry an integer string.
            if (strID == "status")
            {
                tspStatus.Text = msg;
            }
            else if (strID == "time")
            {
                tspTime.Text = msg;
            }
            else if (strID == "percent")
            {
                tspPercent.Text = msg;
            }
            else if (strID == "progress")
            {
                tspProgress.Value = Int32.Parse(msg);

                // At 100 the bar is hidden, so a finished send leaves no bar.
                if (tspProgress.Value != 100)
                {
                    tspProgress.Visible = true;
                }
                else
                {
                    tspProgress.Visible = false;
                }
            }
        }

        private void DLThread_Run()
        {

            while (RunThread)
            {

                if (uiPagNum == 0)
                {
                    // Package 0 starts the clock used by the elapsed-time display.
                    dtDLStart = DateTime.Now;
                    //Initial Parameters, on the window's thread
                    this.Invoke(new MethodInvoker(delegate
                    {
                        dgvImg = (DataGridViewImageCell)dgvVFile.Rows[SelectedRow].Cells["Download"];
                        dgvImg.Tag = "stop";
                        dgvImg.Value = Properties.Resources.cancel1_s;
                    }));

                    String strFile;
                    if ((SelectedRow % 2) == 0)
                        strFile = "DO" + (SelectedRow / 2) + "_ON.WAV";
                    else
                        strFile = "DO" + (SelectedRow / 2) + "_OFF.WAV";

                    Boolean bInitOK = MdevCmd.Mdev_SendFileName(SelectedRow, (UInt32)currFStream.Length, strFile);
                    if (bInitOK)
                    {
                        // Rounds up to whole packages: a 1000-byte file gives (1000+501)/502 = 2,
                        // with 502 and 498 bytes. An empty file gives 0, so the next pass reports
                        // success without sending content.
                        uiTotalPackage = (UInt32)((currFStream.Length + (MaxDataSize - 1)) / MaxDataSize);
                        uiPagNum++;

                        String strMsg = "Downloading : " + strFileOnPC + "(" + currFStream.Length + " Bytes)";
                        this.Invoke(DgteControl, "status", strMsg);
                    }
                    else
                    {
                        Stop_DownLoad();
                        String strMsg = "Download file failed--initial package!!";
                        this.Invoke(DgteControl, "status", strMsg);
                    }
                }
                else
                {
                    // The counter passes the last package by one: with 2 packages, page 3 means
                    // both were sent.
                    if ((uiPagNum - 1) == uiTotalPackage)
                    {
                        this.Invoke(new MethodInvoker(GetVoiceFileIsExisted));

                        String strMsg = "Download file successfully!!";
                        this.Invoke(DgteControl, "status", strMsg);
                        Stop_DownLoad();
                        return;
                    }

                    // A zero-byte read before the last package ends the send as a failure.
                    if ((uiLength = currFStream.Read(fdata, 0, MaxDataSize)) != 0)
                    {
                        Boolean bSend = MdevCmd.Mdev_SendFileContent(uiPagNum, fdata, (UInt32)uiLength);
                        if (bSend)
                        {
                            String strMsg;

                            strMsg = uiPagNum + "//" + uiTotalPackage;
                            this.Invoke(DgteControl, "percent", strMsg);

                            // Integer percent: page 1 of 2 gives 50, page 2 gives 100, which hides
                            // the bar.
                            strMsg = Convert.ToString((uiPagNum * 100) / uiTotalPackage);
                            this.Invoke(DgteControl, "progress", strMsg);

                            // The page advances only after the device accepts it; a refused page
                            // stops the send.
                            uiPagNum++;
                        }
                        else
                        {
                            String strMsg = "Download file failed!!";
                            this.Invoke(DgteControl, "status", strMsg);
                            Stop_DownLoad();
                        }
                    }
                    else
                    {
                        String strMsg = "Could not open the file !!";
                        this.Invoke(DgteControl, "status", strMsg);
                        Stop_DownLoad();
                    }
                }
                dtED = DateTime.Now;
                tsDiff = dtED.Subtract(dtDLStart);
                // Whole seconds since package 0, rounded to the nearest second.
                String strTmp = Convert.ToInt64(tsDiff.TotalSeconds).ToString();
                this.Invoke(DgteControl, "time", strTmp);

                // A pause between packages; after Stop_DownLoad the loop ends when it checks
                // RunThread again.
                System.Threading.Thread.Sleep(110);

            }
        }
        private void Stop_DownLoad()
        {
            // Cleared before the thread check, so a call from the worker also ends its own loop.
            RunThread = false;
            if (this.InvokeRequired)    // the worker: the window ends the download once the worker has ended
            {
                // From the worker this only posts the rest to the window's thread, and the worker
                // goes on to end its loop.
                this.BeginInvoke(new MethodInvoker(Stop_DownLoad));
                return;
            }
            while (!DLThread.Join(10))  // the worker ends its package and shows it before the file closes
            {
                // Pumping messages while waiting lets the worker's pending Invoke calls run, so it
                // can reach the end of its loop.
                Application.DoEvents();
            }
            // The file is closed only once the worker has ended and can no longer read it.
            currFStream.Close();

            dgvImg = (DataGridViewImageCell)dgvVFile.Rows[SelectedRow].Cells["Download"];
            dgvImg.Tag = "start";
            dgvImg.Value = Properties.Resources.Drive_Downloads_S;
            bDownloading = false;
            // Back to 0 so the next start sends the file-name package first.
            uiPagNum = 0;

            Application.DoEvents();
        }

        private void frmVoiceFile_Shown(object sender, EventArgs e)
        {
            // Existence is read once the form is shown, after Load has filled the rows.
            GetVoiceFileIsExisted();
        }

        private void frmVoiceFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bDownloading)
            {
                dtED = DateTime.Now;

                // Called on the window's thread, so this returns only after the worker has ended.
                Stop_DownLoad();

                tsDiff = dtED.Subtract(dtDLStart);

                // Polls for at most 16 seconds after the send began and aborts the worker unless
                // it is waiting, sleeping or joining. After Stop_DownLoad has joined the worker
                // its state is Stopped, so the body is skipped.
                while ((DLThread.ThreadState != System.Threading.ThreadState.Stopped)
                       && tsDiff.TotalSeconds <= 16.0)
                {
                    dtED = DateTime.Now;
                    tsDiff = dtED.Subtract(dtDLStart);
                    if (DLThread.ThreadState != System.Threading.ThreadState.WaitSleepJoin)
                    {
                        DLThread.Abort();
                    }
                }

            }
        }

    }
}
