namespace BraviTra
{
    partial class Form_AD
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_AD));
            this.btn_start = new System.Windows.Forms.Button();
            this.lb_title = new System.Windows.Forms.Label();
            this.pBox_banner = new System.Windows.Forms.PictureBox();
            this.pBox_tip = new System.Windows.Forms.PictureBox();
            this.pBox_tutorial = new System.Windows.Forms.PictureBox();
            this.lb_document_1 = new System.Windows.Forms.Label();
            this.lb_document_3 = new System.Windows.Forms.Label();
            this.btn_previous = new System.Windows.Forms.Button();
            this.btn_next = new System.Windows.Forms.Button();
            this.btn_slider_1 = new System.Windows.Forms.Button();
            this.btn_slider_2 = new System.Windows.Forms.Button();
            this.btn_slider_3 = new System.Windows.Forms.Button();
            this.btn_slider_4 = new System.Windows.Forms.Button();
            this.btn_slider_5 = new System.Windows.Forms.Button();
            this.panel_document = new System.Windows.Forms.Panel();
            this.lb_document_2 = new System.Windows.Forms.Label();
            this.btn_slider_0 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_banner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_tip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_tutorial)).BeginInit();
            this.panel_document.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_start
            // 
            this.btn_start.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_start.BackColor = System.Drawing.Color.Transparent;
            this.btn_start.BackgroundImage = global::BraviTra.Properties.Resources.btn_start1;
            this.btn_start.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_start.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_start.FlatAppearance.BorderSize = 0;
            this.btn_start.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_start.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_start.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_start.Font = new System.Drawing.Font("Arial", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_start.ForeColor = System.Drawing.Color.White;
            this.btn_start.Location = new System.Drawing.Point(410, 398);
            this.btn_start.Name = "btn_start";
            this.btn_start.Size = new System.Drawing.Size(210, 39);
            this.btn_start.TabIndex = 1;
            this.btn_start.Text = "開始";
            this.btn_start.UseVisualStyleBackColor = false;
            this.btn_start.Click += new System.EventHandler(this.btn_Start_Click);
            this.btn_start.MouseLeave += new System.EventHandler(this.btn_start_MouseLeave);
            this.btn_start.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_start_MouseMove);
            // 
            // lb_title
            // 
            this.lb_title.BackColor = System.Drawing.Color.Transparent;
            this.lb_title.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_title.Location = new System.Drawing.Point(0, 0);
            this.lb_title.Margin = new System.Windows.Forms.Padding(0);
            this.lb_title.Name = "lb_title";
            this.lb_title.Size = new System.Drawing.Size(640, 10);
            this.lb_title.TabIndex = 4;
            this.lb_title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lb_title_MouseDown);
            this.lb_title.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lb_title_MouseMove);
            // 
            // pBox_banner
            // 
            this.pBox_banner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pBox_banner.BackColor = System.Drawing.Color.Transparent;
            this.pBox_banner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pBox_banner.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBox_banner.Location = new System.Drawing.Point(20, 10);
            this.pBox_banner.Margin = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pBox_banner.Name = "pBox_banner";
            this.pBox_banner.Size = new System.Drawing.Size(600, 200);
            this.pBox_banner.TabIndex = 5;
            this.pBox_banner.TabStop = false;
            this.pBox_banner.Click += new System.EventHandler(this.pBox_banner_Click);
            // 
            // pBox_tip
            // 
            this.pBox_tip.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pBox_tip.BackColor = System.Drawing.Color.Transparent;
            this.pBox_tip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pBox_tip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBox_tip.Location = new System.Drawing.Point(195, 280);
            this.pBox_tip.Margin = new System.Windows.Forms.Padding(13, 40, 13, 14);
            this.pBox_tip.Name = "pBox_tip";
            this.pBox_tip.Size = new System.Drawing.Size(132, 110);
            this.pBox_tip.TabIndex = 0;
            this.pBox_tip.TabStop = false;
            this.pBox_tip.Click += new System.EventHandler(this.pBox_tip_Click);
            // 
            // pBox_tutorial
            // 
            this.pBox_tutorial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pBox_tutorial.BackColor = System.Drawing.Color.Transparent;
            this.pBox_tutorial.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pBox_tutorial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBox_tutorial.Location = new System.Drawing.Point(495, 280);
            this.pBox_tutorial.Margin = new System.Windows.Forms.Padding(13, 40, 13, 14);
            this.pBox_tutorial.Name = "pBox_tutorial";
            this.pBox_tutorial.Size = new System.Drawing.Size(132, 110);
            this.pBox_tutorial.TabIndex = 1;
            this.pBox_tutorial.TabStop = false;
            this.pBox_tutorial.Click += new System.EventHandler(this.pBox_tutorial_Click);
            // 
            // lb_document_1
            // 
            this.lb_document_1.BackColor = System.Drawing.Color.Transparent;
            this.lb_document_1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_document_1.ForeColor = System.Drawing.Color.White;
            this.lb_document_1.Location = new System.Drawing.Point(25, 0);
            this.lb_document_1.Margin = new System.Windows.Forms.Padding(0);
            this.lb_document_1.Name = "lb_document_1";
            this.lb_document_1.Size = new System.Drawing.Size(590, 20);
            this.lb_document_1.TabIndex = 2;
            this.lb_document_1.Text = "第一次掃描就上手";
            this.lb_document_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_document_3
            // 
            this.lb_document_3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_document_3.BackColor = System.Drawing.Color.Transparent;
            this.lb_document_3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_document_3.ForeColor = System.Drawing.Color.White;
            this.lb_document_3.Location = new System.Drawing.Point(330, 30);
            this.lb_document_3.Margin = new System.Windows.Forms.Padding(0);
            this.lb_document_3.Name = "lb_document_3";
            this.lb_document_3.Size = new System.Drawing.Size(160, 114);
            this.lb_document_3.TabIndex = 3;
            this.lb_document_3.Text = "一步步學習如何掃描";
            this.lb_document_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_previous
            // 
            this.btn_previous.BackColor = System.Drawing.Color.Transparent;
            this.btn_previous.BackgroundImage = global::BraviTra.Properties.Resources.btn_ad_previous;
            this.btn_previous.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_previous.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_previous.FlatAppearance.BorderSize = 0;
            this.btn_previous.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_previous.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_previous.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_previous.Location = new System.Drawing.Point(3, 94);
            this.btn_previous.Name = "btn_previous";
            this.btn_previous.Size = new System.Drawing.Size(13, 31);
            this.btn_previous.TabIndex = 8;
            this.btn_previous.UseVisualStyleBackColor = false;
            this.btn_previous.Click += new System.EventHandler(this.btn_previous_Click);
            this.btn_previous.MouseLeave += new System.EventHandler(this.btn_previous_MouseLeave);
            this.btn_previous.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_previous_MouseMove);
            // 
            // btn_next
            // 
            this.btn_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_next.BackColor = System.Drawing.Color.Transparent;
            this.btn_next.BackgroundImage = global::BraviTra.Properties.Resources.btn_ad_next;
            this.btn_next.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_next.FlatAppearance.BorderSize = 0;
            this.btn_next.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_next.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_next.Location = new System.Drawing.Point(624, 94);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(13, 31);
            this.btn_next.TabIndex = 9;
            this.btn_next.UseVisualStyleBackColor = false;
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            this.btn_next.MouseLeave += new System.EventHandler(this.btn_next_MouseLeave);
            this.btn_next.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btn_next_MouseMove);
            // 
            // btn_slider_1
            // 
            this.btn_slider_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_slider_1.BackColor = System.Drawing.Color.Transparent;
            this.btn_slider_1.BackgroundImage = global::BraviTra.Properties.Resources.btn_ad_slider_small;
            this.btn_slider_1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_slider_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_slider_1.FlatAppearance.BorderSize = 0;
            this.btn_slider_1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_slider_1.Location = new System.Drawing.Point(233, 218);
            this.btn_slider_1.Name = "btn_slider_1";
            this.btn_slider_1.Size = new System.Drawing.Size(13, 13);
            this.btn_slider_1.TabIndex = 10;
            this.btn_slider_1.UseVisualStyleBackColor = false;
            this.btn_slider_1.Click += new System.EventHandler(this.Slider_Click);
            // 
            // btn_slider_2
            // 
            this.btn_slider_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_slider_2.BackColor = System.Drawing.Color.Transparent;
            this.btn_slider_2.BackgroundImage = global::BraviTra.Properties.Resources.btn_ad_slider_small;
            this.btn_slider_2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_slider_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_slider_2.FlatAppearance.BorderSize = 0;
            this.btn_slider_2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_slider_2.Location = new System.Drawing.Point(273, 218);
            this.btn_slider_2.Name = "btn_slider_2";
            this.btn_slider_2.Size = new System.Drawing.Size(13, 13);
            this.btn_slider_2.TabIndex = 11;
            this.btn_slider_2.UseVisualStyleBackColor = false;
            this.btn_slider_2.Click += new System.EventHandler(this.Slider_Click);
            // 
            // btn_slider_3
            // 
            this.btn_slider_3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_slider_3.BackColor = System.Drawing.Color.Transparent;
            this.btn_slider_3.BackgroundImage = global::BraviTra.Properties.Resources.btn_ad_slider_small;
            this.btn_slider_3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_slider_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_slider_3.FlatAppearance.BorderSize = 0;
            this.btn_slider_3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_slider_3.Location = new System.Drawing.Point(313, 218);
            this.btn_slider_3.Name = "btn_slider_3";
            this.btn_slider_3.Size = new System.Drawing.Size(13, 13);
            this.btn_slider_3.TabIndex = 12;
            this.btn_slider_3.UseVisualStyleBackColor = false;
            this.btn_slider_3.Click += new System.EventHandler(this.Slider_Click);
            // 
            // btn_slider_4
            // 
            this.btn_slider_4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_slider_4.BackColor = System.Drawing.Color.Transparent;
            this.btn_slider_4.BackgroundImage = global::BraviTra.Properties.Resources.btn_ad_slider_small;
            this.btn_slider_4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_slider_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_slider_4.FlatAppearance.BorderSize = 0;
            this.btn_slider_4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_slider_4.Location = new System.Drawing.Point(353, 218);
            this.btn_slider_4.Name = "btn_slider_4";
            this.btn_slider_4.Size = new System.Drawing.Size(13, 13);
            this.btn_slider_4.TabIndex = 13;
            this.btn_slider_4.UseVisualStyleBackColor = false;
            this.btn_slider_4.Click += new System.EventHandler(this.Slider_Click);
            // 
            // btn_slider_5
            // 
            this.btn_slider_5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_slider_5.BackColor = System.Drawing.Color.Transparent;
            this.btn_slider_5.BackgroundImage = global::BraviTra.Properties.Resources.btn_ad_slider_small;
            this.btn_slider_5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_slider_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_slider_5.FlatAppearance.BorderSize = 0;
            this.btn_slider_5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_slider_5.Location = new System.Drawing.Point(393, 218);
            this.btn_slider_5.Name = "btn_slider_5";
            this.btn_slider_5.Size = new System.Drawing.Size(13, 13);
            this.btn_slider_5.TabIndex = 14;
            this.btn_slider_5.UseVisualStyleBackColor = false;
            this.btn_slider_5.Click += new System.EventHandler(this.Slider_Click);
            // 
            // panel_document
            // 
            this.panel_document.BackColor = System.Drawing.Color.Transparent;
            this.panel_document.Controls.Add(this.lb_document_2);
            this.panel_document.Controls.Add(this.lb_document_3);
            this.panel_document.Controls.Add(this.lb_document_1);
            this.panel_document.Location = new System.Drawing.Point(0, 239);
            this.panel_document.Name = "panel_document";
            this.panel_document.Size = new System.Drawing.Size(640, 144);
            this.panel_document.TabIndex = 15;
            // 
            // lb_document_2
            // 
            this.lb_document_2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_document_2.BackColor = System.Drawing.Color.Transparent;
            this.lb_document_2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_document_2.ForeColor = System.Drawing.Color.White;
            this.lb_document_2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_document_2.Location = new System.Drawing.Point(25, 30);
            this.lb_document_2.Margin = new System.Windows.Forms.Padding(0);
            this.lb_document_2.Name = "lb_document_2";
            this.lb_document_2.Size = new System.Drawing.Size(160, 114);
            this.lb_document_2.TabIndex = 4;
            this.lb_document_2.Text = "想知道如何掃瞄出好成品嗎?";
            this.lb_document_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_slider_0
            // 
            this.btn_slider_0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_slider_0.BackColor = System.Drawing.Color.Transparent;
            this.btn_slider_0.BackgroundImage = global::BraviTra.Properties.Resources.btn_ad_slider_small;
            this.btn_slider_0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_slider_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_slider_0.FlatAppearance.BorderSize = 0;
            this.btn_slider_0.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_0.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_slider_0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_slider_0.Location = new System.Drawing.Point(193, 218);
            this.btn_slider_0.Name = "btn_slider_0";
            this.btn_slider_0.Size = new System.Drawing.Size(13, 13);
            this.btn_slider_0.TabIndex = 16;
            this.btn_slider_0.UseVisualStyleBackColor = false;
            this.btn_slider_0.Click += new System.EventHandler(this.Slider_Click);
            // 
            // Form_AD
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::BraviTra.Properties.Resources.bg_ad_system;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(640, 450);
            this.Controls.Add(this.btn_slider_0);
            this.Controls.Add(this.pBox_tutorial);
            this.Controls.Add(this.btn_slider_5);
            this.Controls.Add(this.btn_slider_4);
            this.Controls.Add(this.btn_slider_3);
            this.Controls.Add(this.pBox_tip);
            this.Controls.Add(this.btn_slider_2);
            this.Controls.Add(this.btn_slider_1);
            this.Controls.Add(this.btn_next);
            this.Controls.Add(this.btn_previous);
            this.Controls.Add(this.btn_start);
            this.Controls.Add(this.lb_title);
            this.Controls.Add(this.pBox_banner);
            this.Controls.Add(this.panel_document);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_AD";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WelleLio Handy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_AD_FormClosing);
            this.Load += new System.EventHandler(this.Form_AD_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pBox_banner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_tip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBox_tutorial)).EndInit();
            this.panel_document.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn_start;
        private System.Windows.Forms.Label lb_title;
        private System.Windows.Forms.PictureBox pBox_banner;
        private System.Windows.Forms.PictureBox pBox_tip;
        private System.Windows.Forms.PictureBox pBox_tutorial;
        private System.Windows.Forms.Label lb_document_1;
        private System.Windows.Forms.Label lb_document_3;
        private System.Windows.Forms.Button btn_previous;
        private System.Windows.Forms.Button btn_next;
        private System.Windows.Forms.Button btn_slider_1;
        private System.Windows.Forms.Button btn_slider_2;
        private System.Windows.Forms.Button btn_slider_3;
        private System.Windows.Forms.Button btn_slider_4;
        private System.Windows.Forms.Button btn_slider_5;
        private System.Windows.Forms.Panel panel_document;
        private System.Windows.Forms.Label lb_document_2;
        private System.Windows.Forms.Button btn_slider_0;
    }
}
