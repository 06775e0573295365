/*
 * Shows a borderless dialog explaining scan quality levels; OK closes it.
 */
using System;
using System.Windows.Forms;

namespace BraviTra
{
    public partial class Form_explanation : Form
    {
        public Form_explanation()
        {
            InitializeComponent();
            lb_title.Text = StringTable.lb_scanQuality;
            // The newlines put the high, mid and low explanations on three lines inside the 250 by
            // 120 text label.
            lb_text.Text = StringTable.lb_highExp + "\n" + StringTable.lb_midExp + "\n" + StringTable.lb_lowExp;
            btn_ok.Text = StringTable.btn_ok;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
