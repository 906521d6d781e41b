using System;
using System.Windows.Forms;

namespace SMS_Utility
{
    public partial class frmEngineerMode : Form
    {
        private clsModbus MdevCmd = new clsModbus(frmMain.Current_Modbus_Address);
        private frmMain MFrm;
        //------------------------------------------------------------------

        public frmEngineerMode(frmMain Mf)
        {
            InitializeComponent();
            MFrm = Mf;
        }

        private void frmEngineerMode_Load(object sender, EventArgs e)
        {
            nudMAddr.Value = MFrm.GetMdevAddress();
        }

        // One raw Modbus command: function 1 ~ 4 read "Count" coils, inputs or registers, 5 and 6 write "Value"
        private void btnSend_Click(object sender, EventArgs e)
        {
            clsMData sData = new clsMData();

            // Shown clamps to each box's range, so the casts fit: address 0 ~ 247 and code 1 ~ 6
            // as Byte, 0 ~ 65535 as UInt16.
            sData.maddr = (Byte)Shown(nudMAddr);
            sData.fcode = (Byte)Shown(nudFCode);
            sData.staddr = (UInt16)Shown(nudStAddr);
            sData.addrlen = (UInt16)Shown(nudValue);
            sData.wdata = (UInt16)Shown(nudValue);

            MdevCmd.ShowDebugMsg("CLOSE");
            MdevCmd.SendCmd(ref sData);

            if (sData.errcode != 0)
            {
                txtReply.Text = "Error code : " + sData.errcode.ToString("X2");
            }
            else
            {
                // Only the first bcount bytes are shown, e.g. 0x01 0xA0 shows "01 A0".
                txtReply.Text = BitConverter.ToString(sData.bdata, 0, sData.bcount).Replace("-", " ");
            }
        }

        // Mono's NumericUpDown keeps the old Value after a one-key edit once Value was read: take the number the box shows
        private static decimal Shown(NumericUpDown nud)
        {
            decimal dValue;
            // Text that does not parse falls back to Value; typing 300 in the address box gives
            // 247.
            return decimal.TryParse(nud.Text, out dValue) ? Math.Min(Math.Max(dValue, nud.Minimum), nud.Maximum) : nud.Value;
        }
    }
}
