/*
 * Holds an SMS device's settings grids as static string tables and converts them to and from three
 * byte images of its Modbus register space. The system sheet is addressed as [row, column], and
 * the serial-port, phone-book and alarm-message sheets as [port, group or channel, row, column].
 * Column 1 holds the value, and column 8 a "1"/"0" active flag. All state is static, so every
 * instance shares it, and the constructor's row counts must exist before any loop below runs.
 * MAddr_To_PartsInfo decodes the byte images into the tables, and PartsInfo_To_MAddr zeroes the
 * images and encodes the tables back.
 */
using System;
using System.Text;

using System.Windows.Forms;

namespace SMS_Utility
{
    public partial class clsPartsInfo
    {
        /// <summary>
        /// Register image in which each 16-bit register N occupies bytes 2N (high) and 2N+1 (low),
        /// as the high/low split of the alarm group value shows.
        /// </summary>
        public static byte[] bSystem;
        /// <summary>
        /// Phone-book image laid out in 4096-byte banks of eight groups, each group owning 17 slots
        /// of 20 bytes.
        /// </summary>
        public static byte[] bPhoneBook;
        /// <summary>
        /// Alarm-message image laid out in 4096-byte banks of sixteen channels, each channel owning
        /// two 108-byte UTF-16 slots.
        /// </summary>
        public static byte[] bAlarmMessage;
        private static string strLanguage;

        public static int iRS232_Max;
        public static int iPhoneGroup_Max;
        public static int iAlarmChannel_Max;
        public static int iSystemLen;
        public static int iRS232Len;
        public static int iPhoneBookLen;
        public static int iAlarmMsgLen;
        /// <summary>
        /// Sheet names that GetGridData and SetGridData compare against their strType argument to
        /// pick a table.
        /// </summary>
        public static string TreeName_SYSTEM;
        public static string TreeName_RS232;
        public static string TreeName_PBOOK;
        public static string TreeName_ALARMMSG;
        /// <summary>
        /// Row of each alarm channel holding the all-groups check; the per-group rows follow it, so
        /// group n sits at this row + 1 + n.
        /// </summary>
        public static int pGroupInAlarmMsg_row;

        private static int Column_Number;
        private static string[,] strSystem;
        private static string[,,] strRS232;
        private static string[,,] strPhoneBook;
        private static string[,,] strAlarmMessage;

        /// <summary>
        /// Derives row counts by dividing each table's total length by its other dimensions. For
        /// example, a strRS232 of 2 ports × 5 rows × 10 columns gives 100 / 2 / 10 = 5. The tables,
        /// maxima and Column_Number must already be set, or this throws on null or divides by zero.
        /// </summary>
        public clsPartsInfo()
        {
            iSystemLen = strSystem.Length / Column_Number;
            iRS232Len = strRS232.Length / iRS232_Max / Column_Number;
            iPhoneBookLen = strPhoneBook.Length / iPhoneGroup_Max / Column_Number;
            iAlarmMsgLen = strAlarmMessage.Length / iAlarmChannel_Max / Column_Number;
        }

        /// <summary>
        /// Returns the cell from the table whose sheet name matches strType, ignoring cIndex for
        /// the system sheet. Returns an empty string when no name matches, or when cIndex is above
        /// the phone-group or alarm-channel maximum.
        /// </summary>
        public string GetGridData(string strType, int cIndex, int column, int row)
        {
            if (strType == TreeName_SYSTEM)
            {
                return strSystem[row, column];
            }
            else if (strType == TreeName_RS232)
            {
                return strRS232[cIndex, row, column];
            }
            else if (strType == TreeName_PBOOK)
            {
                if (cIndex <= iPhoneGroup_Max)
                {
                    return strPhoneBook[cIndex, row, column];
                }
            }
            else if (strType == TreeName_ALARMMSG)
            {
                if (cIndex <= iAlarmChannel_Max)
                {
                    return strAlarmMessage[cIndex, row, column];
                }
            }
            return "";
        }

        /// <summary>
        /// Writes into the matching table with no range checks, so a bad index throws
        /// IndexOutOfRangeException. An unmatched strType is ignored silently.
        /// </summary>
        public void SetGridData(string strType, int cIndex, int column, int row, string strData)
        {
            if (strType == TreeName_SYSTEM)
            {
                strSystem[row, column] = strData;
            }
            else if (strType == TreeName_RS232)
            {
                 strRS232[cIndex, row, column] = strData;
            }
            else if (strType == TreeName_PBOOK)
            {
                strPhoneBook[cIndex, row, column] = strData;
            }
            else if (strType == TreeName_ALARMMSG)
            {
                strAlarmMessage[cIndex, row, column] = strData;
            }
        }

        //檢查String Alarmmsg 群組勾選是否全部勾選
        public void IfEnbAllGroupInAlarmMsg()
        {
            int i, j;
            // Group rows start just below the all-groups row.
            int x = pGroupInAlarmMsg_row + 1;

            for (i = 0; i < iAlarmChannel_Max; i++)
            {
                // Start from checked and clear it on the first active group (column 8 "1") that is
                // unchecked. Inactive rows are skipped, so a channel with no active groups stays
                // "True".
                strAlarmMessage[i, pGroupInAlarmMsg_row, 1] = "True";

                for (j = x; j < iAlarmMsgLen; j++)
                {
                    if (strAlarmMessage[i, j, 8] == "1" && strAlarmMessage[i, j, 1] == "False")
                    {
                        strAlarmMessage[i, pGroupInAlarmMsg_row, 1] = "False";
                        break;
                    }
                }
            }
        }

        //加入群組按鈕連動功能
        public void Add_GroupInAlarmMsg(string strName, int iIndex)
        {
            int i = 0;
            // New group n lands at row pGroupInAlarmMsg_row + 1 + n in every channel.
            int x = iIndex + pGroupInAlarmMsg_row + 1;

            for (i = 0; i < iAlarmChannel_Max; i++)
            {
                // Marks the all-groups row active. If it is currently checked, the new group is
                // checked too, keeping "all checked" true. Otherwise the new row's check is left
                // as it was.
                strAlarmMessage[i, pGroupInAlarmMsg_row, 8] = "1";
                strAlarmMessage[i, x, 0] = strName;
                strAlarmMessage[i, x, 8] = "1";
                if (strAlarmMessage[i, pGroupInAlarmMsg_row, 1] == "True")
                {
                    strAlarmMessage[i, x, 1] = "True";
                }
            }
        }

        //刪除群組按鈕連動功能
        public void Del_GroupInAlarmMsg(int iIndex, int iCount)
        {
            int i = 0, j = 0, k = 0;
            // Row of the group being removed.
            int x = iIndex + pGroupInAlarmMsg_row + 1;

            for (i = 0; i < iAlarmChannel_Max; i++)
            {
                // Deleting the last listed group, or the only one, needs no shift: the row is just
                // deactivated and unchecked, keeping its name. With iCount 0, the all-groups row
                // is deactivated as well.
                if ((iIndex == iCount) || (iCount == 0))
                {
                    strAlarmMessage[i, x, 8] = "0";
                    strAlarmMessage[i, x, 1] = "False";

                    if (iCount == 0)
                    {
                        strAlarmMessage[i, pGroupInAlarmMsg_row, 8] = "0";
                        strAlarmMessage[i, pGroupInAlarmMsg_row, 1] = "False";
                    }
                }
                else
                {
                    // Shifts every column of the later rows up by one. Example: with
                    // pGroupInAlarmMsg_row 6, iIndex 1 and iCount 3, x is 8, so row 9 moves to 8
                    // and row 10 to 9. The loop then leaves j at 10, which is deactivated below.
                    for (j = x; j < pGroupInAlarmMsg_row + iCount + 1; j++)
                    {
                        for (k = 0; k < Column_Number; k++)
                        {
                            strAlarmMessage[i, j, k] = strAlarmMessage[i, j + 1, k];
                        }
                    }
                    strAlarmMessage[i, j, 8] = "0";
                    strAlarmMessage[i, j, 1] = "False";
                }
            }
        }

        //PhoneBook 搬移
        public void MovePhoneBookData(int  iTarget, int iSource)
        {
            int i = 0;
            int j = 0;

            // Copies every row and column of group iSource over group iTarget; the source stays as
            // it is.
            for(i = 0; i < iPhoneBookLen; i++)
            {
                for (j = 0; j < Column_Number; j++)
                {
                    strPhoneBook[iTarget, i, j] = strPhoneBook[iSource, i, j];
                }
            }
        }

        //PhoneBook Clear
        public void ClearPhoneBookData(int iTarget)
        {
            int i = 0;

            // Blanks only the value column, so each row's active flag and other columns survive.
            for (i = 0; i < iPhoneBookLen; i++)
            {
                strPhoneBook[iTarget, i, 1] = "";
            }
        }
        
        //如果storge內沒有資料則使用Default數值
        public void DefaultData()
        {
            // Only system rows 0 to 4 are reset; rows 5 to 7 keep their current values.
            strSystem[0, 1] = "Modbus RTU";
            strSystem[1, 1] = "1";
            strSystem[2, 1] = "Enable";
            strSystem[3, 1] = "Disable";
            strSystem[4, 1] = "Disable";

            //RS232
            for (int i = 0; i < iRS232_Max; i++)
            {
                // Row 0 of each port is not touched; rows 1 to 4 are data bits, stop bits, parity
                // and baud rate, matching the order MAddr_To_PartsInfo fills.
                strRS232[i, 1, 1] = "8";
                strRS232[i, 2, 1] = "1";
                strRS232[i, 3, 1] = "none";
                strRS232[i, 4, 1] = "9600";
            }

            //PhoneBook
            for (int i = 0; i < iPhoneGroup_Max; i++)
            {
                strPhoneBook[i, 0, 1] = "";

                for (int j = 1; j < iPhoneBookLen; j++)
                {
                    strPhoneBook[i, j, 1] = "";
                }
            }

            //Alarm Msg
            for (int i = 0; i < iAlarmChannel_Max; i++)
            {
                // From the all-groups row down, every row is unchecked and deactivated. Names in
                // column 0 are cleared for all but the all-groups row itself.
                for (int j = pGroupInAlarmMsg_row; j < iAlarmMsgLen; j++)
                {
                    if (j != pGroupInAlarmMsg_row)
                    {
                        strAlarmMessage[i, j, 0] = "";
                    }
                    
                    strAlarmMessage[i, j, 1] = "False";

                    strAlarmMessage[i, j, 8] = "0";
                }
            }
        }

        //Modbus Address ==> Parts Info
        public void MAddr_To_PartsInfo()
        {
            strSystem[0, 1] = "Modbus RTU";
            // Each odd offset here is the low byte of a register, and a byte value of 1 means
            // "Enable". Any other value reads back as "Disable".
            strSystem[1, 1] = bSystem[399].ToString();
            strSystem[2, 1] = (bSystem[413] == 1) ? "Enable" : "Disable";
            strSystem[3, 1] = (bSystem[415] == 1) ? "Enable" : "Disable";
            strSystem[4, 1] = (bSystem[407] == 1) ? "Enable" : "Disable";
            strSystem[5, 1] = (bSystem[417] == 0) ? "Level Trigger" : "Edge Trigger";
            strSystem[6, 1] = (bSystem[509] == 1) ? "Enable" : "Disable";
            strSystem[7, 1] = (bSystem[507] == 1) ? "Enable" : "Disable";

            //RS232
            string[] s;
            for (int i = 0; i < iRS232_Max; i++)
            {
                // Port i uses register 200 + i: the high byte is a baud-rate code and the low byte
                // packs stop bits and parity. ByteToDatabit returns them as data bits, stop bits
                // and parity for rows 1 to 3.
                strRS232[i, 4, 1] = ByteToBaudrate(bSystem[(200 + i) * 2]);
                s = ByteToDatabit(bSystem[(200 + i) * 2 + 1]);
                strRS232[i, 1, 1] = s[0];
                strRS232[i, 2, 1] = s[1];
                strRS232[i, 3, 1] = s[2];
            }

            //PhoneBook
            int iBank_Index = 0;
            int iSite_Index = 0;
            int iDataLength = 0;

            for (int i = 0; i < iPhoneGroup_Max; i++)
            {
                for (int j = 0; j < iPhoneBookLen; j++)
                {
                    // Group i lives in bank i / 8 at site i % 8, and row j at slot site × 17 + j.
                    // For example, group 10, row 3 starts at 4096 + (2 × 17 + 3) × 20 = 4836.
                    iBank_Index = i / 8;
                    iSite_Index = i % 8;

                    if (j == 0)
                    {
                        // The group name is read as UTF-16 in 2-byte steps, stopping at a 0x0000
                        // or 0xFFFF character or after 10 characters. Zeroed or erased slots
                        // therefore decode to an empty string.
                        for (iDataLength = 0; iDataLength < 20; iDataLength += 2)
                        {
                            if ((bPhoneBook[(iBank_Index * 4096) + ((iSite_Index * 17) + j) * 20 + iDataLength] == 0 && bPhoneBook[(iBank_Index * 4096) + ((iSite_Index * 17) + j) * 20 + iDataLength + 1] == 0) ||
                                (bPhoneBook[(iBank_Index * 4096) + ((iSite_Index * 17) + j) * 20 + iDataLength] == 255 && bPhoneBook[(iBank_Index * 4096) + ((iSite_Index * 17) + j) * 20 + iDataLength + 1] == 255))
                            {
                                break;
                            }
                        }
                        strPhoneBook[i, j, 1] = System.Text.Encoding.Unicode.GetString(bPhoneBook, (iBank_Index * 4096) + ((iSite_Index * 17) + j) * 20, iDataLength);
                    }
                    else
                    {
                        // Number rows are ASCII, cut at the first 0 or 255 byte or after 20
                        // characters.
                        for (iDataLength = 0; iDataLength < 20; iDataLength++)
                        {
                            if ((bPhoneBook[(iBank_Index * 4096) + ((iSite_Index * 17) + j) * 20 + iDataLength] == 0) ||
                                (bPhoneBook[(iBank_Index * 4096) + ((iSite_Index * 17) + j) * 20 + iDataLength] == 255))
                            {
                                break;
                            }
                        }
                        strPhoneBook[i, j, 1] = System.Text.Encoding.ASCII.GetString(bPhoneBook, (iBank_Index * 4096) + ((iSite_Index * 17) + j) * 20, iDataLength);
                    }
                }
            }

            //AlarmMessage

            //Anto Messag
            int iSingle;
            int iBit;

            for (int i = 0; i < iAlarmChannel_Max; i++)
            {
                // Channel i uses bank i / 16 and site i % 16. Its "on" text is in slot 2 × site
                // and its "off" text in slot 2 × site + 1. For channel 17, these start at 4096 +
                // 216 = 4312 and 4096 + 324 = 4420.
                iBank_Index = i / 16;
                iSite_Index = i % 16;

                for (iDataLength = 0; iDataLength < 108; iDataLength += 2)
                {
                    if ((bAlarmMessage[(iBank_Index * 4096) + (iSite_Index * 2) * 108 + iDataLength] == 0 && bAlarmMessage[(iBank_Index * 4096) + (iSite_Index * 2) * 108 + iDataLength + 1] == 0) ||
                        (bAlarmMessage[(iBank_Index * 4096) + (iSite_Index * 2) * 108 + iDataLength] == 255 && bAlarmMessage[(iBank_Index * 4096) + (iSite_Index * 2) * 108 + iDataLength + 1] == 255))
                    {
                        break;
                    }
                }
                strAlarmMessage[i, 1, 1] = System.Text.Encoding.Unicode.GetString(bAlarmMessage, (iBank_Index * 4096) + (iSite_Index * 2) * 108, iDataLength);

                for (iDataLength = 0; iDataLength < 108; iDataLength += 2)
                {
                    if ((bAlarmMessage[(iBank_Index * 4096) + (iSite_Index * 2 + 1) * 108 + iDataLength] == 0 && bAlarmMessage[(iBank_Index * 4096) + (iSite_Index * 2 + 1) * 108 + iDataLength + 1] == 0) ||
                        (bAlarmMessage[(iBank_Index * 4096) + (iSite_Index * 2 + 1) * 108 + iDataLength] == 255 && bAlarmMessage[(iBank_Index * 4096) + (iSite_Index * 2 + 1) * 108 + iDataLength + 1] == 255))
                    {
                        break;
                    }
                }
                strAlarmMessage[i, 2, 1] = System.Text.Encoding.Unicode.GetString(bAlarmMessage, (iBank_Index * 4096) + (iSite_Index * 2 + 1) * 108, iDataLength);

                //if enb smsmsg 
                iSingle = i / 16;
                // Each block of 16 channels shares one register, where channel n is bit n.
                // Channels 0 to 7 of a block fall in the low byte (offset 1) and 8 to 15 in the
                // high byte (offset 0). Channel 10, for example, reads byte 256, bit 2.
                iBit = 1 - ((i & 0xf) >> 3);
                iDataLength = i % 8;

                byte bTmp = (byte)((bSystem[((128 + iSingle) * 2) + iBit] >> iDataLength) & 0x01);
                strAlarmMessage[i, 3, 1] = (bTmp == 1) ? "Enable" : "Disable";

                //if enb smstel
                bTmp = (byte)((bSystem[((136 + iSingle) * 2) + iBit] >> iDataLength) & 0x01);
                strAlarmMessage[i, 4, 1] = (bTmp == 1) ? "Enable" : "Disable";

                //alarm group enb
                if (i == (iAlarmChannel_Max - 1))
                {
                    uint uiTmp = (uint)(bSystem[419] + (bSystem[418] << 8));
                    strAlarmMessage[i, 5, 1] = uiTmp.ToString();
                }
                else
                {
                    uint uiTmp = (uint)(bSystem[(256 + i) * 2 + 1] + (bSystem[(256 + i) * 2] << 8));
                    strAlarmMessage[i, 5, 1] = uiTmp.ToString();
                }

                //sms tel group
                int tmp_index = pGroupInAlarmMsg_row + 1;
                bool bIsGroup = true;
                // Channel i's group checks are register i: groups 0 to 7 are bits of the low byte,
                // and groups 8 to 15 bits of the high byte.
                for (int j = 0; j < iPhoneGroup_Max; j++)
                {
                    iSingle = 1 - j / 8;
                    iDataLength = j % 8;
                    bTmp = (byte)((bSystem[i * 2 + iSingle] >> iDataLength) & 0x01);
                    strAlarmMessage[i, j + tmp_index, 1] = (bTmp == 1) ? "True" : "False";

                    bIsGroup = bIsGroup && bTmp == 1;
                }

                // The all-groups row is checked only if every group bit is set. Unlike
                // IfEnbAllGroupInAlarmMsg, this ignores the rows' active flags.
                if (bIsGroup == true)
                {
                    strAlarmMessage[i, pGroupInAlarmMsg_row, 1] = "True";
                }
                else
                {
                    strAlarmMessage[i, pGroupInAlarmMsg_row, 1] = "False";
                }
            }
        }

        //Modbus Address Clear
        public static void Clear_ModbusArray()
        {
            // Encoding relies on this zeroing: bit fields are ORed in, and strings write only
            // their own length. The zero bytes left behind are the terminators the decoder stops
            // at.
            Array.Clear(bSystem, 0, bSystem.Length);
            Array.Clear(bPhoneBook, 0, bPhoneBook.Length);
            Array.Clear(bAlarmMessage, 0, bAlarmMessage.Length);
        }

        //Full Phobook 值
        public static void Full_PhoneBook()
        {
            // Fills every phone-book row with sample data and marks it active. Each name is a
            // four-character prefix plus the index, which fits the 10-character name slot.
            for (int i = 0; i < iPhoneGroup_Max; i++)
            {
                for (int j = 0; j < iPhoneBookLen; j++)
                {
                    strPhoneBook[i, j, 8] = "1";
                    if (j == 0)
                    {
                        strPhoneBook[i, j, 1] = "電話群組" + i;
                    }
                    else
                    {
                        strPhoneBook[i, j, 1] = "0900000000";
                    }
                }
            }
        }

        //Full AlarmMessage 值
        public static void Full_AlarmMessage()
        {
            for (int i = 0; i < iAlarmChannel_Max; i++)
            {
                // Both sample texts are exactly 54 UTF-16 characters, which fills a 108-byte
                // message slot completely.
                strAlarmMessage[i, 1, 1] = "Channel" + i.ToString("000") + " on;這是一封簡訊的測試;這是一封簡訊的測試;這是一封簡訊的測試;這是一封簡訊的測試;";
                strAlarmMessage[i, 2, 1] = "Channel" + i.ToString("000") + " off;這是一封簡訊的測試;這是一封簡訊的測試;這是一封簡訊的測試;這是一封簡訊的測試";
            }
        }

        //Parts Info ==> Modbus Address
        public void PartsInfo_To_MAddr()
        {
            // Must run first so that the |= bit writes below start from zero.
            Clear_ModbusArray();

            // byte.Parse throws on any ID that is not a whole number from 0 to 255.
            bSystem[399] = byte.Parse(strSystem[1, 1]);//Modbus ID
            bSystem[993] = 0x53; //保留位

            int i;
            #region system
            string str = strSystem[2, 1];
            bSystem[413] = (str == "Enable") ? (byte)1 : (byte)0;//IPENB(IP Enable)
            str = strSystem[3, 1];
            bSystem[415] = (str == "Enable") ? (byte)1 : (byte)0;//IP_ENB 3721
            str = strSystem[4, 1];
            bSystem[407] = (str == "Enable") ? (byte)1 : (byte)0;//HttpModus
            str = strSystem[5, 1];
            // Anything other than "Level Trigger" encodes as 1, the edge-trigger value.
            bSystem[417] = (str == "Level Trigger") ? (byte)0 : (byte)1;//AATrigger (Auto Alarm Trigger)

            //Modbus Data Filter
            str = strSystem[6, 1];
            bSystem[509] = (str == "Enable") ? (byte)1 : (byte)0;//DataFilterEnable
            str = strSystem[7, 1];
            bSystem[507] = (str == "Enable") ? (byte)1 : (byte)0;//RecieveSMSFilter

            //RS232
            for (i = 0; i < iRS232_Max; i++)
            {
                str = strRS232[i, 4, 1];
                bSystem[(200 + i) * 2] = BaudrateToByte(str);
                // Assembled as "parity,databits,stopbits", the order DatabitToByte splits.
                str = strRS232[i, 3, 1] + "," + strRS232[i, 1, 1] + "," + strRS232[i, 2, 1];
                bSystem[(200 + i) * 2 + 1] = DatabitToByte(str);
            }
            #endregion

            //PhoneBook
            int iBank_Index = 0;
            int iSite_Index = 0;

            for (i = 0; i < iPhoneGroup_Max; i++)
            {
                for (int j = 0; j < iPhoneBookLen; j++)
                {
                    str = strPhoneBook[i, j, 1];
                    iBank_Index = i / 8;
                    iSite_Index = i % 8;
                    if (j == 0)
                    {
                        // Strings are written at their full length and not truncated. A name over
                        // 10 characters or a number over 20 runs into the next slot, and a null
                        // value throws.
                        System.Text.Encoding.Unicode.GetBytes(str, 0, str.Length, bPhoneBook, (iBank_Index * 4096) + ((iSite_Index * 17) + j) * 20);
                    }
                    else
                    {
                        System.Text.Encoding.ASCII.GetBytes(str, 0, str.Length, bPhoneBook, (iBank_Index * 4096) + ((iSite_Index * 17) + j) * 20);
                    }
                }
            }


            //AlarmMessage
            //Anto Messag
            int iSingle;
            int iBit;

            for (i = 0; i < iAlarmChannel_Max; i++)
            {
                str = strAlarmMessage[i, 1, 1];
                iBank_Index = i / 16;
                iSite_Index = i % 16;
                // Messages share the 54-character limit of their 108-byte slots. The "off" text
                // goes into the slot right after the "on" text.
                System.Text.Encoding.Unicode.GetBytes(str, 0, str.Length, bAlarmMessage, (iBank_Index * 4096) + (iSite_Index * 2) * 108);

                str = strAlarmMessage[i, 2, 1];
                iBank_Index = i / 16;
                System.Text.Encoding.Unicode.GetBytes(str, 0, str.Length, bAlarmMessage, (iBank_Index * 4096) + (iSite_Index * 2 +1) * 108);

                //if enb smsmsg 
                iBank_Index = i / 16;
                iBit = 1 - ((i & 0xf) >> 3);
                iSingle = i % 8;

                str = strAlarmMessage[i, 3, 1];
                // Same bit layout as the decode. Only set bits are ORed in, so a "Disable" relies
                // on the earlier zeroing.
                bSystem[((128 + iBank_Index) * 2) + iBit] |= (byte)((str == "Enable") ? (1 << iSingle) : 0);

                //if enb smstel
                str = strAlarmMessage[i, 4, 1];
                bSystem[((136 + iBank_Index) * 2) + iBit] |= (byte)((str == "Enable") ? (1 << iSingle) : 0);

                //alarm group enb
                if (i == (iAlarmChannel_Max - 1))
                {
                    // uint.Parse throws on non-numeric text, and only the low 16 bits are kept.
                    // For example, 300 is stored as high byte 1 and low byte 44.
                    bSystem[418] = (byte)((uint.Parse(strAlarmMessage[i, 5, 1]) >> 8) & 0xff);
                    bSystem[419] = (byte)((uint.Parse(strAlarmMessage[i, 5, 1]) & 0xff));
                }
                else
                {
                    bSystem[(256+i) * 2] = (byte)((uint.Parse(strAlarmMessage[i, 5, 1]) >> 8) & 0xff);
                    bSystem[(256+i) * 2 + 1] = (byte)(uint.Parse(strAlarmMessage[i, 5, 1]) & 0xff);
                }

                //sms tel group
                int tmp_index = pGroupInAlarmMsg_row + 1;
                for (int j = 0; j < iPhoneGroup_Max; j++)
                {
                    str = strAlarmMessage[i, j + tmp_index, 1];

                    iBank_Index = 1 - j / 8;
                    iSingle = j % 8;

                    bSystem[i * 2 + iBank_Index] |= (byte)((str == "True") ? (1 << iSingle) : 0);
                }
            }
        }

        //baudrate 轉 modbus byte
        private byte BaudrateToByte(string strBaud)
        {
            // Maps a baud rate to device codes 4 to 10; any unlisted rate falls back to the 9600
            // code, 6.
            switch (strBaud)
            {
                case "2400":
                    return 4;
                case "4800":
                    return 5;
                case "9600":
                    return 6;
                case "19200":
                    return 7;
                case "38400":
                    return 8;
                case "57600":
                    return 9;
                case "115200":
                    return 10;
                default:
                    return 6;
            }
        }

        //modbus byte 轉 baudrate 
        private string ByteToBaudrate(byte bBaud)
        {
            // Inverse of BaudrateToByte; an unknown code reads as "9600".
            switch (bBaud)
            {
                case 4:
                    return "2400";
                case 5:
                    return "4800";
                case 6:
                    return "9600";
                case 7:
                    return "19200";
                case 8:
                    return "38400";
                case 9:
                    return "57600";
                case 10:
                    return "115200";
                default:
                    return "9600";
            }
        }

        //Databit 轉 modbus byte
        private byte DatabitToByte(string strData)
        {
            byte bVal;
            string[] strVal;

            // Expects "parity,databits,stopbits"; fewer than three fields throws
            // IndexOutOfRangeException.
            strVal = strData.Split(',');
            // Bits 0 and 1 are always set, and the data-bits field is never read. Any stop-bit
            // value other than "1" sets bit 3; "odd" sets bit 5 and "even" sets bit 6. For
            // example, "even,8,1" gives 3 | 64 = 67.
            bVal = 3;

			//v.1.0.7 支援下測試
			if (strVal[2] == "1")
			{
			}
			else if (strVal[2] == "2")
			{
				bVal |= 1 << 3;
			}
			else 
            {
                bVal |= 1 << 3;
            }

            if (strVal[0] == "none")
            {
            }
            else if (strVal[0] == "odd")
            {
                bVal |= 1 << 5;
            }
            else if (strVal[0] == "even")
            {
                bVal |= 1 << 6;
            }
            else {
            }

            return bVal;
        }
        
        //modbus byte 轉 databit
        private string[] ByteToDatabit(byte bData)
        {
            // Data bits are always reported as "8", whatever the byte holds.
            string[] strVal = new string[3];
            strVal[0] = "8";

            // Bits 3 and 4 give the stop bits: only the value 1 means "2". Bits 5 and 6 give the
            // parity, where 3 reads as "none". Decoding 67 gives stop "1" and parity "even",
            // matching DatabitToByte.
            byte bDataTmp = (byte)((bData >> 3) & 0x03);
            if (bDataTmp == 0)
            {
                strVal[1] = "1";
            }
            else if (bDataTmp == 1)
            {
                strVal[1] = "2";
            }
            else
            {
                strVal[1] = "1";
            }

            bDataTmp = (byte)((bData >> 5) & 0x03);
            if (bDataTmp == 0)
            {
                strVal[2] = "none";
            }
            else if (bDataTmp == 1)
            {
                strVal[2] = "odd";
            }
            else if (bDataTmp == 2)
            {
                strVal[2] = "even";
            }
            else
            {
                strVal[2] = "none";
            }
            return strVal;
        }
		
		//v.1.0.7 支援下測試
		public void EnableAlarmMode()
		{
			// Sets column 3 of the trigger row and of the row above each channel's all-groups row;
			// DisableAlarmMode writes "0" to the same cells.
			strSystem[5, 3] = "1";
			for(int i = 0; i < iAlarmChannel_Max; i++)
                strAlarmMessage[i, pGroupInAlarmMsg_row - 1, 3] = "1";
		}
		
		public void DisableAlarmMode()
		{
			strSystem[5, 3] = "0";
			for(int i = 0; i < iAlarmChannel_Max; i++)
                strAlarmMessage[i, pGroupInAlarmMsg_row - 1, 3] = "0";
		}
		
		public void EnableRecieveSMSFilter()
		{
			// These pairs set or clear column 3 of system rows 6 and 7, the rows encoded to bytes
			// 509 and 507.
			strSystem[6, 3] = "1";
		}
		public void DisableRecieveSMSFilter()
		{
			strSystem[6, 3] = "0";
		}
		public void EnableParticularException()
		{
			strSystem[7, 3] = "1";
		}
		public void DisableParticularException()
		{
			strSystem[7, 3] = "0";
		}
    }
}
