namespace BraviTra
{
    partial class Form_update
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.panel_downloading = new System.Windows.Forms.Panel();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.lb_percent = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lb_title = new System.Windows.Forms.Label();
            this.btn_update_yes = new System.Windows.Forms.Button();
            this.btn_update_no = new System.Windows.Forms.Button();
            this.lb_new_version = new System.Windows.Forms.Label();
            this.tBox_description = new System.Windows.Forms.TextBox();
            this.panel_downloading.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_downloading
            // 
            this.panel_downloading.BackColor = System.Drawing.Color.Transparent;
            this.panel_downloading.Controls.Add(this.btn_cancel);
            this.panel_downloading.Controls.Add(this.lb_percent);
            this.panel_downloading.Controls.Add(this.progressBar);
            this.panel_downloading.Location = new System.Drawing.Point(0, 400);
            this.panel_downloading.Margin = new System.Windows.Forms.Padding(0);
            this.panel_downloading.Name = "panel_downloading";
            this.panel_downloading.Size = new System.Drawing.Size(590, 120);
            this.panel_downloading.TabIndex = 10;
            this.panel_downloading.Visible = false;
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.BackColor = System.Drawing.Color.Transparent;
            this.btn_cancel.BackgroundImage = global::BraviTra.Properties.Resources.btn_cancel;
            this.btn_cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            this.btn_cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_cancel.ForeColor = System.Drawing.Color.White;
            this.btn_cancel.Location = new System.Drawing.Point(190, 74);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(210, 39);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = false;
            this.btn_cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            this.btn_cancel.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_cancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // lb_percent
            // 
            this.lb_percent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_percent.BackColor = System.Drawing.Color.Transparent;
            this.lb_percent.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_percent.Location = new System.Drawing.Point(528, 40);
            this.lb_percent.Margin = new System.Windows.Forms.Padding(0);
            this.lb_percent.Name = "lb_percent";
            this.lb_percent.Size = new System.Drawing.Size(62, 23);
            this.lb_percent.TabIndex = 2;
            this.lb_percent.Text = "100%";
            this.lb_percent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.progressBar.Location = new System.Drawing.Point(15, 40);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(513, 23);
            this.progressBar.TabIndex = 0;
            // 
            // lb_title
            // 
            this.lb_title.BackColor = System.Drawing.Color.Transparent;
            this.lb_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_title.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_title.ForeColor = System.Drawing.Color.White;
            this.lb_title.Location = new System.Drawing.Point(0, 0);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(590, 36);
            this.lb_title.TabIndex = 1;
            this.lb_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_downloading_MouseDown);
            this.lb_title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_downloading_MouseMove);
            // 
            // btn_update_yes
            // 
            this.btn_update_yes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_update_yes.BackColor = System.Drawing.Color.Transparent;
            this.btn_update_yes.BackgroundImage = global::BraviTra.Properties.Resources.btn_update;
            this.btn_update_yes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_update_yes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_update_yes.FlatAppearance.BorderSize = 0;
            this.btn_update_yes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_update_yes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_update_yes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_update_yes.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_update_yes.ForeColor = System.Drawing.Color.White;
            this.btn_update_yes.Location = new System.Drawing.Point(368, 469);
            this.btn_update_yes.Name = "btn_update_yes";
            this.btn_update_yes.Size = new System.Drawing.Size(210, 39);
            this.btn_update_yes.TabIndex = 3;
            this.btn_update_yes.Text = "Yes";
            this.btn_update_yes.UseVisualStyleBackColor = false;
            this.btn_update_yes.Click += new System.EventHandler(this.btn_update_yes_Click);
            this.btn_update_yes.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_update_yes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // btn_update_no
            // 
            this.btn_update_no.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_update_no.BackColor = System.Drawing.Color.Transparent;
            this.btn_update_no.BackgroundImage = global::BraviTra.Properties.Resources.btn_cancel;
            this.btn_update_no.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_update_no.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_update_no.FlatAppearance.BorderSize = 0;
            this.btn_update_no.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_update_no.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_update_no.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_update_no.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_update_no.ForeColor = System.Drawing.Color.White;
            this.btn_update_no.Location = new System.Drawing.Point(12, 469);
            this.btn_update_no.Name = "btn_update_no";
            this.btn_update_no.Size = new System.Drawing.Size(210, 39);
            this.btn_update_no.TabIndex = 2;
            this.btn_update_no.Text = "No";
            this.btn_update_no.UseVisualStyleBackColor = false;
            this.btn_update_no.Click += new System.EventHandler(this.btn_update_no_Click);
            this.btn_update_no.MouseLeave += new System.EventHandler(this.Controls_MouseLeave);
            this.btn_update_no.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Controls_MouseMove);
            // 
            // lb_new_version
            // 
            this.lb_new_version.BackColor = System.Drawing.Color.Transparent;
            this.lb_new_version.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_new_version.Location = new System.Drawing.Point(12, 36);
            this.lb_new_version.Name = "lb_new_version";
            this.lb_new_version.Size = new System.Drawing.Size(566, 77);
            this.lb_new_version.TabIndex = 4;
            this.lb_new_version.Text = "最新バージョンを検出しました。アップデートしますか？";
            this.lb_new_version.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tBox_description
            // 
            this.tBox_description.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tBox_description.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tBox_description.Location = new System.Drawing.Point(15, 117);
            this.tBox_description.Margin = new System.Windows.Forms.Padding(4);
            this.tBox_description.Multiline = true;
            this.tBox_description.Name = "tBox_description";
            this.tBox_description.ReadOnly = true;
            this.tBox_description.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tBox_description.Size = new System.Drawing.Size(562, 279);
            this.tBox_description.TabIndex = 12;
            // 
            // Form_update
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::BraviTra.Properties.Resources.ic_update_bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(590, 520);
            this.Controls.Add(this.panel_downloading);
            this.Controls.Add(this.btn_update_yes);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.btn_update_no);
            this.Controls.Add(this.lb_new_version);
            this.Controls.Add(this.tBox_description);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(590, 520);
            this.Name = "Form_update";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WelleLio Handy";
            this.Load += new System.EventHandler(this.Form_update_Load);
            this.panel_downloading.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_new_version;
        public System.Windows.Forms.Button btn_update_yes;
        public System.Windows.Forms.Button btn_update_no;
        public System.Windows.Forms.Panel panel_downloading;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.Label lb_percent;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.TextBox tBox_description;
    }
}
