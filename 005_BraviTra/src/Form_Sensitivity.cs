/*
 * Shows a borderless scan-sensitivity hint dialog whose texts come from StringTable; OK closes it.
 */
using System;
using System.Windows.Forms;

namespace BraviTra
{
    public partial class Form_Sensitivity : Form
    {
        public Form_Sensitivity()
        {
            // The labels and button exist only after InitializeComponent, so the texts must be set
            // after this call.
            InitializeComponent();
            lb_title.Text = StringTable.lb_ScanSensitivity;
            lb_text.Text = StringTable.lb_ScanSensitivityHint;
            btn_ok.Text = StringTable.btn_ok;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
