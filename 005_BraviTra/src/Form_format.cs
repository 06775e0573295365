/*
 * Shows a borderless hint dialog about export formats; OK closes it.
 */
using System;
using System.Windows.Forms;

namespace BraviTra
{
    public partial class Form_format : Form
    {
        public Form_format()
        {
            InitializeComponent();
            lb_title.Text = StringTable.lb_export_format;
            // Texture and vertex-colour explanations are joined with a newline so each sits on its
            // own line.
            lb_text.Text = StringTable.lb_export_texture + "\n" + StringTable.lb_export_vertex_color;
            btn_ok.Text = StringTable.btn_ok;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
