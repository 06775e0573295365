/*
 * Starts fully transparent with Opacity 0 and, once shown, opens Form_Scan as a modal dialog,
 * blocking until that dialog closes.
 */
using System;
using System.Windows.Forms;

namespace BraviTra
{
    public partial class Form_Main : Form
    {
        public Form_Main()
        {
            InitializeComponent();
            this.Opacity = 0;
        }
        private void Form_Main_Shown(object sender, EventArgs e)
        {
            var wellelio = new Form_Scan();
            wellelio.ShowDialog();
        }
    }
}
