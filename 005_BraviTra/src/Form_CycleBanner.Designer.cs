namespace BraviTra
{
	partial class Form_CycleBanner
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_CycleBanner));
			this.pBox_banner = new System.Windows.Forms.PictureBox();
			this.lb_savingMessage1 = new System.Windows.Forms.Label();
			this.lb_loading = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pBox_banner)).BeginInit();
			this.SuspendLayout();
			// 
			// pBox_banner
			// 
			this.pBox_banner.BackColor = System.Drawing.Color.Transparent;
			this.pBox_banner.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pBox_banner.Location = new System.Drawing.Point(7, 83);
			this.pBox_banner.Name = "pBox_banner";
			this.pBox_banner.Size = new System.Drawing.Size(728, 90);
			this.pBox_banner.TabIndex = 0;
			this.pBox_banner.TabStop = false;
			this.pBox_banner.Click += new System.EventHandler(this.pBox_banner_Click);
			// 
			// lb_savingMessage1
			// 
			this.lb_savingMessage1.BackColor = System.Drawing.Color.Transparent;
			this.lb_savingMessage1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_savingMessage1.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
			this.lb_savingMessage1.Location = new System.Drawing.Point(58, 9);
			this.lb_savingMessage1.Name = "lb_savingMessage1";
			this.lb_savingMessage1.Size = new System.Drawing.Size(677, 65);
			this.lb_savingMessage1.TabIndex = 5;
			this.lb_savingMessage1.Text = "Please Wait.";
			this.lb_savingMessage1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lb_loading
			// 
			this.lb_loading.BackColor = System.Drawing.Color.Transparent;
			this.lb_loading.Image = global::BraviTra.Properties.Resources.ic_loading;
			this.lb_loading.Location = new System.Drawing.Point(12, 21);
			this.lb_loading.Name = "lb_loading";
			this.lb_loading.Size = new System.Drawing.Size(40, 40);
			this.lb_loading.TabIndex = 6;
			// 
			// Form_CycleBanner
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = global::BraviTra.Properties.Resources.ic_ad_in_loading_bg;
			this.ClientSize = new System.Drawing.Size(742, 180);
			this.Controls.Add(this.lb_loading);
			this.Controls.Add(this.lb_savingMessage1);
			this.Controls.Add(this.pBox_banner);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form_CycleBanner";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form_CycleBanner";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_CycleBanner_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_CycleBanner_FormClosed);
			this.Load += new System.EventHandler(this.Form_CycleBanner_Load);
			((System.ComponentModel.ISupportInitialize)(this.pBox_banner)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.PictureBox pBox_banner;
		public System.Windows.Forms.Label lb_savingMessage1;
		private System.Windows.Forms.Label lb_loading;
	}
}
