using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SMS_Utility;
using Xunit;

[Collection("Module")]
public class VoiceFileTests
{
    [Fact]
    public void Dialog_ShowsTheSDCard_DownloadsAFile_AndDeletesIt()
    {
        // A file already on the card, which the dialog must report as existing in row 3.
        File.WriteAllBytes(Path.Combine(Rig.SDCard, "DO1_OFF.WAV"), new byte[] { 1, 2, 3 });
        // (byte)(i * 7) wraps, so the 2500 bytes are not all one value and a misplaced page would
        // show.
        byte[] bWave = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();
        string strWave = Path.Combine(Rig.Dir, "alarm.WAV");
        File.WriteAllBytes(strWave, bWave);
        string strSDCard = null, strNoFile = null, strDone = null, strDeleted = null, strNotThere = null;
        object oExisted3 = null, oExisted0 = null, oDeleted0 = null;
        int iStep = 0;
        bool bOffThread = false;

        using (var m = new MainWindow())
        {
            m.Connect();
            // Returning false keeps the dialog open for the next tick; true lets the timer close
            // it.
            m.OnDialog = f =>
            {
                DataGridView grid = Rig.Field<DataGridView>(f, "dgvVFile");
                if (iStep == 0)
                {
                    int iWindow = Thread.CurrentThread.ManagedThreadId;     // the download changes the grid on this thread only
                    // Any CellValueChanged raised on a thread other than the window's sets
                    // bOffThread.
                    grid.CellValueChanged += (s, e) => bOffThread |= Thread.CurrentThread.ManagedThreadId != iWindow;
                    strSDCard = Rig.Field<ToolStripStatusLabel>(f, "tspSDCard").Text;
                    oExisted3 = grid.Rows[3].Cells["Existed"].Value;
                    // Row 2 has no PC file chosen yet, so the download click must only report a
                    // status.
                    Click(f, 6, 2);
                    strNoFile = Status(f);
                    grid.Rows[0].Cells["FileOnPC"].Value = strWave;
                    Click(f, 6, 0);
                    iStep = 1;
                    return false;
                }
                // The download runs in the background; the callback waits for the success status
                // on a later tick.
                if (Status(f) != "Download file successfully!!") return false;
                strDone = Status(f);
                oExisted0 = grid.Rows[0].Cells["Existed"].Value;
                Assert.Equal(bWave, File.ReadAllBytes(Path.Combine(Rig.SDCard, "DO0_ON.WAV")));
                Click(f, 7, 0);
                strDeleted = Status(f);
                oDeleted0 = grid.Rows[0].Cells["Existed"].Value;
                // The second delete of the same row must fail, since the file is already gone.
                Click(f, 7, 0);
                strNotThere = Status(f);
                return true;
            };
            // This click opens the dialog. The callback above then runs from the timer while the
            // dialog is open.
            m.Click("voiceFileManagementToolStripMenuItem");
        }
        Assert.Equal("OK", strSDCard);
        Assert.Equal(true, oExisted3);
        Assert.Equal("Please select a wave file!!", strNoFile);
        Assert.Equal("Download file successfully!!", strDone);
        Assert.False(bOffThread);
        Assert.Equal(true, oExisted0);
        Assert.Equal("Delete file finished :DO0_ON.WAV", strDeleted);
        Assert.Equal(false, oDeleted0);
        Assert.Equal("Delete file failed or file is not existed!!", strNotThere);
        Assert.False(File.Exists(Path.Combine(Rig.SDCard, "DO0_ON.WAV")));
    }

    [Fact]
    public void Cancel_ThenAgain_AndClose_LeaveNoWorkerBehind()
    {
        // 20000 bytes in 502-byte pages is ceil(20000 / 502) = 40 pages, which is why progress
        // reads "3//40".
        byte[] bWave = Enumerable.Range(0, 20000).Select(i => (byte)(i * 3)).ToArray();
        string strWave = Path.Combine(Rig.Dir, "long.WAV");
        File.WriteAllBytes(strWave, bWave);
        string strCancel = null, strAgain = null;
        byte[] bGot = null;
        Form fDialog = null;
        Exception exWorker = null;
        // Exceptions thrown on the download thread reach this handler instead of the test thread.
        UnhandledExceptionEventHandler hUnhandled = (s, e) => exWorker = (Exception)e.ExceptionObject;
        int iStep = 0;

        AppDomain.CurrentDomain.UnhandledException += hUnhandled;
        try
        {
            using (var m = new MainWindow())
            {
                m.Connect();
                m.OnDialog = f =>
                {
                    fDialog = f;
                    if (iStep == 0)
                    {
                        iStep = 1;
                        Rig.Field<DataGridView>(f, "dgvVFile").Rows[2].Cells["FileOnPC"].Value = strWave;
                        Click(f, 6, 2);
                    }
                    else if (iStep == 1 && Status(f, "tspPercent") == "3//40")
                    {
                        iStep = 2;
                        Click(f, 6, 2);                                     // cancel, then at once again
                        strCancel = Status(f);
                        Click(f, 6, 2);
                    }
                    else if (iStep == 2 && Status(f).StartsWith("Download file "))
                    {
                        iStep = 3;
                        strAgain = Status(f);
                        bGot = File.ReadAllBytes(Path.Combine(Rig.SDCard, "DO1_ON.WAV"));
                        // Close is queued, so it runs after the click below restarts the download.
                        // The window therefore closes while the worker is running, and DLThread
                        // must still end.
                        f.BeginInvoke(new MethodInvoker(f.Close));          // the window closes as the download is clicked
                        Click(f, 6, 2);
                    }
                    // Never true: the dialog ends only through the queued Close.
                    return false;
                };
                m.Click("voiceFileManagementToolStripMenuItem");
            }
        }
        finally
        {
            AppDomain.CurrentDomain.UnhandledException -= hUnhandled;
        }
        Assert.Equal("User stop to download file!!", strCancel);
        Assert.Equal("Download file successfully!!", strAgain);
        Assert.Equal(bWave, bGot);
        Assert.Null(exWorker);
        Assert.False(Rig.Field<Thread>(fDialog, "DLThread").IsAlive);
    }

    [Fact]
    public void Packages_MakeTheFile_CancelDropsIt_DeleteRemovesIt()
    {
        byte[] bWave = Enumerable.Range(0, 1200).Select(i => (byte)i).ToArray();
        string strOn = Path.Combine(Rig.SDCard, "DO2_ON.WAV"), strOff = Path.Combine(Rig.SDCard, "DO2_OFF.WAV");
        using (var m = new MainWindow())
        {
            m.Connect();
            var mb = new clsModbus(1);
            Assert.True(mb.Mdev_SendFileName(4, 1200, "DO2_ON.WAV"));
            // 1200 bytes go as three pages numbered from 1: 502, 502 and 196 bytes.
            for (uint uiPage = 1; uiPage <= 3; uiPage++)
            {
                byte[] bPart = bWave.Skip((int)(uiPage - 1) * 502).Take(502).ToArray();
                Assert.True(mb.Mdev_SendFileContent(uiPage, bPart, (uint)bPart.Length));
            }
            Assert.Equal(bWave, File.ReadAllBytes(strOn));
            byte[] bExisted;
            Assert.True(mb.Mdev_GetVoiceIsExisted(out bExisted));
            // Bit n of the first byte is row n, so 0x10 is row 4 and 0x20 is row 5.
            Assert.Equal(0x10, bExisted[0] & 0x30);                        // row 4 (DO2_ON) yes, row 5 (DO2_OFF) no

            Assert.True(mb.Mdev_SendFileName(5, 1200, "DO2_OFF.WAV"));
            Assert.True(mb.Mdev_SendFileContent(1, bWave, 502));
            Assert.True(mb.Mdev_SendFileContent(0xFFFFFFFF, bWave, 1));       // cancel
            // After the cancel, a further page is refused and no file is left on the card.
            Assert.False(mb.Mdev_SendFileContent(2, bWave, 502));
            Assert.False(File.Exists(strOff));

            Assert.True(mb.Mdev_DelFile(4, "DO2_ON.WAV"));
            Assert.False(File.Exists(strOn));
            Assert.False(mb.Mdev_DelFile(4, "DO2_ON.WAV"));
        }
    }

    // Clicks a cell of the dialog's grid, as the user does
    static void Click(Form f, int col, int row)
    {
        // Calls the private handler through reflection, bypassing the mouse.
        f.GetType().GetMethod("dgvVFile_CellClick", Rig.All).Invoke(f, new object[] { Rig.Field<DataGridView>(f, "dgvVFile"), new DataGridViewCellEventArgs(col, row) });
    }

    static string Status(Form f, string name = "tspStatus")
    {
        return Rig.Field<ToolStripStatusLabel>(f, name).Text;
    }
}
