/*
 * Drives the utility's dialogs against the module on the test line. Each test connects a
 * MainWindow, sets OnDialog to read or operate the dialog's private controls through Rig.Field
 * once it is open, clicks the menu item or button that opens it, and then checks what the callback
 * recorded. Tests that start the module with other options start it again with no options in a
 * finally block, so the next test finds it as before.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SMS_Utility;
using Xunit;

/// <summary>
/// xUnit runs no two tests of one collection at the same time, which these classes need, as they
/// share one module and one serial line.
/// </summary>
[Collection("Module")]
public class DialogTests
{
    [Fact]
    public void SignalQuality_ShowsTheStrength_And99AsAFailedRead()
    {
        try
        {
            using (var m = new MainWindow())
            {
                m.Connect();
                string strCSQ = null;
                int iBar = -1;
                m.OnDialog = f =>
                {
                    strCSQ = Rig.Field<Label>(f, "lblCSQ").Text;
                    iBar = Rig.Field<ProgressBar>(f, "pgbCSQ").Value;
                    // Gives false while the label still shows its placeholder "CSQ : --", before
                    // the dialog has filled in the reading.
                    return strCSQ != "CSQ : --";
                };
                m.Click("signalQualityToolStripMenuItem");
                Assert.Equal("CSQ : 20", strCSQ);
                Assert.Equal(20, iBar);
                Assert.Equal("Read CSQ...Successful.", m.Status);

                Rig.StartModule("--csq", "99");
                m.Click("signalQualityToolStripMenuItem");
                Assert.Equal("CSQ : 99", strCSQ);
                Assert.Equal("Read CSQ...Failed!!", m.Status);
            }
        }
        finally
        {
            Rig.StartModule();
        }
    }

    [Fact]
    public void FirmwareVersion_ShowsTheModuleAndItsRevision()
    {
        try
        {
            Rig.StartModule("--module", "0x13", "--firmware", "3");
            using (var m = new MainWindow())
            {
                m.Connect();
                Assert.EndsWith("for GT-531", m.Form.Text);
                Assert.Equal("1", m.Parts.GetGridData(Rig.SYS, 0, 3, 6));   // revision 3: the filters
                var strLabels = new List<string>();
                m.OnDialog = f =>
                {
                    // Gives false while lblModule still holds its designer text "Module :", before
                    // the dialog has filled the labels in.
                    if (Rig.Field<Label>(f, "lblModule").Text == "Module :") return false;
                    foreach (string name in new[] { "lblModule", "lblFirmware", "lblUtility" }) strLabels.Add(Rig.Field<Label>(f, name).Text);
                    return true;
                };
                m.Click("firmwareVersionToolStripMenuItem");
                // lblUtility has no designer text, so its whole text is frmMain.UtilityVersion.
                Assert.Equal(new[] { "Module : GT-531", "Firmware revision : 3", frmMain.UtilityVersion }, strLabels);
            }
        }
        finally
        {
            Rig.StartModule();
        }
    }

    [Fact]
    public void VersionButton_ShowsTheUtilityAndTheConnectedModule()
    {
        using (var m = new MainWindow())
        {
            m.Connect();
            string strModule = null, strUtility = null;
            m.OnDialog = f =>
            {
                strModule = Rig.Field<Label>(f, "lblModule").Text;
                strUtility = Rig.Field<Label>(f, "lblUtility").Text;
                return true;
            };
            m.Click("tsp_btnVer");
            Assert.Equal("Module : SMS-531, Address : 1", strModule);
            Assert.Equal(frmMain.UtilityVersion, strUtility);
        }
    }

    [Fact]
    public void PINCode_ReadsTheStateAndSendsOnlyAPinOf4To8Digits()
    {
        using (var m = new MainWindow())
        {
            m.Connect();
            var strSeen = new List<string>();
            m.OnDialog = f =>
            {
                Label lblStatus = Rig.Field<Label>(f, "lblStatus");
                if (lblStatus.Text == "") return false;
                strSeen.Add(lblStatus.Text);
                // Traced: "" gets the input prompt; "12a4" and "123456789" fail the 4-to-8-digit
                // check and send nothing; "1234" reaches the module and is refused; "0000" matches
                // the module's default PIN.
                foreach (string strPIN in new[] { "", "12a4", "123456789", "1234", "0000" })
                {
                    Rig.Field<TextBox>(f, "txtPIN").Text = strPIN;
                    Rig.Field<Button>(f, "btnSend").PerformClick();
                    strSeen.Add(lblStatus.Text);
                }
                return true;
            };
            m.Click("tsm_PINPUK");
            Assert.Equal(new[] { "PIN code is ready to input!!", "Input PIN code!!", "Input is not the PIN code for Device!!",
                "Input is not the PIN code for Device!!", "Wrong PIN code!!", "Input correct PIN code to device OK!!" }, strSeen);
        }
    }

    [Fact]
    public void EngineerMode_SendsOneRawCommandAndShowsTheReply()
    {
        using (var m = new MainWindow())
        {
            m.Connect();
            var strReplies = new List<string>();
            m.OnDialog = f =>
            {
                // Types into a box as a user does: its text selected, then a key at a time
                void Type(string name, int iValue)
                {
                    TextBox txtBox = Rig.Field<NumericUpDown>(f, name).Controls.OfType<TextBox>().Single();
                    txtBox.SelectAll();
                    foreach (char c in iValue.ToString()) txtBox.SelectedText = c.ToString();
                }
                // Each triple is function code, address, value: 6 writes 1 to register 206 and
                // echoes it as 00 CE 00 01 (206 = 0xCE); 3 reads it back; 4 reads input 18, the
                // CSQ 20 = 0x14; 6 then clears it; 3 at 600 is refused with exception 2, as 600
                // lies outside the holding ranges the module serves.
                foreach (int[] iCmd in new[] { new[] { 6, 206, 1 }, new[] { 3, 206, 1 }, new[] { 4, 18, 1 }, new[] { 3, 206, 1 },
                    new[] { 6, 206, 0 }, new[] { 3, 600, 1 } })
                {
                    Type("nudFCode", iCmd[0]);
                    Type("nudStAddr", iCmd[1]);
                    Type("nudValue", iCmd[2]);
                    Rig.Field<Button>(f, "btnSend").PerformClick();
                    strReplies.Add(Rig.Field<TextBox>(f, "txtReply").Text);
                }
                return true;
            };
            m.Click("engineerToolStripMenuItem");
            Assert.Equal(new[] { "00 CE 00 01", "00 01", "00 14", "00 01", "00 CE 00 00", "Error code : 02" }, strReplies);
        }
    }
}
