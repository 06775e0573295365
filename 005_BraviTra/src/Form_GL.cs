using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BraviTra
{
    /// <summary>
    /// Shows the model at SoftWareInfo.DisplayModelPath: a left drag turns it, a right drag moves
    /// it, the wheel zooms.
    /// </summary>
    public partial class Form_GL : Form
    {
        ModelMesh mesh = new ModelMesh();
        Selection selection = new Selection();
        DrawGL drawGL = new DrawGL();
        Point mouseStart;
        MouseButtons dragButton = MouseButtons.None;

        public Form_GL()
        {
            InitializeComponent();
            Load_Model();
        }

        private void Load_Model()
        {
            mesh.ModelInfo = new FileInfo(SoftWareInfo.DisplayModelPath);
            ModelReader reader = new ModelReader();
            if (reader.Load_Model(SoftWareInfo.DisplayModelPath, ref mesh))
            {
                mesh.bbox.getCenter();
                mesh.dataConvert();
                mesh.bbox.GetSize(mesh.scale);
            }
        }

        private void Form_GL_Load(object sender, EventArgs e)
        {
            glControl.MakeCurrent();
            drawGL.initialize(glControl.Width, glControl.Height);
            if (mesh.elementLenth != 0)
            {
                drawGL.vbo_bindBuffer(ref mesh);
            }
        }

        private void glControl_Paint(object sender, PaintEventArgs e)
        {
            glControl.MakeCurrent();
            drawGL.draw_mesh(ref mesh, ref selection, false, false, dragButton != MouseButtons.None);
            glControl.SwapBuffers();
        }

        private void glControl_Resize(object sender, EventArgs e)
        {
            if (glControl.Height == 0)
            {
                return;
            }
            glControl.MakeCurrent();
            drawGL.initialize(glControl.Width, glControl.Height);
            glControl.Invalidate();
        }

        private void glControl_MouseDown(object sender, MouseEventArgs e)
        {
            mouseStart = e.Location;
            dragButton = e.Button;
        }

        private void glControl_MouseMove(object sender, MouseEventArgs e)
        {
            glControl.MakeCurrent();
            if (dragButton == MouseButtons.Left)
            {
                drawGL.Control.global_rotate(glControl.Width, glControl.Height, mouseStart.X, mouseStart.Y, e.X, e.Y);
            }
            else if (dragButton == MouseButtons.Right)
            {
                drawGL.Control.global_trans(glControl.Width, glControl.Height, mouseStart.X, mouseStart.Y, e.X, e.Y, drawGL.Cam);
            }
            else
            {
                return;
            }
            mouseStart = e.Location;
            glControl.Invalidate();
        }

        private void glControl_MouseUp(object sender, MouseEventArgs e)
        {
            dragButton = MouseButtons.None;
            glControl.Invalidate();
        }

        private void glControl_MouseWheel(object sender, MouseEventArgs e)
        {
            glControl.MakeCurrent();
            drawGL.Cam.zooming(-e.Delta / 1200f);
            glControl.Invalidate();
        }

        private void btn_view_reset_Click(object sender, EventArgs e)
        {
            glControl.MakeCurrent();
            drawGL.Control.reset_trans();
            glControl.Invalidate();
        }

        private void btn_back_Click(object sender, EventArgs e)
        {
            FormSwitch.open = 1;
            FormSwitch.openform();
            Hide();
        }
    }
}
