/*
 * Checks that the parts tables survive conversion to their byte images and back. Every kind of row
 * (system, serial port, phone book and alarm message) is set through SetGridData, then
 * PartsInfo_To_MAddr fills the static byte arrays, and chosen bytes are checked. The tables are
 * then reset and refilled by MAddr_To_PartsInfo. Every row read back must match what was written.
 */
using System.Collections.Generic;
using System.Text;
using SMS_Utility;
using Xunit;
using static Rig;

/// <summary>
/// Joining the "Module" collection shares the Rig fixture, and with parallelization off these tests
/// run one at a time over the same static tables.
/// </summary>
[Collection("Module")]
public class PartsInfoTests
{
    [Fact]
    public void ByteImage_HoldsEveryKindOfRowAtItsRegister_AndReadsItBack()
    {
        var p = new clsPartsInfo();
        p.DefaultData();
        string[] strSystem = { "17", "Disable", "Enable", "Enable", "Edge Trigger", "Enable", "Enable" };
        // Row 0 of the system branch is left at its default; rows 1 to 7 take strSystem[row - 1].
        for (int row = 1; row < 8; row++) p.SetGridData(SYS, 0, 1, row, strSystem[row - 1]);
        p.SetGridData(COM, 1, 1, 2, "2");
        p.SetGridData(COM, 1, 1, 3, "even");
        p.SetGridData(COM, 1, 1, 4, "38400");
        p.SetGridData(BOOK, 9, 1, 0, "倉庫 Store");
        p.SetGridData(BOOK, 9, 1, 1, "0912345678");
        p.SetGridData(BOOK, 9, 1, 16, "+886212345678");
        p.SetGridData(ALARM, 20, 1, 1, "門已開啟 door open");
        p.SetGridData(ALARM, 20, 1, 2, "closed");
        p.SetGridData(ALARM, 20, 1, 3, "Enable");
        p.SetGridData(ALARM, 20, 1, 4, "Enable");
        p.SetGridData(ALARM, 20, 1, 5, "513");
        p.SetGridData(ALARM, 20, 1, 7 + 9, "True");
        p.SetGridData(ALARM, 127, 1, 5, "65535");
        for (int j = 6; j < 23; j++) p.SetGridData(ALARM, 3, 1, j, "True");   // all groups

        p.PartsInfo_To_MAddr();
        byte[] bSystem = clsPartsInfo.bSystem;
        // Register n sits at bSystem[2n] (high byte) and bSystem[2n + 1] (low byte), so 399 is the
        // low byte of register 199.
        Assert.Equal(17, bSystem[399]);                                  // register 199: Modbus ID
        // The four bytes are registers 200 and 201, high byte first, holding the three serial
        // settings written above.
        Assert.Equal(new byte[] { 6, 3, 8, 0x4B }, new[] { bSystem[400], bSystem[401], bSystem[402], bSystem[403] });
        Assert.Equal(new byte[] { 0, 1, 1, 1, 1, 1 }, new[] { bSystem[413], bSystem[415], bSystem[407], bSystem[417], bSystem[509], bSystem[507] });
        // The name is 8 UTF-16 characters, so it fills 16 bytes of its record.
        Assert.Equal("倉庫 Store", Encoding.Unicode.GetString(clsPartsInfo.bPhoneBook, 4096 + 17 * 20, 16));
        Assert.Equal("+886212345678", Encoding.ASCII.GetString(clsPartsInfo.bPhoneBook, 4096 + (17 + 16) * 20, 13));
        // "門已開啟 door open" is 14 UTF-16 characters, so it fills 28 bytes.
        Assert.Equal("門已開啟 door open", Encoding.Unicode.GetString(clsPartsInfo.bAlarmMessage, 4096 + 8 * 108, 28));
        Assert.Equal(0x10, bSystem[(128 + 1) * 2 + 1]);                  // channel 20: SMS and voice bits
        Assert.Equal(0x10, bSystem[(136 + 1) * 2 + 1]);
        Assert.Equal(new byte[] { 2, 1 }, new[] { bSystem[(256 + 20) * 2], bSystem[(256 + 20) * 2 + 1] });
        Assert.Equal(2, bSystem[20 * 2]);                                // group 9 of channel 20
        // The 65535 written to row 5 of channel 127 lands as 0xFFFF in register 3.
        Assert.Equal(new byte[] { 0xFF, 0xFF }, new[] { bSystem[6], bSystem[7] });

        var before = Table(p);
        // DefaultData alone would leave rows 5 to 7 equal to the values written above, so they are
        // set to other values; the comparison then proves they were read back from the bytes.
        p.DefaultData();
        p.SetGridData(SYS, 0, 1, 5, "Level Trigger");
        p.SetGridData(SYS, 0, 1, 6, "Disable");
        p.SetGridData(SYS, 0, 1, 7, "Disable");
        p.MAddr_To_PartsInfo();
        Assert.Equal(before, Table(p));
    }

    // The values of every row
    static List<string> Table(clsPartsInfo p)
    {
        var values = new List<string>();
        // Column 1 is the Value column; each branch is walked up to its declared row count and
        // group count.
        for (int row = 0; row < clsPartsInfo.iSystemLen; row++) values.Add(p.GetGridData(SYS, 0, 1, row));
        for (int i = 0; i < clsPartsInfo.iRS232_Max; i++)
            for (int row = 0; row < clsPartsInfo.iRS232Len; row++) values.Add(p.GetGridData(COM, i, 1, row));
        for (int i = 0; i < clsPartsInfo.iPhoneGroup_Max; i++)
            for (int row = 0; row < clsPartsInfo.iPhoneBookLen; row++) values.Add(p.GetGridData(BOOK, i, 1, row));
        for (int i = 0; i < clsPartsInfo.iAlarmChannel_Max; i++)
            for (int row = 0; row < clsPartsInfo.iAlarmMsgLen; row++) values.Add(p.GetGridData(ALARM, i, 1, row));
        return values;
    }
}
