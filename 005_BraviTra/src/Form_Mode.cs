/*
 * Shows a borderless, topmost picture chosen by the mode number, animated through the Win32
 * AnimateWindow call when it loads and again when it closes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BraviTra
{
    public partial class Form_Mode : Form
    {
        public Form_Mode(int mode)
        {
            InitializeComponent();
            // Mode values outside 1 to 4 match no case and keep the designer's HeadMode
            // background, the same picture as mode 1.
            switch (mode)
            {
                case 1://head
                    this.BackgroundImage = Properties.Resources.HeadMode;
                    break;
                case 2://object
                    this.BackgroundImage = Properties.Resources.ObjMode;
                    break;
                case 3://Body
                    this.BackgroundImage = Properties.Resources.BodyMode;
                    break;
                case 4://mode switch
                    this.BackgroundImage = Properties.Resources.Handy_mode_switch_mask;
                    break;
            }
        }
        private void Form_headMode_Load(object sender, EventArgs e)
        {
            // Runs a 500 ms animation on the window handle with the combined flags.
            AnimateWindow(Handle, 500, 0x00080000 | 0x00020000);
        }

        private void Form_headMode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same 500 ms duration as the load call; only the second flag differs.
            AnimateWindow(Handle, 500, 0x00080000 | 0x00010000);
        }
        
        [DllImport("user32.dll")]
        static extern bool AnimateWindow(IntPtr handle, int ms, int flags);
    }
}
