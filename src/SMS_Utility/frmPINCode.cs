/*
 * Unlocks the connected module with a PIN over Modbus. On Shown it reads input register 25 and
 * turns the low byte of its value into a status: 2 ready, 1 booting, any other value not
 * supported, and a failed read not connected. Send checks the typed PIN, writes its ASCII bytes to
 * the four holding registers from 600 with function 16, and reports whether the reply's error code
 * is 0.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SMS_Utility
{
    public partial class frmPINCode : Form
    {
        private const UInt16 AI_PINSTATE = 25;   // Input register: 0 PIN not supported, 1 device booting, 2 ready to input the PIN
        private const UInt16 AO_PINCODE = 600;   // Holding registers 600 ~ 603: the PIN in ASCII, padded with 0

        private clsModbus MdevCmd = new clsModbus(frmMain.Current_Modbus_Address);
        private frmMain MFrm;
        private ResourceManager rm;
        //------------------------------------------------------------------

        public frmPINCode(frmMain Mf)
        {
            InitializeComponent();
            rm = new ResourceManager("SMS_Utility.Properties.Resources", Assembly.GetExecutingAssembly());
            MFrm = Mf;
        }

        private void frmPINCode_Shown(object sender, EventArgs e)
        {
            clsMData sData;

            MdevCmd.ShowDebugMsg("CLOSE");
            if (MdevCmd.Mdev_ReadAI(MFrm.GetMdevAddress(), AI_PINSTATE, 1, out sData) == false)
                lblStatus.Text = rm.GetString("strNotConnectToDevice");
            else if (sData.bdata[1] == 2)
                lblStatus.Text = rm.GetString("strPINReady");
            else if (sData.bdata[1] == 1)
                lblStatus.Text = rm.GetString("strDeviceBooting");
            else
                lblStatus.Text = rm.GetString("strPINnotSupported");
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            String strPIN = txtPIN.Text;

            if (strPIN == "")
            {
                lblStatus.Text = rm.GetString("strInputPIN");
                return;
            }
            // A PIN of 4 to 8 digits passes, such as "0000"; "12a4" or "123456789" shows the error
            // and sends nothing.
            if (Regex.IsMatch(strPIN, "^[0-9]{4,8}$") == false)
            {
                lblStatus.Text = rm.GetString("strSetPINError");
                return;
            }

            clsMData sData = new clsMData();
            sData.maddr = MFrm.GetMdevAddress();
            sData.fcode = 16;
            sData.staddr = AO_PINCODE;
            sData.addrlen = 4;
            // All four registers, 8 bytes, are written whatever the PIN's length; a 4-digit PIN
            // fills only the first 4 bytes of bdata.
            sData.bcount = 8;
            Encoding.ASCII.GetBytes(strPIN, 0, strPIN.Length, sData.bdata, 0);

            MdevCmd.ShowDebugMsg("CLOSE");
            MdevCmd.SendCmd(ref sData);
            // Any nonzero errcode, such as the module's exception for a wrong PIN or a timeout,
            // shows the failed message.
            lblStatus.Text = rm.GetString((sData.errcode == 0) ? "strSetPINCorrect" : "strSetPINFailed");
        }
    }
}
