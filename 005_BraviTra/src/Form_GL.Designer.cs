namespace BraviTra
{
    partial class Form_GL
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.panel_tool = new System.Windows.Forms.Panel();
            this.btn_back = new System.Windows.Forms.Button();
            this.btn_view_reset = new System.Windows.Forms.Button();
            this.glControl = new OpenTK.GLControl();
            this.panel_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_tool
            // 
            this.panel_tool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(30)))), ((int)(((byte)(30)))));
            this.panel_tool.Controls.Add(this.btn_view_reset);
            this.panel_tool.Controls.Add(this.btn_back);
            this.panel_tool.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_tool.Location = new System.Drawing.Point(0, 0);
            this.panel_tool.Name = "panel_tool";
            this.panel_tool.Size = new System.Drawing.Size(1280, 48);
            // 
            // btn_back
            // 
            this.btn_back.BackgroundImage = global::BraviTra.Properties.Resources.btn_goback_s;
            this.btn_back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_back.Location = new System.Drawing.Point(8, 8);
            this.btn_back.Name = "btn_back";
            this.btn_back.Size = new System.Drawing.Size(32, 32);
            this.btn_back.Click += new System.EventHandler(this.btn_back_Click);
            // 
            // btn_view_reset
            // 
            this.btn_view_reset.BackgroundImage = global::BraviTra.Properties.Resources.btn_view_reset;
            this.btn_view_reset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_view_reset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_view_reset.Location = new System.Drawing.Point(48, 8);
            this.btn_view_reset.Name = "btn_view_reset";
            this.btn_view_reset.Size = new System.Drawing.Size(32, 32);
            this.btn_view_reset.Click += new System.EventHandler(this.btn_view_reset_Click);
            // 
            // glControl
            // 
            this.glControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glControl.Location = new System.Drawing.Point(0, 48);
            this.glControl.Name = "glControl";
            this.glControl.Size = new System.Drawing.Size(1280, 712);
            this.glControl.Paint += new System.Windows.Forms.PaintEventHandler(this.glControl_Paint);
            this.glControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseDown);
            this.glControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseMove);
            this.glControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseUp);
            this.glControl.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.glControl_MouseWheel);
            this.glControl.Resize += new System.EventHandler(this.glControl_Resize);
            // 
            // Form_GL
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.glControl);
            this.Controls.Add(this.panel_tool);
            this.Name = "Form_GL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BraviTra";
            this.Load += new System.EventHandler(this.Form_GL_Load);
            this.panel_tool.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel panel_tool;
        private System.Windows.Forms.Button btn_back;
        private System.Windows.Forms.Button btn_view_reset;
        private OpenTK.GLControl glControl;
    }
}
