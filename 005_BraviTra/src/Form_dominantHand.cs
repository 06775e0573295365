/*
 * Shows a borderless hint dialog about choosing the dominant hand; OK closes it.
 */
using System;
using System.Windows.Forms;

namespace BraviTra
{
    public partial class Form_dominantHand : Form
    {
        public Form_dominantHand()
        {
            InitializeComponent();
            lb_title.Text = StringTable.lb_dominant;
            // Joining the two grip hints with a newline puts the left and right texts on separate
            // lines in the label.
            lb_text.Text = StringTable.lb_gripLeft + "\n" + StringTable.lb_gripRight;
            btn_ok.Text = StringTable.btn_ok;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
