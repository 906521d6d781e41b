/*
 * Builds Modbus RTU requests, sends them on frmMain.COMPort and checks the replies. The module
 * commands either fill a clsMData and pass it to SendCmd, or build a raw frame themselves for
 * functions 66 and 67. Both paths end in Transfer. Transfer appends the CRC, writes the frame and
 * reads a reply whose length it works out from the function code. It leaves the outcome in errcode
 * and the payload in bdata and bcount. The reboot, recover and voice file commands go to bMAddr,
 * while the read commands take an address argument.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace SMS_Utility
{
    // Modbus RTU master on frmMain.COMPort
    public class clsModbus
    {
        /// <summary>
        /// These codes share errcode with the exception code copied from an error reply, so callers
        /// tell them apart only by value; any nonzero errcode makes the Mdev_ methods return false.
        /// </summary>
        public const byte ERR_TIMEOUT = 0xFF;   // no reply, or a reply cut short
        public const byte ERR_CRC = 0xFE;       // a reply with a bad CRC
        public const byte ERR_REPLY = 0xFD;     // a reply from another address or to another function

        // The module's own function codes, coils and inputs
        private const byte FC_GETMADDR = 65;
        /// <summary>
        /// Transfer treats only 1 to 4 and 65 as reads, so replies to 66 and 67 take the fixed
        /// 8-byte write form.
        /// </summary>
        private const byte FC_FILE = 66;
        private const byte FC_DELFILE = 67;
        private const ushort DO_REBOOT = 210;
        private const ushort DO_RECOVER = 211;
        private const ushort DI_VOICEFILE = 1000;

        /// <summary>
        /// Target of the commands that take no address argument; set by the constructor and by
        /// Update_MAddr.
        /// </summary>
        private byte bMAddr;

        public clsModbus(byte addr)
        {
            bMAddr = addr;
        }

        public void Update_MAddr(byte addr)
        {
            bMAddr = addr;
        }

        public void ShowDebugMsg(string strMsg)
        {
            Trace.WriteLine(strMsg);

            // "CLOSE" drops what is left in the port, to prevent the COM error code 1
            if (strMsg == "CLOSE" && frmMain.COMPort.IsOpen)
            {
                // Transfer takes the first two bytes it sees as the reply's address and function,
                // so leftover bytes would shift the whole reply into ERR_CRC or ERR_REPLY.
                frmMain.COMPort.DiscardInBuffer();
                frmMain.COMPort.DiscardOutBuffer();
            }
        }

        #region Modbus RTU frame
        /// <summary>
        /// Bytes 4-5 carry wdata for function 5 and 6, and addrlen for every other code. Only
        /// function 16 appends bcount and that many bytes of bdata. The 9 + bcount buffer leaves
        /// room for the two CRC bytes, e.g. function 16 with bcount 4 fills 7 + 4 + 2 = 13 bytes.
        /// </summary>
        public void SendCmd(ref clsMData MData)
        {
            byte[] bCmd = new byte[9 + MData.bcount];
            int iLen = 6;

            bCmd[0] = MData.maddr;
            bCmd[1] = MData.fcode;
            bCmd[2] = (byte)(MData.staddr >> 8);
            bCmd[3] = (byte)MData.staddr;
            if (MData.fcode == 5 || MData.fcode == 6)
            {
                bCmd[4] = (byte)(MData.wdata >> 8);
                bCmd[5] = (byte)MData.wdata;
            }
            else
            {
                bCmd[4] = (byte)(MData.addrlen >> 8);
                bCmd[5] = (byte)MData.addrlen;
                if (MData.fcode == 16)
                {
                    bCmd[6] = (byte)MData.bcount;
                    Array.Copy(MData.bdata, 0, bCmd, 7, MData.bcount);
                    iLen = 7 + MData.bcount;
                }
            }
            Transfer(bCmd, iLen, MData);
        }

        // Adds the CRC, writes the frame and reads the whole reply into MData
        private void Transfer(byte[] bCmd, int iLen, clsMData MData)
        {
            byte[] bReply = new byte[512];
            int iReplyLen = 0;
            // Reads (1 to 4) and the address query 65 answer with a byte count and data; every
            // other code gets an 8-byte echo.
            bool bRead = (bCmd[1] >= 1 && bCmd[1] <= 4) || bCmd[1] == FC_GETMADDR;

            // The CRC goes low byte first right after the payload, so bCmd needs two spare bytes
            // past iLen.
            ushort uiCRC = CRC16(bCmd, iLen);
            bCmd[iLen++] = (byte)uiCRC;
            bCmd[iLen++] = (byte)(uiCRC >> 8);

            try
            {
                int iGot = 2;
                frmMain.COMPort.Write(bCmd, 0, iLen);
                ReadBytes(bReply, 0, 2);
                // A set high bit on the function marks a 5-byte exception reply: address,
                // function, code, CRC.
                if ((bReply[1] & 0x80) != 0)
                {
                    iReplyLen = 5;
                }
                else if (bRead)
                {
                    ReadBytes(bReply, 2, 1);
                    iGot = 3;
                    // Header 3 + data + CRC 2: reading two registers gives byte count 4, iReplyLen
                    // 9, so six more bytes are read.
                    iReplyLen = 5 + bReply[2];
                }
                else
                {
                    iReplyLen = 8;
                }
                ReadBytes(bReply, iGot, iReplyLen - iGot);
            }
            catch (Exception)
            {
                // Any exception from writing or reading ends here, so a port error reads the same
                // as a missing or short reply.
                MData.errcode = ERR_TIMEOUT;
                return;
            }

            uiCRC = CRC16(bReply, iReplyLen - 2);
            if (bReply[iReplyLen - 2] != (byte)uiCRC || bReply[iReplyLen - 1] != (byte)(uiCRC >> 8))
            {
                MData.errcode = ERR_CRC;
            }
            else if ((bReply[1] & 0x7F) != bCmd[1] || (bCmd[1] != FC_GETMADDR && bReply[0] != bCmd[0]))
            {
                // Masking 0x7F lets an exception reply to the same function pass; the address is
                // not compared for function 65, which Mdev_FindMAddr sends to address 0.
                MData.errcode = ERR_REPLY;
            }
            else if ((bReply[1] & 0x80) != 0)
            {
                MData.errcode = bReply[2];
            }
            else
            {
                MData.errcode = 0;
                // Write echoes yield 4 bytes from offset 2: the start address and the value or
                // count written.
                MData.bcount = (ushort)(bRead ? bReply[2] : 4);
                Array.Copy(bReply, bRead ? 3 : 2, MData.bdata, 0, MData.bcount);
            }
        }

        /// <summary>
        /// A single Read may return fewer bytes than asked, so this loops until iCount bytes
        /// arrive; exceptions pass up to Transfer.
        /// </summary>
        private void ReadBytes(byte[] bBuffer, int iOffset, int iCount)
        {
            while (iCount > 0)
            {
                int iRead = frmMain.COMPort.Read(bBuffer, iOffset, iCount);
                iOffset += iRead;
                iCount -= iRead;
            }
        }

        /// <summary>
        /// Modbus CRC-16 with reflected polynomial 0xA001. For byte 0x01: 0xFFFF ^ 0x01 = 0xFFFE;
        /// shifting out a 0 gives 0x7FFF; shifting out a 1 gives 0x3FFF ^ 0xA001 = 0x9FFE.
        /// </summary>
        private static ushort CRC16(byte[] bData, int iLen)
        {
            ushort uiCRC = 0xFFFF;

            for (int i = 0; i < iLen; i++)
            {
                uiCRC ^= bData[i];
                for (int j = 0; j < 8; j++)
                {
                    uiCRC = (ushort)((uiCRC & 1) != 0 ? (uiCRC >> 1) ^ 0xA001 : uiCRC >> 1);
                }
            }
            return uiCRC;
        }
        #endregion

        #region Module commands
        public bool Mdev_ReadAI(byte addr, ushort staddr, ushort count, out clsMData MData)
        {
            MData = new clsMData();
            MData.maddr = addr;
            MData.fcode = 4;
            MData.staddr = staddr;
            MData.addrlen = count;
            SendCmd(ref MData);

            return MData.errcode == 0;
        }

        /// <summary>
        /// On any failure bData is 0, since the fresh bdata is not filled.
        /// </summary>
        public bool Mdev_ReadDI(byte addr, ushort staddr, out byte bData, out clsMData MData)
        {
            MData = new clsMData();
            MData.maddr = addr;
            MData.fcode = 2;
            MData.staddr = staddr;
            MData.addrlen = 1;
            SendCmd(ref MData);

            bData = (byte)(MData.bdata[0] & 0x01);
            return MData.errcode == 0;
        }

        public bool Mdev_FindMAddr(out byte bAddr)
        {
            clsMData MData = new clsMData();

            MData.maddr = 0;
            MData.fcode = FC_GETMADDR;
            MData.staddr = 199;
            MData.addrlen = 1;
            SendCmd(ref MData);

            // The address is the low byte of register 199, the second of the two data bytes.
            bAddr = MData.bdata[1];
            return MData.errcode == 0;
        }

        public bool Mdev_ResetDevice()
        {
            return Mdev_WriteDO(DO_REBOOT);
        }

        public bool Mdev_RecoverDefault()
        {
            return Mdev_WriteDO(DO_RECOVER);
        }

        private bool Mdev_WriteDO(ushort uiCoil)
        {
            clsMData MData = new clsMData();

            MData.maddr = bMAddr;
            MData.fcode = 5;
            MData.staddr = uiCoil;
            // 0xFF00 is the Modbus value that turns a coil on.
            MData.wdata = 0xFF00;
            SendCmd(ref MData);

            return MData.errcode == 0;
        }
        #endregion

        #region Voice file
        // One bit a row: alarm channel n's ON file is bit 2n, its OFF file bit 2n+1
        public bool Mdev_GetVoiceIsExisted(out byte[] bExisted)
        {
            clsMData MData = new clsMData();

            MData.maddr = bMAddr;
            MData.fcode = 2;
            MData.staddr = DI_VOICEFILE;
            // 256 inputs come back as 5 + 32 = 37 reply bytes, 32 of them data, matching the copy
            // below.
            MData.addrlen = 256;
            SendCmd(ref MData);

            bExisted = new byte[32];
            Array.Copy(MData.bdata, bExisted, bExisted.Length);
            return MData.errcode == 0;
        }

        // Package 0: the row, the file length and the file name
        public bool Mdev_SendFileName(int iRow, UInt32 uiLength, string strName)
        {
            // Row (2 bytes) and file length (4 bytes) go big-endian before the ASCII name, so a
            // 3-character name gives 9 bytes; only the row's low 16 bits are kept.
            byte[] bData = new byte[6 + strName.Length];

            bData[0] = (byte)(iRow >> 8);
            bData[1] = (byte)iRow;
            bData[2] = (byte)(uiLength >> 24);
            bData[3] = (byte)(uiLength >> 16);
            bData[4] = (byte)(uiLength >> 8);
            bData[5] = (byte)uiLength;
            Encoding.ASCII.GetBytes(strName, 0, strName.Length, bData, 6);

            return Mdev_SendFileContent(0, bData, (UInt32)bData.Length);
        }

        // Package 1 to N: the content; page 0xFFFFFFFF cancels the file
        public bool Mdev_SendFileContent(UInt32 uiPage, byte[] bData, UInt32 uiLength)
        {
            // The 2-byte length field keeps only uiLength's low 16 bits, and bData must hold at
            // least uiLength bytes.
            byte[] bCmd = new byte[10 + uiLength];

            bCmd[0] = bMAddr;
            bCmd[1] = FC_FILE;
            bCmd[2] = (byte)(uiPage >> 24);
            bCmd[3] = (byte)(uiPage >> 16);
            bCmd[4] = (byte)(uiPage >> 8);
            bCmd[5] = (byte)uiPage;
            bCmd[6] = (byte)(uiLength >> 8);
            bCmd[7] = (byte)uiLength;
            Array.Copy(bData, 0, bCmd, 8, uiLength);

            clsMData MData = new clsMData();
            Transfer(bCmd, 8 + (int)uiLength, MData);
            return MData.errcode == 0;
        }

        public bool Mdev_DelFile(int iRow, string strName)
        {
            // Row and name length go as two big-endian bytes each, then the ASCII name and two CRC
            // bytes.
            byte[] bCmd = new byte[8 + strName.Length];

            bCmd[0] = bMAddr;
            bCmd[1] = FC_DELFILE;
            bCmd[2] = (byte)(iRow >> 8);
            bCmd[3] = (byte)iRow;
            bCmd[4] = (byte)(strName.Length >> 8);
            bCmd[5] = (byte)strName.Length;
            Encoding.ASCII.GetBytes(strName, 0, strName.Length, bCmd, 6);

            clsMData MData = new clsMData();
            Transfer(bCmd, 6 + strName.Length, MData);
            return MData.errcode == 0;
        }
        #endregion
    }
}
