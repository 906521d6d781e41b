/*
 * Tests the serial side: connecting to the module and disconnecting, downloading edited parameters
 * into it and uploading them back, reboot and restoring default parameters, and the error codes
 * clsModbus.SendCmd reports. Read and Write at the end send function 3 and function 16 requests
 * straight through clsModbus, so a test can set or check the module's holding registers without
 * the form. Tests that change the module start it again with no options in a finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SMS_Utility;
using Xunit;
using static Rig;

[Collection("Module")]
public class ModbusTests
{
    [Fact]
    public void Connect_FindsTheModule_AndDisconnectUndoesIt()
    {
        using (var m = new MainWindow())
        {
            m.Connect();
            Assert.Equal("COM Port Connected", m.Label("tsplblPortStatus"));
            Assert.Equal("1", m.Label("tsplblMdevAddr"));
            Assert.Equal("SMS-531 Utility UV1.2.0 2016/09/09 for SMS-531", m.Form.Text);
            Assert.True(m.Enabled("tspDownload") && m.Enabled("tspUpload") && m.Enabled("tsp_btnSystem") && m.Enabled("tsp_btnVer"));
            Assert.Equal("1", m.Parts.GetGridData(SYS, 0, 3, 5));          // the SMS-531 has the alarm mode

            m.Click("tspConnect");
            Assert.Equal("Connect", m.Label("tspConnect"));
            Assert.Equal("COM Port Closed", m.Label("tsplblPortStatus"));
            Assert.Equal("0", m.Label("tsplblMdevAddr"));
            Assert.False(frmMain.COMPort.IsOpen);
            Assert.False(m.Enabled("tspDownload") || m.Enabled("tsp_btnSystem"));
            Assert.Equal("0", m.Parts.GetGridData(SYS, 0, 3, 5));
        }
    }

    [Fact]
    public void Connect_WithNoModuleOnTheLine_ClosesThePortAgain()
    {
        using (var m = new MainWindow())
        {
            m.Get<ToolStripComboBox>("tsp_cobCOM").SelectedIndex = 1;     // COM2: nothing on its other end
            m.Click("tspConnect");
            Assert.Equal("Please connect to device!!", m.Messages.Single());
            Assert.Equal("Connect", m.Label("tspConnect"));
            Assert.Equal("COM Port Closed", m.Label("tsplblPortStatus"));
            Assert.False(frmMain.COMPort.IsOpen);
            Assert.False(m.Enabled("tspDownload"));
        }
    }

    [Fact]
    public void Download_WritesTheEditedValuesIntoTheModule()
    {
        try
        {
            using (var m = new MainWindow())
            {
                m.Connect();
                m.GroupMenu(m.Branch("PBook"), "tsmiAddGroup");
                m.Parts.SetGridData(BOOK, 0, 1, 0, "Office");
                m.Parts.SetGridData(BOOK, 0, 1, 1, "0912345678");
                m.Parts.SetGridData(ALARM, 3, 1, 1, "Door open");
                m.Parts.SetGridData(ALARM, 3, 1, 3, "Enable");
                m.Parts.SetGridData(ALARM, 3, 1, 7, "True");
                m.Parts.SetGridData(COM, 0, 1, 4, "19200");
                m.Select(m.Branch("System"));
                m.Edit(1, "5");                                             // a new module address
                m.Select(m.Get<TreeView>("tvwSysPars").Nodes[0]);           // the grid empties: no cell is left in edit

                m.Click("tspDownload");
                Assert.Equal("Download parts files...Successful.", m.Messages.Last());
                Assert.Equal("5", m.Label("tsplblMdevAddr"));
                // Each register comes back as two bytes, high first: register 199 holds the new
                // address 5, read as 0 5; the request goes to address 5 because the module now
                // answers only there.
                Assert.Equal(new byte[] { 0, 5, 7, 3 }, Read(5, 199, 2));
                // Group names are UTF-16 from register 30000, 6 registers being the 12 bytes of
                // "Office"; the phone number is ASCII from 30010, 5 registers for 10 digits.
                Assert.Equal("Office", Encoding.Unicode.GetString(Read(5, 30000, 6)));
                Assert.Equal("0912345678", Encoding.ASCII.GetString(Read(5, 30010, 5)));
                // Alarm channel 3's message starts 3 * 108 = 324 registers into the block at
                // 10000, in UTF-16 with its zero padding trimmed.
                Assert.Equal("Door open", Encoding.Unicode.GetString(Read(5, 10000 + 3 * 108, 9)).TrimEnd('\0'));
                // 0x08 is bit 3 of register 128, one bit per channel; in register 3, the one for
                // channel 3, bit 0 stands for group 0.
                Assert.Equal(new byte[] { 0, 0x08 }, Read(5, 128, 1));        // SMS of channel 3
                Assert.Equal(new byte[] { 0, 0x01 }, Read(5, 3, 1));          // group 0 of channel 3
            }
        }
        finally
        {
            Rig.StartModule();
        }
    }

    [Fact]
    public void Upload_FillsTheTreeAndTheGridFromTheModule()
    {
        try
        {
            using (var m = new MainWindow())
            {
                m.Connect();
                Write(201, new byte[] { 10, 0x23 });                          // COM3: 115200, odd, 1 stop bit
                Write(206, new byte[] { 0, 1 });                              // debug messages on
                Write(30000, Encoding.Unicode.GetBytes("Home"));
                Write(30000 + 17 * 10, Encoding.Unicode.GetBytes("Lab"));
                // Channel 16 is not at 16 * 108 = 1728 but at 2048, the start of the second bank.
                Write(10000 + 2048, Encoding.Unicode.GetBytes("Fire!"));     // channel 16: bank 1
                // Set to Disable so that the upload must replace it: register 206 = 1 comes back
                // as Enable in row 2.
                m.Parts.SetGridData(SYS, 0, 1, 2, "Disable");

                m.Click("tspUpload");
                Assert.Equal("Upload parts files...Successful.", m.Messages.Last());
                Assert.Equal(new[] { "Home", "Lab" }, m.Branch("PBook").Nodes.Cast<TreeNode>().Select(n => n.Text));
                DataGridView grid = m.Select(m.Branch("ComInfo").Nodes[1]);
                Assert.Equal(new object[] { "115200", "odd", "1" }, new[] { grid[1, 4].Value, grid[1, 3].Value, grid[1, 2].Value });
                Assert.Equal("Enable", m.Select(m.Branch("System"))[1, 2].Value);
                grid = m.Select(m.Branch("AlarmSms").Nodes[16]);
                Assert.Equal("Fire!", grid[1, 1].Value);
                Assert.Equal(7 + 2, grid.Rows.Count);                         // a box for each group
            }
        }
        finally
        {
            Rig.StartModule();
        }
    }

    [Fact]
    public void RebootAndDefaultParameters_LeaveTheModuleAtAddress1()
    {
        try
        {
            using (var m = new MainWindow())
            {
                m.Connect();
                // Register 199 sets the address: after this write the module answers at 9, so the
                // save on coil 209 goes to address 9, and disconnecting and connecting again must
                // find the module there.
                var d = new clsMData { maddr = 1, fcode = 6, staddr = 199, wdata = 9 };
                new clsModbus(1).SendCmd(ref d);
                d = new clsMData { maddr = 9, fcode = 5, staddr = 209, wdata = 0xFF00 };   // saved: kept by a reboot
                new clsModbus(9).SendCmd(ref d);
                m.Click("tspConnect");
                m.Connect();
                Assert.Equal("9", m.Label("tsplblMdevAddr"));

                m.Click("tsmResetGT530");
                Assert.Equal("Reboot...Successful.", m.Messages.Last());
                // A reboot reloads the saved registers, so the address stays 9; restoring defaults
                // then puts it back at 1, and the form follows.
                Assert.Equal(new byte[] { 0, 9 }, Read(9, 199, 1));
                m.Click("tsmDefaultParts");
                Assert.Equal("Recover parts files...Successful.", m.Messages.Last());
                Assert.Equal("1", m.Label("tsplblMdevAddr"));
                Assert.Equal(new byte[] { 0, 1 }, Read(1, 199, 1));
            }
        }
        finally
        {
            Rig.StartModule();
        }
    }

    [Fact]
    public void SendCmd_TellsABadCrcAnExceptionAndATimeOut()
    {
        // A line with no module behind it: the thread below plays the module on the LINE3 end,
        // giving each request one reply from the list in turn.
        Process pLine = Rig.StartLine("COM3", "LINE3");
        // The second reply differs from the first only in its last byte, so its CRC no longer
        // matches.
        byte[][] bReplies = {
            new byte[] { 1, 4, 2, 0, 20, 0xB9, 0x3F },
            new byte[] { 1, 4, 2, 0, 20, 0xB9, 0x3E },     // bad CRC
            new byte[] { 1, 0x84, 2, 0xC2, 0xC1 },         // exception 02
            null };                                         // no reply
        try
        {
            using (var m = new MainWindow())
            using (var fsLine = new FileStream(Path.Combine(Rig.Dir, "LINE3"), FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                m.Get<ToolStripComboBox>("tsp_cobCOM").SelectedIndex = 2;
                frmMain.COMPort.Open();
                var tModule = new Thread(() =>
                {
                    byte[] bRequest = new byte[8];
                    foreach (byte[] bReply in bReplies)
                    {
                        // Waits for a whole 8-byte request, the length of a function 4 read,
                        // before writing the next reply, so each reply answers one request.
                        for (int n = 0; n < 8; ) n += fsLine.Read(bRequest, n, 8 - n);
                        if (bReply != null) fsLine.Write(bReply, 0, bReply.Length);
                        fsLine.Flush();
                    }
                });
                tModule.Start();

                var mb = new clsModbus(1);
                int[] iErrors = bReplies.Select(b =>
                {
                    var d = new clsMData { maddr = 1, fcode = 4, staddr = 18, addrlen = 1 };
                    mb.SendCmd(ref d);
                    // Success yields the low byte of input register 18; a failure yields its
                    // errcode negated, and for the exception reply errcode is the module's
                    // exception code itself, 2.
                    return d.errcode == 0 ? d.bdata[1] : -d.errcode;
                }).ToArray();
                // Traced: 20 is read; a bad CRC gives ERR_CRC; exception 02 gives 2; no reply
                // gives ERR_TIMEOUT once SendCmd stops waiting.
                Assert.Equal(new[] { 20, -clsModbus.ERR_CRC, -2, -clsModbus.ERR_TIMEOUT }, iErrors);
                tModule.Join();
            }
        }
        finally
        {
            pLine.Kill();
        }
    }

    // Holding registers of the module at an address, through clsModbus
    static byte[] Read(byte addr, ushort staddr, ushort count)
    {
        var d = new clsMData { maddr = addr, fcode = 3, staddr = staddr, addrlen = count };
        new clsModbus(addr).SendCmd(ref d);
        Assert.Equal(0, d.errcode);
        // Only the first bcount bytes of bdata are the reply's data, two per register read.
        return d.bdata.Take(d.bcount).ToArray();
    }

    static void Write(ushort staddr, byte[] bData)
    {
        // Each register takes two bytes of bData: "Fire!" in UTF-16 is 10 bytes, so 5 registers
        // with a byte count of 10.
        var d = new clsMData { maddr = 1, fcode = 16, staddr = staddr, addrlen = (ushort)(bData.Length / 2), bcount = (ushort)bData.Length };
        bData.CopyTo(d.bdata, 0);
        new clsModbus(1).SendCmd(ref d);
        Assert.Equal(0, d.errcode);
    }
}
