/*
 * Reads the device's signal strength when the form is first shown and again each time Read is
 * clicked, both through ReadCSQ. ReadCSQ reads one input register at the address the main form
 * supplies. It shows the value in a label and a progress bar, and reports the outcome through the
 * main form's status label.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace SMS_Utility
{
    public partial class frmCSQStrength : Form
    {
        private clsModbus MdevCmd = new clsModbus(frmMain.Current_Modbus_Address);
        private frmMain MFrm;
        private ResourceManager rm;
        //------------------------------------------------------------------

        public frmCSQStrength(frmMain Mf)
        {
            InitializeComponent();
            rm = new ResourceManager("SMS_Utility.Properties.Resources", Assembly.GetExecutingAssembly());
            MFrm = Mf;
        }

        private void frmCSQStrength_Shown(object sender, EventArgs e)
        {
            ReadCSQ();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            ReadCSQ();
        }

        // Input register 18: the signal strength 0 ~ 31, 99 = error
        private void ReadCSQ()
        {
            clsMData sData;

            MdevCmd.ShowDebugMsg("CLOSE");
            Boolean bReadOK = MdevCmd.Mdev_ReadAI(MFrm.GetMdevAddress(), 18, 1, out sData);
            // The register arrives as two bytes, high byte first, so bytes 0x00 and 0x14 give 20.
            Int32 iCSQ = (sData.bdata[0] << 8) + sData.bdata[1];

            // A failed read, or a value above the bar's maximum, counts as failure. The bar is
            // zeroed because setting Value above Maximum throws, and the label still shows the raw
            // number when the read itself succeeded.
            if (bReadOK == false || iCSQ > pgbCSQ.Maximum)
            {
                lblCSQ.Text = "CSQ : " + (bReadOK ? iCSQ.ToString() : "--");
                pgbCSQ.Value = 0;
                MFrm.setlblCmdStatus("error", rm.GetString("strReadCSQFail"));
            }
            else
            {
                lblCSQ.Text = "CSQ : " + iCSQ;
                pgbCSQ.Value = iCSQ;
                MFrm.setlblCmdStatus("normal", rm.GetString("strReadCSQSuccess"));
            }
        }
    }
}
