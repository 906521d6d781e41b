// Stands in for the ICP DAS SMS-531 module (a device): a Modbus RTU slave on its end of a pty pair.
// It keeps the module's registers in memory and answers what SMS_Utility asks; it sends no SMS.
//   mono SMS531Stub.exe DEVICE [--csq N] [--module 0x14|0x13|0xE6] [--firmware N] [--sd DIR] [--pin PIN]
using System;
using System.IO;
using System.Text;

class SMS531Stub
{
    const byte FC_GETMADDR = 65, FC_FILE = 66, FC_DELFILE = 67;                  // as clsModbus
    const int DO_SAVE = 209, DO_REBOOT = 210, DO_RECOVER = 211, DI_VOICEFILE = 1000;
    const int AI_PINSTATE = 25, AO_PINCODE = 600;                               // as frmPINCode

    static ushort[] uiHolding = new ushort[34096];   // 0 ~ 511, 10000 ~ 26383, 30000 ~ 34095
    static ushort[] uiFlash;                         // what coil 209 saved: a reboot starts from it
    static ushort[] uiInput = new ushort[26];        // 0 ~ 15 SMS buffer, 18 CSQ, 19 ~ 24 version, 25 PIN state
    static bool[] bCoil = new bool[256];
    static byte bReplyAddr;                          // the address the master asked, the module's own for function 65
    static string strSDCard, strPIN = "0000";
    static string strFileName;                       // the voice file being received
    static MemoryStream msFile;
    static uint uiFileLength, uiNextPage;

    static void Main(string[] args)
    {
        uiHolding[199] = 1;
        uiFlash = (ushort[])uiHolding.Clone();
        // Signal quality holds at 20, or the --csq value, for the whole run in this stub, whereas
        // a real modem's reading follows its reception.
        uiInput[18] = 20;
        uiInput[19] = 1;
        uiInput[24] = 0x14;
        uiInput[25] = 2;
        for (int i = 1; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--csq") uiInput[18] = ushort.Parse(args[i + 1]);
            else if (args[i] == "--module") uiInput[24] = Convert.ToUInt16(args[i + 1], 16);
            else if (args[i] == "--firmware") uiInput[19] = ushort.Parse(args[i + 1]);
            else if (args[i] == "--sd") strSDCard = args[i + 1];
            else if (args[i] == "--pin") strPIN = args[i + 1];
        }

        using (FileStream fsLine = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
        {
            byte[] bBuffer = new byte[1024];
            int iCount = 0;
            DateTime dtLast = DateTime.Now;

            while (true)
            {
                int iRead = fsLine.Read(bBuffer, iCount, bBuffer.Length - iCount);
                if (iRead <= 0)
                {
                    System.Threading.Thread.Sleep(50);
                    continue;
                }
                // A silence ends a frame: bytes left from before it are dropped
                if ((DateTime.Now - dtLast).TotalMilliseconds > 100) Array.Copy(bBuffer, iCount, bBuffer, 0, iCount = iRead);
                else iCount += iRead;
                dtLast = DateTime.Now;

                int iLen = FrameLength(bBuffer, iCount);
                // A frame with a function code not handled here is dropped without a reply, unlike
                // the Modbus standard, where a slave answers an unsupported function with
                // exception code 01.
                if (iLen < 0 || iLen > bBuffer.Length) iCount = 0;
                if (iLen <= 0 || iCount < iLen) continue;
                iCount = 0;
                if (CRC16(bBuffer, iLen) != 0) continue;   // a bad CRC gets no reply
                // Address 0 is dropped here like any other foreign address, whereas the Modbus
                // standard has every slave act on a broadcast write without replying.
                if (bBuffer[0] != (byte)uiHolding[199] && bBuffer[1] != FC_GETMADDR) continue;

                bReplyAddr = (bBuffer[1] == FC_GETMADDR) ? (byte)uiHolding[199] : bBuffer[0];
                byte[] bReply = Answer(bBuffer);
                ushort uiCRC = CRC16(bReply, bReply.Length - 2);
                bReply[bReply.Length - 2] = (byte)uiCRC;
                bReply[bReply.Length - 1] = (byte)(uiCRC >> 8);
                fsLine.Write(bReply, 0, bReply.Length);
                fsLine.Flush();
                After(bBuffer);
            }
        }
    }

    // The length of the frame that starts the buffer: 0 while it can't be told, -1 for no known function
    static int FrameLength(byte[] b, int n)
    {
        if (n < 2) return 0;
        switch (b[1])
        {
            case 1: case 2: case 3: case 4: case 5: case 6: case FC_GETMADDR: return 8;
            case 16: return n < 7 ? 0 : 9 + b[6];
            case FC_FILE: return n < 8 ? 0 : 10 + Word(b, 6);
            case FC_DELFILE: return n < 6 ? 0 : 8 + Word(b, 4);
            default: return -1;
        }
    }

    static byte[] Answer(byte[] b)
    {
        byte fc = b[1];
        int iStart = Word(b, 2), iCount = Word(b, 4);
        byte[] bReply;

        if (fc == 1 || fc == 2)
        {
            if (iCount < 1 || iCount > 2000 || (fc == 1 && iStart + iCount > bCoil.Length)
                || (fc == 2 && !(iStart + iCount <= 3 || (iStart >= DI_VOICEFILE && iStart + iCount <= DI_VOICEFILE + 256))))
                return Exception(fc, 2);
            bReply = Reply(fc, 3 + (iCount + 7) / 8);
            bReply[2] = (byte)((iCount + 7) / 8);
            for (int i = 0; i < iCount; i++)
                if (fc == 1 ? bCoil[iStart + i] : Input(iStart + i)) bReply[3 + i / 8] |= (byte)(1 << (i % 8));
            return bReply;
        }
        if (fc == 3 || fc == 4 || fc == FC_GETMADDR)
        {
            ushort[] uiTable = (fc == 4) ? uiInput : uiHolding;
            if (iCount < 1 || iCount > 125 || (fc == 4 ? iStart + iCount > uiInput.Length : !Held(iStart, iCount)))
                return Exception(fc, 2);
            bReply = Reply(fc, 3 + iCount * 2);
            bReply[2] = (byte)(iCount * 2);
            for (int i = 0; i < iCount; i++)
            {
                bReply[3 + i * 2] = (byte)(uiTable[iStart + i] >> 8);
                bReply[4 + i * 2] = (byte)uiTable[iStart + i];
            }
            return bReply;
        }
        if (fc == 5)
        {
            if (iStart >= bCoil.Length) return Exception(fc, 2);
            if (iCount != 0xFF00 && iCount != 0) return Exception(fc, 3);
            bCoil[iStart] = (iCount == 0xFF00);
        }
        else if (fc == 6)
        {
            if (!Held(iStart, 1)) return Exception(fc, 2);
            uiHolding[iStart] = (ushort)iCount;
        }
        else if (fc == 16)
        {
            if (iStart == AO_PINCODE && iCount == 4)
            {
                if (Encoding.ASCII.GetString(b, 7, 8).TrimEnd('\0') != strPIN) return Exception(fc, 4);
            }
            else if (iCount < 1 || iCount > 123 || b[6] != iCount * 2 || !Held(iStart, iCount)) return Exception(fc, 2);
            else for (int i = 0; i < iCount; i++) uiHolding[iStart + i] = (ushort)Word(b, 7 + i * 2);
        }
        else if (fc == FC_FILE)
        {
            if (!VoiceFile(b)) return Exception(fc, 2);
        }
        else if (fc == FC_DELFILE)
        {
            string strFile = FilePath(Encoding.ASCII.GetString(b, 6, Word(b, 4)));
            if (strFile == null || !File.Exists(strFile)) return Exception(fc, 2);
            File.Delete(strFile);
        }
        // The writes echo the request's first 6 bytes
        bReply = Reply(fc, 6);
        Array.Copy(b, 2, bReply, 2, 4);
        return bReply;
    }

    // What a coil command does once its reply is sent: save, reboot, restore the defaults
    static void After(byte[] b)
    {
        if (b[1] != 5 || Word(b, 4) != 0xFF00) return;
        if (Word(b, 2) == DO_REBOOT) uiHolding = (ushort[])uiFlash.Clone();
        else if (Word(b, 2) == DO_SAVE) uiFlash = (ushort[])uiHolding.Clone();
        else if (Word(b, 2) == DO_RECOVER)
        {
            Array.Clear(uiHolding, 0, uiHolding.Length);
            uiHolding[199] = 1;
            uiFlash = (ushort[])uiHolding.Clone();
        }
    }

    // Package 0: row, file length and file name; 1 ~ N: content; 0xFFFFFFFF: cancel
    static bool VoiceFile(byte[] b)
    {
        uint uiPage = (uint)((Word(b, 2) << 16) | Word(b, 4));
        int iLen = Word(b, 6);

        if (uiPage == 0xFFFFFFFF)
        {
            msFile = null;
            return true;
        }
        if (uiPage == 0)
        {
            strFileName = FilePath(Encoding.ASCII.GetString(b, 14, iLen - 6));
            if (strFileName == null) return false;
            uiFileLength = (uint)((Word(b, 10) << 16) | Word(b, 12));
            if (File.Exists(strFileName)) File.Delete(strFileName);
            msFile = new MemoryStream();
            uiNextPage = 1;
            return true;
        }
        if (msFile == null || uiPage != uiNextPage) return false;
        msFile.Write(b, 8, iLen);
        uiNextPage++;
        if (msFile.Length >= uiFileLength)
        {
            File.WriteAllBytes(strFileName, msFile.ToArray());
            msFile = null;
        }
        return true;
    }

    static string FilePath(string strName)
    {
        return (strSDCard != null && Directory.Exists(strSDCard)) ? Path.Combine(strSDCard, Path.GetFileName(strName)) : null;
    }

    // Discrete inputs: 0 outgoing buffer overflow, 1 SMS received, 2 SD card, 1000 ~ 1255 voice files
    static bool Input(int iAddr)
    {
        if (iAddr == 2) return FilePath("") != null;
        if (iAddr < DI_VOICEFILE) return false;
        int iBit = iAddr - DI_VOICEFILE;
        string strFile = FilePath("DO" + (iBit / 2) + ((iBit % 2 == 0) ? "_ON.WAV" : "_OFF.WAV"));
        return strFile != null && File.Exists(strFile);
    }

    static bool Held(int iStart, int iCount)
    {
        int iEnd = iStart + iCount;
        return iEnd <= 512 || (iStart >= 10000 && iEnd <= 26384) || (iStart >= 30000 && iEnd <= 34096);
    }

    static byte[] Reply(byte fc, int iLen)
    {
        byte[] bReply = new byte[iLen + 2];
        bReply[0] = bReplyAddr;
        bReply[1] = fc;
        return bReply;
    }

    static byte[] Exception(byte fc, byte bCode)
    {
        byte[] bReply = Reply((byte)(fc | 0x80), 3);
        bReply[2] = bCode;
        return bReply;
    }

    static int Word(byte[] b, int i)
    {
        return (b[i] << 8) | b[i + 1];
    }

    static ushort CRC16(byte[] b, int iLen)
    {
        ushort uiCRC = 0xFFFF;
        for (int i = 0; i < iLen; i++)
        {
            uiCRC ^= b[i];
            for (int j = 0; j < 8; j++) uiCRC = (ushort)((uiCRC & 1) != 0 ? (uiCRC >> 1) ^ 0xA001 : uiCRC >> 1);
        }
        return uiCRC;
    }
}
