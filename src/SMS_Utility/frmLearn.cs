/*
 * Fills two labels when the form loads: one with the utility version, the other with the module
 * name and the main form's device address.
 */
using System;
using System.Windows.Forms;

namespace SMS_Utility
{
    public partial class frmLearn : Form
    {
        private frmMain MFrm;
        private String[] strModule = { "No device", "GT-531", "SMS-531", "GTP-230" };   // frmMain.ModuleName
        //------------------------------------------------------------------

        public frmLearn(frmMain Mf)
        {
            InitializeComponent();
            MFrm = Mf;
        }

        private void frmLearn_Load(object sender, EventArgs e)
        {
            lblUtility.Text = frmMain.UtilityVersion;
            // frmMain.ModuleName indexes strModule, so it must be 0 to 3; 0 shows "No device".
            lblModule.Text = "Module : " + strModule[frmMain.ModuleName] + ", Address : " + MFrm.GetMdevAddress();
        }
    }
}
