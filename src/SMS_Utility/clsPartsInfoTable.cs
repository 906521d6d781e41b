/*
 * Fills the static parameter tables with their default rows and sizes the byte images of the
 * module's registers. This runs once, before any static member of clsPartsInfo is first used.
 * strSystem is a plain table of eight rows. The other tables are indexed by item (port, group or
 * channel), row and column, and are filled through SetRow. The limits set first (2 ports, 16
 * groups, 128 channels) size those arrays.
 */
namespace SMS_Utility
{
    // The parameter tables and the byte images of the module's memory
    public partial class clsPartsInfo
    {
        // Columns: 0 Parameter, 1 Value, 2 Description, 3 Editable ("1"/"0"), 4 Kind ("txt", "num", "cob", "chk"),
        //          5 List of a "cob" cell, 6 Max (a number, or a text's length), 7 Min, 8 Shown ("1"/"0")
        static clsPartsInfo()
        {
            int i, j;

            // Set before anything else because the array sizes and SetRow's loop use it; at its
            // default 0 SetRow would copy nothing.
            Column_Number = 9;
            iRS232_Max = 2;
            iPhoneGroup_Max = 16;
            iAlarmChannel_Max = 128;
            pGroupInAlarmMsg_row = 6;

            TreeName_SYSTEM = "System";
            TreeName_RS232 = "ComInfo";
            TreeName_PBOOK = "PBook";
            TreeName_ALARMMSG = "AlarmSms";

            // A 4096-byte bank covers 2048 registers: phone book bank 1 starts at 30000 + 2048 =
            // 32048, alarm bank 3 at 10000 + 3 * 2048 = 16144.
            bSystem = new byte[1024];         // Holding registers 0 ~ 511
            bPhoneBook = new byte[8192];      // 2 banks of 4096 bytes, from register 30000 + bank * 2048
            bAlarmMessage = new byte[32768];  // 8 banks of 4096 bytes, from register 10000 + bank * 2048

            strSystem = new string[,] {
                { "Protocol", "Modbus RTU", "Communication protocol", "0", "txt", "", "0", "0", "1" },
                { "Modbus ID", "1", "1 ~ 247", "1", "num", "", "247", "1", "1" },
                { "Debug Message", "Enable", "IPENB (register 206)", "1", "cob", "enb", "0", "0", "1" },
                { "SMS Check Code", "Disable", "IP_ENB 3721 (register 207)", "1", "cob", "enb", "0", "0", "1" },
                { "HttpModus", "Disable", "HttpModus (register 203)", "1", "cob", "enb", "0", "0", "1" },
                { "Alarm Mode", "Level Trigger", "Level Trigger / Edge Trigger", "0", "cob", "amode", "0", "0", "1" },
                { "Data Filter", "Disable", "Modbus data filter", "0", "cob", "enb", "0", "0", "1" },
                { "Receive SMS Filter", "Disable", "Filter of the received SMS", "0", "cob", "enb", "0", "0", "1" }
            };

            strRS232 = new string[iRS232_Max, 5, Column_Number];
            for (i = 0; i < iRS232_Max; i++)
            {
                // Port and Data Bits rows are shown but marked not editable; port 0 and port 1
                // differ only in the Port text.
                SetRow(strRS232, i, 0, "Port", (i == 0) ? "COM2 (RS-232)" : "COM3 (RS-485)", "", "0", "txt", "", "0", "0", "1");
                SetRow(strRS232, i, 1, "Data Bits", "8", "", "0", "txt", "", "0", "0", "1");
                SetRow(strRS232, i, 2, "Stop Bits", "1", "1 ~ 2", "1", "num", "", "2", "1", "1");
                SetRow(strRS232, i, 3, "Parity", "none", "none / odd / even", "1", "cob", "pty", "0", "0", "1");
                SetRow(strRS232, i, 4, "Baud Rate", "9600", "2400 ~ 115200 bps", "1", "cob", "bdr", "0", "0", "1");
            }

            strPhoneBook = new string[iPhoneGroup_Max, 17, Column_Number];
            for (i = 0; i < iPhoneGroup_Max; i++)
            {
                // Row 0 holds the group name (1 to 10 characters) and rows 1 to 16 the numbers, 17
                // rows in all.
                SetRow(strPhoneBook, i, 0, "Group Name", "", "Max 10 characters", "1", "txt", "", "10", "1", "1");
                for (j = 1; j < 17; j++)
                {
                    SetRow(strPhoneBook, i, j, "Phone Number " + j, "", "Max 20 digits", "1", "txt", "", "20", "0", "1");
                }
            }

            strAlarmMessage = new string[iAlarmChannel_Max, 23, Column_Number];
            for (i = 0; i < iAlarmChannel_Max; i++)
            {
                // Rows 0 to 5 hold the channel number, messages and settings. Row 6 is "All
                // Groups", at index pGroupInAlarmMsg_row. Rows 7 to 22 are one check box per
                // group, 16 matching iPhoneGroup_Max only by count. Rows 6 to 22 have Shown "0".
                SetRow(strAlarmMessage, i, 0, "Alarm Channel", i.ToString(), "", "0", "txt", "", "0", "0", "1");
                SetRow(strAlarmMessage, i, 1, "On Message", "", "Max 54 characters", "1", "txt", "", "54", "0", "1");
                SetRow(strAlarmMessage, i, 2, "Off Message", "", "Max 54 characters", "1", "txt", "", "54", "0", "1");
                SetRow(strAlarmMessage, i, 3, "SMS", "Disable", "Send the SMS", "1", "cob", "enb", "0", "0", "1");
                SetRow(strAlarmMessage, i, 4, "Voice Call", "Disable", "Make the voice call", "1", "cob", "enb", "0", "0", "1");
                SetRow(strAlarmMessage, i, 5, "Edge Trigger Value", "0", "0 ~ 65535", "0", "num", "", "65535", "0", "1");
                SetRow(strAlarmMessage, i, 6, "All Groups", "False", "Send to all groups", "1", "chk", "", "0", "0", "0");
                for (j = 7; j < 23; j++)
                {
                    SetRow(strAlarmMessage, i, j, "", "False", "Send to this group", "1", "chk", "", "0", "0", "0");
                }
            }
        }

        /// <summary>
        /// Copies the first Column_Number values into one row: fewer values throw
        /// IndexOutOfRangeException, and extra ones are ignored.
        /// </summary>
        private static void SetRow(string[,,] strTable, int iIndex, int iRow, params string[] strColumns)
        {
            for (int k = 0; k < Column_Number; k++)
            {
                strTable[iIndex, iRow, k] = strColumns[k];
            }
        }
    }
}
