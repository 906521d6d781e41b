/*
 * Shows the utility version and, when the form is first displayed, reads six input registers from
 * the device at the main form's address. It uses them to name the module and show its firmware
 * revision. A failed read leaves only the not-connected message.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace SMS_Utility
{
    public partial class frmVersion : Form
    {
        private clsModbus MdevCmd = new clsModbus(frmMain.Current_Modbus_Address);
        private frmMain MFrm;
        private ResourceManager rm;
        //------------------------------------------------------------------

        public frmVersion(frmMain Mf)
        {
            InitializeComponent();
            rm = new ResourceManager("SMS_Utility.Properties.Resources", Assembly.GetExecutingAssembly());
            MFrm = Mf;
        }

        // Input registers 19 ~ 24, as the connect reads them:
        // the low byte of 19 is the firmware revision, the low byte of 24 the module ID
        private void frmVersion_Shown(object sender, EventArgs e)
        {
            clsMData sData;

            lblUtility.Text = frmMain.UtilityVersion;

            MdevCmd.ShowDebugMsg("CLOSE");
            // Six registers yield twelve bytes, high byte first, so bdata runs from 0 to 11.
            if (MdevCmd.Mdev_ReadAI(MFrm.GetMdevAddress(), 19, 6, out sData) == false)
            {
                lblModule.Text = rm.GetString("strNotConnectToDevice");
                return;
            }

            // bdata[11] is the low byte of the sixth register, 24. Unmatched IDs are shown in hex,
            // so ID 5 gives "unknown (ID 05)".
            if (sData.bdata[11] == 0x13)
                lblModule.Text = "Module : GT-531";
            else if (sData.bdata[11] == 0x14)
                lblModule.Text = "Module : SMS-531";
            else if (sData.bdata[11] == 0xE6)
                lblModule.Text = "Module : GTP-230";
            else
                lblModule.Text = "Module : unknown (ID " + sData.bdata[11].ToString("X2") + ")";

            // bdata[1] is the low byte of register 19, shown in decimal.
            lblFirmware.Text = "Firmware revision : " + sData.bdata[1];
        }
    }
}
