/*
 * Fills the about box's texts from StringTable, SoftWareInfo and DeviceInfo; OK closes it.
 */
using System;
using System.Windows.Forms;

namespace BraviTra
{
    public partial class Form_About : Form
    {
        public Form_About()
        {
            InitializeComponent();
            lb_title.Text = StringTable.lb_about;
            // The "\n" puts the firmware on a second line.
            lb_text.Text = StringTable.lb_software + " " + SoftWareInfo.version + "\n" + StringTable.lb_firmware + " " + DeviceInfo.firmware;
            btn_ok.Text = StringTable.btn_ok;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
