namespace BraviTra
{
    partial class Form_Sensitivity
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
            this.pBox_art = new System.Windows.Forms.PictureBox();
            this.lb_title = new System.Windows.Forms.Label();
            this.lb_text = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_art)).BeginInit();
            this.SuspendLayout();
            // 
            // pBox_art
            // 
            this.pBox_art.Image = global::BraviTra.Properties.Resources.diagram_scan_sensitivity;
            this.pBox_art.Location = new System.Drawing.Point(20, 60);
            this.pBox_art.Name = "pBox_art";
            this.pBox_art.Size = new System.Drawing.Size(120, 120);
            this.pBox_art.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pBox_art.TabStop = false;
            // 
            // lb_title
            // 
            this.lb_title.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.ForeColor = System.Drawing.Color.White;
            this.lb_title.Location = new System.Drawing.Point(20, 15);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(380, 30);
            // 
            // lb_text
            // 
            this.lb_text.ForeColor = System.Drawing.Color.White;
            this.lb_text.Location = new System.Drawing.Point(150, 60);
            this.lb_text.Name = "lb_text";
            this.lb_text.Size = new System.Drawing.Size(250, 120);
            // 
            // btn_ok
            // 
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.ForeColor = System.Drawing.Color.White;
            this.btn_ok.Location = new System.Drawing.Point(160, 195);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(100, 32);
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // Form_Sensitivity
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(420, 240);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.lb_text);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.pBox_art);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_Sensitivity";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Form_Sensitivity";
            ((System.ComponentModel.ISupportInitialize)(this.pBox_art)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.PictureBox pBox_art;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_text;
        private System.Windows.Forms.Button btn_ok;
    }
}
