namespace SMS_Utility
{
    // One Modbus request and its reply
    public class clsMData
    {
        public byte maddr;      // module address
        public byte fcode;      // function code
        public ushort staddr;   // start address
        public ushort addrlen;  // number of coils or registers
        public ushort bcount;   // number of bytes in bdata
        public ushort wdata;    // value of a single write (function 5 and 6)
        /// <summary>
        /// Function 16 takes its write data from here; a good reply leaves its data here, bcount
        /// bytes long.
        /// </summary>
        public byte[] bdata = new byte[256];
        public byte errcode;    // 0: good reply, else the exception code or clsModbus.ERR_xxx
    }
}
