/*
 * Small dialog whose Load handler scales its controls through ScreenUtil, then replaces the
 * designer captions with StringTable strings; OK closes it.
 */
using System;
using System.Windows.Forms;

namespace BraviTra
{
    public partial class Form_Message : Form
    {
        public Form_Message()
        {
            InitializeComponent();
        }

        #region UI caption
        private void Set_Text()
        {
            lb_newest.Text = StringTable.lb_newestVersion;
            btn_ok.Text = StringTable.btn_ok;
        }
        #endregion
        private void Form_Message_Load(object sender, EventArgs e)
        {
            
            // Resizing runs before the captions change, so the new text goes into already scaled
            // controls.
            ScreenUtil.ResizeControl(this);
            Set_Text();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
