using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SMS_Utility;
using Xunit;

[Collection("Module")]
public class VoiceFileTests
{
    [Fact]
    public void Dialog_ShowsTheSDCard_DownloadsAFile_AndDeletesIt()
    {
        File.WriteAllBytes(Path.Combine(Rig.SDCard, "DO1_OFF.WAV"), new byte[] { 1, 2, 3 });
        byte[] bWave = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();
        string strWave = Path.Combine(Rig.Dir, "alarm.WAV");
        File.WriteAllBytes(strWave, bWave);
        string strSDCard = null, strNoFile = null, strDone = null, strDeleted = null, strNotThere = null;
        object oExisted3 = null, oExisted0 = null, oDeleted0 = null;
        int iStep = 0;

        using (var m = new MainWindow())
        {
            m.Connect();
            m.OnDialog = f =>
            {
                DataGridView grid = Rig.Field<DataGridView>(f, "dgvVFile");
                Func<string> status = () => Rig.Field<ToolStripStatusLabel>(f, "tspStatus").Text;
                Action<int, int> click = (col, row) =>
                    f.GetType().GetMethod("dgvVFile_CellClick", Rig.All).Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(col, row) });
                if (iStep == 0)
                {
                    strSDCard = Rig.Field<ToolStripStatusLabel>(f, "tspSDCard").Text;
                    oExisted3 = grid.Rows[3].Cells["Existed"].Value;
                    click(6, 2);
                    strNoFile = status();
                    grid.Rows[0].Cells["FileOnPC"].Value = strWave;
                    click(6, 0);
                    iStep = 1;
                    return false;
                }
                if (status() != "Download file successfully!!") return false;
                strDone = status();
                oExisted0 = grid.Rows[0].Cells["Existed"].Value;
                Assert.Equal(bWave, File.ReadAllBytes(Path.Combine(Rig.SDCard, "DO0_ON.WAV")));
                click(7, 0);
                strDeleted = status();
                oDeleted0 = grid.Rows[0].Cells["Existed"].Value;
                click(7, 0);
                strNotThere = status();
                return true;
            };
            m.Click("voiceFileManagementToolStripMenuItem");
        }
        Assert.Equal("OK", strSDCard);
        Assert.Equal(true, oExisted3);
        Assert.Equal("Please select a wave file!!", strNoFile);
        Assert.Equal("Download file successfully!!", strDone);
        Assert.Equal(true, oExisted0);
        Assert.Equal("Delete file finished :DO0_ON.WAV", strDeleted);
        Assert.Equal(false, oDeleted0);
        Assert.Equal("Delete file failed or file is not existed!!", strNotThere);
        Assert.False(File.Exists(Path.Combine(Rig.SDCard, "DO0_ON.WAV")));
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
            for (uint uiPage = 1; uiPage <= 3; uiPage++)
            {
                byte[] bPart = bWave.Skip((int)(uiPage - 1) * 502).Take(502).ToArray();
                Assert.True(mb.Mdev_SendFileContent(uiPage, bPart, (uint)bPart.Length));
            }
            Assert.Equal(bWave, File.ReadAllBytes(strOn));
            byte[] bExisted;
            Assert.True(mb.Mdev_GetVoiceIsExisted(out bExisted));
            Assert.Equal(0x10, bExisted[0] & 0x30);                        // row 4 (DO2_ON) yes, row 5 (DO2_OFF) no

            Assert.True(mb.Mdev_SendFileName(5, 1200, "DO2_OFF.WAV"));
            Assert.True(mb.Mdev_SendFileContent(1, bWave, 502));
            Assert.True(mb.Mdev_SendFileContent(0xFFFFFFFF, bWave, 1));       // cancel
            Assert.False(mb.Mdev_SendFileContent(2, bWave, 502));
            Assert.False(File.Exists(strOff));

            Assert.True(mb.Mdev_DelFile(4, "DO2_ON.WAV"));
            Assert.False(File.Exists(strOn));
            Assert.False(mb.Mdev_DelFile(4, "DO2_ON.WAV"));
        }
    }
}
