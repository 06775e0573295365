/*
 * Builds a white window in code and places one MoreRealisticShadowLabel on it with a large font,
 * so the label's shadow can be seen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ShadowLabel;

namespace ShadowLabelExample
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "ShadowLabel", ClientSize = new Size(340, 100), BackColor = Color.White };
            form.Controls.Add(new MoreRealisticShadowLabel
            {
                Location = new Point(20, 20),
                Size = new Size(300, 60),
                Font = new Font(FontFamily.GenericSansSerif, 20f),
                Text = "Hello, shadow"
            });
            // Runs the message loop until the form closes.
            Application.Run(form);
        }
    }
}
