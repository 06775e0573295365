namespace BraviTra
{
    partial class Form_Logo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Logo));
            this.SuspendLayout();
            // 
            // Form_Logo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::BraviTra.Properties.Resources.ic_start_logo;
            this.ClientSize = new System.Drawing.Size(436, 344);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(436, 344);
            this.MinimumSize = new System.Drawing.Size(436, 344);
            this.Name = "Form_Logo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WelleLio Handy";
            this.Load += new System.EventHandler(this.Form_Logo_Load);
            this.ResumeLayout(false);

        }
    }
}
