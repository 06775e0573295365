namespace BraviTra
{
    partial class Form_Help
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Help));
            this.btn_ok = new System.Windows.Forms.Button();
            this.checkBox_help = new System.Windows.Forms.CheckBox();
            this.lb_none = new System.Windows.Forms.Label();
            this.panel_GDPR = new System.Windows.Forms.Panel();
            this.lb_GDPR = new System.Windows.Forms.LinkLabel();
            this.btn_allow = new System.Windows.Forms.Button();
            this.btn_disable = new System.Windows.Forms.Button();
            this.panel_GDPR.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.Transparent;
            this.btn_ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ok.FlatAppearance.BorderSize = 0;
            this.btn_ok.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_ok.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Location = new System.Drawing.Point(788, 645);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(122, 31);
            this.btn_ok.TabIndex = 0;
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // checkBox_help
            // 
            this.checkBox_help.AutoSize = true;
            this.checkBox_help.BackColor = System.Drawing.Color.Black;
            this.checkBox_help.Location = new System.Drawing.Point(666, 655);
            this.checkBox_help.Name = "checkBox_help";
            this.checkBox_help.Size = new System.Drawing.Size(15, 14);
            this.checkBox_help.TabIndex = 2;
            this.checkBox_help.UseVisualStyleBackColor = false;
            // 
            // lb_none
            // 
            this.lb_none.BackColor = System.Drawing.Color.Transparent;
            this.lb_none.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_none.Location = new System.Drawing.Point(0, 0);
            this.lb_none.Name = "lb_none";
            this.lb_none.Size = new System.Drawing.Size(960, 77);
            this.lb_none.TabIndex = 3;
            this.lb_none.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_none_MouseDown);
            this.lb_none.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_none_MouseMove);
            // 
            // panel_GDPR
            // 
            this.panel_GDPR.BackgroundImage = global::BraviTra.Properties.Resources.bg_ad_system_full;
            this.panel_GDPR.Controls.Add(this.lb_GDPR);
            this.panel_GDPR.Controls.Add(this.btn_allow);
            this.panel_GDPR.Controls.Add(this.btn_disable);
            this.panel_GDPR.Location = new System.Drawing.Point(0, 0);
            this.panel_GDPR.Name = "panel_GDPR";
            this.panel_GDPR.Size = new System.Drawing.Size(960, 720);
            this.panel_GDPR.TabIndex = 4;
            this.panel_GDPR.Visible = false;
            // 
            // lb_GDPR
            // 
            this.lb_GDPR.BackColor = System.Drawing.Color.Transparent;
            this.lb_GDPR.Font = new System.Drawing.Font("Arial", 15.75F);
            this.lb_GDPR.ForeColor = System.Drawing.Color.White;
            this.lb_GDPR.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.lb_GDPR.Location = new System.Drawing.Point(80, 9);
            this.lb_GDPR.Name = "lb_GDPR";
            this.lb_GDPR.Size = new System.Drawing.Size(800, 587);
            this.lb_GDPR.TabIndex = 5;
            this.lb_GDPR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_GDPR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lb_GDPR_LinkClicked);
            // 
            // btn_allow
            // 
            this.btn_allow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_allow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGray;
            this.btn_allow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_allow.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_allow.ForeColor = System.Drawing.Color.Black;
            this.btn_allow.Location = new System.Drawing.Point(520, 599);
            this.btn_allow.Name = "btn_allow";
            this.btn_allow.Size = new System.Drawing.Size(193, 46);
            this.btn_allow.TabIndex = 1;
            this.btn_allow.Text = "ALLOW";
            this.btn_allow.UseVisualStyleBackColor = true;
            this.btn_allow.Click += new System.EventHandler(this.btn_allow_Click);
            // 
            // btn_disable
            // 
            this.btn_disable.BackColor = System.Drawing.Color.Transparent;
            this.btn_disable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_disable.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_disable.FlatAppearance.BorderSize = 3;
            this.btn_disable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DimGray;
            this.btn_disable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_disable.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_disable.ForeColor = System.Drawing.Color.White;
            this.btn_disable.Location = new System.Drawing.Point(247, 599);
            this.btn_disable.Name = "btn_disable";
            this.btn_disable.Size = new System.Drawing.Size(193, 46);
            this.btn_disable.TabIndex = 0;
            this.btn_disable.Text = "DISABLE";
            this.btn_disable.UseVisualStyleBackColor = false;
            this.btn_disable.Click += new System.EventHandler(this.btn_disable_Click);
            // 
            // Form_Help
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_cht_20171215;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(960, 720);
            this.Controls.Add(this.panel_GDPR);
            this.Controls.Add(this.lb_none);
            this.Controls.Add(this.checkBox_help);
            this.Controls.Add(this.btn_ok);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(960, 720);
            this.MinimumSize = new System.Drawing.Size(960, 720);
            this.Name = "Form_Help";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WelleLio Handy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Help_FormClosing);
            this.Load += new System.EventHandler(this.Form_Help_Load);
            this.panel_GDPR.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.CheckBox checkBox_help;
        private System.Windows.Forms.Label lb_none;
        private System.Windows.Forms.Panel panel_GDPR;
        private System.Windows.Forms.Button btn_allow;
        private System.Windows.Forms.Button btn_disable;
        private System.Windows.Forms.LinkLabel lb_GDPR;
    }
}
